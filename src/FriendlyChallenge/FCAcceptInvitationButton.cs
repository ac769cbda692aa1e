/*
 * Accepts a friendly challenge invitation. It locks the button and input and shows a spinner. Once
 * the menu is hidden it reports approval, and the callback fades into the friendly challenge
 * scene.
 */
using UnityEngine;
using FriendlyChallenge;

namespace FriendlyChallenge
{
    public class FCAcceptInvitationButton : Button3DBase
    {
        void OnClick()
        {
            if (!_bInteractable)
                return;

            _bInteractable = false;
            ClickBlocker.Enabled = true;

            LoadingCircle.Show();

            FriendlyChallengeMenu.Hide(() =>
            {
                ZalteNia.RWMatchManager.StartBattleMatchApproved(() =>
                {
                    RWUtils.LoadSceneWithFade(Constants.GetFriendlyChallengeSceneName());
                });
            });
        }
    }
}
