using UnityEngine;

namespace Singleplayer
{
    /// <summary>
    /// The anchor of the Singleplayer scene. The player picks a mode (the campaign or a free game
    /// against the AI) in the ChooseModeMenu; the mode is kept across scenes, so the scene opens in
    /// the same mode when a game against the AI ends. Leaving to the main menu clears it.
    /// </summary>
    public class SingleplayerManager : MonoBehaviour
    {
        #region static

        public enum Mode
        {
            None,
            Campaign,
            PlayAgainstAI,
        }

        /// <summary>
        /// The mode chosen last. Kept across scenes until ResetStaticVariables.
        /// </summary>
        public static Mode CurrentMode = Mode.None;

        /// <summary>
        /// True once the scene has shown its first menu; false while the scene is loading or
        /// closed. Escape is ignored until then.
        /// </summary>
        public static bool BInitiated { get; private set; }

        private static SingleplayerManager instance;

        #endregion

        #region unity callbacks

        private void Awake()
        {
            instance = this;
            BInitiated = false;
        }

        private void Start()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InSingleplayerMenu);
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.EnteredSingleplayerScene);

            // Coming back from a game the scene opens in the mode that was played; otherwise the
            // player chooses.
            if (CurrentMode == Mode.None)
            {
                AgainstAIManager.Show(false);
                CampaignManager.Show(false);
                ChooseModeMenu.SimpleShow();
            }
            else
            {
                ShowMode(CurrentMode);
            }
            BInitiated = true;
            // The cover that BlackSpriteCover leaves black in this scene lifts once the mode is shown; its
            // fade-out then shows the pending quests (and a campaign card upgrade first).
            BlackSpriteCover.Fade(false, BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
                BInitiated = false;
            }
        }

        #endregion

        #region external calls

        /// <summary>
        /// Sets the mode and shows its part of the scene: the campaign map, or the against-AI
        /// settings.
        /// </summary>
        public static void SetMode(Mode mode_)
        {
            CurrentMode = mode_;
            if (ChooseModeMenu.IsVisible)
            {
                ChooseModeMenu.SimpleHide();
            }
            ShowMode(mode_);
        }

        public static void ResetStaticVariables()
        {
            CurrentMode = Mode.None;
            BInitiated = false;
        }

        #endregion

        private static void ShowMode(Mode mode_)
        {
            RWDebug.Log("SingleplayerManager: mode " + mode_);
            switch (mode_)
            {
                case Mode.Campaign:
                    AgainstAIManager.Show(false);
                    CampaignManager.Show(true);
                    break;
                case Mode.PlayAgainstAI:
                    CampaignManager.Show(false);
                    AgainstAIManager.Show(true);
                    if (PlayAgainstAISingleplayerButton.Tester != null)
                    {
                        PlayAgainstAISingleplayerButton.SetEnabled(Deck.Current != null || !UserProfile.BFinishedFirstOnBoarding);
                    }
                    break;
                default:
                    AgainstAIManager.Show(false);
                    CampaignManager.Show(false);
                    ChooseModeMenu.SimpleShow();
                    break;
            }
        }
    }
}
