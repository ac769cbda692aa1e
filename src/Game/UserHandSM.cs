using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of a hand, with registration handled by DropZoneSM.
	/// </summary>
	public class UserHandSM : DropZoneSM, IUserHand // Start of UserHandSM
    {
        public UserHandSM(UserObject.Owner player_): base(player_) // Start of ctor
        {
            // A simulated hand holds at most 10 cards.
            MaxCardsLimit = 10;
        } // End of ctor
    } // End of UserHandSM
} // End of namespace
