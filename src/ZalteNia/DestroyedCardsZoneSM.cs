/*
 * Simulated destroyed-cards zone; the DropZoneSM constructor assigns its ID and registers it.
 */
using UnityEngine;

namespace ZalteNia {
public class DestroyedCardsZoneSM : DropZoneSM, IDestroyedCardsZone {
	public DestroyedCardsZoneSM(UserObject.Owner player_) : base(player_) {
		
	}
}
}
