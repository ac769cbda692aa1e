using UnityEngine;

namespace FriendlyChallenge
{
    /// <summary>
    /// Shown while the player is ready in a friendly challenge and waits for the friend; it is
    /// left with the cancel button (FCCancelReadyButton) only.
    /// </summary>
    public class FriendlyChallengeReadyPanel : MenuPanelSingleton<FriendlyChallengeReadyPanel>
    {
        protected override void OnBackClickColliderClick()
        {
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
