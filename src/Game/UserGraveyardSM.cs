using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of a graveyard; ID and registration come from DropZoneSM.
	/// </summary>
	public class UserGraveyardSM : DropZoneSM, IUserGraveyard // Start of UserGraveyardSM
    {
        public UserGraveyardSM(UserObject.Owner player_): base(player_) // Start of ctor
        {

        } // End of ctor
    } // End of UserGraveyardSM
} // End of namespace
