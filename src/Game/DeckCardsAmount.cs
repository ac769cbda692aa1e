/*
 * Displays a deck's card count as a localized prefix plus the number on a text label, which starts
 * hidden until Show(true) is called.
 */
using UnityEngine;
using TMPro;

namespace Game
{
    public class DeckCardsAmount : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro _textMesh_amount;

        private void Awake()
        {
            Show(false);
        }

        public void SetAmount(int amount_)
        {
            string sMultilangPrefix = RWUIMultilanguageManager.GetString("Scenes", "Game", "DeckHover");
            // Falls back to an English prefix when the localized lookup is judged empty, so the
            // label still reads sensibly.
            sMultilangPrefix = !RWUtils.GetIsNullOrEmptyForMultilanguage(sMultilangPrefix, "20") ? sMultilangPrefix : "Cards in Deck: ";
            RWUtils.RWSetText(_textMesh_amount, sMultilangPrefix + amount_.ToString(), "21");
        }

        public void Show(bool bShow_)
        {
            this.gameObject.SetActive(bShow_);
        }
    }
}
