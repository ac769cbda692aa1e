/*
 * Button that starts a match against a ranked bot and is reachable through a static instance.
 * Clicking sets the player status to in-multiplayer-game, passing the finish callback on. Once the
 * deck is set, the match type becomes RankedBot.
 */
using UnityEngine;
using System;

namespace Multiplayer
{
    public class PlayAgainstRankedBotButton : PlayAgainstAIButtonBase, IRWAutoTester
    {
        #region static

        private static PlayAgainstRankedBotButton instance;
        public static bool IsValid
        {
            get
            {
                return instance != null;
            }
        }

        #endregion


        #region main

        protected override void Awake()
        {
            base.Awake();
            instance = this;
            // Outside debug builds, or when the game-play bot setting checked here is on, the
            // button is hidden.
            if(!RWDebug.IsDebug || ZalteNia.GamePlaySettingsManager.BTwitchBotOn)
            {
                ShowImplement(false);
            }
        }
        protected override void Start()
        {
            if (!RWDebug.IsDebug)
            {
                return;
            }
            base.Start();
            SetState(State.Normal);
        }
        /// <summary>
        /// Forces Normal before OnClick so the click goes through even from another state.
        /// </summary>
        public static void ClickMe()
        {
            if (instance.IsNull("1")) { return; }
            instance.SetState(State.Normal);
            instance.OnClick();
        }

        #endregion

        #region overrides

        protected override void OnClickCalled(Action onFinish_)
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerGame, onFinish_);
        }

        protected override void OnFinishSettingDeckCalled()
        {
            UserProfile.SetMatchType(Constants.MatchType.RankedBot);
        }

        #endregion
    }
}
