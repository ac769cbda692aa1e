/*
 * Picks random spell IDs, unit ability params and game cards so that both players in a multiplayer
 * match reach the same result. Candidate lists are sorted by ID or unique ID before an index is
 * drawn from GetSharedRandomNumber. Debugging mode can force a fixed ID through
 * GamePlaySettingsManager, where -1 means no ID is forced. GetRandomCards calls GetRandomCard
 * repeatedly and excludes earlier picks. GetRandomCardThatCanBeAffectedBy and the power-point
 * helper filter their candidates first and then delegate to GetRandomCard. Debug builds record
 * each pick through RWDebug.GameStory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public class AbilityLogic : Ability
	{
		#region Get Random

		#region Get Random Spell

		/// <summary>
		/// The race is forceRace_ unless it is None, in which case this_.MyRace is used. Returns
		/// Ability.NO_CARD when that race has no spells or the drawn index fails IsIndexValid.
		/// </summary>
		public static int GetRandomSpellID(IGameCard this_, Card.Race forceRace_ = Card.Race.None)
		{
			// A forced ID returns at once and skips both the race lookup and the shared random
			// draw.
			if(GameManager.BDebuggingMode && GamePlaySettingsManager.ForceIDForRandomParamsAbilities != -1)
			{
				return GamePlaySettingsManager.ForceIDForRandomParamsAbilities;
			}

			Card.Race dRace = forceRace_ != Card.Race.None ? forceRace_ : this_.MyRace;

			List<int> spellIDs = Card.Params.GetSpellsOfRace(dRace).GetIDs();
			int dSpellID = Ability.NO_CARD;
			if(spellIDs.Count > 0)
			{
				// Sorting the IDs gives both players the same order, so the shared index selects
				// the same spell on each side.
				spellIDs.Sort();

				int dIndex = GameManagerFunctions.GetSharedRandomNumber(GameManager.Me, 0, spellIDs.Count);
				if(spellIDs.IsIndexValid(dIndex, "23"))
				{
					dSpellID = spellIDs[dIndex];
				}
			}

			if(RWDebug.IsDebug)
			{
				// The params are looked up only to print the spell name, and only when the lookup
				// is valid.
				Card.Params dSpell = Card.Params.GetCopyByID(dSpellID, false);

				if (dSpell.IsValid("28"))
				{
					string dName = dSpell.name;

					RWDebug.GameStory(this_, this_, "***AbilityLogic*** Got Random Spell: " + dName);
				}
			}

			return dSpellID;
		}

		#endregion //Get Random Spell

		#region Get Random Unit Params

		/// <summary>
		/// Returns null when no unit passes the filter, or when the forced ID resolves to nothing.
		/// </summary>
		public static Ability.Params GetRandomUnitParams(IGameCard this_, Predicate<Card.Params> extraCondition_ = null)
		{
			Ability.Params dRandomUnitParams = null;
			if(GameManager.BDebuggingMode && GamePlaySettingsManager.ForceIDForRandomParamsAbilities != -1)
			{
				dRandomUnitParams = Ability.Params.GetByID(GamePlaySettingsManager.ForceIDForRandomParamsAbilities);
			}
			else
			{
				List<Ability.Params> dUnits = Ability.Params.GetUnitsWithAbility((Card.Params dParams_)=>{
					if(dParams_.IsNull("37 dParams_"))
					{
						return false;
					}

					// A unit whose id equals this_.ID is never a candidate, so a card cannot pick
					// itself.
					return dParams_.id != this_.ID && (extraCondition_ == null || extraCondition_(dParams_));
				});

				//Sorting needed for multiplayer, it will be the same for both players
				dUnits.Sort(Ability.CompareParamsById);

				int dIndex = GameManagerFunctions.GetSharedRandomNumber(GameManager.Me, 0, dUnits.Count);
				// An empty list produces an index that fails this check, so the method returns
				// null.
				if (!dUnits.IsIndexValid(dIndex, "49"))
				{
					return null;
				}

				dRandomUnitParams = dUnits[dIndex];
			}

			if (dRandomUnitParams.IsNull("48 dParams_"))
			{
				return null;
			}

			return dRandomUnitParams;
		}

		#endregion //Get Random Unit Params

		#endregion //Get Random

		#region Add Power Points To Random Card

		/// <summary>
		/// Returns a random battlefield card that this_ may affect, or null if none qualifies. The
		/// method only picks the card; it does not change it.
		/// </summary>
		public static IGameCard GetGameCardFor_AddPowerPointsToRandomCard(IGameCard this_, int amount_, bool bAffectSelf_, bool bAffectOpponent_)
		{
			List<IGameCard> dGameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(RWUtils.GManager).FindAll((lCard_) => {
				if(GameCardFunctions.GetCanBeAffectedBy(lCard_, this_) == false)
				{
					return false;
				}
					
				// Clearing bAffectSelf_ excludes this_'s own player's cards, and clearing
				// bAffectOpponent_ excludes the opponent's cards.
				if(!bAffectSelf_ && lCard_.Player == this_.Player)
				{
					return false;
				}
				if(!bAffectOpponent_ && lCard_.Player == OwnerTools.GetOpponent(this_.Player))
				{
					return false;
				}

				// A negative amount only keeps cards with positive active-gain points, and a
				// positive amount keeps any card. For example, with amount_ = -2 a card with 0
				// gain is dropped. With amount_ = 0 both clauses are false, so the result is null.
				return amount_ < 0 && GameCardFunctions.GetPowerPointsWithActiveGainOnly(lCard_) > 0 || amount_ > 0;

			});

			//Sorting needed for multiplayer, it will be the same for both players
			dGameCards.Sort(GameCard.CompareGameCardByUniqueId);

			IGameCard dRandomGameCard = null;
			if(dGameCards.Count > 0)
			{
				dRandomGameCard = GetRandomCard(this_, dGameCards);

				if (RWDebug.IsDebug)
				{
					RWDebug.GameStory(this_, dRandomGameCard, "***AbilityLogic*** " + this_.Name + " Added " + amount_ + " to: " + dRandomGameCard.Name);
				}
			}
			else if (RWDebug.IsDebug)
			{
				RWDebug.GameStory(this_, dGameCards, "***AbilityLogic*** " + this_.Name + " Didn't find any card to add " + amount_ + " to");
			}

			return dRandomGameCard;
		}

		#endregion //Add Power Points To Random Card

		#region Get Random Cards
		/// <summary>
		/// A null byCard_ or fromCards_ yields an empty list. The caller's fromCards_ list is
		/// sorted in place.
		/// </summary>
		public static List<IGameCard> GetRandomCards(IGameCard byCard_, List<IGameCard> fromCards_, int amount_, Predicate<IGameCard> extraContition_ = null)
		{
			if(byCard_.IsNull("1"))
			{
				return new List<IGameCard>();
			}
			if(fromCards_.IsNull("2"))
			{
				return new List<IGameCard>();
			}
				
			List<IGameCard> dRandomCards = new List<IGameCard>();
			if (amount_ > fromCards_.Count && RWDebug.IsDebug)
			{
				RWDebug.Log("GetRandomCards -> amount_ is bigger than fromCards_.Count!");
			}
			if(extraContition_ == null)
			{
				extraContition_ = (dCard_) => {
					return true;
				};
			}

			string dDebugResult = string.Empty;

			if (amount_ > 0 && fromCards_.Count > 0)
			{
				if (byCard_ != null)
				{
					if (RWDebug.IsDebug)
					{
						dDebugResult += byCard_.Name + " pulled {";
					}
				}
				else if (RWDebug.IsDebug)
				{
					dDebugResult += "pulled {";
				}

				//Sorting needed for multiplayer, it will be the same for both players
				fromCards_.Sort(GameCard.CompareGameCardByUniqueId);
			}

			// The loop runs min(Count, amount_) times, and a null pick is skipped. For example,
			// asking for 3 from 5 cards where only 2 pass the condition returns 2 cards.
			for(int i=0; i < fromCards_.Count && i < amount_; i++)
			{
				IGameCard dRandomCard = GetRandomCard(byCard_, fromCards_, (dCard_) => {
					return !dRandomCards.Contains(dCard_) && extraContition_(dCard_);
				});

				if (dRandomCard != null)
				{
					dRandomCards.Add(dRandomCard);

					if (RWDebug.IsDebug && dRandomCard != null)
					{
						dDebugResult += " " + dRandomCard.Name + " with Unique ID " + GameCardFunctions.GetUniqueID(dRandomCard);
					}
				}

			}
				
			if (amount_ > 0 && fromCards_.Count > 0 && RWDebug.IsDebug)
			{
				dDebugResult += " }";
			}

			if (dDebugResult != string.Empty && RWDebug.IsDebug && RWDebug.IsDebug)
			{
				RWDebug.GameStory(byCard_, dRandomCards, "***AbilityLogic*** " + dDebugResult);
			}

			return dRandomCards;
		}

		/// <summary>
		/// Filters by contition_ and returns one match, or null when none matches.
		/// </summary>
		public static IGameCard GetRandomCard(IGameCard byCard_, List<IGameCard> fromCards_, Predicate<IGameCard> contition_ = null, bool bUseLocalRandom_ = false)
		{
			if(contition_ == null)
			{
				contition_ = (dCard_) => {
					return true;
				};
			}

			List<IGameCard> dIteratedCards = fromCards_.FindAll((dCard_) => {
				return contition_(dCard_);
			});

			if(dIteratedCards.Count > 0)
			{
				int dIndex = 0;

				// In simulation mode or on another thread, no sort or draw happens, so the index
				// stays 0 and the first match in the given order is returned.
				if(!OpponentAI.InSimulatingModeOrOtherThread)
				{
					//Sorting needed for multiplayer, it will be the same for both players
					dIteratedCards.Sort(GameCard.CompareGameCardByUniqueId);

					if(bUseLocalRandom_)
					{
						// The local Unity random is not the shared source, so the two players can
						// receive different cards.
						dIndex = UnityEngine.Random.Range(0, dIteratedCards.Count);
					}
					else
					{
						dIndex = GameManagerFunctions.GetSharedRandomNumber(RWUtils.GManager, 0, dIteratedCards.Count);
					}
						
					if (RWDebug.IsDebug)
					{
						RWDebug.GameStory(byCard_, byCard_, "Getting random fromCards_ uniqueIDs: " + RWJsonUtil.ToPrint(fromCards_.GetUniqueIDs(string.Empty)) + " iteratedCards_ uniqueIDs: " + RWJsonUtil.ToPrint(dIteratedCards.GetUniqueIDs(string.Empty)) + " got index_ " + dIndex);
					}
				}

				IGameCard dRandomCard = dIteratedCards.Get(dIndex, "189", null);

				string dDebugResult = string.Empty;
				if (byCard_ != null)
				{
					if (RWDebug.IsDebug)
					{
						dDebugResult += byCard_.Name + " pulled " + dRandomCard.Name;
					}
				}
				else if (RWDebug.IsDebug)
				{
					dDebugResult += "pulled " + dRandomCard.Name;
				}

				if (RWDebug.IsDebug)
				{
					RWDebug.GameStory(byCard_, dRandomCard, "***AbilityLogic*** " + dDebugResult);
				}

				return dRandomCard;
			}

			return null;
		}	

		/// <summary>
		/// Keeps the cards byCard may affect, applies the extra condition, then picks one through
		/// GetRandomCard. The result is null when nothing remains.
		/// </summary>
		public static IGameCard GetRandomCardThatCanBeAffectedBy(IGameCard byCard, List<IGameCard> cards_, Predicate<IGameCard> extraCondition_ = null)
		{
			if(extraCondition_ == null)
			{
				extraCondition_ = (dCard_) =>{ return true; };
			}

			List<IGameCard> dCanBeAffectedCards = cards_.FindAll((dCard_) =>{
				return GameCardFunctions.GetCanBeAffectedBy(dCard_, byCard);
			});

			List<IGameCard> dExtraConditions = dCanBeAffectedCards.FindAll(extraCondition_);

			//Sorting needed for multiplayer, it will be the same for both players
			dExtraConditions.Sort(GameCard.CompareGameCardByUniqueId);

			IGameCard dRandomCard = GetRandomCard(byCard, dExtraConditions);

			return dRandomCard;
		}

		#endregion //Get Random Cards
	}
}
