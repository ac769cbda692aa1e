/*
 * Turns the play-against-AI view on and off through a static Show call on the last awoken
 * instance, and advances the onboarding status the first time that view is shown. Whether the game
 * is in this mode is read from the singleplayer manager's mode, not from this object's active
 * state. It also maps the player's last chosen difficulty to a display name.
 */
using ZalteNia;
using UnityEngine;

namespace Singleplayer
{
    /// <summary>
    /// an anchor script controlling all play against AI activity.
    /// </summary>
    public class AgainstAIManager : MonoBehaviour
    {
        #region externals

        private static AgainstAIManager instance;

        public static bool BInAgainstAI
        {
            get { return SingleplayerManager.CurrentMode == SingleplayerManager.Mode.PlayAgainstAI; }
        }

        #endregion

        #region unity callbacks

        private void Awake()
        {
            instance = this;
        }

        #endregion

        #region external calls

        public static void Show(bool bShow_)
        {
            if (RWUtils.IsNull(instance, "21 instance"))
            {
                return;
            }
            if (bShow_)
            {
                instance.Show();
            }
            else
            {
                instance.Hide();
            }
        }

        #endregion

        private void Show()
        {
            gameObject.SetActive(true);
            // Compares enum values as integers so the status only moves forward; a player already
            // past this step keeps their later status.
            if (((int)UserProfile.OnBoardingStatus) < ((int)Constants.UserOnBoardingStatus.SeenSignleplayerWelcomeMessage))
            {
                UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.SeenSignleplayerWelcomeMessage);
            }
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }

        #region internal calls pseudo static

        public static string GetNameForAIForCurrentDifficilty()
        {
            switch (UserProfile.CurrentData.MyPlayerParams.LastDifficulty)
            {
                case Constants.Difficulty.Easy:
                    return "Easy";
                case Constants.Difficulty.Normal:
                    return "Normal";
                case Constants.Difficulty.Hard:
                    return "Hard";
                case Constants.Difficulty.Expert:
                    return "Expert";
                case Constants.Difficulty.Insane:
                    return "Insane";
                // Any difficulty not listed falls back to the generic label AI.
                default:
                    return "AI";
            }
        }

        #endregion
    }
}
