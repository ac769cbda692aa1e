/*
 * Maps an ability ID to the predicate that decides which cards that ability may click. It also
 * drives the coroutine that gathers clickable cards and battlefield sections for an ability and
 * ends the turn when there are none; otherwise it enables clicking and, for AI, replay or
 * automatic play, picks the target itself. Two thin wrappers enter that coroutine in
 * section-picking and option-card-picking modes, and a static flag with a bounded wait lets
 * callers pause while drop zones are being set. The nested RegisterableDelegates class holds
 * handlers with one signature (registering card, registered-on card, triggering card, int params)
 * that react to a triggering card by summoning, returning, drawing or changing power points.
 * Visual effects and timed reveals are gated on BNorm, and TheRoyalBall does nothing at all when
 * it is false.
 */
using System;
using System.Collections.Generic;
using static Game.Ability;

namespace Game
{

    public partial class Ability
    {
        #region predicate_conditions

        /// <summary>
        /// Builds the extra per-card test that the ability with ID id_ applies to candidate click
        /// targets. Unknown IDs fall through to the default and get a predicate that accepts every
        /// card, so an ability needs a case only if it restricts targets. The lambdas run later,
        /// once per candidate card, so the values they read (power points, deck contents, tutorial
        /// mode) are taken at test time, not when the predicate is built.
        /// </summary>
        public static System.Predicate<IGameCard> GetExtraClickPermissionCondition
        (
            int id_
        )
        {
            System.Predicate<IGameCard> condition_ = dCard_ => true;

            switch (id_)
            {
                case 13:
                    {
                        // Accepts only cards already summoned; case 216 below uses the same test.
                        condition_ = dCard_ => dCard_.IsSummoned;
                        break;
                    }
                case 35:
                    {
                        // Basic or Rare rarity passes; any other rarity is rejected.
                        condition_ = dCard_ => { return dCard_.MyRarity == Card.Rarity.Basic || dCard_.MyRarity == Card.Rarity.Rare; };
                        break;
                    }
                case 37:
                    {
                        condition_ = dCard_ =>
                        {
                            // A unit with fewer than 4 power points whose fitting battlefield
                            // section, looked up with false, is not full. Example: a unit at 3
                            // points passes if its section has room; at 4 it fails whatever the
                            // section.
                            return GameCardFunctions.GetIsUnit(dCard_) && GameCardFunctions.GetPowerPoints(dCard_) < 4 &&
                            !DropZoneFunctions.GetIsFull(GameCardFunctions.GetFittingBattleFieldSection(dCard_, false));
                        };
                        break;
                    }
                case 71:
                    {
                        condition_ = dCard_ =>
                        {
                            // Uses the tested card only for its player and summoned state. It
                            // passes if the card is summoned and its player's deck holds at least
                            // one unit that can go on the battlefield. List.Find returns null when
                            // no such deck card exists, which makes the test fail.
                            List<IGameCard> deck_cards_ = OwnerTools.GetDeck(dCard_.Player).Cards;
                            IGameCard isfitting_card_ = deck_cards_.Find(dDCard_ => GameCardFunctions.GetIsUnit(dDCard_) && GameCardFunctions.GetCanBePlacedOnTheBattleField(dDCard_));
                            return isfitting_card_ != null && dCard_.IsSummoned;
                        };
                        break;
                    }
                case 172:
                    {
                        // Rejects any card whose own ability ID or card ID equals id_, which the
                        // closure captures as 172 here, so the ability cannot target a card
                        // carrying the same ability. A null MyAbility counts as different, so a
                        // card without an ability passes if its card ID differs.
                        condition_ = dCard_ => (dCard_.MyAbility == null || dCard_.MyAbility.ID != id_) && dCard_.ID != id_;
                        break;
                    }
                case 76:
                    {
                        // Same exclusion as case 172, with id_ captured as 76, plus the card must
                        // not be of the Monsters race.
                        condition_ = dCard_ => (dCard_.MyAbility == null || dCard_.MyAbility.ID != id_) && dCard_.ID != id_ && dCard_.MyRace != Card.Race.Monsters;
                        break;
                    }

                case 78:
                    {
                        // The non-null check comes first, so the later MyAbility reads cannot hit
                        // null. The ability ID must also differ from id_ (78), GetBHasAbility must
                        // hold, and ability ID 3091 is excluded explicitly.
                        condition_ = dCard_ => (dCard_.MyAbility != null) && (dCard_.MyAbility.ID != id_) && GameCardFunctions.GetBHasAbility(dCard_) && dCard_.MyAbility.ID != 3091;
                        break;
                    }
                case 90:
                    {
                        // Cases 90 and 92 both accept only Strength-affiliated cards.
                        condition_ = dCard_ => dCard_.MyAffiliation == Card.Affiliation.Strength;
                        break;
                    }
                case 92:
                    {
                        condition_ = dCard_ => dCard_.MyAffiliation == Card.Affiliation.Strength;
                        break;
                    }
                case 125:
                    {
                        // Passes only cards with a passive ability; a card with no ability yields
                        // false instead of throwing.
                        condition_ = dCard_ => dCard_.MyAbility != null ? dCard_.MyAbility.IsPassive : false;
                        break;
                    }

                case 128:
                    {
                        // Rarity-change abilities take their predicate from Delegates; 128 passes
                        // false and 130 passes true.
                        condition_ = Delegates.GetClickConditionForChangeRarity(false);
                        break;
                    }

                case 130:
                    {
                        condition_ = Delegates.GetClickConditionForChangeRarity(true);
                        break;
                    }

                case 17:
                case 70:
                case 132:
                    {
                        // A unit whose fitting section, looked up with true, accepts placement.
                        // Cases 158 and 3205 below run the same test with false.
                        condition_ = dCard_ => GameCardFunctions.GetIsUnit(dCard_) && BattleFieldSectionFunctions.GetCanBePlacedOn(GameCardFunctions.GetFittingBattleFieldSection(dCard_, true));
                        break;
                    }

                case 158:
                case 3205:
                    {
                        condition_ = dCard_ => GameCardFunctions.GetIsUnit(dCard_) && BattleFieldSectionFunctions.GetCanBePlacedOn(GameCardFunctions.GetFittingBattleFieldSection(dCard_, false));
                        break;
                    }

                case 136:
                    {
                        condition_ = dCard_ => dCard_.MyRarity == Card.Rarity.Rare;
                        break;
                    }
                case 126:
                    {
                        // Counts only power points from active gains; a card at 0 or below is
                        // rejected.
                        condition_ = dCard_ => GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_) > 0;
                        break;
                    }

                case 119:
                    {
                        // Outside tutorial mode every card passes; in tutorial mode only the card
                        // with ID 5 does.
                        condition_ = dCard_ => (!TutorialManager.InTutorialMode || dCard_.ID == 5);
                        break;
                    }

                case 29:
                    {
                        condition_ = dCard_ => dCard_.IsImmuned;
                        break;
                    }

                case 178:
                    {
                        // Inclusive bound: a card at 7 power points passes, one at 8 fails.
                        condition_ = dCard_ => GameCardFunctions.GetPowerPoints(dCard_) <= 7;
                        break;
                    }

                case 3193:
                    {
                        // Only Basic rarity; case 35 also allows Rare, and case 136 allows only
                        // Rare.
                        condition_ = dCard_ => (dCard_.MyRarity == Card.Rarity.Basic);
                        break;
                    }

                case 216:
                    {
                        condition_ = dCard_ => dCard_.IsSummoned;
                        break;
                    }

                default: break;
            }

