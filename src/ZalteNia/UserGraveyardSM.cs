/*
 * Simulated graveyard zone, given its ID and registered by the DropZoneSM constructor.
 */
using UnityEngine;

namespace ZalteNia {
public class UserGraveyardSM : DropZoneSM, IUserGraveyard {
	public UserGraveyardSM(UserObject.Owner player_) : base(player_) {
		
	}
}
}
