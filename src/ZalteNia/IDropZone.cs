/*
 * A common contract for card zones, shared by scene zones and their simulated counterparts, with
 * extension helpers on it. AssignIDs gives each zone kind a fixed ID per side. GetImage and
 * ApplyImage carry that ID, the player and the cards (as unique IDs), so zone state can be copied
 * from one zone object to another. The Is checks test the interface type, so a scene zone and a
 * simulated zone of the same kind give the same answer, while IsMB tells scene components apart.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {
public interface IDropZone : IUserObject {
	List<IGameCard> Cards { get; set; }
	int MaxCardsLimit { get; set; }
	int ID { get; set; }

	void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true);
	void RemoveCard(IGameCard card_, bool bUpdateGrid_);
}


public static class DropZoneFunctions {
	// Handles cards cached ids assignment for searching cases optimization
	public static void AssignIDs(this IDropZone this_) {
		if (RWUtils.IsNull(this_, "1")) { return; }

		// The local player's zones get 1 to 9 and the other side's get 10 to 18, each kind at the
		// same offset; an Agility section, for example, is 3 for Me and 12 for the opponent. A
		// zone of none of these kinds, or a section with another affiliation, keeps its current
		// ID.
		if (this_.Player == UserObject.Owner.Me) {
			if (this_ is IUserActiveHero) {
				this_.ID = 1;
			} else if (this_ is IBattleFieldSection) {
				IBattleFieldSection battleFieldSection = this_ as IBattleFieldSection;
				if (battleFieldSection.MyAffiliation == Card.Affiliation.Strength) {
					this_.ID = 2;
				} else 	if (battleFieldSection.MyAffiliation == Card.Affiliation.Agility) {
					this_.ID = 3;
				} else 	if (battleFieldSection.MyAffiliation == Card.Affiliation.Intelligence) {
					this_.ID = 4;
				}
			} else if (this_ is IDestroyedCardsZone) {
				this_.ID = 5;
			} else if (this_ is IUserGraveyard) {
				this_.ID = 6;
			} else if (this_ is IUserActiveSpellsSection) {
				this_.ID = 7;
			} else if (this_ is IUserHand) {
				this_.ID = 8;
			} else if (this_ is IUserDeck) {
				this_.ID = 9;
			}
		} else {
			if (this_ is IUserActiveHero) {
				this_.ID = 10;
			} else if (this_ is IBattleFieldSection) {
				IBattleFieldSection battleFieldSection = this_ as IBattleFieldSection;
				if (battleFieldSection.MyAffiliation == Card.Affiliation.Strength) {
					this_.ID = 11;
				} else 	if (battleFieldSection.MyAffiliation == Card.Affiliation.Agility) {
					this_.ID = 12;
				} else 	if (battleFieldSection.MyAffiliation == Card.Affiliation.Intelligence) {
					this_.ID = 13;
				}
			} else if (this_ is IDestroyedCardsZone) {
				this_.ID = 14;
			} else if (this_ is IUserGraveyard) {
				this_.ID = 15;
			} else if (this_ is IUserActiveSpellsSection) {
				this_.ID = 16;
			} else if (this_ is IUserHand) {
				this_.ID = 17;
			} else if (this_ is IUserDeck) {
				this_.ID = 18;
			}
		}
	}

	public static bool IsMB(this IDropZone this_, string logIfNotMB_ = "") {
		if (RWUtils.IsNull(this_, logIfNotMB_)) { return false; }

		// Only the scene class DropZone counts; an empty log text turns off the error.
		bool isMB = this_ is DropZone;
		if (!isMB && logIfNotMB_ != string.Empty) {
			RWDebug.LogError(logIfNotMB_ + " IDropZone Not Monobehavior!");
		}

		return isMB;
	}

	public static void ApplyImage(this IDropZone this_, DropZoneImage image_) {
		if (RWUtils.IsNull(this_, "1")) { return; }

		this_.Player = image_.Player;
		this_.ID = image_.ID;
		// The card list is replaced, not merged, by the cards found for the image's unique IDs.
		this_.Cards = RWUtils.GetIGameCardsFromUniqueIDs(image_.CardsUniqueIDs);
	}

	public static DropZoneImage GetImage(this IDropZone this_) {
		if (RWUtils.IsNull(this_, "1")) { return null; }

		DropZoneImage image = new DropZoneImage(this_.Player);
		image.ID = this_.ID;
		image.CardsUniqueIDs = RWUtils.GetUniqueIDs(this_.Cards, "Type[" + this_.GetType() + "] ID[" + this_.ID + "]");

		return image;
	}

	public static IGameCard GetFirstCardWithID(this IDropZone this_, int id_) {
		if (RWUtils.IsNull(this_, "1")) { return null; }

		IGameCard card = null;
		// Returns the first match in list order, or null when no card has the ID.
		foreach (GameCard cardI in this_.Cards) {
			if (cardI.ID == id_) {
				card = cardI;
				break;
			}
		}

		return card;
	}

	public static bool GetIsFull(this IDropZone this_) {
		// A null zone counts as full. Otherwise the zone is full only when the count equals the
		// cap exactly and none of its cards is a dummy, so a hand of 10 holding one dummy is not
		// full.
		if (RWUtils.IsNull(this_, "1")) { return true; }

		return this_.MaxCardsLimit == this_.Cards.Count &&
			this_.Cards.Find(GameCardFunctions.IsDummy) == null;
	}

	public static bool IsDeck(this IDropZone this_) {
		// These kind checks use a plain null test and log nothing.
		if (this_ == null) { return false; }

		return this_ is IUserDeck;
	}

	public static bool IsGraveyard(this IDropZone this_) {
		if (this_ == null) { return false; }

		return this_ is IUserGraveyard;
	}

	public static bool IsDestroyedCardsZone(this IDropZone this_) {
		if (this_ == null) { return false; }

		return this_ is IDestroyedCardsZone;
	}

	public static bool IsActiveHero(this IDropZone this_) {
		if (this_ == null) { return false; }

		return this_ is IUserActiveHero;
	}

	public static bool IsHand(this IDropZone this_) {
		if (this_ == null) { return false; }

		return this_ is IUserHand;
	}

	public static bool IsBattleFieldSection(this IDropZone this_) {
		if (this_ == null) { return false; }

		return this_ is IBattleFieldSection;
	}

	/// <summary>
	/// The zone as a battlefield section; null, with a log, when it is another kind of zone.
	/// </summary>
	public static IBattleFieldSection GetAsBattleFieldSection(this IDropZone this_) {
		if (RWUtils.IsNull(this_, "1")) { return null; }

		IBattleFieldSection section_ = this_ as IBattleFieldSection;
		if (section_ == null) {
			RWDebug.LogError("DropZoneFunctions.GetAsBattleFieldSection: " + this_.GetType() + " ID " + this_.ID + " is not a battlefield section!");
		}
		return section_;
	}

	public static bool IsActiveSpellsSection(this IDropZone this_) {
		if (this_ == null) { return false; }

		return this_ is IUserActiveSpellsSection;
	}
}
}