            // Still the accept-all default when id_ matched no case.
            return condition_;
        }

        #endregion
        #region wrapper

        /// <summary>
        /// Static and shared by all callers; WaitForBSettingCardsDropZonesInProgress blocks while
        /// it is true. That wait never resets it, so whatever sets it must also clear it.
        /// </summary>
        public static bool BSettingCardsDropZonesInProgress = false;

        /// <summary>
        /// Enters Try_ClickAbilityRoutine in section-picking mode: no card list and
        /// bWaitForBattleFieldSectionClick_ true, so only clickable sections count as targets.
        /// Yielding the inner enumerator makes a Unity coroutine run it to completion before this
        /// one ends.
        /// </summary>
        static System.Collections.IEnumerator Try_ClickAbilityRoutineForBattleFieldSection
        (IGameCard byCard_, System.Action onFailed_ = null, System.Action onSucceed_ = null)
        {
            yield return Try_ClickAbilityRoutine(byCard_, onFailed_, onSucceed_, null, true);
        }

        /// <summary>
        /// Enters Try_ClickAbilityRoutine in option-picking mode. battleFormationCards_ becomes the
        /// interactable card list as passed, with no GetClickableCardsByCard filtering, and the
        /// click-permission log is skipped.
        /// </summary>
        public static System.Collections.IEnumerator Try_ClickAbilityRoutineForConcatenatedOptionCardsPicking
        (IGameCard byCard_, List<IGameCard> battleFormationCards_, System.Action onFailed_ = null, System.Action onSucceed_ = null)
        {
            yield return Try_ClickAbilityRoutine(byCard_, onFailed_, onSucceed_, battleFormationCards_, false, true);
        }

