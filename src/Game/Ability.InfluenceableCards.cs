/*
 * Builds the list of cards that a card's ability can act on, chosen by the ability's ID.
 * GetAbilityInfluenceableCards switches on MyAbility.ID, and each case reads one zone: a deck,
 * hand or graveyard, one or all battlefield sections, or every card on both battlefields. It then
 * filters by spell/unit type, race, rarity, power, summoned state, ID or GetCanBeAffectedBy. IDs
 * with no case return an empty list after the optional callback runs; 211, 217 and 2025 are the
 * exceptions and are handled inside the default branch. GetExtraClickPermissionConditioForSection
 * gives a section predicate for a few IDs and accepts every section otherwise. For ID 39 it keeps
 * its delegate in the static field byf and reuses it on later calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public partial class Ability
    {
        /// <summary>
        /// Returns the candidate cards for this_'s ability, or an empty list when this_ or its
        /// ability is null. "Player" means this_.Player, and "opponent" is that player passed
        /// through OwnerTools.GetOpponent. onNoCaseFound_ is invoked only for an ability ID that
        /// neither the switch nor the default branch's if-chain handles. Each case either fills the
        /// list created below or replaces it with another list. Edit each case on its own, because
        /// the cases share nothing but that variable.
        /// </summary>
        public static List<IGameCard> GetAbilityInfluenceableCards(IGameCard this_, Action onNoCaseFound_ = null)
        {
            // Local copy of the argument; the lambdas in the cases below capture this name.
            var _this_ = this_;
            // Starts empty. Cases that call Add or AddRange append to this list, and cases that
            // assign gameCards replace it. Either way, an ID whose filter matches nothing still
            // returns an empty list.
            List<IGameCard> gameCards = new List<IGameCard>();
            // Every case reads MyAbility or Player, so both must be present before the switch.
            if (_this_ == null || _this_.MyAbility == null)
            {
                return gameCards;
            }
            // The switch key is the ability's ID, not the card's ID. Several cases compare the
            // card ID (dCard_.ID) instead, so keep the two apart when adding filters.
            switch (_this_.MyAbility.ID)
            {
                // All spells in the player's own deck; FindAll returns a new list that replaces
                // the initial one.
                case 1:
                    {
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll(GameCardFunctions.GetIsSpell);
                        break;
                    }
                // At most one card: the first rare unit in the player's deck, scanned in deck
                // order.
                case 2:
                    {
                        List<IGameCard> cards = OwnerTools.GetDeck(_this_.Player).Cards;
                        for (int i = 0; i < cards.Count; i++)
                        {
                            if (cards[i].MyRarity == Card.Rarity.Rare && GameCardFunctions.GetIsUnit(cards[i]))
                            {
                                gameCards.Add(cards[i]);
                                // This break leaves only the for loop, so later rare units are
                                // ignored. For example, a deck holding rare units at indices 2 and
                                // 5 yields only index 2; a deck with none yields an empty list.
                                break;
                            }
                        }
                        break;
                    }
                // Every spell in the opponent's deck, in deck order, with no GetCanBeAffectedBy
                // check.
                case 3:
                    {
                        List<IGameCard> cards1 = OwnerTools.GetDeck(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int j = 0; j < cards1.Count; j++)
                        {
                            if (GameCardFunctions.GetIsSpell(cards1[j]))
                            {
                                gameCards.Add(cards1[j]);
                            }
                        }
                        break;
                    }
                // Cards in the opponent's Intelligence section that this_ can affect. A missing
                // section is logged and the result stays empty rather than throwing.
                case 5:
                    {
                        IBattleFieldSection section = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), Card.Affiliation.Intelligence);
                        if (section == null)
                        {
                            Debug.LogError("section_ is null!");
                        }
                        else
                        {
                            List<IGameCard> cards2 = section.Cards;
                            for (int k = 0; k < cards2.Count; k++)
                            {
                                if (GameCardFunctions.GetCanBeAffectedBy(cards2[k], _this_))
                                {
                                    gameCards.Add(cards2[k]);
                                }
                            }
                        }
                        break;
                    }
                // Battlefield cards owned by Player2, whoever owns this_. The test is on MyOwner,
                // not on this_.Player.
                case 7:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyOwner == UserObject.Owner.Player2);
                        break;
                    }
                // Opponent's Mercenaries with power below 4 that this_ can affect, and only if the
                // player's own section of the same affiliation still accepts a card. For example,
                // a Mercenaries card with 3 power in the opponent's Strength section qualifies
                // only while the player's Strength section passes GetCanBePlacedOn.
                case 10:
                    {
                        List<IGameCard> cards3 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int l = 0; l < cards3.Count; l++)
                        {
                            if (cards3[l].MyRace == Card.Race.Mercenaries && GameCardFunctions.GetPowerPoints(cards3[l]) < 4 && GameCardFunctions.GetCanBeAffectedBy(cards3[l], _this_) && BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), cards3[l].MyAffiliation)))
                            {
                                gameCards.Add(cards3[l]);
                            }
                        }
                        break;
                    }
                // Mercenaries on either battlefield with power below 5; a card with exactly 5 is
                // excluded. No GetCanBeAffectedBy check is applied.
                case 11:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Mercenaries && GameCardFunctions.GetPowerPoints(dCard_) < 5);
                        break;
                    }
                case 14:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Monsters);
                        break;
                    }
                // The card at index 0 of each player's deck. Empty decks are skipped, so the
                // result holds zero, one or one per player.
                case 18:
                    {
                        foreach (UserObject.Owner player in RWUtils.GetPlayers())
                        {
                            if (OwnerTools.GetDeck(player).Cards.Count == 0)
                            {
                                continue;
                            }
                            gameCards.Add(OwnerTools.GetDeck(player).Cards[0]);
                        }
                        break;
                    }
                // The opponent's whole battlefield; the result is whatever GetCards returns, not a
                // list built here.
                case 23:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        break;
                    }
                // The player's own battlefield cards of Basic rarity.
                case 44:
                    {
                        List<IGameCard> cards4 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int m = 0; m < cards4.Count; m++)
                        {
                            if (cards4[m].MyRarity == Card.Rarity.Basic)
                            {
                                gameCards.Add(cards4[m]);
                            }
                        }
                        break;
                    }
                // Other cards whose card ID is 49. The source card is skipped by reference, so a
                // second copy with the same ID is still included.
                case 49:
                    {
                        List<IGameCard> allCardsOnTheBattleFields = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int n = 0; n < allCardsOnTheBattleFields.Count; n++)
                        {
                            if (allCardsOnTheBattleFields[n].ID != 49 || allCardsOnTheBattleFields[n] == _this_)
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields[n]);
                        }
                        break;
                    }
                // Cards on either battlefield whose card ID is 45; the ability ID 50 is not
                // matched against.
                case 50:
                    {
                        List<IGameCard> cards5 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int o = 0; o < cards5.Count; o++)
                        {
                            if (cards5[o].ID != 45)
                            {
                                continue;
                            }
                            gameCards.Add(cards5[o]);
                        }
                        break;
                    }
                // Spells in the player's own hand.
                case 51:
                    {
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll(GameCardFunctions.GetIsSpell);
                        break;
                    }
                // Affectable cards in the opponent's Strength section. Unlike case 5, a null
                // section is not checked here before .Cards is read.
                case 52:
                    {
                        gameCards = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), Card.Affiliation.Strength).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, _this_));
                        break;
                    }
                // For each player's battlefield, AddRange appends whatever GetStrongestCards
                // returns when given the affectability filter and this_. The result can therefore
                // hold cards from both sides, several from one side if that call returns several,
                // or none.
                case 53:
                    {
                        foreach (UserObject.Owner owner in RWUtils.GetPlayers())
                        {
                            List<IGameCard> cards6 = RWUtils.GetStrongestCards(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(owner)), (IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, _this_), _this_, null, false);
                            gameCards.AddRange(cards6);
                        }
                        break;
                    }
                // Uses the section that GetFittingBattleFieldSection picks for this_ with the flag
                // true. On null it logs a warning and returns empty; otherwise it returns all of
                // that section's cards, unfiltered.
                case 60:
                    {
                        IBattleFieldSection extremeClickableSectionBasedOnAffinity = GameCardFunctions.GetFittingBattleFieldSection(_this_, true);
                        if (extremeClickableSectionBasedOnAffinity == null)
                        {
                            RWDebug.LogWarning("GetAbilityInfluenceableCards: case 60:LastBearStanding: section_ is null!");
                        }
                        else
                        {
                            gameCards.AddRange(extremeClickableSectionBasedOnAffinity.Cards);
                        }
                        break;
                    }
                // Every unit from every player's deck, combined into one list; a deck without
                // units contributes nothing.
                case 62:
                    {
                        foreach (UserObject.Owner player1 in RWUtils.GetPlayers())
                        {
                            List<IGameCard> gameCards1 = OwnerTools.GetDeck(player1).Cards.FindAll(GameCardFunctions.GetIsUnit);
                            if (gameCards1.Count <= 0)
                            {
                                continue;
                            }
                            gameCards.AddRange(gameCards1);
                        }
                        break;
                    }
                // Cards in the player's hand that GetCanBePlacedOnTheBattleField accepts.
                case 64:
                    {
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_));
                        break;
                    }
                // Per battlefield, AddRange appends what GetWeakestCards returns when restricted
                // to BIsSummoned cards. This case filters on BIsSummoned where others use
                // IsSummoned, so keep whichever property the case already uses.
                case 68:
                    {
                        foreach (UserObject.Owner owner1 in RWUtils.GetPlayers())
                        {
                            List<IGameCard> gameCards2 = RWUtils.GetWeakestCards(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(owner1)), (IGameCard dCard_) => dCard_.BIsSummoned, _this_, null, false);
                            gameCards.AddRange(gameCards2);
                        }
                        break;
                    }
                // Spells in the opponent's hand. Cases 150 and 166 use the same loop.
                case 69:
                    {
                        List<IGameCard> cards7 = OwnerTools.GetHand(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int p = 0; p < cards7.Count; p++)
                        {
                            if (GameCardFunctions.GetIsSpell(cards7[p]))
                            {
                                gameCards.Add(cards7[p]);
                            }
                        }
                        break;
                    }
                // Cards in the player's own deck that can be placed on the battlefield.
                case 71:
                    {
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_));
                        break;
                    }
                // Summoned cards on the player's own battlefield that this_ can affect. Case 85
                // applies the identical filter.
                case 72:
                    {
                        List<IGameCard> cards8 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int q = 0; q < cards8.Count; q++)
                        {
                            if (cards8[q].IsSummoned && GameCardFunctions.GetCanBeAffectedBy(cards8[q], _this_))
                            {
                                gameCards.Add(cards8[q]);
                            }
                        }
                        break;
                    }
                // Graveyard cards flagged IsSummoned, with no affectability check, since they are
                // off the battlefield.
                case 74:
                    {
                        List<IGameCard> cards9 = OwnerTools.GetGraveyard(_this_.Player).Cards;
                        for (int r = 0; r < cards9.Count; r++)
                        {
                            if (cards9[r].IsSummoned)
                            {
                                gameCards.Add(cards9[r]);
                            }
                        }
                        break;
                    }
                // Mercenaries in the player's hand, of any card type.
                case 79:
                    {
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Mercenaries);
                        break;
                    }
                case 85:
                    {
                        List<IGameCard> cards10 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int s = 0; s < cards10.Count; s++)
                        {
                            if (cards10[s].IsSummoned && GameCardFunctions.GetCanBeAffectedBy(cards10[s], _this_))
                            {
                                gameCards.Add(cards10[s]);
                            }
                        }
                        break;
                    }
                // The opponent's graveyard as returned by its Cards property. No new list is
                // built, so the caller receives that collection itself.
                case 88:
                    {
                        gameCards = OwnerTools.GetGraveyard(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        break;
                    }
                // Every IsSummoned card on either battlefield, appended to the empty starting
                // list.
                case 91:
                    {
                        gameCards.AddRange(GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.IsSummoned));
                        break;
                    }
                // Agility cards in the player's graveyard that died in the round before the
                // current one. For example, with CurrentRound 3 only cards whose DiedInRound is 2
                // pass; those from round 1 or 3 are skipped.
                case 94:
                    {
                        List<IGameCard> cards11 = OwnerTools.GetGraveyard(_this_.Player).Cards;
                        for (int t = 0; t < cards11.Count; t++)
                        {
                            if (cards11[t].MyAffiliation != Card.Affiliation.Agility || cards11[t].DiedInRound != GameManager.GetInterfaceInstance().CurrentRound - 1)
                            {
                                continue;
                            }
                            gameCards.Add(cards11[t]);
                        }
                        break;
                    }
                // The opponent's section matches the affiliation in this_'s current params, which
                // can differ from MyAffiliation. The result excludes this_ and any card it cannot
                // affect.
                case 95:
                    {
                        Card.Affiliation currentParams = GameCardFunctions.GetCurrentParams(_this_).affiliation;
                        IBattleFieldSection section1 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), currentParams);
                        if (section1 == null)
                        {
                            Debug.LogError("Ability.GetInfluenceableCards... section_ is null!");
                        }
                        else
                        {
                            List<IGameCard> cards12 = section1.Cards;
                            for (int u = 0; u < cards12.Count; u++)
                            {
                                if (cards12[u] == _this_ || !GameCardFunctions.GetCanBeAffectedBy(cards12[u], _this_))
                                {
                                    continue;
                                }
                                gameCards.Add(cards12[u]);
                            }
                        }
                        break;
                    }
                // Reads the opponent's section of this_'s affiliation. The predicate keeps every
                // card owned by Player1, and other cards only when their affiliation equals
                // this_'s.
                case 101:
                    {
                        List<IGameCard> cards13 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), _this_.MyAffiliation).Cards;
                        gameCards = cards13.FindAll((IGameCard dCard_) => (dCard_.MyOwner == UserObject.Owner.Player1 ? true : dCard_.MyAffiliation == _this_.MyAffiliation));
                        break;
                    }
                // Scoundrels on either battlefield; case 105 does the same for RealmGuards.
                // Neither checks affectability.
                case 104:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Scoundrels);
                        break;
                    }
                case 105:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.RealmGuards);
                        break;
                    }
                // Summoned cards on either battlefield, gathered with a loop; case 91 yields the
                // same set with FindAll.
                case 109:
                    {
                        List<IGameCard> allCardsOnTheBattleFields1 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int v = 0; v < allCardsOnTheBattleFields1.Count; v++)
                        {
                            if (allCardsOnTheBattleFields1[v].IsSummoned)
                            {
                                gameCards.Add(allCardsOnTheBattleFields1[v]);
                            }
                        }
                        break;
                    }
                // Every Intelligence-affiliated card on either battlefield.
                case 110:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyAffiliation == Card.Affiliation.Intelligence);
                        break;
                    }
                // Every card in each player's active-spells section, across all players returned
                // by RWUtils.GetPlayers.
                case 112:
                    {
                        foreach (UserObject.Owner owner2 in RWUtils.GetPlayers())
                        {
                            foreach (IGameCard card in OwnerTools.GetBoard(owner2).MyActiveSpellsSection.Cards)
                            {
                                gameCards.Add(card);
                            }
                        }
                        break;
                    }
                // Every battlefield card this_ can affect, including this_ if it passes the check;
                // case 152 excludes it explicitly.
                case 122:
                    {
                        List<IGameCard> allCardsOnTheBattleFields2 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int w = 0; w < allCardsOnTheBattleFields2.Count; w++)
                        {
                            if (!GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields2[w], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields2[w]);
                        }
                        break;
                    }
                // The player's own battlefield cards that this_ can affect.
                case 124:
                    {
                        List<IGameCard> cards14 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int x = 0; x < cards14.Count; x++)
                        {
                            if (!GameCardFunctions.GetCanBeAffectedBy(cards14[x], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(cards14[x]);
                        }
                        break;
                    }
                case 127:
                    {
                        foreach (UserObject.Owner player2 in RWUtils.GetPlayers())
                        {
                            List<IGameCard> cards15 = RWUtils.GetStrongestCards(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(player2)), (IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, _this_), _this_, null, false);
                            gameCards.AddRange(cards15);
                        }
                        break;
                    }
                // Opponent battlefield cards that this_ can affect.
                case 129:
                    {
                        List<IGameCard> cards16 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int y = 0; y < cards16.Count; y++)
                        {
                            if (!GameCardFunctions.GetCanBeAffectedBy(cards16[y], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(cards16[y]);
                        }
                        break;
                    }
                // Mercenaries on either battlefield that this_ can affect. Case 146 runs the same
                // filter.
                case 131:
                    {
                        List<IGameCard> allCardsOnTheBattleFields3 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int z = 0; z < allCardsOnTheBattleFields3.Count; z++)
                        {
                            if (allCardsOnTheBattleFields3[z].MyRace != Card.Race.Mercenaries || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields3[z], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields3[z]);
                        }
                        break;
                    }
                // Summoned cards on the player's own battlefield; no affectability check.
                case 133:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player)).FindAll((IGameCard dCard_) => dCard_.IsSummoned);
                        break;
                    }
                // Opponent cards with power above 9. For example, 10 qualifies and 9 is skipped;
                // this_ is excluded as well.
                case 143:
                    {
                        List<IGameCard> cards17 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int aa = 0; aa < cards17.Count; aa++)
                        {
                            if (GameCardFunctions.GetPowerPoints(cards17[aa]) <= 9 || cards17[aa] == _this_)
                            {
                                continue;
                            }
                            gameCards.Add(cards17[aa]);
                        }
                        break;
                    }
                // Monsters on either battlefield, appended; case 14 gives the same set by
                // assignment.
                case 144:
                    {
                        gameCards.AddRange(GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Monsters));
                        break;
                    }
                // The opponent's entire deck, copied into the result list.
                case 145:
                    {
                        gameCards.AddRange(OwnerTools.GetDeck(OwnerTools.GetOpponent(_this_.Player)).Cards);
                        break;
                    }
                case 146:
                    {
                        List<IGameCard> allCardsOnTheBattleFields4 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int ab = 0; ab < allCardsOnTheBattleFields4.Count; ab++)
                        {
                            if (allCardsOnTheBattleFields4[ab].MyRace != Card.Race.Mercenaries || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields4[ab], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields4[ab]);
                        }
                        break;
                    }
                // No candidates: this ability ID deliberately returns an empty list without
                // invoking onNoCaseFound_.
                case 149:
                    {
                        break;
                    }
                case 150:
                    {
                        List<IGameCard> cards18 = OwnerTools.GetHand(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int ac = 0; ac < cards18.Count; ac++)
                        {
                            if (GameCardFunctions.GetIsSpell(cards18[ac]))
                            {
                                gameCards.Add(cards18[ac]);
                            }
                        }
                        break;
                    }
                // Every battlefield card except this_ that this_ can affect.
                case 152:
                    {
                        List<IGameCard> allCardsOnTheBattleFields5 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int ad = 0; ad < allCardsOnTheBattleFields5.Count; ad++)
                        {
                            if (allCardsOnTheBattleFields5[ad] == _this_ || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields5[ad], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields5[ad]);
                        }
                        break;
                    }
                // The player's own battlefield cards flagged BIsSummoned.
                case 154:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player)).FindAll((IGameCard dCard_) => dCard_.BIsSummoned);
                        break;
                    }
                // Cards in the player's deck whose card ID is 116, 117 or 118.
                case 157:
                    {
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll((IGameCard dCard_) => dCard_.ID == 116 || dCard_.ID == 117 || dCard_.ID == 118);
                        break;
                    }
                // Summoned cards on either battlefield; the count check only skips appending an
                // empty list.
                case 159:
                    {
                        List<IGameCard> allCardsOnTheBattleFields6 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.BIsSummoned);
                        if (allCardsOnTheBattleFields6.Count > 0)
                        {
                            gameCards.AddRange(allCardsOnTheBattleFields6);
                        }
                        break;
                    }
                // Cards in the player's deck that are both Mercenaries and spells.
                case 160:
                    {
                        List<IGameCard> cards20 = OwnerTools.GetDeck(_this_.Player).Cards;
                        for (int af = 0; af < cards20.Count; af++)
                        {
                            if (cards20[af].MyRace != Card.Race.Mercenaries || !GameCardFunctions.GetIsSpell(cards20[af]))
                            {
                                continue;
                            }
                            gameCards.Add(cards20[af]);
                        }
                        break;
                    }
                // Affectable cards from the Strength section of every player. A missing section is
                // logged and that player is skipped, while the others are still scanned.
                case 163:
                    {
                        foreach (UserObject.Owner player3 in RWUtils.GetPlayers())
                        {
                            IBattleFieldSection extremeClickableSectionBasedOnAffinity1 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player3), Card.Affiliation.Strength);
                            if (extremeClickableSectionBasedOnAffinity1 == null)
                            {
                                Debug.LogError("section_ is null!");
                            }
                            else
                            {
                                List<IGameCard> cards21 = extremeClickableSectionBasedOnAffinity1.Cards;
                                for (int ag = 0; ag < cards21.Count; ag++)
                                {
                                    if (GameCardFunctions.GetCanBeAffectedBy(cards21[ag], _this_))
                                    {
                                        gameCards.Add(cards21[ag]);
                                    }
                                }
                            }
                        }
                        break;
                    }
                // Summoned cards sharing this_'s section on the player's own battlefield,
                // excluding this_ itself.
                case 165:
                    {
                        IBattleFieldSection section2 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), _this_.MyAffiliation);
                        if (section2 == null)
                        {
                            Debug.LogError("section_ is null!");
                        }
                        else
                        {
                            gameCards.AddRange(section2.Cards.FindAll((IGameCard dCard_) => dCard_ != _this_ && dCard_.BIsSummoned));
                        }
                        break;
                    }
                case 166:
                    {
                        List<IGameCard> cards22 = OwnerTools.GetHand(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int ah = 0; ah < cards22.Count; ah++)
                        {
                            if (GameCardFunctions.GetIsSpell(cards22[ah]))
                            {
                                gameCards.Add(cards22[ah]);
                            }
                        }
                        break;
                    }
                // Like case 18 (top card of each non-empty deck), but also skips a null card at
                // index 0.
                case 175:
                    {
                        foreach (UserObject.Owner owner3 in RWUtils.GetPlayers())
                        {
                            if (OwnerTools.GetDeck(owner3).Cards.Count == 0)
                            {
                                continue;
                            }
                            IGameCard item = OwnerTools.GetDeck(owner3).Cards[0];
                            if (item == null)
                            {
                                continue;
                            }
                            gameCards.Add(item);
                        }
                        break;
                    }
                // The player's own battlefield cards other than this_.
                case 177:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player)).FindAll((IGameCard dCard_) => dCard_ != _this_);
                        break;
                    }
                // Cards in the player's deck whose IDs appear in Constants.DRAGONS_IDS and that
                // can be placed on the battlefield.
                case 179:
                    {
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll((IGameCard dCard_) => RWUtils.Contains<int>(Constants.DRAGONS_IDS, dCard_.ID) && GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_));
                        break;
                    }
                // Battlefield cards whose card ID is one of the three listed. This case and 186
                // read battlefields through GManager rather than
                // GameManager.GetInterfaceInstance().
                case 180:
                    {
                        int[] numArray = new int[] { 180, 45, 50 };
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).FindAll((IGameCard dCard_) => RWUtils.Contains<int>(numArray, dCard_.ID));
                        break;
                    }
                case 186:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).FindAll((IGameCard dCard_) => dCard_.BIsSummoned);
                        break;
                    }
                // Opponent cards with power 2 or less that this_ can affect, and only if the
                // player's own section of the same affiliation accepts placement. This is case
                // 10's rule without the race test.
                case 2010:
                    {
                        List<IGameCard> cards23 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int aj = 0; aj < cards23.Count; aj++)
                        {
                            if (GameCardFunctions.GetPowerPoints(cards23[aj]) <= 2 && GameCardFunctions.GetCanBeAffectedBy(cards23[aj], _this_) && BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), cards23[aj].MyAffiliation)))
                            {
                                gameCards.Add(cards23[aj]);
                            }
                        }
                        break;
                    }
                // The player's own battlefield as returned by GetCards, unfiltered; case 3203 does
                // the same for the opponent.
                case 2077:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        break;
                    }
                // Battlefield cards other than this_ that it can affect and for which
                // GetBHasAbility is false.
                case 2095:
                    {
                        List<IGameCard> allCardsOnTheBattleFields8 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int ak = 0; ak < allCardsOnTheBattleFields8.Count; ak++)
                        {
                            if (allCardsOnTheBattleFields8[ak] == _this_ || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields8[ak], _this_) || GameCardFunctions.GetBHasAbility(allCardsOnTheBattleFields8[ak]))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields8[ak]);
                        }
                        break;
                    }
                // Spells in the player's hand that are also Mercenaries.
                case 3188:
                    {
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetIsSpell(dCard_) && dCard_.MyRace == Card.Race.Mercenaries);
                        break;
                    }
                // Every battlefield card this_ can affect; same filter as case 122.
                case 3200:
                    {
                        List<IGameCard> allCardsOnTheBattleFields9 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int al = 0; al < allCardsOnTheBattleFields9.Count; al++)
                        {
                            if (GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields9[al], _this_))
                            {
                                gameCards.Add(allCardsOnTheBattleFields9[al]);
                            }
                        }
                        break;
                    }
                case 3203:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        break;
                    }
                // IDs with no case label reach this branch. The if-chain handles 211, 217 and
                // 2025; any other ID only triggers the callback.
                default:
                    {
                        // Summoned cards in the player's section of this_'s affiliation. If
                        // RWUtils.IsValid rejects the section, the list stays empty.
                        if (_this_.MyAbility.ID == 211)
                        {
                            IBattleFieldSection extremeClickableSectionBasedOnAffinity2 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), _this_.MyAffiliation);
                            if (RWUtils.IsValid(extremeClickableSectionBasedOnAffinity2, "1693 section_"))
                            {
                                gameCards = extremeClickableSectionBasedOnAffinity2.Cards.FindAll((IGameCard dCard_) => dCard_.BIsSummoned);
                            }
                            break;
                        }
                        else if (_this_.MyAbility.ID == 217)
                        {
                            IBattleFieldSection extremeClickableSectionBasedOnAffinity3 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), _this_.MyAffiliation);
                            if (extremeClickableSectionBasedOnAffinity3 == null)
                            {
                                Debug.LogError("section_ is null!");
                            }
                            else
                            {
                                gameCards.AddRange(extremeClickableSectionBasedOnAffinity3.Cards.FindAll((IGameCard dCard_) => dCard_.MyAffiliation == Card.Affiliation.Strength));
                            }
                            break;
                        }
                        else if (_this_.MyAbility.ID == 2025)
                        {
                            List<IGameCard> allCardsOnTheBattleFields7 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                            for (int ai = 0; ai < allCardsOnTheBattleFields7.Count; ai++)
                            {
                                if (allCardsOnTheBattleFields7[ai] == _this_ || allCardsOnTheBattleFields7[ai].MyRace != Card.Race.Humans || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields7[ai], _this_))
                                {
                                    continue;
                                }
                                gameCards.Add(allCardsOnTheBattleFields7[ai]);
                            }
                            break;
                        }
                        else
                        {
                            // Unhandled ability ID: the callback lets the caller react, and the
                            // returned list is empty.
                            if (onNoCaseFound_ != null)
                            {
                                onNoCaseFound_();
                            }
                            break;
                        }
                    }
            }
            // Empty when nothing matched, when the ID was unhandled, or when the input was null.
            return gameCards;
        }
        /// <summary>
        /// Returns an extra filter that a section must pass to be clickable for the given ID.
        /// Unlisted IDs get a predicate that accepts every section, so callers can apply the result
        /// without checking for null.
        /// </summary>
        public static Predicate<IBattleFieldSection> GetExtraClickPermissionConditioForSection(int id_)
        {
            // Default used for any ID not listed below.
            Predicate<IBattleFieldSection> dSection = (IBattleFieldSection dSection_) => true;
            switch (id_)
            {
                case 39:
                    {
                        // Built on first use and stored in the static byf, so later calls for ID
                        // 39 return that same delegate instance.
                        if (byf == null)
                        {
                            byf = new Predicate<IBattleFieldSection>(BattleFieldSectionFunctions.GetCanBePlacedOn);
                        }
                        dSection = byf;
                        break;
                    }
                case 151:
                    {
                        // Rejects any section that has a weather ability or unhallowed ground on
                        // it; sections need both flags false to pass.
                        dSection = (IBattleFieldSection dSection_) => !dSection_.BHaveWeatherAbilityOnMe && !dSection_.BHaveUnhallowedGroundOnMe;
                        break;
                    }
            }
            return dSection;
        }
    }
}
