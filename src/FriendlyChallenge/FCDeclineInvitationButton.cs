/*
 * Declines an incoming friendly challenge. Once the decline is reported, it clears the stored
 * challenger, hides the menu, unlocks the button and brings back any previous menu panel.
 */
using UnityEngine;
using FriendlyChallenge;

namespace FriendlyChallenge
{
    public class FCDeclineInvitationButton : Button3DBase
    {
        void OnClick()
        {
            if (!_bInteractable)
                return;

            _bInteractable = false;

            ZalteNia.RWMatchManager.StartBattleMatchDeclined(() =>
            {
                RWPlayer.Me.ClearChallengingFriend();

                FriendlyChallengeMenu.Hide(() =>
                {
                    _bInteractable = true;

                    FriendlyChallengeMenu.BringBackPreviousMenuPanelIfNeeded();
                });
            });
        }
    }
}
