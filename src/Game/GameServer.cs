/*
 * A Unity component that exposes itself through a static Instance and pushes timer values over the
 * network: the local player's pre-game time, or the current player's remaining turn time together
 * with the round and turn numbers.
 */
using UnityEngine;


namespace Game
{
	public class GameServer : MonoBehaviour
	{

		public static GameServer Instance;

		public bool 	InTurn;
		public bool  	InOtherTimer;
		public bool 	updateClients = true;
		// Use this for initialization
		void Awake()
		{
			RWDebug.Log("GameServer.Awake()");
			// Each Awake overwrites Instance, so the last instance to wake is the one reachable.
			GameServer.Instance = this;

		}
		void Start () 
		{

		}


		void syncPreGameTime()
		{

			RWNetworkManager.SyncPreGameTimer(RWNetworkManager.GetMyPlayer(),
			                                OwnerTools.GetBoard(RWNetworkManager.GetMyPlayer()).CurrentOtherTime);
		}

		void syncTurnTimer()
		{
			RWNetworkManager.SyncTimerInCurrentTurn(
				GameManager.GetInterfaceInstance().CurrentPlayerTurn,
				OwnerTools.GetBoard(GameManager.GetInterfaceInstance().CurrentPlayerTurn).CurrentTurnTimeLeft,
				GameManager.GetInterfaceInstance().CurrentRound,
				GameManager.GetInterfaceInstance().CurrentTurn);
			
		}


	}

}
