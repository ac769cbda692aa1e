/*
 * Coroutine ability handlers for campaign heroes and campaign events, plus shared helpers that
 * create a card and drop it onto the battlefield with a visual effect, move a card from the
 * opponent to this player, and lower enemy power. Hero handlers create a unit through
 * CreateCardAndPlaceOnBattleFieldWithEffect, which returns the new card through a callback. They
 * then register global delegate objects or flags on that unit and end the turn.
 * TheRoyalBallCampaign and the EventCampaignHero_ handlers only add to history and register one
 * drag-release delegate. Throughout, BNorm gates animations, waits and yields. When BNorm is
 * false, nested coroutines go to RWUtils.RunSimCoroutine instead of being yielded, and the hero
 * handlers end the turn at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        #region Campaign heroes

        /// <summary>
        /// Plays the visual effect, creates card 3035 with the TheElderSisters placement effect (2s
        /// before showing, dummy removed after 5s), registers it as the watcher unit, then ends the
        /// turn after a short pause.
        /// </summary>
        public static IEnumerator PrimordialWatcherHeroCampaign(IGameCard this_)
        {
            // With BNorm false the ability does nothing except end the turn; the other hero
            // handlers below start with the same guard.
            if (!BNorm) { GameActions.EndTurn(); yield break; }

            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherHero, this_);
            IGameCard newCard_ = null;
            // The lambda captures the created card so the register call below can use it. The
            // callback fires right after creation, before placement.
            yield return AbilityDelegates.CreateCardAndPlaceOnBattleFieldWithEffect(this_, 3035, true, VisualEffectsManager.VisualEffectType.TheElderSisters, 2f, 5f, (x => { newCard_ = x; }));
            // Receives null if creation yielded no card, and the register method then returns
            // without effect.
            ThePrimordialWatcherUnitCampaignRegister(newCard_);

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            GameActions.EndTurn();
        }

        public static IEnumerator TheLadyOfTheLakeHeroCampaign(IGameCard this_)
        {
            if (!BNorm) { GameActions.EndTurn(); yield break; }

            IGameCard newCard_ = null;
            // Same creation path as the watcher, with card 3037, followed by the lake-unit
            // registration.
            yield return AbilityDelegates.CreateCardAndPlaceOnBattleFieldWithEffect(this_, 3037, true, VisualEffectsManager.VisualEffectType.TheElderSisters, 2f, 5f, (x => { newCard_ = x; }));
            TheLadyOfTheLakeUnitCampaignRegister(newCard_);
            GameActions.EndTurn();
        }
        /// <summary>
        /// Besides the super-immune flag, records the unit in ability history and lets it keep
        /// working during an active pass. The active hero's card is added to history too, but only
        /// when that hero card exists.
        /// </summary>
        public static void TheLadyOfTheLakeUnitCampaignRegister(IGameCard this_)
        {
            // he is superimmuned
            GameActions.SetSuperImmuned(this_, this_, true, true);
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);

            IGameCard heroCard_ = OwnerTools.GetActiveHero(this_.Player).HeroCard;

            if (RWUtils.IsNull(heroCard_)) return;
            GameActions.AddToHistoryForAbilityActivation(heroCard_);
        }

        /// <summary>
        /// Unlike most other heroes here, this handler does not end the turn itself; it installs a
        /// turn-begin hook that forces extra turns.
        /// </summary>
        public static IEnumerator TheKingOfTheJungleHeroCampaign(IGameCard this_)
        {
            if (!BNorm) { GameActions.EndTurn(); yield break; }

            GameActions.AddToHistoryForAbilityActivation(this_);
            // The delegate check makes repeated activations register the OnPreTurnEnd delegate
            // only once.
            if (!GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(this_, AbilityRegisteredDelegates.DelegateName.TheKingOfTheJungleCampaign))
            {
                GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.TheKingOfTheJungleCampaign, AbilityRegisteredObject.Type.OnPreTurnEnd);

                // Unsubscribing before subscribing keeps exactly one copy of the handler on
                // OnTurnBeginAction, even if this block runs again.
                RWUtils.GManager.OnTurnBeginAction -= TheKingOfTheJungleHeroCampaign_OnTurnBegin;
                RWUtils.GManager.OnTurnBeginAction += TheKingOfTheJungleHeroCampaign_OnTurnBegin;
            }

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
        }
        /// <summary>
        /// Runs at every turn begin once installed. It increments ForcedTurnsCounter on the board
        /// of the player whose turn starts, but only when the turn actually changed hands. For
        /// example, a P1 to P2 switch bumps P2's counter, while P2 to P2 does not.
        /// </summary>
        private static void TheKingOfTheJungleHeroCampaign_OnTurnBegin()
        {
            // Once either player has passed, no more forced turns are counted.
            if (OwnerTools.GetBPassed(RWUtils.P1) || OwnerTools.GetBPassed(RWUtils.P2)) return;

            if (RWUtils.GManager.CurrentPlayerTurn != RWUtils.GManager.PreviousPlayerTurn)
            {
                OwnerTools.GetBoard(RWUtils.GManager.CurrentPlayerTurn).ForcedTurnsCounter++;
            }
        }

        /// <summary>
        /// Picks a weather spell not yet used by this card, creates card 3036 with the matching
        /// affiliation, places it super-immune, casts the spell, and re-enables the hero ability
        /// for the next round.
        /// </summary>
        public static IEnumerator HeartOfTheForestHeroCampaign(IGameCard this_)
        {
            if (!BNorm) { GameActions.EndTurn(); yield break; }

            // Used spell ids persist on the card in PermanentExtraParamsObjects, keyed by this
            // type. The object is created and attached on first use, tagged with this card's
            // unique id.
            GameCard.ExtraParamsObject paramsObject_ = this_.PermanentExtraParamsObjects.Find(x => x.type == GameCard.ExtraParamsObject.Type.HeartOfTheForestHeroCampaign_UsedSpellsIds);
            if (paramsObject_ == null)
            {
                paramsObject_ = new GameCard.ExtraParamsObject
                {
                    type = GameCard.ExtraParamsObject.Type.HeartOfTheForestHeroCampaign_UsedSpellsIds,
                    byCardUniqueID = GameCardFunctions.GetUniqueID(this_)
                };
                this_.PermanentExtraParamsObjects.Add(paramsObject_);
            }

            // Only spells not yet recorded go into the pool. For example, if 116 was used last
            // time, the draw is between the remaining WEATHER_SPELLS entries.
            List<int> weatherSpellsToSearchIn_ = new List<int>();
            foreach (int id in Constants.WEATHER_SPELLS)
            {
                if (!paramsObject_.values.Contains(id)) weatherSpellsToSearchIn_.Add(id);
            }

            // The index comes from GameManagerFunctions.GetSharedRandomNumber on the game manager,
            // over the range 0 to the pool count.
            int randomIndex_ = GameManagerFunctions.GetSharedRandomNumber(RWUtils.GManager, 0, weatherSpellsToSearchIn_.Count);
            int spellId_ = weatherSpellsToSearchIn_.Get(randomIndex_);

            // An id outside WEATHER_SPELLS stops the ability and ends the turn before anything is
            // recorded or created.
            if (!Constants.WEATHER_SPELLS.Contains(spellId_))
            {
                GameActions.EndTurn();
                yield break;
            }

            Card.Affiliation affiliation_;
            // Maps 116 to Strength, 117 to Agility and 118 to Intelligence. Any other id is logged
            // as an error and falls back to Strength.
            switch (spellId_)
            {
                case 116: affiliation_ = Card.Affiliation.Strength; break;
                case 117: affiliation_ = Card.Affiliation.Agility; break;
                case 118: affiliation_ = Card.Affiliation.Intelligence; break;
                default:
                    RWDebug.LogError(" HeartOfTheForestHeroCampaign spell ID " + spellId_);
                    affiliation_ = Card.Affiliation.Strength; break;
            }

            // The id is recorded before the card is created, so the next activation excludes it
            // from the pool.
            paramsObject_.values.Add(spellId_);
            GameActions.AddToHistoryForAbilityActivation(this_);

            // The card is created first and given its affiliation before placement, so
            // PlaceOnBattleFieldWithEffect picks the section from the new affiliation.
            IGameCard card_ = CreateCard(this_, 3036, -2, true, false, true, false, false);
            card_.SetAffiliation(affiliation_);
            yield return PlaceOnBattleFieldWithEffect(this_, card_, true, VisualEffectsManager.VisualEffectType.TheElderSisters, 2f, 5f);

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);

            // Super-immunity is applied only after the placement coroutine and the optional
            // one-second wait.
            GameActions.SetSuperImmuned(card_, card_, true, true, true);
            GameActions.AddToHistoryForAbilityActivation(card_);

            yield return CreateAndPlaySpell(this_, spellId_);

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);

            // Defers a reset of the active hero's BUsedAbility to the next round begin, so the
            // hero ability becomes usable again then.
            GameManagerFunctions.AddToNextOnRoundBeginAction(RWUtils.GManagerMB, () => { OwnerTools.GetActiveHero(this_.Player).BUsedAbility = false; });
        }

        public static IEnumerator TheElderSistersHeroCampaign(IGameCard this_)
        {
            if (!BNorm) { GameActions.EndTurn(); yield break; }

            // The three sisters are created one after another. Each call waits for its own
            // dialogue bubble, so the speeches do not overlap.
            yield return TheElderSistersCampaign_CreateAnddTalk(this_, 3184, CampaignDialogueBubble.MessageType.Chapter11LaurielAbilityMessage);
            yield return TheElderSistersCampaign_CreateAnddTalk(this_, 3182, CampaignDialogueBubble.MessageType.Chapter11LeyanaAbilityMessage);
            yield return TheElderSistersCampaign_CreateAnddTalk(this_, 3183, CampaignDialogueBubble.MessageType.Chapter11LenoraAbilityMessage);

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            GameActions.EndTurn();
            yield break;
        }
        /// <summary>
        /// Shows the opponent bubble with the given message, creates and registers the sister, then
        /// waits out the rest of the bubble's stay time.
        /// </summary>
        private static IEnumerator TheElderSistersCampaign_CreateAnddTalk(IGameCard this_, int id_, CampaignDialogueBubble.MessageType messageType_)
        {
            float duration_ = 0f;
            // The callback runs only when the bubble passes the validity check; it sets the
            // message and reads its stay duration. Otherwise duration_ stays 0.
            CampaignInGameDialogueManager.DialogueBubbleOpponent.Do(!GameManager.BDebuggingMode ? "TheElderSistersHeroCampaign_0" : string.Empty, x => { x.SetDialogue(messageType_); duration_ = x.GetStayDuration(); });
            CampaignInGameDialogueManager.ShowAbilitySpecialDialogue();

            // Time.time is sampled around creation so that time spent animating counts against the
            // bubble's stay.
            float timeBeforeCreation_ = Time.time;
            yield return CreateElederSisterCampaignAndRegister(this_, id_, null, true);
            float timeTookForCreation_ = Time.time - timeBeforeCreation_;

            // Example: a 4s stay with 2.5s spent on creation gives 4 - 2.5 + 0.5 = 2s of further
            // waiting.
            duration_ -= timeTookForCreation_;
            duration_ += 0.5f;

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(duration_);
        }

        /// <summary>
        /// Creates a sister card with the TheElderSisters effect, then registers her by ability id.
        /// onNoPlace_ is passed through and runs if the target section cannot take the card.
        /// </summary>
        public static IEnumerator CreateElederSisterCampaignAndRegister(IGameCard this_, int id_, Action onNoPlace_ = null, bool bAddToHistory_ = true)
        {
            IGameCard newCard_ = null;
            // BNorm yields the coroutine; otherwise RunSimCoroutine drives it. In both cases
            // newCard_ is set by the onCreated_ callback that fires right after creation.
            if (BNorm) yield return CreateCardAndPlaceOnBattleFieldWithEffect(this_, id_, bAddToHistory_, VisualEffectsManager.VisualEffectType.TheElderSisters, 2f, 5f, x => { newCard_ = x; }, onNoPlace_);
            else RWUtils.RunSimCoroutine(CreateCardAndPlaceOnBattleFieldWithEffect(this_, id_, bAddToHistory_, VisualEffectsManager.VisualEffectType.TheElderSisters, 2f, 5f, x => { newCard_ = x; }, onNoPlace_));
            TheElderSistersUnitCampaignRegister(newCard_);
        }
        /// <summary>
        /// Registers behaviour by ability id. 3182 and 3183 get their own OnPostAbilityActivation
        /// delegates plus active-pass work; 3184 gets only active-pass work. Other ids, null cards
        /// and cards without an ability are left untouched.
        /// </summary>
        public static void TheElderSistersUnitCampaignRegister(IGameCard card_)
        {
            if (RWUtils.IsNull(card_)) return;
            if (RWUtils.IsNull(card_.MyAbility)) return;

            switch (card_.MyAbility.ID)
            {
                case 3182:
                    GameActions.RegisterGlobalDelegateObject(card_, card_, AbilityRegisteredDelegates.DelegateName.TheElderSistersLeyanaCampaign, AbilityRegisteredObject.Type.OnPostAbilityActivation);
                    GameActions.SetBWorkInActivePassToo(card_, true);
                    break;
                case 3183:
                    GameActions.RegisterGlobalDelegateObject(card_, card_, AbilityRegisteredDelegates.DelegateName.TheElderSistersLenoraCampaign, AbilityRegisteredObject.Type.OnPostAbilityActivation);
                    GameActions.SetBWorkInActivePassToo(card_, true);
                    break;
                case 3184:
                    GameActions.SetBWorkInActivePassToo(card_, true);
                    break;
            }
        }

        /// <summary>
        /// Hooks the unit to OnActivePowerPointsAdded, lets it work during an active pass and makes
        /// it super-immune. A null card or a card without an ability is skipped.
        /// </summary>
        public static void ThePrimordialWatcherUnitCampaignRegister(IGameCard card_)
        {
            if (RWUtils.IsNull(card_)) return;
            if (RWUtils.IsNull(card_.MyAbility)) return;

            GameActions.RegisterGlobalDelegateObject(card_, card_, AbilityRegisteredDelegates.DelegateName.PrimordialWatcherUnitCampaign, AbilityRegisteredObject.Type.OnActivePowerPointsAdded);
            GameActions.SetBWorkInActivePassToo(card_, true);
            GameActions.SetSuperImmuned(card_, card_, true, true, true);
        }

        /// <summary>
        /// Freezes interaction on the opponent's hand, plays the alchemist dialogue and effect,
        /// re-initiates each hand card with the id of a random unit's params, then unfreezes the
        /// hand and ends the turn.
        /// </summary>
        public static IEnumerator AlchemistHeroCampaign(IGameCard this_)
        {
            if (!BNorm) { GameActions.EndTurn(); yield break; }

            UserHand playerHand_ = OwnerTools.GetHandMB(OwnerTools.GetOpponent(this_.Player));

            if (EnlargedCard.CurrentCard) EnlargedCard.CurrentCard.Enlarge();
            // BPreventInteraction is set on every valid opponent hand card so none can be dragged
            // while the effect plays. The matching loop near the end clears it again.
            if (playerHand_.IsValid("TheAlchemistHeroCampaign_0")) { foreach (var iCard_ in playerHand_.Cards) { if (iCard_.IsValid("TheAlchemistHeroCampaign_1")) iCard_.BPreventInteraction = true; } }
            // On mobile an enlarged opponent hand is collapsed first, with a half-second wait for
            // it to settle.
            if (RWUtils.IsMobile && playerHand_.IsValid("TheAlchemistHeroCampaign_2") && playerHand_.IsEnlargedForMobile) { playerHand_.EnlargeHandForMobile(false); if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f); }

            // The dialogue and the TheAlchemistCampaignEffect visual run only when the opponent
            // bubble is valid; the 3.7s wait below happens either way.
            if (CampaignInGameDialogueManager.DialogueBubbleOpponent.IsValid(!GameManager.BDebuggingMode ? "TheAlchemistHeroCampaign_0" : string.Empty))
            {
                CampaignInGameDialogueManager.DialogueBubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.AlchemistAbilityMessage);
                CampaignInGameDialogueManager.ShowAbilitySpecialDialogue();

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect);
            }

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(3.7f);
            foreach (var iCard_ in playerHand_.Cards)
            {
                if (iCard_.IsValid("TheAlchemistHeroCampaign_3"))
                {
                    // A fresh random params object is drawn for each card, so cards usually
                    // receive different ids. Cards whose params fail validation are left as they
                    // were.
                    Ability.Params params_ = AbilityLogic.GetRandomUnitParams(this_);
                    if (params_.IsValid("TheAlchemistHeroCampaign_4"))
                    {
                        int abilityID_ = params_.id;

                        GameActions.Initiate(this_, iCard_, abilityID_, true);
                        // LastPowerPointsValue is refreshed to the power after Initiate, so the
                        // stored value matches the new card.
                        iCard_.LastPowerPointsValue = GameCardFunctions.GetPowerPoints(iCard_);
                    }
                }
            }

            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            if (playerHand_.IsValid("TheAlchemistHeroCampaign_5")) { foreach (var iCard_ in playerHand_.Cards) { if (iCard_.IsValid("TheAlchemistHeroCampaign_6")) iCard_.BPreventInteraction = false; } }

            GameActions.EndTurn();
        }
        #endregion

        #region Campaign events

        /// <summary>
        /// Adds this card to history and, if not already registered on it, registers TheRoyalBall
        /// for OnPreAbilityActivation_OnDragCardRelease. It does not end the turn.
        /// </summary>
        public static IEnumerator TheRoyalBallCampaign(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(this_, AbilityRegisteredDelegates.DelegateName.TheRoyalBall) == false)
            {
                GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.TheRoyalBall, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
            }
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            yield break;
        }

        /// <summary>
        /// Same single registration as TheRoyalBallCampaign, under the DanaraStormborn delegate
        /// name.
        /// </summary>
        public static IEnumerator EventCampaignHero_DanaraStormborn(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(this_, AbilityRegisteredDelegates.DelegateName.EventCampaignHero_DanaraStormborn) == false)
            {
                GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.EventCampaignHero_DanaraStormborn, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
            }
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            yield break;
        }

        /// <summary>
        /// Same single registration as TheRoyalBallCampaign, under the Felcaster delegate name.
        /// </summary>
        public static IEnumerator EventCampaignHero_Felcaster(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(this_, AbilityRegisteredDelegates.DelegateName.EventCampaignHero_Felcaster) == false)
            {
                GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.EventCampaignHero_Felcaster, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
            }
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            yield break;
        }

        /// <summary>
        /// Same single registration as TheRoyalBallCampaign, under the Broodmother delegate name.
        /// </summary>
        public static IEnumerator EventCampaignHero_Broodmother(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(this_, AbilityRegisteredDelegates.DelegateName.EventCampaignHero_Broodmother) == false)
            {
                GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.EventCampaignHero_Broodmother, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
            }
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            yield break;
        }

        /// <summary>
        /// Creates card 263 and plays it as a created card. With BNorm the card appears through a
        /// vignette and entrance effect, stays hidden 0.7s and then shows with a board shake.
        /// </summary>
        public static IEnumerator TwitchBot_VyramarTheKingInShadows(IGameCard this_)
        {
            int id_ = 263;

            IGameCard card_ = null;
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Vignette, this_);
                yield return CreateCardAndPlaceOnBattleFieldWithEffect(this_, id_, true, VisualEffectsManager.VisualEffectType.VyramarEntrance, 1f, 5f, x => { card_ = x; });
                // Hiding right after placement keeps the card invisible until the entrance effect
                // has run.
                GameActions.HideCard(card_);

                yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                GameActions.ShowCard(card_);
                GameActions.ShakeBoard(0.04f, 0f, 0f, 0.0005f, 0.1f, 1f);
                yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }
            else
            {
                // The simulated path uses no visual effect, but the card is still created and then
                // played below.
                RWUtils.RunSimCoroutine(CreateCardAndPlaceOnBattleFieldWithEffect(this_, id_, true, VisualEffectsManager.VisualEffectType.None, 1f, 5f, x => { card_ = x; }));
            }
            GameActions.PlayCard(card_, PlayCardFromAbilityType.Create);
        }
        /// <summary>
        /// When the entering effect is flagged, the card is hidden, the vignette and entrance
        /// effects play, and the card reappears with a shake. The battle formation then activates
        /// with id 263 in all three slots.
        /// </summary>
        public static IEnumerator VyramarTheKingInShadows(IGameCard this_)
        {
            if (BNorm)
            {
                GameCard mbThis_ = this_.Cast();
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect) // not every time true
                {
                    // The dust effect is turned off so it does not show while the card is hidden.
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Vignette, this_);
                    if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VyramarEntrance, this_);
                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.6f);

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(0.03f, 0f, 0f, 0.0005f, 0.1f, 1f);
                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }

            int id_ = 263;
            ActivateMyBattleFormation(this_, true, id_, id_, id_);
        }

        /// <summary>
        /// Plays the back-to-deck animation on all cards together, waits one second, then drops
        /// each non-null card into its own player's deck.
        /// </summary>
        public static IEnumerator SendCardsBackToDeck(IGameCard byCard_, List<IGameCard> cards_)
        {
            if (BNorm)
            {
                foreach (IGameCard iCard_ in cards_) iCard_.Cast().Do(x => { x.PlayFromMiddleGridToMyDeckAnimation(); });
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            foreach (IGameCard iCard_ in cards_)
            {
                if (iCard_.IsNull("SendCardsBackToDeck")) continue;

                // The deck is looked up per card from iCard_.Player, so each card returns to its
                // current owner's deck.
                GameActions.SetDropZone(byCard_, iCard_, OwnerTools.GetDeck(iCard_.Player).ID, false, true, false, true, true, true);
            }
        }

        /// <summary>
        /// Units go to the graveyard with DeathReason.Discarded and spells are destroyed; a card
        /// that is neither is left in place.
        /// </summary>
        public static void DiscardFromMiddleGrid(IGameCard byCard_, IGameCard card_)
        {
            if (RWUtils.IsNull(card_)) return;

            if (GameCardFunctions.IsUnit(card_)) GameActions.SendToGraveyard(byCard_, card_, true, DeathReason.Discarded, false, false);
            else if (GameCardFunctions.IsSpell(card_)) GameActions.DestroyCard(byCard_, card_);
        }
        /// <summary>
        /// Shows the opponent's card, gives it to this_.Player, animates it into the hand, drops it
        /// into that player's hand zone and ends the turn. A null card or one that this_ cannot
        /// affect stops the coroutine early.
        /// </summary>
        public static IEnumerator DrawSpellFromOpponentAndTakeItToYourHand(IGameCard this_, IGameCard card_)
        {
            if (RWUtils.IsNull(card_)) yield break;

            if (!GameCardFunctions.GetCanBeAffectedBy(card_, this_)) yield break;

            // With BNorm a MonoBehaviour-backed card is ensured, so the show and move animations
            // have an object to run on.
            if (BNorm) card_ = card_.GetOrCreateMB();

            if (BNorm) GameActions.SendToShowBeforeGo(card_);
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            // Ownership passes to this_.Player before the drop. The hand zone id below is taken
            // from this_.Player as well.
            GameActions.SetOwner(this_, card_, this_.Player, false);
            if (BNorm) card_.Cast().Do(x => { x.PlayFromMiddleGridToUserHandAnimation(); });
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
            GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID, true, false, false, false, false);
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            GameActions.EndTurn();
        }
        /// <summary>
        /// If the card has a place on the battlefield, it is taken and played; otherwise it is
        /// burned into this player's graveyard with DeathReason.NoPlaceInDestination. A null card
        /// just ends the turn.
        /// </summary>
        public static IEnumerator DrawUnitFromOpponentAndTryToPlayIt(IGameCard this_, IGameCard card_)
        {
            if (RWUtils.IsNull(card_)) { GameActions.EndTurn(); yield break; }

            if (GameCardFunctions.GetCanBePlacedOnTheBattleField(card_))
            {
                if (BNorm) yield return DrawUnitFromOpponentAndPlayIt(this_, card_);
                else RWUtils.RunSimCoroutine(DrawUnitFromOpponentAndPlayIt(this_, card_));
            }

            else
            {
                if (BNorm) yield return BurnUnitFromOpponentDeckToYourGraveyard(this_, card_, DeathReason.NoPlaceInDestination);
                else RWUtils.RunSimCoroutine(BurnUnitFromOpponentDeckToYourGraveyard(this_, card_, DeathReason.NoPlaceInDestination));
            }
        }

        /// <summary>
        /// Same take-over steps as the spell version. The card is also re-initiated with its own id
        /// after the owner change and is then played through PlayCardFromDeck instead of being
        /// dropped in the hand.
        /// </summary>
        public static IEnumerator DrawUnitFromOpponentAndPlayIt(IGameCard this_, IGameCard card_)
        {
            if (RWUtils.IsNull(card_)) yield break;

            if (!GameCardFunctions.GetCanBeAffectedBy(card_, this_)) yield break;

            if (BNorm) card_ = card_.GetOrCreateMB();

            if (BNorm) GameActions.SendToShowBeforeGo(card_);
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            GameActions.SetOwner(this_, card_, this_.Player, false);
            GameActions.Initiate(this_, card_, card_.ID, false);
            if (BNorm) card_.Cast().Do(x => { x.PlayFromMiddleGridToUserHandAnimation(); });
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
            // With BNorm this waits AMOUNT_OF_FRAMES_PREVENT_DROP_DELAY_BUG + 1 frames, since the
            // index runs from 0 up to the constant inclusive. With BNorm false the loop does not
            // run.
            for (int index_ = 0; BNorm && index_ <= Constants.AMOUNT_OF_FRAMES_PREVENT_DROP_DELAY_BUG; index_++) yield return null;
            // Placed on this player's row of its affiliation and played; PlayCardFromDeck ends the
            // turn when the card cannot be placed.
            if (BNorm) yield return PlayCardFromDeck(this_, card_);
            else RWUtils.RunSimCoroutine(PlayCardFromDeck(this_, card_));
        }

        /// <summary>
        /// Shows the card, gives it to this player, plays the burn effect, sends it to the
        /// graveyard with the given reason and ends the turn. Unlike the draw methods it has no
        /// null or affect check of its own.
        /// </summary>
        public static IEnumerator BurnUnitFromOpponentDeckToYourGraveyard(IGameCard this_, IGameCard card_, DeathReason reason_)
        {
            if (BNorm) card_ = card_.GetOrCreateMB();

            if (BNorm) GameActions.SendToShowBeforeGo(card_);
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2f);
            GameActions.SetOwner(this_, card_, this_.Player, false);
            if (BNorm) card_.Cast().Do(x => { x.ActivateBurnCardEffect(); });
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
            GameActions.SendToGraveyard(this_, card_, true, reason_);
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            GameActions.EndTurn();
        }

        #endregion

        #region Other

        /// <summary>
        /// Single-target form of ReducePowerToRandomEnemyUnits. It returns the one affected card,
        /// or null when the result is null or empty.
        /// </summary>
        public static IGameCard ReducePowerToRandomEnemyUnit(IGameCard byCard_, int amountOfPowerToReduce_)
        {
            List<IGameCard> resultCards_ = AbilityDelegates.ReducePowerToRandomEnemyUnits(byCard_, amountOfPowerToReduce_, 1);
            if (resultCards_.IsNull("ReducePowerToRandomEnemyUnit_7")) return null;
            if (resultCards_.Count == 0) return (null);

            return resultCards_.Get(0);
        }
        /// <summary>
        /// Candidates are the opponent's battlefield cards that byCard_ can affect and whose
        /// active-gain-only power is above 0. Up to amountOfCards_ of them are chosen by
        /// AbilityLogic.GetRandomCards and each loses the given power. For example, an amount of 3
        /// applies -3.
        /// </summary>
        public static List<IGameCard> ReducePowerToRandomEnemyUnits(IGameCard byCard_, int amountOfPowerToReduce_, int amountOfCards_)
        {
            if (RWUtils.IsNull(byCard_)) return new List<IGameCard>();

            List<IGameCard> opponentCardsOnField_ = OwnerTools.GetBattleField(OwnerTools.GetOpponent(byCard_.Player)).Get(x => UserBattleFieldFunctions.GetCards(x))
                .Get(x => x.FindAll(y => GameCardFunctions.GetCanBeAffectedBy(y, byCard_) && GameCardFunctions.GetPowerPointsWithActiveGainOnly(y) > 0));

            List<IGameCard> resultCards_ = AbilityLogic.GetRandomCards(byCard_, opponentCardsOnField_, amountOfCards_);
            // With no targets an empty list is returned and no power changes.
            if (resultCards_.Count == 0) return (new List<IGameCard>());

            foreach (IGameCard iCard_ in resultCards_) GameActions.AddPowerPointsToCard(byCard_, iCard_, -amountOfPowerToReduce_, false);
            return resultCards_;
        }

        /// <summary>
        /// Creates card id_ for byCard_'s side and passes it to onCreated_ immediately, before any
        /// placement. Callers therefore get the card even when the placement step is skipped.
        /// </summary>
        public static IEnumerator CreateCardAndPlaceOnBattleFieldWithEffect(IGameCard byCard_, int id_, bool bAddToHistory_, VisualEffectsManager.VisualEffectType effectType_ = VisualEffectsManager.VisualEffectType.None, float delayBeforeShow_ = 1f, float destroyDummyCardAfter_ = 5f, Action<IGameCard> onCreated_ = null, Action onNoPlace_ = null)
        {
            IGameCard card_ = CreateCard(byCard_, id_, -2, true, false, true, false, false);
            if (onCreated_ != null) onCreated_.Invoke(card_);
            // Placement with the effect runs only when BNorm is true and the card is
            // MonoBehaviour-backed. Otherwise the card stays created but is not placed here.
            if (BNorm && card_.IsMB("TODO_SOMENAME_0")) yield return PlaceOnBattleFieldWithEffect(byCard_, card_, bAddToHistory_, effectType_, delayBeforeShow_, destroyDummyCardAfter_, onNoPlace_);
        }
        /// <summary>
        /// Drops the card into its fitting battlefield section, then, with BNorm, hides it, plays
        /// effectType_ on a dummy at its future position and shows it after delayBeforeShow_. With
        /// TheElderSisters values 2f and 5f, the card appears after 2s and the dummy is removed
        /// after 5s.
        /// </summary>
        private static IEnumerator PlaceOnBattleFieldWithEffect(IGameCard byCard_, IGameCard card_, bool bAddToHistory_, VisualEffectsManager.VisualEffectType effectType_, float delayBeforeShow_ = 1f, float destroyDummyCardAfter_ = 5f, Action onNoPlace_ = null)
        {
            IBattleFieldSection section_ = GameCardFunctions.GetFittingBattleFieldSection(card_, true);
            if (RWUtils.IsNull(section_, "AbilityDelegates_PlaceOnBattleFieldWithEffect_0")) yield break;
            // A full or blocked section calls onNoPlace_ and stops before the card gets a drop
            // zone.
            if (!BattleFieldSectionFunctions.GetCanBePlacedOn(section_)) { onNoPlace_.Run(); yield break; }

            // The logical drop happens before any visuals, so game state is settled even if the
            // visual steps exit early.
            GameActions.SetDropZone(byCard_, card_, section_.ID, bAddToHistory_, true, false, false, true, true);
            if (BNorm)
            {
                GameActions.HideCard(card_);

                GameCard mbCard_ = card_.Cast();
                if (mbCard_ == null) yield break;
                // Snapping the hidden card near its destination section lets the dummy effect line
                // up with where the card will appear.
                mbCard_.SnapAsCloseAsPossibleToSectionDestination(GameCardFunctions.GetFittingBattleFieldSection(card_, true).Get(x => RWUtils.GetAsMB(x, "AbilityDelegates_PlaceOnBattleFieldWithEffect_1")));
                ExecuteOnDummyCardInFuturePositionOnBattleField(mbCard_, dummyCard_ => { GameActions.ActivateVisualEffect(effectType_, dummyCard_); }, destroyDummyCardAfter_, "AbilityDelegates_PlaceOnBattleFieldWithEffect_2");
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeShow_);
                GameActions.ShowCard(card_);
            }
        }

        /// <summary>
        /// Groups the cards by the battlefield section of their current drop zone and runs the
        /// per-section dummy helper once per group. Cards without a drop zone are skipped.
        /// </summary>
        public static void ExecuteOnDummiesCardsInFuturePositionsOnBattleField(List<GameCard> cards_, Action<List<GameCard>> action_, float destroyAfter_)
        {
            Dictionary<BattleFieldSection, List<GameCard>> cardsBySection_ = new Dictionary<BattleFieldSection, List<GameCard>>();
            foreach (GameCard iCard_ in cards_)
            {
                if (iCard_.CurrentDropZone == null) continue;

                BattleFieldSection section_ = RWUtils.GetAsBattleFieldSectionMB(iCard_.CurrentDropZone);
                // If any drop zone is not a battlefield section, the whole method returns before
                // running any action, including for groups already collected.
                if (RWUtils.IsNull(section_, "ExecuteOnDummiesCardsInFuturePositionsOnBattleField_0")) return;

                // A section's list is created the first time a card from that section is seen, so
                // cards of one section end up in one batch.
                if (!cardsBySection_.ContainsKey(section_)) cardsBySection_[section_] = new List<GameCard>();
                cardsBySection_[section_].Add(iCard_);
            }

            foreach (List<GameCard> sectionCards_ in cardsBySection_.Values) ExecuteOnDummiesCardsInFuturePositionsOnBattleFieldSection(sectionCards_, action_, destroyAfter_);
        }
        #endregion
    }

}
