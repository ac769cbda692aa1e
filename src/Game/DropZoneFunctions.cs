/*
 * Extension methods for drop zones. They assign fixed IDs by zone kind and owner, snapshot and
 * restore a zone's owner, ID and cards through DropZoneImage with cards kept as UniqueIDs, look up
 * cards, and test zone kind and fullness. Most methods log and bail out on a null zone.
 */
using UnityEngine;

namespace Game
{
	static public class DropZoneFunctions
	{
		/// <summary>
		/// Zones owned by Me get 1 to 9 by kind: hero 1, strength, agility and intelligence
		/// sections 2 to 4, destroyed cards 5, graveyard 6, active spells 7, hand 8 and deck 9. Any
		/// other owner gets the same kind's ID plus 9, which is 10 to 18. The type tests run in
		/// order, so a zone with several interfaces takes the first match, and a section with
		/// another affiliation keeps its ID.
		/// </summary>
		public static void AssignIDs (this IDropZone this_)
		{
			if (RWUtils.IsNull (this_, "13 this_ (IDropZone)"))
			{
				return;
			}

			if (this_.Player == UserObject.Owner.Me) 
			{
				if (this_ is IUserActiveHero) 
				{
					this_.ID = 1;
				}
				else if (this_ is IBattleFieldSection) 
				{
					IBattleFieldSection battleFieldSection_ = this_ as IBattleFieldSection;

					if (battleFieldSection_.MyAffiliation == Card.Affiliation.Strength) 
					{
						this_.ID = 2;
					}
					else if (battleFieldSection_.MyAffiliation == Card.Affiliation.Agility) 
					{
						this_.ID = 3;
					}
					else if (battleFieldSection_.MyAffiliation == Card.Affiliation.Intelligence) 
					{
						this_.ID = 4;
					}
				}
				else if (this_ is IDestroyedCardsZone) 
				{
					this_.ID = 5;
				}
				else if (this_ is IUserGraveyard) 
				{
					this_.ID = 6;
				}
				else if (this_ is IUserActiveSpellsSection) 
				{
					this_.ID = 7;
				}
				else if (this_ is IUserHand) 
				{
					this_.ID = 8;
				}
				else if (this_ is IUserDeck) 
				{
					this_.ID = 9;
				}
			}
			else if (this_ is IUserActiveHero)
			{
				this_.ID = 10;
			}
			else if (this_ is IBattleFieldSection) 
			{
				IBattleFieldSection battleFieldSection_ = this_ as IBattleFieldSection;

				if (battleFieldSection_.MyAffiliation == Card.Affiliation.Strength) 
				{
					this_.ID = 11;
				}
				else if (battleFieldSection_.MyAffiliation == Card.Affiliation.Agility) 
				{
					this_.ID = 12;
				}
				else if (battleFieldSection_.MyAffiliation == Card.Affiliation.Intelligence) 
				{
					this_.ID = 13;
				}
			}
			else if (this_ is IDestroyedCardsZone) 
			{
				this_.ID = 14;
			}
			else if (this_ is IUserGraveyard) 
			{
				this_.ID = 15;
			}
			else if (this_ is IUserActiveSpellsSection) 
			{
				this_.ID = 16;
			}
			else if (this_ is IUserHand) 
			{
				this_.ID = 17;
			}
			else if (this_ is IUserDeck) 
			{
				this_.ID = 18;
			}
		}

		/// <summary>
		/// True when the zone is a DropZone instance, including derived types. When the zone is not
		/// one, a non-empty message causes an error to be logged.
		/// </summary>
		public static bool IsMB (this IDropZone this_, string logIfNotMB_ = "")
		{
			if (RWUtils.IsNull (this_, "1687 this_ (IDropZone)"))
			{
				return false;
			}

			bool bRes = this_ is DropZone;
			if (!bRes && logIfNotMB_ != string.Empty) 
			{
				RWDebug.LogError (logIfNotMB_ + " IDropZone Not Monobehavior!");
			}

			return bRes;
		}

		/// <summary>
		/// The card list is rebuilt from the stored UniqueIDs.
		/// </summary>
		public static void ApplyImage (this IDropZone this_, DropZoneImage image_)
		{
			if (RWUtils.IsNull (this_, "49 this_ (IDropZone)"))
			{
				return;
			}

			this_.Player = image_.Player;
			this_.ID = image_.ID;
			this_.Cards = RWUtils.GetIGameCardsFromUniqueIDs (image_.CardsUniqueIDs);
		}

		public static DropZoneImage GetImage (this IDropZone this_)
		{
			if (RWUtils.IsNull (this_, "56 this_ (IDropZone)"))
			{
				return null;
			}

			DropZoneImage image_ = new DropZoneImage (this_.Player);
			image_.ID = this_.ID;
			image_.CardsUniqueIDs = RWUtils.GetUniqueIDs (this_.Cards);
			return image_;
		}

		/// <summary>
		/// Returns the first card whose card ID, not its UniqueID, matches, or null.
		/// </summary>
		public static IGameCard GetFirstCardWithID (this IDropZone this_, int id_)
		{
			if (RWUtils.IsNull (this_, "64 this_ (IDropZone)"))
			{
				return null;
			}
				
			IGameCard notFound_ = null;
			foreach (GameCard dCard in this_.Cards)
			{
				if (dCard.ID == id_) 
				{
					notFound_ = dCard;
					break;
				}
			}
			return notFound_;
		}

		/// <summary>
		/// A null zone counts as full. Otherwise the zone is full when the card count equals
		/// MaxCardsLimit and none of the cards is a dummy, so a limit of 3 with 3 cards of which
		/// one is a dummy is not full.
		/// </summary>
		public static bool GetIsFull (this IDropZone this_)
		{
			if (RWUtils.IsNull (this_, "80 this_ (IDropZone)"))
			{
				return true;
			}

			return this_.MaxCardsLimit == this_.Cards.Count && this_.Cards.Find (GameCardFunctions.GetIsDummy) == null;
		}

		/// <summary>
		/// Each kind check returns false for null and otherwise tests the zone's interface type.
		/// </summary>
		public static bool GetIsDeck (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IUserDeck;
		}

		public static bool GetIsGraveyard (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IUserGraveyard;
		}

		public static bool GetIsDestroyedCardsZone (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IDestroyedCardsZone;
		}

		public static bool GetIsActiveHero (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IUserActiveHero;
		}

		public static bool GetIsHand (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IUserHand;
		}

		public static bool GetIsBattleFieldSection (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IBattleFieldSection;
		}

		public static bool GetIsActiveSpellsSection (this IDropZone this_)
		{
			if (this_ == null) 
			{
				return false;
			}
			return this_ is IUserActiveSpellsSection;
		}
	}
}
