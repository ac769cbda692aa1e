/*
 * Play-against-AI button for adventure mode: it registers itself as the shared instance, marks the
 * player as in an adventure game before the base click flow continues, and sets the Adventure
 * match type just before the base class starts the match.
 */
using System;

namespace Adventure
{
	public class PlayAgainstAIAdventureButton : PlayAgainstAIButtonBase, IRWAutoTester
	{
        #region externals

	    private static PlayAgainstAIAdventureButton instance;
	    public static PlayAgainstAIAdventureButton Tester { get { return instance; } }

        #endregion

	    protected override void Awake()
		{
			base.Awake ();
            instance = this;
		}
		
        #region external calls

        public static void SetEnabled(bool bEnabled_)
        {
            // Does nothing when no button has woken yet.
            if (RWUtils.IsNull(instance))
            {
                return;
            }
            instance.SetState(bEnabled_ ? State.Enabled : State.Disabled);
        }

        #endregion

		protected override void OnClickCalled (Action onFinish_)
		{
			UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InAdventureGame, onFinish_);
		}

		protected override void OnFinishSettingDeckCalled ()
		{
			UserProfile.SetMatchType (Constants.MatchType.Adventure);
		}
	}
}
