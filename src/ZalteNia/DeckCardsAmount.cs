using ZalteNia;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Label reporting how many cards a deck holds; it hides itself on Awake until Show(true) is
    /// called.
    /// </summary>
    public class DeckCardsAmount : MonoBehaviour
    {
        #region Fields & Properties
        [SerializeField] private TextMeshPro _textMesh_amount;
        #endregion

        #region Unity Overrides
        private void Awake()
        {
            Show(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the label from the localized prefix and the count. When the localized text is
        /// missing or empty the English fallback is used, so 30 gives "Cards in Deck: 30".
        /// </summary>
        public void SetAmount(int amount_)
        {
            string text = RWUIMultilanguageManager.GetString(KeysCodesLocalization.Scenes,
                                                             KeysCodesLocalization.Game,
                                                             KeysCodesLocalization.DeckHover);
            text    = !RWUtils.GetIsNullOrEmptyForMultilanguage(text, "20") ? text : "Cards in Deck: ";
            string amountS = amount_.ToString();

            RWUtils.RWSetTextMultilanguage(_textMesh_amount, text + amountS, "21");
        }
        public void Show(bool bShow_)
        {
            gameObject.SetActive(bShow_);
        }
        #endregion
    }
}
