/*
 * Picks random spells, unit parameters and battlefield cards for abilities. Each picker narrows a
 * candidate list with filters and sorts it into a fixed order by id or unique id. It then draws an
 * index from the game manager's shared random number, so a given draw maps to the same element
 * whatever order the candidates arrived in. GetRandomCards and GetRandomCardThatCanBeAffectedBy
 * build on GetRandomCard, and the power-point picker filters battlefield cards before handing them
 * to it. Picks are reported through the debug game story log.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Game
{
    public class AbilityLogic : Ability
    {

        /// <summary>
        /// Returns the id of a random spell of forceRace_, or of the card's own race when
        /// forceRace_ is None. The result stays NO_CARD when the race has no spells or the drawn
        /// index fails the validity check.
        /// </summary>
        public static int GetRandomSpell(IGameCard this_, Card.Race forceRace_ = Card.Race.None)
        {
            List<int> iDs = new List<int>();
            Card.Race race = forceRace_ != Card.Race.None ? forceRace_ : this_.MyRace;
            iDs = RWUtils.GetIDs(Card.Params.GetSpellOfRace(race));
            int id = NO_CARD;
            if (iDs.Count > 0)
            {
                // Sorting fixes the order, so the shared random index picks the same id no matter
                // how GetIDs ordered them.
                iDs.Sort();
                int index = GameManagerFunctions.GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 0, iDs.Count);
                if (RWUtils.IsIndexValid(iDs, index, "23"))
                {
                    id = iDs[index];
                }
            }
            // Debug only: looks up the chosen id just to log its name, and logs nothing when no
            // params are found for it.
            if (RWDebug.IsDebug)
            {
                Card.Params dParams = Card.Params.GetCopyByID(id);
                if (RWUtils.IsValid(dParams, "28"))
                {
                    string uniqueID = dParams.name;
                    RWDebug.GameStory(this_, this_, "***AbilityLogic*** Got Random Spell: " + uniqueID);
                }
            }
            return id;
        }


        /// <summary>
        /// Picks random unit params among units that have an ability, leaving out this card's own
        /// id and any params that fail extraCondition_. Returns null when the index check or the
        /// null check fails.
        /// </summary>
        public static Params GetRandomParams(IGameCard this_, Predicate<Card.Params> extraCondition_ = null)
        {
            List<Params> units = Params.GetUnitsWithAbility(dParams_ =>
                                                            {
                                                                if (RWUtils.IsNull(dParams_, "37 dParams_")) return false;
                                                                return dParams_.id != this_.ID && (null == extraCondition_ || extraCondition_(dParams_)); //filter this cards.
                                                            }
                                                        );

            // Sorting by id gives the shared random index a fixed list to pick from.
            units.Sort(AbilityLogic.CompareParamsById);

            int index = GameManagerFunctions.GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 0, units.Count);

            if (!RWUtils.IsIndexValid(units, index, "49"))
            {
                return null;
            }

            Params dParams = units[index];

            if (RWUtils.IsNull(dParams, "48 dParams_"))
            {
                return null;
            }

            return dParams;
        }

        /// <summary>
        /// Chooses one battlefield card to receive amount_ power points, or returns null when no
        /// card qualifies.
        /// </summary>
        public static IGameCard GetGameCardFor_AddPowerPointsToRandomCard(IGameCard this_, bool b_first_, int amount_, bool bAffectSelf_, bool bAffectOpponent_)
        {
            List<IGameCard> gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());

            //check if this card can be affected by this.

            List<IGameCard> fromCards_ = gameCards.FindAll(dCard_ =>
              {
                  // The card never targets itself, and cards it cannot affect are dropped before
                  // the side checks.
                  if (dCard_ == this_)
                  {
                      return false;
                  }

                  //we have to check this first.
                  if (GameCardFunctions.GetCanBeAffectedBy(dCard_, this_) == false)
                  {
                      return false;
                  }

                  // With bAffectSelf_ false, cards of this card's player are removed; with
                  // bAffectOpponent_ false, the opponent's cards are removed.
                  if (bAffectSelf_ == false && dCard_.Player == this_.Player)
                  {
                      return false;
                  }

                  if (bAffectOpponent_ == false && dCard_.Player == OwnerTools.GetOpponent(this_.Player))
                  {
                      return false;
                  }

                  // A negative amount only targets cards that have positive power points from
                  // active gains, so amount_ -3 skips a card whose active gain is 0. A positive
                  // amount accepts any remaining card, and an amount of 0 accepts none.
                  return (amount_ < 0 && GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_) > 0) || (amount_ > 0);

              }
           );

            IGameCard chosenCard = null;

            if (fromCards_.Count > 0)
            {
                fromCards_.Sort(GameCard.CompareGameCardByUniqueId);

                // With no condition and a non-empty list, GetRandomCard returns a card, so the log
                // line below has a chosen card to name.
                chosenCard = GetRandomCard(this_, fromCards_);

                RWDebug.GameStory(this_, chosenCard, "***AbilityLogic*** " + this_.Name + " Added " + amount_ + " to: " + chosenCard.Name);
            }
            else
            {
                RWDebug.GameStory(this_, fromCards_, "***AbilityLogic*** " + this_.Name + " Didn't find any card to add " + amount_ + " to");
            }

            return chosenCard;
        }

        /// <summary>
        /// Returns up to amount_ distinct cards from fromCards_ that satisfy extraContition_, using
        /// one draw per pick. fromCards_ is sorted in place.
        /// </summary>
        public static List<IGameCard> GetRandomCards(IGameCard byCard_, List<IGameCard> fromCards_, int amount_, Predicate<IGameCard> extraContition_ = null)
        {
            List<IGameCard> randomCards_ = new List<IGameCard>();

            // This is only logged; the loop below still caps the number of picks at
            // fromCards_.Count.
            if (amount_ > fromCards_.Count)
            {
                RWDebug.Log("GetRandomCards -> amount_ is bigger than fromCards_.Count!");
            }

            if (extraContition_ == null)
            {
                extraContition_ = dCard_ => true;
            }
            string debug = string.Empty;




            if (amount_ > 0 && fromCards_.Count > 0)
            {
                if (byCard_ != null)
                {
                    debug += byCard_.Name + " pulled {";
                }
                else
                {
                    debug += "pulled {";
                }


                fromCards_.Sort(GameCard.CompareGameCardByUniqueId);
            }





            // Runs min(Count, amount_) times, and each pick excludes cards already chosen, so 5
            // cards with amount_ 3 yield three distinct cards. A restrictive extraContition_ can
            // make GetRandomCard return null and leave the result shorter.
            for (int i = 0; i < fromCards_.Count && i < amount_; ++i)
            {
                IGameCard chosen = GetRandomCard(
                byCard_,
                fromCards_,
                dCard_ =>
                     {
                         return !randomCards_.Contains(dCard_) && extraContition_(dCard_);
                     }

                );

                if (chosen != null)
                {
                    randomCards_.Add(chosen);

                    debug += " " + chosen.Name + " with Unique ID " + GameCardFunctions.GetUniqueID(chosen);
                }
            }


            // The closing brace is added only when the opening text was written under the same
            // condition above.
            if (amount_ > 0 && fromCards_.Count > 0)
            {
                debug += " }";
            }

            if (debug != string.Empty && RWDebug.IsDebug)
            {
                RWDebug.GameStory(byCard_, randomCards_, "***AbilityLogic*** " + debug);
            }


            return randomCards_;
        }


        /// <summary>
        /// Filters fromCards_ by contition_ and returns one matching card, or null when none match.
        /// bUselocalRandom_ draws from UnityEngine.Random, whose integer upper bound is exclusive,
        /// instead of from the shared number.
        /// </summary>
        public static IGameCard GetRandomCard(IGameCard byCard_, List<IGameCard> fromCards_, Func<IGameCard, bool> contition_ = null, bool bUselocalRandom_ = false)
        {
            if (contition_ == null)
            {
                contition_ = (dCard_) => true;
            }

            List<IGameCard> iteratedCards_ = fromCards_.FindAll(dCard_ => contition_(dCard_));

            if (iteratedCards_.Count > 0)
            {
                int index = 0;
                // In simulating mode no sort or draw happens and the index stays 0, so the first
                // matching card in fromCards_ order is returned.
                if (false == OpponentAI.InSimulatingMode)
                {
                    iteratedCards_.Sort(GameCard.CompareGameCardByUniqueId);

                    if (bUselocalRandom_)
                    {
                        index = UnityEngine.Random.Range(0, iteratedCards_.Count);
                    }
                    else
                    {
                        index = GameManagerFunctions.GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 0, iteratedCards_.Count);
                    }



                    RWDebug.GameStory(byCard_, byCard_, "Getting random " +
                        "fromCards_ uniqueIDs: " + RWUtils.GetUniqueIDs(fromCards_).ToPrint() +
                        " iteratedCards_ uniqueIDs: " + RWUtils.GetUniqueIDs(iteratedCards_).ToPrint()
                        + " got index_ " + index);
                }

                if (iteratedCards_.Count < index)
                {
                    RWDebug.LogError("index_ " + index + " is not in the list! list count is " + iteratedCards_.Count);
                }

                IGameCard chosen = iteratedCards_[index];

                string debug = string.Empty;
                if (byCard_ != null)
                {
                    debug += byCard_.Name + " pulled " + chosen.Name;
                }
                else
                {
                    debug += "pulled " + chosen.Name;
                }

                if (RWDebug.IsDebug)
                {
                    RWDebug.GameStory(byCard_, chosen, "***AbilityLogic*** " + debug);
                }

                return chosen;
            }

            return null;
        }


        /// <summary>
        /// Keeps only the cards byCard can affect that also meet extraCondition_, then draws one
        /// through GetRandomCard. Returns null when none remain.
        /// </summary>
        public static IGameCard GetRandomCardThatCanBeAffectedBy(IGameCard byCard, List<IGameCard> cards_, Predicate<IGameCard> extraCondition_ = null)
        {
            if (extraCondition_ == null)
            {
                extraCondition_ = dCard_ => true;
            }

            List<IGameCard> cardsThatCanBeAffected_ = cards_.FindAll(dCard_ =>
                GameCardFunctions.GetCanBeAffectedBy(dCard_, byCard)
            );

            List<IGameCard> iteratedCards_ = cardsThatCanBeAffected_.FindAll(extraCondition_);

            iteratedCards_.Sort(GameCard.CompareGameCardByUniqueId);

            IGameCard chosen_ = GetRandomCard(byCard, iteratedCards_);

            return chosen_;
        }



    }
}
