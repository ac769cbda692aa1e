using System.Collections.Generic;
using UnityEngine;

namespace OpenChest
{
    /// <summary>
    /// The cards a chest gave (its EarnedCard children, filled by the opened PurchasedChest). Once
    /// shown it offers the next chest, or the shop when no chest is left. For the first chest an
    /// onboarding hand points at the button.
    /// </summary>
    public class EarnedCardsPanel : MonoBehaviour
    {
        private static EarnedCardsPanel instance;

        private static readonly List<EarnedCard> _emptyCards = new List<EarnedCard>();

        [SerializeField]
        private List<EarnedCard> _cards = new List<EarnedCard>();

        [SerializeField]
        private GameObject _onBoardingHand;

        public static List<EarnedCard> Cards
        {
            get { return instance != null ? instance._cards : _emptyCards; }
        }

        public static bool IsVisible
        {
            get { return instance != null && instance.gameObject.activeSelf; }
        }

        private void Awake()
        {
            instance = this;
            if (_cards.Count == 0)
            {
                _cards.AddRange(GetComponentsInChildren<EarnedCard>(true));
            }
            if (_onBoardingHand == null)
            {
                Transform hand_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "OnBoardingHand");
                if (hand_ != null)
                {
                    _onBoardingHand = hand_.gameObject;
                }
            }
            RWUtils.SetActiveSafe(_onBoardingHand, false);
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void Show()
        {
            if (RWUtils.IsNull(instance, "EarnedCardsPanel instance"))
            {
                return;
            }
            instance.gameObject.SetActive(true);
            bool bChestsLeft_ = PurchasedChestsPanel.GetNextChestType() != VirtualGood.Type.None;
            EarnedCardsPanelOpenNextChestButton.Show(bChestsLeft_);
            EarnedCardsPanelShopButton.Show(!bChestsLeft_);
            int left_ = OpenOpenChestSceneButton.GetChestsAmount();
            AmountOfChestsLeftToOpenDisplay.Set(left_);
            AmountOfChestsLeftToOpenDisplay.Show(left_ > 0);
        }

        public static void Hide()
        {
            if (instance == null)
            {
                return;
            }
            RWUtils.SetActiveSafe(instance._onBoardingHand, false);
            instance.gameObject.SetActive(false);
        }

        /// <summary>
        /// Points at the next-chest (or shop) button after the first chest, and lets the player
        /// press it.
        /// </summary>
        public static void ActivateOnBoardingHand()
        {
            if (instance == null)
            {
                ClickBlocker.Enabled = false;
                return;
            }
            RWUtils.SetActiveSafe(instance._onBoardingHand, true);
            ClickBlocker.Enabled = false;
        }
    }
}
