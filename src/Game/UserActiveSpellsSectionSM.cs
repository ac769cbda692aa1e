using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of the active spells section; ID and registration come from DropZoneSM.
	/// </summary>
	public class UserActiveSpellsSectionSM : DropZoneSM, IUserActiveSpellsSection // Start of UserActiveSpellsSectionSM
    {
        public UserActiveSpellsSectionSM(UserObject.Owner player_): base(player_) // Start of ctor
        {

        } // End of ctor
    } // End of UserActiveSpellsSectionSM
} // End of namespace
