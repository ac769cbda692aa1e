/*
 * Notification with a one-second countdown, shown while the other player acts. Show(true) restarts
 * a coroutine that reads the local board's CurrentOtherTime, displays it and raises GameServer's
 * InOtherTimer flag. It then decrements and redisplays the value every second until it reaches
 * zero, clears the flag and refills the counter to 50. Show(false) hides the notifier.
 */
using UnityEngine;
using System.Collections;

namespace Game
{
	public class WaitingForOtherPlayerMessage : TweenNotification 
	{
		private static WaitingForOtherPlayerMessage instance;

		private Coroutine _timerRoutine;

		[SerializeField]
		private GameObject _notifier;
		[SerializeField]
		private TMPro.TextMeshPro _textMesh_timer;


		
		// Use this for initialization
		protected override void Awake () 
		{
			base.Awake ();
			instance = this;
			_theNotifier = _notifier;
		}

		public static void Show(bool show_)
		{
			if(RWUtils.IsNull<WaitingForOtherPlayerMessage>(instance, "23"))
				return;

			// A new countdown starts only on show, replacing any countdown already running.
			if(show_)
			{
				if(instance._timerRoutine != null)
					instance.StopCoroutine(instance._timerRoutine);
				instance._timerRoutine = instance.StartCoroutine(StartTimer());
			}

			if(show_)
			{
				instance.Show(Constants.WAITING_FOR_OTHER_PLAYER_IN_CAROUSEL_MESSAGE_POSITION);
			}
			else
			{
				instance.Hide();
			}

		}

		private static IEnumerator StartTimer()
		{
			if(instance == null)
			{
				Debug.LogError("WaitingForOtherPlayerMessage.StartTimer(1): instance is null!");
				yield break;
			}

			// The board is fetched once, so the whole countdown works on the same board object.
			IUserBoard board_ = RWNetworkManager.GetMyPlayer().GetBoard();
			instance.SetTimeLeft(board_.CurrentOtherTime);

			GameServer.Instance.InOtherTimer = true;

			while (true)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1);

				if(instance == null)
				{
					Debug.LogError("WaitingForOtherPlayerMessage.StartTimer(2): instance is null!");
					yield break;
				}

				// Example: starting at 3, the display reads 3, then 2, 1 and 0 one second apart.
				// At 0 the flag is cleared and the counter becomes 50 for the next wait.
				board_.CurrentOtherTime--;

				instance.SetTimeLeft(board_.CurrentOtherTime);
				
				if(board_.CurrentOtherTime == 0)
				{
					GameServer.Instance.InOtherTimer = false;
					board_.CurrentOtherTime = 50;

					yield break;
				}
			}
		}

		private void SetTimeLeft(int seconds_)
		{
			if(_textMesh_timer == null)
			{
				Debug.LogError("WaitingForOtherPlayerMessage.SetTimeLeft: _textMesh_timer is null!");
				return;
			}

			// A negative value is shown as 0, but the board counter itself is left unchanged.
			if(seconds_ < 0)
			{
				seconds_ = 0;
			}

			_textMesh_timer.text = "" + seconds_;
		}
	}
}