        /// <summary>
        /// Polls once per frame while the flag is set. safeCounter_ sums Time.deltaTime, so after a
        /// little over 10 seconds of scaled time it logs an error and stops waiting even though the
        /// flag is still true.
        /// </summary>
        public static System.Collections.IEnumerator WaitForBSettingCardsDropZonesInProgress()
        {
            float safeCounter_ = 0f;
            while (BSettingCardsDropZonesInProgress)
            {
                if (safeCounter_ > 10f)
                {
                    RWDebug.LogError("AbilityOnClick 2067 Waiting for too long...");
                    break;
                }
                safeCounter_ += UnityEngine.Time.deltaTime;
                yield return null;
            }

        }

        /// <summary>
        /// Finds the targets for byCard_'s click ability and either fails or enables clicking, then
        /// picks the target itself when the card plays automatically. Order: optional pause or
        /// permission log, gather sections and cards, end the turn if both lists are empty,
        /// otherwise enable click abilities and call onSucceed_. For automatic play it then waits
        /// for the scene to settle and takes the target from the AI, the recorded replay or a
        /// fallback. The BeforeClickSelection effects at the end run on both the failure and
        /// success paths.
        /// </summary>
        public static System.Collections.IEnumerator Try_ClickAbilityRoutine
        (
            IGameCard byCard_,
            System.Action onFailed_ = null,
            System.Action onSucceed_ = null,
            List<IGameCard> searchForInteractableCardsInList_ = null,
            bool bWaitForBattleFieldSectionClick_ = false, bool bForConcatenatedOptionCardsPicking_ = false

        )

