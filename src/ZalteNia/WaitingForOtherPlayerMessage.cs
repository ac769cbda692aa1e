/*
 * Static show and hide calls for a waiting notification, forwarding to the protected singleton
 * methods with a fixed carousel position and the caller's time limit.
 */
using UnityEngine;
namespace ZalteNia
{
	public class WaitingForOtherPlayerMessage : WaitingForOtherPlayerMessageSingleton<WaitingForOtherPlayerMessage>
	{
		/// <summary>
		/// When the caller gives no limit, -1 is passed through unchanged.
		/// </summary>
		public static void Show(int timeLimit_ = -1)
		{
			TweenNotificationSingleton<WaitingForOtherPlayerMessage>.ShowProtected(Constants.WAITING_FOR_OTHER_PLAYER_IN_CAROUSEL_MESSAGE_POSITION, timeLimit_);
		}

		public static void Hide()
		{
			TweenNotificationSingleton<WaitingForOtherPlayerMessage>.HideProtected();
		}
	}
}
