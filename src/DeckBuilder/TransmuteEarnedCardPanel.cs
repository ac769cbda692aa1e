using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Shows the card that a transmutation (fusion) has just given the player, on its child card;
    /// the player closes it.
    /// </summary>
    public class TransmuteEarnedCardPanel : MenuPanelSingleton<TransmuteEarnedCardPanel>
    {
        private Card _card;

        /// <summary>
        /// Does nothing for Constants.GAMECARD.NO_CARD.
        /// </summary>
        public static void Show(int cardId_)
        {
            if (cardId_ == Constants.GAMECARD.NO_CARD)
            {
                return;
            }
            TransmuteEarnedCardPanel panel_ = ShowProtectedStatic();
            if (panel_ == null)
            {
                return;
            }
            panel_.SetCard(cardId_);
        }

        private void SetCard(int cardId_)
        {
            if (_card == null)
            {
                _card = GetComponentInChildren<Card>(true);
            }
            if (RWUtils.IsNull(_card, "TransmuteEarnedCardPanel _card"))
            {
                return;
            }
            _card.Initiate(cardId_);
            RWDebug.Log("TransmuteEarnedCardPanel: earned card " + cardId_);
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