        {

            if (bForConcatenatedOptionCardsPicking_)
            {
                // In option-picking mode an AI turn gets a one-second pause before anything is
                // computed, and byCard_.MyAbility is not read on this path.
                if (GameManagerFunctions.GetIsAITurn(GameManager.GetInterfaceInstance()) && BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }
            else
            {
                // Outside option-picking mode byCard_.MyAbility must be non-null, since its
                // MyClickPermissions is read here.
                if (byCard_.MyAbility.MyClickPermissions != null)
                    RWDebug.LogDevelopementOnly(byCard_.MyAbility.MyClickPermissions.GetPrint());

                else
                    RWDebug.LogError("by_card_.MyAbility.Click_Permissions is null!");
            }


            List<IGameCard> interactableCards_ = new List<IGameCard>();
            // Sections are gathered in every mode; only the card list depends on the mode below.
            List<IBattleFieldSection> interactableSections_ = GameManagerFunctions.GetClickableSectionsByCard(GameManager.GetInterfaceInstance(), byCard_);

            if (bForConcatenatedOptionCardsPicking_)
            {
                // Used directly as passed in, without filtering.
                interactableCards_ = searchForInteractableCardsInList_;
            }
            else
            {

                // In section-picking mode interactableCards_ stays empty, so success depends on
                // sections alone.
                if (!bWaitForBattleFieldSectionClick_)
                {

                    // A caller-supplied list narrows the search; null means every card in the
                    // game.
                    List<IGameCard> mainSearchList_ = searchForInteractableCardsInList_ ?? RWUtils.ToList(GameManager.GetInterfaceInstance().AllCardsInGame);
                    interactableCards_ = GameCard.GetClickableCardsByCard(byCard_, mainSearchList_);

                }

            }

            // Nothing to click: report failure, run the queued extra action and end the turn.
            // Example: in section mode with zero clickable sections the turn ends even if cards
            // could be clicked, because cards were never gathered.
            if (interactableCards_.Count == 0 && interactableSections_.Count == 0)
            {

                if (RWDebug.IsDebug)
                {
                    RWDebug.GameStory(byCard_, byCard_, byCard_.Name + " did not get permission to activate " + byCard_.MyAbility.Name + "\nBecause there were " + interactableCards_.Count + " interactable cards and " + interactableSections_.Count + " interactable sections");
                }

                onFailed_?.Invoke();
                GameManagerFunctions.ExecuteExtraActionForNextAbilityOnClick(GameManager.GetInterfaceInstance());

                GameActions.EndTurn();

            }
            else
            {
                if (GameManagerFunctions.GetIsAITurn(GameManager.GetInterfaceInstance()))
                {
                    // On AI turns the target is always chosen by the automatic branch further
                    // down.
                    byCard_.BPlayAbilityAutomatically = true;
                }
                else if (BNorm)
                {
                    // When a human player chooses a section for their own card, colliders on
                    // battlefield cards are turned off, so those cards cannot take the click while
                    // a section is being chosen.
                    if (bWaitForBattleFieldSectionClick_ && !byCard_.BPlayAbilityAutomatically && UserObjectFunctions.GetIsMine(byCard_))
                    {
                        GameCard.SetColliderEnabledForAllCardsOnBattleField(false);
                    }
                }

                // Runs before onSucceed_ and before any automatic choice, so click abilities are
                // already enabled when the target is applied.
                GameManagerFunctions.EnableClickAbilities(GameManager.GetInterfaceInstance(), byCard_, bForConcatenatedOptionCardsPicking_);

                if (RWDebug.IsDebug)
                {
                    // Debug-only text, built only when RWDebug.IsDebug is set; an empty list adds
                    // an empty string instead of braces.
                    string cards_ = " Interactable Cards {                 ";

                    foreach (IGameCard dCard in interactableCards_)
                    {
                        string see_zone_ = string.Empty;

                        if (dCard.CurrentDropZone != null)
                        {
                            if (DropZoneFunctions.GetIsBattleFieldSection(dCard.CurrentDropZone))
                            {
                                Card.Affiliation affiliation_ = ((IBattleFieldSection)dCard.CurrentDropZone).MyAffiliation;
                                see_zone_ = affiliation_.ToString();
                            }
                            else
                            {
                                see_zone_ = dCard.CurrentDropZone.ToString();
                            }
                        }
                        else
                        {
                            see_zone_ = "Null";
                        }

                        cards_ += " " + dCard.Name + " with " + GameCardFunctions.GetUniqueID(dCard) + " Unique ID  in " + see_zone_ + " zone            ";
                    }

                    if (interactableCards_.Count == 0)
                    {
                        cards_ = string.Empty;
                    }
                    else
                        cards_ += " }";

                    string section_Ids = " Interactable Sections {";

                    foreach (IBattleFieldSection dSection in interactableSections_)
                    {
                        section_Ids += " " + dSection.MyAffiliation + " with " + dSection.ID + " ID                 ";
                    }

                    if (interactableSections_.Count == 0)
                    {
                        section_Ids = string.Empty;
                    }
                    else
                    {
                        section_Ids += " }";
                    }

                    RWDebug.GameStory(byCard_, byCard_, byCard_.Name + " got permission to activate " + byCard_.MyAbility.Name + " Because there were " + interactableCards_.Count + " interactable cards and " + interactableSections_.Count + " interactable sections " + cards_ + section_Ids);

                }


                onSucceed_?.Invoke();
                // Besides AI turns and cards flagged for automatic play, network automatic
                // debugging mode also auto-plays on the local player's own turn.
                bool bShouldPlayForMultiplayerDebugging_ = SingleplayerGameManager.BNetworkAutomaticDebuggingMode && GameManagerFunctions.GetIsMyTurn(GameManager.GetInterfaceInstance());
                if (byCard_.BPlayAbilityAutomatically || bShouldPlayForMultiplayerDebugging_)
                {
                    if (BNorm)
                    {
                        // Settling delays, only with BNorm: 1 second, then the per-ability extra
                        // time, then 2 more seconds if any card this ability can influence is off
                        // the battlefield. After that it polls every 0.1 s until card animations
                        // stop and waits 10 more frames. Example: extra time 0.5 with one
                        // influenceable card in hand gives 3.5 seconds before the animation wait.
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);

                        float extraTime_ = Constants.GetExtraTimeToWaitBeforeAutoClick(byCard_.MyAbility.ID);

                        if (extraTime_ > 0f)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(extraTime_);
                        }

                        if (GetAbilityInfluenceableCards(byCard_).Find(dCard_ => !GameCardFunctions.GetInBattleField(dCard_)) != null)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(2f);
                        }

                        while (GameManager.GetRealGameInstance().GetBGameCardsAnimationsInProgress())
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                        }

                        for (int i = 0; i < 10; i++)
                        {
                            yield return null;
                        }
                    }

