using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of a deck; ID and registration come from DropZoneSM.
	/// </summary>
	public class UserDeckSM : DropZoneSM, IUserDeck // Start of UserDeckSM
    {
        public UserDeckSM(UserObject.Owner player_): base(player_) // Start of ctor
        {

        } // End of ctor
    } // End of UserDeckSM
} // End of namespace
