using UnityEngine;

namespace Game
{
	public static class UserObjectFunctions
	{

		public static bool GetIsMine(this IUserObject this_) {
			// this returns always true if we're using the gamemanager that should allow manipulation from any side ( debugging / dummy ..))
			return GameManager.GetInterfaceInstance() == null || this_.Player == RWNetworkManager.GetMyPlayer(); 
		}

		#region Casting

		/// <summary>
		/// An empty logIfNotMB_ suppresses logging; any other value is used as the prefix of the
		/// error.
		/// </summary>
		public static bool IsMB (this IUserObject this_, string logIfNotMB_ = "")
		{
			
			if (RWUtils.IsNull(this_, "this_ (IUserObject)"))
			{
				return false;
			}

			if (this_ == null)
			{
				if (logIfNotMB_ != string.Empty)
				{
					RWDebug.LogError(logIfNotMB_ + " GetIsMB: IUserObject Is null!");
				}
				return false;
			}

			// True only for objects that are Unity components.
			bool bIsMB = this_ is MonoBehaviour;

			if (!bIsMB && logIfNotMB_!=string.Empty)
			{
				RWDebug.LogError(logIfNotMB_ + " IUserObject Not Monobehavior!");
			}

			return bIsMB;
		}
			
		#endregion
	}
}
