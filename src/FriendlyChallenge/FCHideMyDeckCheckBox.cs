/*
 * Checkbox that lets the player hide their deck from the friendly challenge opponent. On each
 * click, after the base class handles it, the current checked value is sent to the opponent as a
 * HideDeck payload. A local black cover sprite is shown or hidden to match.
 */
using System;
using UnityEngine;
using FriendlyChallenge;

namespace FriendlyChallenge
{
    public class FCHideMyDeckCheckBox : CheckBox
    {
        [SerializeField] GameObject _blackCoverSprite;

        protected override void OnClick()
        {
            base.OnClick();

            UpdateOpponent();
            UpdatePlayer();
        }

        void UpdateOpponent()
        {
            FCOpponentData.HideDeck data = new FCOpponentData.HideDeck
            {
                bHide = IsCheckedInternal
            };

            FCManager.SendDataToOpponent(type_: FCOpponentData.Type.HideDeck,
                data_: RWUtils.GetGSData(data),
                onFinish_: null);
        }

        void UpdatePlayer()
        {
            if(RWUtils.IsNull(_blackCoverSprite, "1"))
            {
                return;
            }

            _blackCoverSprite.SetActive(IsCheckedInternal);
        }
    }
}
