namespace Game
{
	using UnityEngine;


	///<summary>
	///This class represents a game card that doesn't have MB.
	///</summary>
	public class NoMBGameCard : GameCardSM{
	
	}
}
