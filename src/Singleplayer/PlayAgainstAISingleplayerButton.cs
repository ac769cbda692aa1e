using UnityEngine;
using System;

namespace Singleplayer
{
    /// <summary>
    /// Starts a game against the computer, either a campaign stage or a free game. The most recent
    /// button to Awake is the static instance.
    /// </summary>
    public class PlayAgainstAISingleplayerButton : PlayAgainstAIButtonBase, IRWAutoTester
    {
        #region static

        private static PlayAgainstAISingleplayerButton instance;       

        public static PlayAgainstAISingleplayerButton Tester { get { return instance; }  }

        #endregion


        #region main


        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }
        public static void Show(bool bShow_)
        {

            if (instance.IsNull("1")) { return; }
            instance.ShowImplement(bShow_);
        }

        /// <summary>
        /// Outside the campaign there are no extra checks before the base click.
        /// </summary>
        protected override void OnClick()
        {
            if(CampaignManager.InCampaign)
            {
                // to keep a track record of a stage being completed, we want to prevent mark vfx, etc that might
                // rely on the map being static from being used, and the player being able to play the next stage before
                // that post-game stuff is resolved 
                // (if the results come faster than the post game animations, there will be a conflict)
                if (MapBase.IsTweening) { return; }

                // The required virtual good is looked up from CurrentStage. None means the stage
                // needs no purchase. Without the good, the click is ignored.
                var currentAct = CampaignManager.CurrentStage;
                VirtualGood.Type neededVg = Constants.GetVirtualGoodForCampaignAct(currentAct);
                if (neededVg != VirtualGood.Type.None)
                {
                    bool bHasVg = RWPlayer.Me.GetBHasVirtualGood(neededVg);
                    if (!bHasVg) { return; }
                }
            }

            base.OnClick();
        }
        /// <summary>
        /// Does nothing when no button exists.
        /// </summary>
        public static void SetEnabled(bool bEnabled_)
        {
            if (instance.IsNull("29")) { return; }
            instance.SetState(bEnabled_ ? State.Normal : State.Disabled);
        }
        #endregion

        #region overrides

        /// <summary>
        /// The game start continues through onFinish_ only after the player status is set. Other
        /// modes continue at once.
        /// </summary>
        protected override void OnClickCalled(Action onFinish_)
        {
            if(SingleplayerManager.CurrentMode == SingleplayerManager.Mode.PlayAgainstAI)
            {
                UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InSingleplayerGame, onFinish_);
            }
            else if(SingleplayerManager.CurrentMode == SingleplayerManager.Mode.Campaign)
            {
                UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InCampaignGame, onFinish_);
            }
            else
            {
                onFinish_.Run();
            }
        }

        /// <summary>
        /// Campaign games are tagged Campaign. All other games are tagged Single and also store the
        /// current against-AI settings.
        /// </summary>
        protected override void OnFinishSettingDeckCalled()
        {
            if(CampaignManager.InCampaign)
            {
                UserProfile.SetMatchType(Constants.MatchType.Campaign);
            }
            else
            {
                UserProfile.SetMatchType(Constants.MatchType.Single);
                UserProfile.SaveAgainstAISettings();
            }
        }

        #endregion
    }
}