                    // Unless option-picking mode is also set, reaching here in section mode means
                    // interactableSections_ is non-empty, because the card list was left empty and
                    // the case with both lists empty already ended the turn.
                    if (bWaitForBattleFieldSectionClick_)
                    {
                        IBattleFieldSection dTarget = null;

                        if (GameManagerFunctions.GetIsAITurn(GameManager.GetInterfaceInstance()))
                        {
                            dTarget = OpponentAI.GetBestSectionClickTarget(byCard_, interactableSections_);
                        }
                        else if (SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
                        {
                            dTarget = OpponentAI.GetBestSectionClickTarget(byCard_, interactableSections_);
                        }
                        else if (GameRecorder.IsPlaying && !OpponentAI.InSimulatingMode)
                        {
                            int unqiueID_ = GameRecorder.GetCurrent().GetNextUnqiueID();
                            dTarget = BattleFieldSection.GetSectionByID(unqiueID_);
                        }
                        else
                        {
                            // Fallback picks the last interactable section.
                            if (interactableSections_.Count > 0)
                                dTarget = interactableSections_[interactableSections_.Count - 1];
                        }

                        if (dTarget != null)
                        {
                            if (BNorm && SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
                            {
                                GameCardFunctions.ChooseSectionOnBothSides(byCard_, dTarget);
                            }
                            else
                            {
                                GameCardFunctions.ChooseSectionImplement(byCard_, dTarget);
                            }
                        }
                        else
                        {
                            RWDebug.LogError("Ability.Try_ClickAbilityRoutine: seciton_ is null!");
                        }
                    }
                    else
                    {
                        IGameCard dTarget = null;

                        if (GameManagerFunctions.GetIsAITurn(GameManager.GetInterfaceInstance()))
                        {
                            dTarget = OpponentAI.GetCardToClick(byCard_, interactableCards_);
                        }
                        else if (SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
                        {
                            dTarget = OpponentAI.GetCardToClick(byCard_, interactableCards_);
                        }
                        else if (GameRecorder.IsPlaying && !OpponentAI.InSimulatingMode)
                        {
                            // Replay reads the next recorded ID as a card unique ID; section and
                            // card picks both advance the same GetNextUnqiueID sequence.
                            int unqiueID_ = GameRecorder.GetCurrent().GetNextUnqiueID();
                            dTarget = GameCard.GetByUniqueID(unqiueID_);
                        }
                        else
                        {
                            // Fallback is a random pick through AbilityLogic.GetRandomCard.
                            dTarget = AbilityLogic.GetRandomCard(byCard_, interactableCards_);
                        }

                        if (dTarget != null)
                        {
                            // For an available option card, waits until the middle grid has at
                            // least one child, using RWUtils.WaitForCondition with 0.3 and 5 as
                            // its timing values, then waits two more seconds before choosing.
                            if (BNorm && dTarget.IsAvailableOptionCard)
                            {
                                GameMiddleGrid grid_ = GameManager.GetRealGameMiddleGrid();
                                if (RWUtils.IsValid(grid_, "7120 grid_"))
                                {
                                    System.Func<bool> condition_ = () => grid_.MyTransform.childCount != 0;
                                    yield return RWUtils.WaitForCondition(condition_, 0.3f, 5f, "Ability 7124");
                                }

                                yield return CoroutinesYieldsCollection.GetForDuration(2f);
                            }
                            // Network debugging applies the choice on both sides. Otherwise the
                            // target is flagged to play its own ability automatically before
                            // ChooseCardImplement runs, so the flag is already set when the choice
                            // takes effect.
                            if (BNorm && SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
                            {
                                GameCardFunctions.ChooseCardOnBothSides(byCard_, dTarget);
                            }
                            else
                            {
                                dTarget.BPlayAbilityAutomatically = true;
                                GameCardFunctions.ChooseCardImplement(byCard_, dTarget);
                            }
                        }
                        else
                        {
                            RWDebug.LogError("Ability.Try_ClickAbilityRoutine: card_ is null!");
                        }
                    }
                }

            }

            // Runs after either outcome, including the turn-ending failure path.
            if (BNorm)
            {
                VisualEffectsManager.Instance.RunAllEffectsInTimeOccurance(VisualEffectsManager.VisualEffectTimeOccurance.BeforeClickSelection);
            }
        }

        #endregion

        #region params
        /// <summary>
        /// Static map from an int key to Params, shared by every Ability.
        /// </summary>
        public static Dictionary<int, Params> ParamsCollection = new Dictionary<int, Params>();

        private static partial class RegisterableDelegates
        {
            #region Water
            /// <summary>
            /// Creates card 181 through Delegates.CreateCard for registeredByCard_. With BNorm the
            /// card is hidden behind the PheonixEffect; 2 seconds later it is shown, power points
            /// are recalculated, totals are refreshed and a match history entry is created. Without
            /// BNorm the recalculation happens at once.
            /// </summary>
            public static void AshToAshes
            (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                RWDebug.Log("Ability.RegisterableDelegates.AshToAshes");

                GameCard card_ = (GameCard)Delegates.CreateCard(registeredByCard_, 181);

                if (BNorm)
                {
                    GameActions.HideCard(card_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PheonixEffect, card_, card_, card_.Player, Card.Affiliation.None);
                    GameManager.GMSetTimer(() =>
                    {
                        GameActions.ShowCard(card_);
                        GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());
                        GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);

                        MatchHistoryPiece.Create((GameCard)registeredByCard_);
                    }, 2f);

                }
                else
                {
                    GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());
                }




