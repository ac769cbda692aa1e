/*
 * Cancels the current friendly challenge invitation. After the match manager confirms, it clears
 * the stored challenging friend and hides the menu, and the button unlocks once hiding finishes.
 */
using UnityEngine;
using FriendlyChallenge;

namespace FriendlyChallenge
{
    public class FCCancelInvitationButton : Button3DBase
    {
        void OnClick()
        {
            if (!_bInteractable)
                return;

            _bInteractable = false;

            ZalteNia.RWMatchManager.StartBattleMatchCanceled(() =>
            {
                RWPlayer.Me.ClearChallengingFriend();
                FriendlyChallengeMenu.Hide(() =>
                {
                    _bInteractable = true;
                });
            });
        }
    }
}
