/*
 * Simulated deck zone with no behaviour beyond the card list of DropZoneSM.
 */
using UnityEngine;

namespace ZalteNia {
public class UserDeckSM : DropZoneSM, IUserDeck {
	public UserDeckSM(UserObject.Owner player_) : base(player_) {
		
	}
}
}
