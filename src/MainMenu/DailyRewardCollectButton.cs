/*
 * Drives the daily reward window's main button, which either claims today's reward from the server
 * or closes the window, depending on whether the player can collect now. The live instance is kept
 * in a static field so other menu code can call the static RefreshMode and
 * RefreshTextsToFitCurrentLanguage without holding a reference. A successful claim updates the
 * player's claimed index and collect flag, then refreshes this button, the reward menu, the timer
 * and the main menu's daily reward button, in that order. A flag blocks repeated clicks until each
 * click's work, or its server reply, has finished.
 */
using GameSparks.Core;
using UnityEngine;

namespace MainMenu
{
    public class DailyRewardCollectButton : Button3DBase, IRWAutoTester
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy only when it still points to this object; the
        /// static methods return early while it is null.
        /// </summary>
        private static DailyRewardCollectButton instance = null;
        
        public enum Mode
        {
            Collect,
            CloseWindow
        }

        //----------------

        [SerializeField] private GameObject _glow = null;
        [SerializeField] private TMPro.TextMeshPro _text = null;

        //----------------
    
        private Mode _currentMode = Mode.CloseWindow;

        //For some reason multiple clicks go through, even if we use ClickBlocker.
        private bool _bClickable = true;

        //----------------

        public static DailyRewardCollectButton Tester
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// base.Awake runs first, then the instance is registered before RefreshModeInternal, so
        /// the label and glow match the player's state from the start.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            instance = this;
            //------------------------
            RefreshModeInternal();
        }

        private void OnDestroy()
        {
            //Must do it or else other objects might not be able to talk to this instance!
            if(instance == this)
            {
                instance = null;
            }
        }

        public static void RefreshMode()
        {
            if(RWUtils.IsNull(instance, "1"))
            {
                return;
            }

            instance.RefreshModeInternal();
        }

        /// <summary>
        /// Collect when RWPlayer.Me says a reward is ready, otherwise CloseWindow.
        /// </summary>
        private void RefreshModeInternal()
        {
            SetMode(RWPlayer.Me.bCanCollectDailyRewardRewardNow ? Mode.Collect : Mode.CloseWindow);
        }

        /// <summary>
        /// Setting the mode always rewrites the label and glow, so the two never disagree with
        /// _currentMode.
        /// </summary>
        private void SetMode(Mode mode_)
        {
            _currentMode = mode_;

            RefreshTextsToFitCurrentLanguage();
        }

        /// <summary>
        /// Also callable on its own, for example after a language change, to rewrite the label for
        /// the current mode.
        /// </summary>
        public static void RefreshTextsToFitCurrentLanguage()
        {
            if(RWUtils.IsNull(instance, "1"))
            {
                return;
            }

            instance.RefreshTextsToFitCurrentLanguageInternal();
        }

        /// <summary>
        /// CloseWindow hides the glow and shows the localized Close text; Collect shows the glow
        /// and the localized Collect text. When a lookup returns null or empty, the English word is
        /// used instead.
        /// </summary>
        private void RefreshTextsToFitCurrentLanguageInternal()
        {
            if(_currentMode == Mode.CloseWindow)
            {
                RWUtils.SetActiveWithLog(_glow, false, "1");

                // MultilangWithBackup_BEGIN
                string text = RWUIMultilanguageManager.GetString("Scenes", "Game", "Close");

                text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                    _stringToCheck: text,
                    _stringIfNull: "Close",
                    _debugIdentifier: "2");

                RWUtils.RWSetTextMultilanguage
                (tmPro: _text,
                text: text,
                _debugIdentifier: "3");
                // MultilangWithBackup_END
            }
            else
            {
                RWUtils.SetActiveWithLog(_glow, true, "2");

                // MultilangWithBackup_BEGIN
                string text = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "DailyReward", "Collect");

                text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                    _stringToCheck: text,
                    _stringIfNull: "Collect",
                    _debugIdentifier: "2");

                RWUtils.RWSetTextMultilanguage
                (tmPro: _text,
                text: text,
                _debugIdentifier: "3");
                // MultilangWithBackup_END
            }
        }
        
        /// <summary>
        /// Once this method runs, clicks are ignored until _bClickable is set back. Each branch
        /// restores it at a different point: right away when the window simply closes, inside the
        /// user data callback on the first-reward onboarding path, and in OnSuccess or OnFailed for
        /// a claim.
        /// </summary>
        private void OnClick()
        {
            if(!_bClickable)
            {
                return;
            }

            _bClickable = false;

            if(_currentMode == Mode.CloseWindow)
            {
                // This path is taken only by players registered in this version who have not yet
                // stored the first-collected onboarding flag. It sets that flag, hides the
                // onboarding hand and reloads the main menu once user data has arrived.
                if(RWPlayer.Me.GetBRegisteredInThisVersion())
                {
                    if(RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.OnBoarding2_CollectedFirstDailyReward))
                    {
                        RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.OnBoarding2_CollectedFirstDailyReward, true);

                        OnBoardingMainMenuHand.Hide();

                        UserProfile.GetUserData(delegate
                        {
                            _bClickable = true;

                            // Set before the reload so the onboarding message shows in the freshly
                            // loaded main menu.
                            OnBoardingMainMenuSmallMessage.BShouldShowAfterNextSceneLoad = true;

                            RWUtils.LoadSceneWithFade(Constants.GetMainMenuSceneName(), BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
                        
                        });
                    }
                    else
                    {
                        DailyRewardMenu.Hide();

                        _bClickable = true;
                    }
                } 
                else
                {
                    DailyRewardMenu.Hide();

                    _bClickable = true;
                }
                //-------------
            }
            else
            {
                // Input is blocked and a spinner is shown until the server answers; both callbacks
                // undo this.
                ClickBlocker.Enabled = true;

                LoadingCircle.Show();
                
                ZalteNiaSparksManager.TryGetDailyReward(OnSuccess, OnFailed);
            }
        }

        private void OnSuccess(GSData data_)
        {
            _bClickable = true;

            // With no data, nothing is granted or changed; the blocker and spinner are cleared and
            // the player can click again.
            if(RWUtils.IsNull(data_, "1"))
            {
                ClickBlocker.Enabled = false;
                LoadingCircle.Hide();

                return;
            }

            RewardBundle rewards = RewardBundle.CreateFromGSDataAndParse(data_.GetGSData("rewards"), true);

            DailyRewardsPanel.Show(rewards.Parsed);

            // The claimed index moves up by one (4 becomes 5), and the collect flag is cleared
            // before the refresh calls below, since each of them reads this state. RefreshMode
            // then switches this button to CloseWindow.
            ++(RWPlayer.Me.lastClaimedDailyRewardIndex);
            RWPlayer.Me.bCanCollectDailyRewardRewardNow = false;

            RefreshMode();
            DailyRewardMenu.RefreshItems();
            DailyRewardTimer.Refresh();

            MainMenuOpenMenuPanelButton.Refresh(MainMenuOpenMenuPanelButton.Type.DailyReward);

            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();

            if(RWPlayer.Me.GetBRegisteredInThisVersion())
            {
                MainMenuOnBoardingManager.DailyReward_HandleNewUserIfNeeded();
            }
        }

        private void OnFailed(string error_)
        {
            _bClickable = true;

            // Only an error containing NO_REWARDS_AVAILABLE gets the specific text; any other
            // error shows a generic one. The player's reward state is left unchanged either way.
            if(error_.Contains("NO_REWARDS_AVAILABLE"))
            {
                ProgressBar.Show();

                ProgressBar.ShowFailedMessage("No rewards available.");
                //------------------------
            }
            else
            {
                ProgressBar.Show();
                ProgressBar.ShowFailedMessage("ERROR");
            }

            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
        }

        /// <summary>
        /// Editor context menu action that forces Collect mode without checking the player's flag.
        /// </summary>
        [ContextMenu("Set Mode Collect")]
        private void Editor_SetModeCollect()
        {
            SetMode(Mode.Collect);
        }
    }
}
