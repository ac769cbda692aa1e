/*
 * Pairs the winning player with the kind of win.
 */
namespace Game
{
	using UnityEngine;

	// ---------------------------------------------------------
	public class GameWinner
	{
		public UserObject.Owner player;
		public WinnerType type;
	}
}
