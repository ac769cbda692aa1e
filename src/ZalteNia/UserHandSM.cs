/*
 * Simulated hand zone capped at ten cards, the count at which GetIsFull turns true.
 */
using UnityEngine;

namespace ZalteNia {
public class UserHandSM : DropZoneSM, IUserHand {
	public UserHandSM(UserObject.Owner player_) : base(player_) {
		MaxCardsLimit = 10;
	}
}
}
