using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of the destroyed-cards zone. Its ID and registration come from the
	/// DropZoneSM constructor.
	/// </summary>
	public class DestroyedCardsZoneSM : DropZoneSM, IDestroyedCardsZone // Start of DestroyedCardsZoneSM
    {
        public DestroyedCardsZoneSM(UserObject.Owner player_): base(player_)
        {

        }
    } // End of DestroyedCardsZoneSM
} // End of namespace