                if (RWDebug.IsDebug)
                {
                    RWDebug.GameStory(registeredByCard_, this_, card_.Name + " was summoned to the battlefield by " + registeredByCard_.Name + " by the AshToAshes ability");

                }
            }

            /// <summary>
            /// Brings this_ back from the graveyard to the section of its owner's battlefield that
            /// matches its affiliation. Does nothing if this_ is null or not in the graveyard.
            /// </summary>
            public static void TouchOfImortality
                (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {


                if (RWUtils.IsNull(this_, "819 this_")) return;

                if (GameCardFunctions.GetInGraveyard(this_))
                {
                    // Cleared before the card is moved, so it comes back with no ability and any
                    // handling of the move already sees it that way.
                    this_.MyAbility = null;

                    IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
                    // GetSection must return a section for this_.MyAffiliation, since section_.ID
                    // is read without a check.
                    GameActions.SetDropZone(registeredByCard_, this_, section_.ID, true, false, true, false);

                    GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());

                    if (BNorm)
                    {
                        GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);

                        GameCard this_gameCard_ = (GameCard)this_;

                        // The card is hidden while the spawn effect plays and shown 1 second
                        // later, when the match history entry is also made; power totals are
                        // refreshed at once.
                        GameActions.HideCard(this_gameCard_);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn, this_gameCard_);

                        GameManager.GMSetTimer(() =>
                        {
                            GameActions.ShowCard(this_gameCard_);
                            MatchHistoryPiece.Create((GameCard)registeredByCard_);
                        }, 1f);
                    }
                    if (RWDebug.IsDebug)
                    {
                        RWDebug.GameStory(registeredByCard_, this_, this_.Name + " was summoned to the battlefield by " + registeredByCard_.Name);

                    }
                }
            }
            #endregion

            #region Air
            /// <summary>
            /// Acts when this_ is a spell belonging to a player other than registeredByCard_'s
            /// owner; that owner then draws a card from their deck into hand.
            /// </summary>
            public static void SpellTrap
            (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                    RWDebug.Log("Ability.RegisterableDelegates.SpellTrap");

                if (registeredByCard_.Player != this_.Player)
                {
                    if (GameCardFunctions.GetIsSpell(this_))
                    {

                        // Takes the first deck card not already marked
                        // BAboutToChangeDropZoneViaNetwork and then marks it, so a second trigger
                        // before the move completes picks a different card. An empty deck, or one
                        // with every card marked, gives null and nothing is drawn.
                        List<IGameCard> deck_cards_ = new List<IGameCard>(OwnerTools.GetDeck(registeredByCard_.Player).Cards);
                        IGameCard card_ = deck_cards_.Find(dCard_ => !dCard_.BAboutToChangeDropZoneViaNetwork);

                        if (card_ != null)
                        {

                            card_.BAboutToChangeDropZoneViaNetwork = true;

                            if (BNorm)
                            {
                                // Entering effects play only with BNorm and only when this_ has
                                // BShowEnteringVisualEffect set.
                                if (((GameCard)this_).BShowEnteringVisualEffect)
                                {
                                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect, (GameCard)registeredByCard_);
                                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect, null, null, registeredByCard_.Player);
                                }
                            }
                            RWDebug.GameStory(registeredByCard_, card_, "SpellTrap draw " + card_.Name);
                            GameActions.SetDropZone(registeredByCard_, card_, OwnerTools.GetHand(registeredByCard_.Player).ID, true, true, false, true);
                        }
                    }
                }
            }

            #endregion

            #region Earth
            /// <summary>
            /// When this_ is a spell, summons a random unit with the spell's rarity for this_'s
            /// player and plays it. The work is deferred: BPreventTurnFromEnding holds the turn
            /// open, and the summon runs as a one-time action when a turn end is prevented. If the
            /// card cannot be created or placed, the turn ends instead.
            /// </summary>
            public static void TheRoyalBall
                (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                    RWDebug.Log("Ability.RegisterableDelegates.TheRoyalBall");

                if (!Ability.BNorm)
                {
                    return;
                }

                if (GameCardFunctions.GetIsSpell(this_))
                {
                    // Prefers units whose affiliation still has room on this_'s player's
                    // battlefield. If there are none, it falls back to every unit of that rarity,
                    // so the list is empty only if no unit has that rarity.
                    List<Card.Params> cardParamsList_ = Card.Params.GetUnitsWithRarity
                        (this_.MyRarity,
                        x => RWUtils.GetBHasAvailablePlaceOnTheBattlefieldForPlayer(x.affiliation, this_.Player));

                    if (cardParamsList_.Count == 0)
                    {
                        cardParamsList_ = Card.Params.GetUnitsWithRarity(this_.MyRarity, null);                       
                    }

                    if (RWUtils.IsValid(cardParamsList_, "866 cardParamsList_"))
                    {
                        // Index drawn with GetSharedRandomNumber between 0 and Count; IsIndexValid
                        // below guards the bound.
                        int randomCardIndex_ = GameManagerFunctions.GetSharedRandomNumber(GameManager.GetRealGameInstance(), 0, cardParamsList_.Count);

                        if (RWUtils.IsIndexValid(cardParamsList_, randomCardIndex_, "867 cardParamsList_"))
                        {
                            Card.Params cardParams_ = cardParamsList_[randomCardIndex_];
                            if (RWUtils.IsValid(cardParams_, "868 cardParams_"))
                            {
                                // Set before the action is registered and cleared as the action's
                                // first step, so the turn stays open until the summon begins.
                                Ability.GManager.BPreventTurnFromEnding = true;
                                GameManagerFunctions.AddOneTimeActionToOnPreventedTurnFromEnding(Ability.GManager,
                                    () =>
                                    {

                                        Ability.GManager.BPreventTurnFromEnding = false;

                                        int cardID_ = cardParams_.id;

                                        // this_ is passed as the creating card, with the fixed
                                        // arguments shown.
                                        IGameCard dCard = Delegates.CreateCard(this_, cardID_, -2, true, false, true, false, false);

                                        if (RWUtils.IsValid(dCard, "897 card_"))
                                        {

                                            IBattleFieldSection section_ = GameCardFunctions.GetFittingBattleFieldSection(dCard, true);

                                            if (RWUtils.IsValid(section_, "897 section_"))
                                            {

                                                if (BNorm)
                                                {
                                                    if (GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard))
                                                    {
                                                        // Only a card that can be placed is converted with
                                                        // RWUtils.GetAsMB and hidden, so it stays invisible
                                                        // until the timed reveal.
                                                        dCard = RWUtils.GetAsMB(dCard);

                                                        if (GameCardFunctions.IsMB(dCard, "892 card_"))
                                                        {
                                                            GameActions.HideCard(dCard as GameCard);
                                                        }

                                                    }
                                                }

                                                GameActions.SetDropZone(this_, dCard, section_.ID, true, true, true, false);


                                                RWDebug.GameStory(registeredByCard_, dCard, "TheRoyalBall created " + dCard.Name);


                                                // Wrapped in a delegate so it can run either after
                                                // the reveal delay or at once, depending on the
                                                // branch below.
                                                Action playCard_ = () =>
                                                {
                                                    GameCardFunctions.PlayCardImplement(dCard, false, -4);
                                                };

                                                if (BNorm)
                                                {
                                                    if (GameCardFunctions.IsMB(dCard, "910 card_"))
                                                    {
                                                        // A card with a drop zone gets two effects: one on
                                                        // registeredByCard_ and one on a dummy at its future
                                                        // battlefield position, with 4 passed as the timing
                                                        // value. After 2 seconds the card is shown with its
                                                        // collider on, and it is played 0.3 seconds later. A
                                                        // card with no drop zone ends the turn instead.
                                                        if (dCard.CurrentDropZone != null)
                                                        {
                                                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect, (GameCard)registeredByCard_);

                                                            Action<GameCard> onSummon_ = dDummy_ =>
                                                            {
                                                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect, dDummy_);
                                                            };


                                                            GameCard mbCard_ = dCard as GameCard;
                                                            Delegates.ExecuteOnDummyCardInFuturePositionOnBattleField(mbCard_, onSummon_, 4f);

                                                            GameManager.GMSetTimer(() =>
                                                            {
                                                                GameActions.ShowCard(mbCard_);
                                                                mbCard_.SetColliderEnabled(true);

                                                                GameManager.GMSetTimer(playCard_, 0.3f);

                                                            }, 2f);
                                                        }
                                                        else
                                                        {
                                                            GameActions.EndTurn();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        playCard_.Invoke();
                                                    }
                                                }
                                                else
                                                {
                                                    playCard_.Invoke();
                                                }

                                            }
                                            else
                                            {
                                                GameActions.EndTurn();
                                            }

                                        }
                                        else
                                        {
                                            GameActions.EndTurn();
                                        }

                                    });

                            }
                        }

                    }
                }
            }
            #endregion

            #region Strenght
            /// <summary>
            /// When this_ is a spell of registeredByCard_'s own player, a random opponent
            /// battlefield card that registeredByCard_ can affect loses 2 power points, for example
            /// 5 down to 3. Nothing happens if the opponent's battlefield is empty or no card there
            /// can be affected.
            /// </summary>
            public static void Spellslinger
                (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                    RWDebug.Log("Ability.RegisterableDelegates.Spellslinger");

                if (RWUtils.IsNull(this_, "985 this_")) return;
                if (RWUtils.IsNull(registeredByCard_, "986 registeredByCard_")) return;

                if (registeredByCard_.Player == this_.Player && GameCardFunctions.GetIsSpell(this_))
                {
                    List<IGameCard> list_ = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(registeredByCard_.Player)));

                    if (list_.Count > 0)
                    {
                        IGameCard dTargetCard_ = AbilityLogic.GetRandomCardThatCanBeAffectedBy(registeredByCard_, list_);

                        if (RWUtils.IsValid(dTargetCard_, "998 card_"))
                        {
                            GameActions.AddPowerPointsToCard(registeredByCard_, dTargetCard_, -2);

                            if (BNorm && GameCardFunctions.IsMB(dTargetCard_, "1004 card_"))
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, (GameCard)dTargetCard_);
                            }

                        }


                    }


                }


            }

            /// <summary>
            /// When this_ is a Humans-race unit of registeredByCard_'s own player,
            /// registeredByCard_ itself gains 2 power points. The effect plays only with BNorm, but
            /// the gain happens either way.
            /// </summary>
            public static void Guardian
                (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                    RWDebug.Log("Ability.RegisterableDelegates.Guardian");

                if (RWUtils.IsNull(this_, "985 this_")) return;
                if (RWUtils.IsNull(registeredByCard_, "986 registeredByCard_")) return;

                if (registeredByCard_.Player == this_.Player && GameCardFunctions.GetIsUnit(this_) && this_.MyRace == Card.Race.Humans)
                {

                    if (BNorm && GameCardFunctions.IsMB(registeredByCard_, "1029"))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, (GameCard)registeredByCard_);
                    }
                    GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, 2);
                }
            }
            #endregion

            #region Darkness
            /// <summary>
            /// When this_ is a spell belonging to registeredByCard_'s opponent, registeredByCard_
            /// loses 4 power points, for example 6 down to 2. Both cards must be non-null.
            /// </summary>
            public static void BloodElf
        (IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                    RWDebug.Log("Ability.RegisterableDelegates.BloodElf");

                if (RWUtils.IsNull(this_, "1061"))
                    return;

                if (RWUtils.IsNull(registeredByCard_, "1062"))
                    return;

                if (registeredByCard_.Player == OwnerTools.GetOpponent(this_.Player) && GameCardFunctions.GetIsSpell(this_))
                {
                    GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, -4);
                }
            }
            #endregion

        }
        #endregion
    }
}
