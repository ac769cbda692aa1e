/*
 * Decides which cards or battlefield sections a click-activated ability may target, then drives
 * the choice. Two factories map an ability ID to a predicate that filters candidate sections or
 * cards, and an ID without a rule gets a predicate that accepts everything.
 * Try_ClickAbilityRoutine collects the clickable sections and cards. If there are none, it reports
 * failure and ends the turn. Otherwise it enables click abilities and, for an auto-played card,
 * picks the target through the AI, a recorded game or the candidate list. The two wrapper
 * coroutines only call AbilityDelegates.TryClickCard with fixed flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public class AbilityOnClick
    {
        /// <summary>
        /// Caches the section predicate for ability 39. Converting a method group to a delegate
        /// creates a new delegate instance on each conversion, so the first call stores one and
        /// later calls reuse it.
        /// </summary>
        static Predicate<IBattleFieldSection> GetCanBePlacedOnPredicate = null;

        /// <summary>
        /// Forwards Ability.BNorm. Most waits, the collider toggle, the option-card wait and the
        /// final visual effects run only while it is true, so a false value makes the routine skip
        /// those delays.
        /// </summary>
        static bool BNorm { get { return Ability.BNorm; } }

        static UnityEngine.MonoBehaviour MB { get { return Ability.MB; } }

        /// <summary>
        /// Returns the extra condition a section must meet before ability id_ may click on it. Only
        /// IDs 39 and 151 have a rule; for any other ID the default lambda stays in place and every
        /// section passes.
        /// </summary>
        public static Predicate<IBattleFieldSection> GetExtraClickPermissionConditioForSection(int id_)
        {
            Predicate<IBattleFieldSection> dDelegate = (IBattleFieldSection dSection_) => { return true; };

            switch (id_)
            {
                case 39: //ID Hole in space
                    {
                        // Assigned lazily on the first request for ID 39 and never cleared, so
                        // every later call for that ID returns the same delegate.
                        if (GetCanBePlacedOnPredicate == null)
                            GetCanBePlacedOnPredicate = BattleFieldSectionFunctions.GetCanBePlacedOn;
                        dDelegate = GetCanBePlacedOnPredicate;
                    }
                    break;
                case 151: //ID Book Of Spells
                    {
                        // Ability 151 accepts only sections that already carry a weather ability.
                        dDelegate = ((IBattleFieldSection dSection_) => { return dSection_.BHaveWeatherAbilityOnMe; });
                    }
                    break;
            }

            return dDelegate;
        }

        /// <summary>
        /// Returns the extra condition a card must meet before ability id_ may target it. Cases
        /// 127, 129, 131, 133, 134 and 135 only break, so they keep the default just like unlisted
        /// IDs, and any card passes.
        /// </summary>
        public static Predicate<IGameCard> GetExtraClickPermissionCondition(int id_)
        {
            Predicate<IGameCard> dDelegate = (IGameCard dCard_) => { return true; };

            switch (id_)
            {
                case 125://If there's a passive ability
                    {
                        // Null-checks MyAbility first, so a card with no ability is rejected
                        // instead of dereferenced.
                        dDelegate = (IGameCard dCard_) => { return dCard_.MyAbility != null ? dCard_.MyAbility.IsPassive : false; };
                    }
                    break;
                case 126://Gain X
                    {
                        // Only active gains count here, so a card whose power comes only from
                        // other sources fails.
                        dDelegate = (IGameCard dCard_) => { return GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_) > 0; };
                    }
                    break;

                case 127:

                    break;
                case 128://Change rarity rare $
                    {
                        // Both rarity-change abilities share one condition builder. 128 passes
                        // false and 130 passes true.
                        dDelegate = AbilityDelegates.GetClickConditionForChangeRarity(false);
                    }
                    break;
                case 129:

                    break;
                case 130://Change rarity basic #
                    {
                        dDelegate = AbilityDelegates.GetClickConditionForChangeRarity(true);
                    }
                    break;
                case 131:

                    break;
                case 132:
                    {
                        // Accepts Basic or Rare units that can still be placed on the battlefield.
                        // Case 241 uses the identical condition.
                        dDelegate = (IGameCard dCard_) => { return (dCard_.MyRarity == Card.Rarity.Basic || dCard_.MyRarity == Card.Rarity.Rare) && GameCardFunctions.IsUnit(dCard_) && GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_, true); };
                    }
                    break;
                case 133:

                    break;
                case 134: //Evasive

                    break;
                case 135: //not immune

                    break;
                case 136://Concentration T
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.MyRarity == Card.Rarity.Rare || dCard_.MyRarity == Card.Rarity.Basic; };
                    }
                    break;
                case 70://Healing Potion
                    {
                        // Requires a unit whose fitting section, looked up with true as the second
                        // argument, still accepts placement.
                        dDelegate = (IGameCard dCard_) => { return GameCardFunctions.IsUnit(dCard_) && BattleFieldSectionFunctions.GetCanBePlacedOn(GameCardFunctions.GetFittingBattleFieldSection(dCard_, true)); };
                    }
                    break;
                case 71: //ID Gobe Shaman
                    {
                        dDelegate = (IGameCard dCard_) =>
                        {
                            // Searches the deck of the clicked card's owner for any unit that can
                            // be placed. Find returns null when none exists, and in that case the
                            // card is rejected even if it is summoned.
                            IGameCard _iterationCard = OwnerTools.GetDeck(dCard_.Player).Cards.Find((IGameCard x) => { return GameCardFunctions.IsUnit(x) && GameCardFunctions.GetCanBePlacedOnTheBattleField(x, true); });
                            return (_iterationCard != null && dCard_.IsSummoned);
                        };
                    }
                    break;
                case 37: //ID Mini Mindeera
                    {
                        dDelegate = (IGameCard dCard_) =>
                        {
                            // Power must be strictly below 4: a unit with 3 passes and one with 4
                            // fails. The fitting section is looked up with false here and must not
                            // be full.
                            return GameCardFunctions.IsUnit(dCard_) && GameCardFunctions.GetPowerPoints(dCard_) < 4 && !DropZoneFunctions.GetIsFull(GameCardFunctions.GetFittingBattleFieldSection(dCard_, false));
                        };
                    }
                    break;
                case 35: //id for Flaming Firespinner
                    {
                        dDelegate = (IGameCard dCard_) =>
                        {
                            return dCard_.MyRarity == Card.Rarity.Basic || dCard_.MyRarity == Card.Rarity.Rare;
                        };
                    }
                    break;
                case 13: //id for Fellgill
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.IsSummoned; };
                    }
                    break;
                case 172: //ID for Cerberus
                    {
                        // Excludes any card whose own ID or ability ID equals 172, so this ability
                        // cannot pick another card of its kind or one carrying the same ability,
                        // and also excludes Mythical cards.
                        dDelegate = (IGameCard dCard_) => { return (dCard_.MyAbility == null || dCard_.MyAbility.ID != id_) && dCard_.ID != id_ && dCard_.MyRarity != Card.Rarity.Mythical; };
                    }
                    break;
                case 76:
                    {
                        // Same self-exclusion as 172, but the extra filter rejects the Monsters
                        // race instead of a rarity.
                        dDelegate = (IGameCard dCard_) => { return (dCard_.MyAbility == null || dCard_.MyAbility.ID != id_) && dCard_.ID != id_ && dCard_.MyRace != Card.Race.Monsters; };
                    }
                    break;
                case 78:
                    {
                        // Unlike 172 and 76, a card with no ability fails here. MyAbility must
                        // exist, differ from 78 and from 3091, and GetBHasAbility must hold.
                        dDelegate = (IGameCard dCard_) => { return (dCard_.MyAbility != null && dCard_.MyAbility.ID != id_) && GameCardFunctions.GetBHasAbility(dCard_) && dCard_.MyAbility.ID != 3091 && dCard_.MyRarity != Card.Rarity.Mythical; };
                    }
                    break;
                case 92:  //ID for Djeutz The Mighty
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.MyAffiliation == Card.Affiliation.Strength; };
                    }
                    break;
                case 90: //id for Iron Mudfin
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.MyAffiliation == Card.Affiliation.Strength; };
                    }
                    break;
                case 17: //id for Hermit Crab
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.MyRarity != Card.Rarity.Mythical && GameCardFunctions.IsUnit(dCard_) && BattleFieldSectionFunctions.GetCanBePlacedOn(GameCardFunctions.GetFittingBattleFieldSection(dCard_, true)); };
                    }
                    break;
                case 178: //id for Cursed Capsule
                    {
                        // Power up to and including 7 passes: 7 is accepted and 8 is rejected, and
                        // Mythical cards are always excluded.
                        dDelegate = (IGameCard dCard_) => { return GameCardFunctions.GetPowerPoints(dCard_) <= 7 && dCard_.MyRarity != Card.Rarity.Mythical; };
                    }
                    break;
                case 29: //id for Kato
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.IsImmuned; };
                    }
                    break;
                // IDs 158 and 3205 share one condition: a unit whose fitting section, looked up
                // with false, accepts placement.
                case 158: //ID for Money Gob
                case 3205:
                    {
                        dDelegate = (IGameCard dCard_) => { return GameCardFunctions.IsUnit(dCard_) && BattleFieldSectionFunctions.GetCanBePlacedOn(GameCardFunctions.GetFittingBattleFieldSection(dCard_, false)); };
                    }
                    break;
                case 241:
                    {
                        dDelegate = (IGameCard dCard_) => { return (dCard_.MyRarity == Card.Rarity.Basic || dCard_.MyRarity == Card.Rarity.Rare) && GameCardFunctions.IsUnit(dCard_) && GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_, true); };
                    }
                    break;
                case 3193: //crown
                    {
                        dDelegate = (IGameCard dCard_) => { return dCard_.MyRarity == Card.Rarity.Basic; };
                    }
                    break;
                case 119:
                    {
                        // Outside the tutorial every card passes. Inside it, only the card with ID
                        // 5 can be chosen.
                        dDelegate = (IGameCard dCard_) => { return !TutorialManager.InTutorialMode || dCard_.ID == 5; };
                    }
                    break;
            }
            return dDelegate;
        }

        /// <summary>
        /// Iterator bodies are deferred, so TryClickCard runs on the first MoveNext, not when this
        /// method is called. The coroutine then ends at once. It passes no card list and asks to
        /// wait for a section click.
        /// </summary>
        public static IEnumerator Try_ClickAbilityRoutineForBattleFieldSection(IGameCard byCard_, Action onFailed_ = null, Action onSucceed_ = null)
        {
            AbilityDelegates.TryClickCard(
                byCard_,
                onFailed_,
                onSucceed_,
                null,
                true,
                false);
            yield break;
        }
        /// <summary>
        /// Passes the given formation cards as the candidate list and sets the concatenated-picking
        /// flag, without a section wait.
        /// </summary>
        public static IEnumerator Try_ClickAbilityRoutineForConcatenatedOptionCardsPicking(IGameCard byCard_, List<IGameCard> battleFormationCards_, Action onFailed_ = null, Action onSucceed_ = null)
        {
            AbilityDelegates.TryClickCard(
                byCard_,
                onFailed_,
                onSucceed_,
                battleFormationCards_,
                false,
                true);
            yield break;
        }
        //Called by all active abilities triggered on card play or by Diesnar
        public static IEnumerator Try_ClickAbilityRoutine(IGameCard byCard_, Action onFailed_ = null, Action onSucceed_ = null, List<IGameCard> searchForInteractableCardsInList_ = null, bool bWaitForBattleFieldSectionClick_ = false, bool bForConcatenatedOptionCardsPicking_ = false)
        {
            // During the AI's turn in concatenated picking, waits one second before gathering
            // candidates so the previous choice can leave the screen.
            if (bForConcatenatedOptionCardsPicking_ && GameManagerFunctions.IsAITurn(RWUtils.GManager) && BNorm) //For Kieve and Diesnar in PvE ( Wait for the first card to disappear )
                yield return CoroutinesYieldsCollection.GetForDuration(1f);

            List<IGameCard> interactableCards_ = new List<IGameCard>();
            // Sections are gathered in every mode. In card modes they still count toward the
            // permission check below.
            List<IBattleFieldSection> interactableSections_ = GameManagerFunctions.GetClickableSectionsByCard(RWUtils.GManager, byCard_);

            // Concatenated picking uses the passed list unfiltered. Section-wait mode leaves the
            // card list empty. Otherwise the candidates are filtered from the passed list, or from
            // every card in the game when none was passed.
            if (bForConcatenatedOptionCardsPicking_)
                interactableCards_ = searchForInteractableCardsInList_;
            else if (!bWaitForBattleFieldSectionClick_)
            {
                var dCardsListToSearch_ = searchForInteractableCardsInList_ ?? RWUtils.ToList<int, IGameCard>(RWUtils.GManager.AllCardsInGame);
                interactableCards_ = GameCard.GetClickableCardsByCard(byCard_, dCardsListToSearch_);
            }
            // With no card and no section to click, the ability cannot resolve. onFailed_ runs,
            // the queued extra action executes and the turn ends, and onSucceed_ is never called.
            if (interactableCards_.Count == 0 && interactableSections_.Count == 0)
            {
                if (RWDebug.IsDebug)
                    RWDebug.GameStory(byCard_, byCard_,
                      byCard_.Name + " did not get permission to activate " + byCard_.MyAbility.Name + "\n" +
                      "Because there were " + interactableCards_.Count + " interactable cards and " + interactableSections_.Count + " interactable sections");

                if (onFailed_ != null)
                    onFailed_();

                GameManagerFunctions.ExecuteExtraActionForNextAbilityOnClick(RWUtils.GManager);
                RWNetworkManager.EndTurn();
            }
            else
            {
                // On the AI's turn the source card is marked for automatic play, except when
                // spectating. That mark sends the routine into the automatic-selection branch
                // further down.
                if (GameManagerFunctions.IsAITurn(GameManager.Me))
                {
                    if (!GameManager.BSpectateMode)
                        GameCardFunctions.SetBPlayAutomatically(byCard_, true);
                }
                else
                {
                    // For the local player's own card that waits for a section click and is not
                    // auto-played, battlefield card colliders are switched off so clicks can only
                    // land on sections.
                    if (BNorm)
                        if (bWaitForBattleFieldSectionClick_ && !GameCardFunctions.GetBPlayAutomatically(byCard_) && UserObjectFunctions.IsMine(byCard_))
                            GameCard.SetColliderEnabledForAllCardsOnBattleField(false);
                }

                // Turns on click handling for this card's ability before any automatic choice is
                // made.
                GameManagerFunctions.EnableClickAbilities(RWUtils.GManager, byCard_, bForConcatenatedOptionCardsPicking_);

                if (RWDebug.IsDebug)
                {
                    string interactableCardsInfo_ = " Interactable Cards {                 ";
                    string currentDropZoneName_;
                    // Each entry records name, unique ID and zone: a battlefield section's
                    // affiliation, otherwise the zone's ToString, or "Null" when the card has no
                    // zone.
                    foreach (IGameCard iterationCard_ in interactableCards_)
                    {
                        currentDropZoneName_ = string.Empty;
                        if (iterationCard_.CurrentDropZone != null)
                            if (DropZoneFunctions.IsBattleFieldSection(iterationCard_.CurrentDropZone))
                            {
                                var side_ = ((IBattleFieldSection)iterationCard_.CurrentDropZone).MyAffiliation;
                                currentDropZoneName_ = side_.ToString();
                            }
                            else
                                currentDropZoneName_ = iterationCard_.CurrentDropZone.ToString();
                        else
                            currentDropZoneName_ = "Null";
                        interactableCardsInfo_ += " " + iterationCard_.Name + " with " + GameCardFunctions.GetUniqueID(iterationCard_) + " Unique ID  in " + currentDropZoneName_ + " zone            ";
                    }
                    // An empty list contributes an empty string, so the log line omits that block
                    // entirely.
                    if (interactableCards_.Count == 0)
                        interactableCardsInfo_ = string.Empty;
                    else
                        interactableCardsInfo_ += " }";

                    string interactableSectionsInfo_ = " Interactable Sections {";
                    foreach (IBattleFieldSection iterationSection_ in interactableSections_)
                        interactableSectionsInfo_ += " " + iterationSection_.MyAffiliation + " with " + iterationSection_.ID + " ID                 ";
                    if (interactableSections_.Count == 0)
                        interactableSectionsInfo_ = string.Empty;
                    else
                        interactableSectionsInfo_ += " }";

                    RWDebug.GameStory(byCard_, byCard_,
                        byCard_.Name + " got permission to activate " + byCard_.MyAbility.Name +
                        " Because there were " + interactableCards_.Count + " interactable cards and " + interactableSections_.Count + " interactable sections " +
                        interactableCardsInfo_ + interactableSectionsInfo_
                        );
                }

                if (onSucceed_ != null)
                    onSucceed_();

                // Spectators stop right after onSucceed_. They get no automatic choice, and the
                // closing visual effects at the end are also skipped.
                if (GameManager.BSpectateMode)
                    yield break;

                //This is only for the multiplayer debugging
                var bShouldPlayForMultiplayerDebugging_ = GamePlaySettingsManager.BNetworkAutomaticDebuggingMode && GameManagerFunctions.IsMyTurn(GameManager.Me);

                // Automatic selection runs for auto-played cards and for network debugging on the
                // local turn. A human choosing manually falls through to the closing effects.
                if (GameCardFunctions.GetBPlayAutomatically(byCard_) || bShouldPlayForMultiplayerDebugging_)
                {
                    if (BNorm)
                    {
                        if (BNorm)
                            yield return CoroutinesYieldsCollection.GetForDuration(1.0f);

                        // Adds a per-ability delay on top of the fixed second when the lookup
                        // returns a positive value.
                        var extraTime_ = Constants.GetExtraTimeToWaitBeforeAutoClick(byCard_.MyAbility.ID);
                        if (extraTime_ > 0 && BNorm)
                            yield return CoroutinesYieldsCollection.GetForDuration(extraTime_);

                        // If any card the ability can affect is outside the battlefield, waits two
                        // more seconds before picking.
                        if (Ability.GetAbilityInfluenceableCards(byCard_).Exists((IGameCard dCard_) => { return !GameCardFunctions.InBattleField(dCard_); }) && BNorm)
                            yield return CoroutinesYieldsCollection.GetForDuration(2.0f);

                        // Waits until GetBGameCardsAnimationsInProgress turns false, with the
                        // limit scaled by Time.timeScale.
                        if (BNorm)
                            yield return RWUtils.WaitWhile(0.1f, 5.0f * Time.timeScale, "AbilityOnClick385", () => GameManager.MeMB.GetBGameCardsAnimationsInProgress());

                        // Yields ten frames so the UI is not updated in the same frame as the
                        // choice.
                        for (var i = 0; i < 10; i++) //just very small delay for safety purpose that the UI won't be updated yet
                            if (BNorm)
                                yield return null;
                    }

                    if (bWaitForBattleFieldSectionClick_) //The player will need to click on a section to confirm ( mirror world )
                    {
                        IBattleFieldSection seciton_ = null;

                        // The AI chooses the section under network debugging, while being
                        // spectated or on the AI's turn. A replay reads the next recorded unique
                        // ID. Otherwise the last clickable section is taken. An exception inside
                        // the AI stops the simulation and leaves the section null.
                        if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn || GameManagerFunctions.IsAITurn(GameManager.Me))
                        {
                            Action getSection_ = () =>
                            {
                                if (!RWUtils.Try("401", () => { seciton_ = OpponentAI.GetSectionToClick(byCard_, interactableSections_); }))
                                    OpponentAI.ForceStopSimulation();
                            };

                            // When the code is already in simulation mode or on another thread,
                            // the lookup runs inline. Otherwise the coroutine yields until the
                            // other-thread simulation finishes.
                            if (OpponentAI.InSimulatingModeOrOtherThread)
                                RWUtils.Run(getSection_);
                            else
                                yield return OpponentAI.RunSimulationOnOtherThread(getSection_);
                        }
                        else if (GameRecorder.IsPlaying && BNorm)
                        {
                            int nextUniqueID_ = GameRecorder.GetCurrent().GetNextUnqiueID();
                            seciton_ = BattleFieldSection.GetSectionByID(nextUniqueID_, true);
                        }
                        else
                        if (interactableSections_.Count > 0)
                            seciton_ = interactableSections_[interactableSections_.Count - 1];

                        // A null or invalid section means nothing can be chosen, so the turn ends.
                        if (RWUtils.IsValid(seciton_, "396 byCard_:" + byCard_.ID))
                        {
                            // Under network debugging or spectating, the choice is applied on both
                            // sides. Otherwise it is applied only locally.
                            if (BNorm && (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn))
                                GameCardFunctions.ChooseSectionOnBothSides(byCard_, seciton_);
                            else
                                GameCardFunctions.ChooseSectionImplement(byCard_, seciton_);
                        }
                        else
                            GameActions.EndTurn();
                    }
                    else
                    {
                        // -1 marks that the AI produced no card. It stays -1 if GetCardToClick
                        // throws.
                        int cardUniqueID_ = -1;
                        IGameCard card_ = null;

                        Action getCard_ = () =>
                        {
                            if (!RWUtils.Try("422", () => { cardUniqueID_ = OpponentAI.GetCardToClick(byCard_, interactableCards_); }))
                                OpponentAI.ForceStopSimulation();
                        };

                        if (GameManagerFunctions.IsAITurn(GameManager.Me) || GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn)
                        {
                            if (OpponentAI.InSimulatingModeOrOtherThread)
                            {
                                // Inside a simulation the lookup runs synchronously, so the ID is
                                // ready immediately.
                                getCard_();

                                if (cardUniqueID_ != -1)
                                    card_ = GameCard.GetByUniqueID(cardUniqueID_);
                            }
                            else
                            {
                                yield return OpponentAI.RunSimulationOnOtherThread(getCard_);

                                if (cardUniqueID_ != -1)
                                    card_ = GameCard.GetByUniqueID(cardUniqueID_);

                                card_ = GameCard.GetByUniqueID(cardUniqueID_);

                                // Once a card is found, a bot plays a human-like choosing
                                // sequence: Twitch-bot mode on the local turn, or bot-opponent
                                // mode on the opponent's turn.
                                if (card_ != null) //Human like pauses
                                    if (GamePlaySettingsManager.BTwitchBotOn && GameManagerFunctions.IsMyTurn(GameManager.MeMB))
                                        yield return GeneralBotHumanLikeBehavior.ChooseCard(byCard_, interactableCards_, card_, NetworkHandler.Sender.Me);
                                    else if (GameManager.BBotOpponentMode && !GameManagerFunctions.IsMyTurn(GameManager.MeMB))
                                        yield return GeneralBotHumanLikeBehavior.ChooseCard(byCard_, interactableCards_, card_, NetworkHandler.Sender.Opponent);
                            }
                        }
                        else
                        if (GameRecorder.IsPlaying && !OpponentAI.InSimulatingModeOrOtherThread)
                        {
                            // A replay takes the card from the next recorded unique ID, so the
                            // recorded game repeats its original choice.
                            int nextUniqueID_ = GameRecorder.GetCurrent().GetNextUnqiueID();
                            card_ = GameCard.GetByUniqueID(nextUniqueID_);
                        }
                        else
                        {
                            card_ = interactableCards_.GetFirst("437 " + byCard_.ID);
                        }

                        // Whatever source failed, falls back to the first candidate. A null here
                        // can still happen with an empty candidate list, and that leads to the
                        // turn ending below.
                        if (card_ == null)
                        {
                            RWDebug.GameStory("card to click is null, taking the first available one.");
                            card_ = interactableCards_.GetFirst("442 byCard_:" + byCard_.ID);
                        }

                        if (RWUtils.IsValid(card_, "3085 byCard_:" + byCard_.ID))
                        {
                            // An option card can appear in the middle grid, so the code waits
                            // until the grid has children before clicking.
                            if (BNorm && card_.IsAvailableOptionCard)
                            {
                                GameMiddleGrid grid_ = GameManager.GetRealGameMiddleGrid();
                                if (RWUtils.IsValid(grid_, "7120 grid_"))
                                {
                                    Func<bool> condition_ = () => { return !(grid_.MyTransform.childCount == 0); };
                                    if (BNorm)
                                        yield return RWUtils.WaitForCondition(0.3f, 5.0f, "Ability 7124", condition_);
                                }
                            }

                            if (BNorm && (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn))
                                GameCardFunctions.ChooseCardOnBothSides(byCard_, card_);
                            else
                            {
                                // Marks the chosen card for automatic play as well. If that card
                                // later runs this routine as byCard_, the check above sends it
                                // down the automatic path.
                                GameCardFunctions.SetBPlayAutomatically(card_, true);
                                GameCardFunctions.ChooseCardImplement(byCard_, card_);
                            }
                        }
                        else
                            GameActions.EndTurn();
                    }
                }

            }

            // Reached on both the failure and success paths, except after the spectator exit. It
            // runs the effects scheduled for the BeforeClickSelection moment.
            if (BNorm)
                VisualEffectsManager.Instance.Do("557", (VisualEffectsManager x) => { x.RunAllEffectsInTimeOccurance(VisualEffectsManager.VisualEffectTimeOccurance.BeforeClickSelection); });
            yield break;
        }
    }
}
