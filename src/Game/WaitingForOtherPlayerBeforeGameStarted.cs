/*
 * Notification shown while waiting for the other player before a match starts. Callers reach it
 * through the static Show, which uses the instance registered in Awake.
 */
using UnityEngine;


namespace Game
{
	public class WaitingForOtherPlayerBeforeGameStarted : TweenNotification 
	{
		private static WaitingForOtherPlayerBeforeGameStarted instance;
		
		[SerializeField]
		private GameObject _notifier;

		
		// Use this for initialization
		protected override void Awake () 
		{
			base.Awake ();
			// Each Awake overwrites the static slot, so if there are several copies, the last one
			// to wake receives the Show calls.
			instance = this;
			_theNotifier = _notifier;
		}

		public static void Show(bool show_)
		{
			if(RWUtils.IsNull<WaitingForOtherPlayerBeforeGameStarted>(instance, "23"))
				return;

			if(show_)
			{
				instance.Show(Constants.WAITING_FOR_OTHER_PLAYER_BEFORE_GAME_STARTED_MESSAGE_POSITION);
			}
			else
			{
				instance.Hide();
			}
		}
	}
}
