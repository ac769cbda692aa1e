/*
 * Notification shown while the other player chooses from a graveyard, reached through a static
 * instance set in Awake. Show logs an error and returns if no instance exists.
 */
using UnityEngine;

namespace Game
{
	public class WaitingForOtherPlayerToChooseFromGraveywardMessage : TweenNotification 
	{
		private static WaitingForOtherPlayerToChooseFromGraveywardMessage instance;
		
		[SerializeField]
		private GameObject _notifier;



		// Use this for initialization
		protected override void Awake () 
		{
			base.Awake ();
			instance = this;
			_theNotifier = _notifier;
		}

		public static void Show(bool show_)
		{
			if(instance == null)
			{
				Debug.LogError("WaitingForOtherPlayerToChooseFromGraveywardMessage.Show: instance is null!");
				return;
			}

			if(show_)
			{
				instance.Show(Constants.WAITING_FOR_OTHER_PLAYER_IN_GRAVEYARD_MESSAGE_POSITION);
			}
			else
			{
				// Hiding refills the local board's other-player time to 50, the same value the
				// countdown message restores when it reaches zero.
				RWNetworkManager.GetMyPlayer().GetBoard().CurrentOtherTime = 50;

				instance.Hide();
			}
		}
	}
}
