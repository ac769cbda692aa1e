/*
 * Withdraws the player's ready state in the friendly challenge lobby. A click blocks input and
 * shows a spinner, then sets the player status back to the challenge menu. It then sends a Ready
 * payload of false to the opponent and restores the lobby UI when that send completes.
 */
using UnityEngine;
using FriendlyChallenge;

namespace FriendlyChallenge
{
    public class FCCancelReadyButton : Button3DBaseSingleton<FCCancelReadyButton>
    {
        public static void Show(bool bShow_)
        {
            if (RWUtils.IsNull(_instance, "1"))
                return;

            _instance.ShowImplement(bShow_);
        }

        void OnClick()
        {
            if (!_bInteractable)
                return;

            _bInteractable = false;
            ClickBlocker.Enabled = true;

            LoadingCircle.Show();

            UserProfile.UpdatePlayerStatus(newStatus_: Constants.PLAYERSTATUS.InFriendlyChallengeMenu, onFinish_: () =>
            {
                FCManager.SetReady(false, () =>
                {
                    FriendlyChallengeReadyPanel.SimpleHide(() =>
                    {
                        // The button becomes clickable only after the panel finishes hiding, while
                        // the blocker, spinner, indicator and ready button are reset right away.
                        _bInteractable = true;
                    });

                    ClickBlocker.Enabled = false;
                    LoadingCircle.Hide();
                    FCPlayerChosenDeckPanel.ShowReadyIndicator(false);
                    FCReadyButton.SetEnabled();
                });
            });
        }
    }
}
