/*
 * Shows the opponent's hand size through a static instance that Awake sets. Start hides the label.
 * Show activates it and reads the opponent's hand one frame later. SetAmount writes a localized
 * prefix followed by the count; debugging mode uses a fixed English prefix instead.
 */
using System;
using UnityEngine;

namespace ZalteNia
{
    public class OpponentHandCardsAmount : MonoBehaviour
    {
        [SerializeField] private TMPro.TextMeshPro _textMesh_amount;
        
        private static OpponentHandCardsAmount instance;

        private void Awake()
        {
            instance = this;
        }
        
        private void Start()
        {
            // The label starts hidden until something calls Show(true).
            Show(false);
        }

        public static void SetAmount(
            int amount_
            )
        {
            if (RWUtils.IsNull(instance, "1"))
            {
                return;
            }
            instance.SetAmountInternal(amount_);
        }

        private void SetAmountInternal(int amount_)
        {
            if (GameManager.BDebuggingMode)
            {
                RWUtils.RWSetTextMultilanguage(
                    _textMesh_amount,
                    "Cards Amount: " + amount_.ToString(),
                    "30");
            }
            else
            {
                string text_ = RWUIMultilanguageManager.GetString(new[]{"Scenes", "Game", "OpponentHandHover"});
                // When the localized string is null or empty, the English prefix is used instead,
                // so 5 cards read "Cards Amount: 5".
                text_ = RWUtils.GetIsNullOrEmptyForMultilanguage(text_, "24") ? "Cards Amount: " : text_;
                RWUtils.RWSetTextMultilanguage(
                    _textMesh_amount,
                    text_ + amount_.ToString(),
                    "36");
            }
        }

        public static void Show(
            bool bShow_
        )
        {
            if (RWUtils.IsNull(instance, "1"))
            {
                return;
            }
            instance.gameObject.SetActive(bShow_);

            if (bShow_)
            {
                // The count is read one frame after activation. Until then the text keeps its last
                // value.
                RWUtils.ExecuteNextFrame(instance, () =>
                {
                    instance.RefreshAmountText();
                });
            }
        }

        private void RefreshAmountText()
        {
            IUserHand opponentHandHolder_ = OwnerTools.GetHand(RWUtils.Opponent);
            if (RWUtils.IsNull(opponentHandHolder_, "1"))
            {
                return;
            }
            // Goes through the static SetAmount, which checks the instance again before writing.
            SetAmount(opponentHandHolder_.Cards.Count);
        }
    }
}
