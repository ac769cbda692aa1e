/*
 * Event-campaign twin of the adventure play-against-AI button: Awake registers the latest instance
 * for static SetEnabled calls, a click marks the player as in an event campaign game before the
 * base flow continues, and the EventCampaign match type is set right before the base class starts
 * the match.
 */
using System;

namespace EventCampaign
{
	public class ECPlayAgainstAIButton : PlayAgainstAIButtonBase, IRWAutoTester
	{
        #region externals

        private static ECPlayAgainstAIButton instance;
        public static ECPlayAgainstAIButton Tester { get { return instance; } }

        #endregion

        protected override void Awake()
		{
			base.Awake ();
            instance = this;
		}
		
        #region external calls

        public static void SetEnabled(bool bEnabled_)
        {
            if (RWUtils.IsNull(instance))
            {
                return;
            }
            instance.SetState(bEnabled_ ? State.Enabled : State.Disabled);
        }

        #endregion
        
		protected override void OnClickCalled (Action onFinish_)
		{
			UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InEventCampaignGame, onFinish_);
		}

		protected override void OnFinishSettingDeckCalled ()
		{
			UserProfile.SetMatchType (Constants.MatchType.EventCampaign);
		}
	}
}
