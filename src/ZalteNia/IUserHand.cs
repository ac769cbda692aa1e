/*
 * A hand zone marker interface, with a helper that lists, in hand order, the cards that
 * GetCanBePlacedOnTheBattleField accepts; an empty hand gives an empty list.
 */
using System.Collections.Generic;

namespace ZalteNia {

public interface IUserHand : IDropZone {

}

public static class UserHandFunctions {
	public static List<IGameCard> GetPlayableCards(this IUserHand this_) {
		List<IGameCard> cards = new List<IGameCard>();

		if (this_.Cards.Count == 0) { return cards; }

		foreach (IGameCard cardI in this_.Cards) {
			if (cardI.GetCanBePlacedOnTheBattleField(true)) {
				cards.Add(cardI);
			}
		}

		return cards;
	}
}
}
