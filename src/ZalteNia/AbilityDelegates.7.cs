namespace ZalteNia
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public static partial class AbilityDelegates
    {
        /// <summary>
        /// This is false only during automatic tests. Every visual effect and timed wait is gated
        /// on it, so test runs apply the same game changes straight through, without frame delays.
        /// </summary>
        private static bool BNorm => !RWDebug.InAutomaticTest;

        /// <summary>
        /// Coroutines are started on the game manager instance through this cast, because a static
        /// class cannot host them itself. Every use sits on a BNorm path, so automatic tests never
        /// start a coroutine through it.
        /// </summary>
        private static MonoBehaviour MB => GameManager.GetInterfaceInstance() as MonoBehaviour;

        public static IEnumerator NaturesCalling(IGameCard this_) 
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard_ in cards_)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingTrigger, iCard_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX, iCard_);
                }

                if (BNorm)
                {
                    // Each card waits 0.3 seconds after its effects start, so the power change
                    // shows after the visual. A 1.5 second pause follows the loop.
                    yield return CoroutinesYieldsCollection.GetForDuration(.3f);
                }

                // Adds the card's active gain to it again, which doubles that gain: a card gaining
                // 3 gets +3.
                var extraPowerPoints_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_);
                GameActions.AddPowerPointsToCard(this_, iCard_, extraPowerPoints_);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            GameActions.EndTurn();
        }

        public static IEnumerator Reincarnation(IGameCard this_)
        {
            var discardPile_ = GameManager.GetInterfaceInstance().GetForPlayer(OwnerTools.GetOpponent(this_.Player)).DiscardPile;
            var powerPiles_ = discardPile_.Cards.FindAll(x => x.PowerType == Card.Power.Unit);
            var cards_ = new List<IGameCard>();
            // Half effect returns 1 card, full effect returns 2. Cards are taken in discard pile
            // order from the opponent's unit cards.
            int amount_ = this_.BHalfEffect ? 1 : 2;
            for (int i = 0; i < amount_; i++)
            {
                // TryGetByIndex skips missing indices, so a pile with fewer units returns only
                // what it has.
                if (powerPiles_.TryGetByIndex(i, out var card_))
                {
                    cards_.Add(card_);
                }
            }

            // With nothing to return the turn ends here. Otherwise EndTurn waits in the callback
            // until the cards reach the hand.
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            GameActions.SendFromDiscardPileToHand(cards_, OwnerTools.GetHand(this_.Player), true, () => {
                GameActions.EndTurn();
            });
        }

        public static IEnumerator Weakness(IGameCard this_) 
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // The cards are split once, before any power changes, so each card is counted on
            // exactly one side.
            var myCards_ = cards_.FindAll(x => x.Player == this_.Player);
            var opponentCards_ = cards_.FindAll(x => x.Player != this_.Player);
            if (BNorm)
            {
                foreach (var iCard_ in myCards_)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Weakness_Ally, iCard_);
                }
                foreach (var iCard_ in opponentCards_)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Weakness_Enemy, iCard_);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
                }
            }
            // Allies gain 1 and enemies lose 1, and only after the 1.8 second effect wait in
            // normal mode.
            foreach (var iCard_ in myCards_)
            {
                GameActions.AddPowerPointsToCard(this_, iCard_, 1);
            }

            foreach (var iCard_ in opponentCards_)
            {
                GameActions.AddPowerPointsToCard(this_, iCard_, -1);
            }
            GameActions.EndTurn();
        }

        public static IEnumerator Metamorphosis(IGameCard this_) 
        {
                string Core_GetClickableCardsIdsValue() => GameActions.Core_GetClickableCards().Get((l_) => { string val_ = string.Empty; foreach (var d_ in l_) { val_ += d_.ID + " "; } return val_; }, string.Empty);


            var cards_ = GameManager.GetInterfaceInstance().MiddleGrid.Cards;
            // A middle card qualifies only if it is a player-owned card that fits the player's
            // battlefield limit and a slot, is not flagged IsTotem, and its base name equals
            // "totem".
            Predicate<IGameCard> extraCardCondition_ = x => GameCardFunctions.IsCard(x) && x.Owner.NotIn(UserObject.Owner.None, UserObject.Owner.Enemy)
                    && BattleField.CanPlaceCardAccordingToMaximumAllowed(x, this_.Player) 
                    && GameCardFunctions.CanCardBePutOntoBattlefieldSlot(x)
                    && !x.IsTotem 
                    && string.Equals(x.GetNameWithoutVariation(), "totem");
            var totemsInTheMiddle_ = new List<IGameCard>(cards_.FindAll(x => extraCardCondition_(x)));

            // Needs at least one qualifying middle card and a valid slot for this card. Otherwise
            // the turn ends with no choice offered.
            if (totemsInTheMiddle_.Count == 0 || !this_.MyBattleFieldSlot.IsValid())
            {
                GameActions.EndTurn();
                yield break;
            }

            this_.MyAbility = this_.MyAbility.GetCopy();
            this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
            this_.MyAbility.MyClickPermissions.middle_cards = true;
            this_.MyAbility.MyClickPermissions.extraCardCondition = extraCardCondition_;
            this_.MyAbility.MyClickPermissions.bPlaceInBFIfPlayerNotControlled = true;
            Debug.Log("blyat a_" + Core_GetClickableCardsIdsValue());

            // Set once CloseAndDestroyCard has run. The wait below polls it so the auto-click
            // fallback does not replace a call that already happened.
            bool bCalledCard = false;

            void CloseAndDestroyCard()
            {
                RWUtils.CreateSimpleTemporaryMessage(true, null, "I SHOULD WAIT FOR THIS TO FINISH normal mode = " + BNorm, 3, "Canvas_Panel_Main_Mid_UI");
                bCalledCard = true;
                bool bLetTheLogicBasedOnIfPlayerHasControl_ = true;
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NinjaSmoke, this_);
                if (BNorm)
                {
                    // Destruction waits 0.2 seconds so the NinjaSmoke effect shows on the card
                    // before it is removed.
                    MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(0.2f, () => {
                        GameActions.DestroyCard(this_, bLetTheLogicBasedOnIfPlayerHasControl_);
                    }));
                }
                else
                {
                    GameActions.DestroyCard(this_, bLetTheLogicBasedOnIfPlayerHasControl_);
                }
            }

            Action onSuccess_ = () => {
                Debug.Log("blyat 1_" + Core_GetClickableCardsIdsValue());
                if (BNorm)
                {
                    CloseAndDestroyCard();
                }
            };

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };


            bool bPopup_ = true;
            TryClickCard(this_, onSuccess_, null, totemsInTheMiddle_, bPopup_, bAllowNonPlayerBattleField: true);
            if (BNorm)
            {
                if (GameManagerFunctions.IsMyTurn(GameManager.Me))
                {
                    // The arrow is shown only on the client whose turn it is, and it points at the
                    // opponent.
                    GameManager.GetInterfaceInstance().DisplayAGoCardArrow(string.Empty, OwnerTools.GetOpponent(this_.Player));
                }
                // Polls bCalledCard with a 2 second limit. onEasyClick_ is passed as its final
                // callback, and that callback clicks every card still clickable.
                MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWaitUntil(2f, () => bCalledCard, null, () => onEasyClick_()));
                yield break;
            }
            else
            {
                // Test mode clicks for the player straight away and then runs the success path.
                // That path destroys the card only in normal mode.
                onEasyClick_();
                onSuccess_();
            }


            yield return null;
        }

        public static IEnumerator BattleMarch(IGameCard this_) 
        {
            // The march visual is started in both modes. Only the 2.5 second wait is skipped in
            // tests.
            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch, null, null, UserObject.Owner.None, Card.Affiliation.None);
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
            }

            // Full effect gives +1 to cards of this card's affiliation. Half effect lifts the
            // affiliation filter and gives -1 instead.
            var bOnlyInAffiliation_ = !this_.BHalfEffect;
            var cards_ = Ability.GetAbilityInfluenceableCards(this_, bOnlyMyAffilitation_: bOnlyInAffiliation_, bEveryoneHasAffiliation_: bOnlyInAffiliation_);
            int sign_ = this_.BHalfEffect ? -1 : 1;
            foreach (var iCard_ in cards_)
            {
                GameActions.AddPowerPointsToCard(this_, iCard_, 1 * sign_);
            }
            GameActions.EndTurn();
        }


        public static IEnumerator CycleOfDeath(IGameCard this_) 
        {
            var totalCardsToMillAmount_ = 4;
            var deckCards_ = GameManager.GetInterfaceInstance().GetForPlayer(OwnerTools.GetOpponent(this_.Player)).Deck.Cards;
            // Mills the top cards of the opponent's deck, at most 4. Min keeps GetRange in bounds
            // for short decks: a deck of 2 mills 2, and an empty deck ends the turn.
            var cardsToMill_ = deckCards_.GetRange(0, Mathf.Min(totalCardsToMillAmount_, deckCards_.Count));
            if (cardsToMill_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            GameActions.SendToDiscardPile(cardsToMill_, () => {

                var totalCardsToDiscardAmount_ = cardsToMill_.FindAll(x => x.PowerType == Card.Power.Unit).Count;
                var cardsToDiscard_ = OwnerTools.GetHand(this_.Player).Cards;
                // The discard step uses this player's own hand. An empty hand ends the turn right
                // after milling.
                if (cardsToDiscard_.Count == 0)
                {
                    GameActions.EndTurn();
                    return;
                }

                GameActions.DiscardCards(cardsToDiscard_, this_.MyAbility.MyClickPermissions.bCanCancelDiscard, bIAmMe: false, onSelect: (List<IGameCard> cards_) => {
                    // An empty selection returns without granting power or forcing the rest of the
                    // hand away.
                    if (cards_.Count == 0)
                    {
                        return;
                    }
                    // Each card the player discards gives this card 2 power points: discarding 3
                    // gives +6. The points go to the affiliation of this card's section.
                    this_.AddPowerPoint(cards_.Count * 2, bRefreshCard: false, this_.MyBattleFieldSlot.Section.Affiliation);
                    GameActions.ShowNotEnoughManaMessage("Cycle of Death enraged " + this_.Name + " " + (cards_.Count * 2) + " power points.");
                    Action onEasyClick_ = () => {
                        // Cards already chosen are left out, so each remaining hand card is
                        // discarded exactly once.
                        var cardsToDiscardNew_ = OwnerTools.GetHand(this_.Player).Cards.FindAll(x => !cards_.Contains(x));
                        GameActions.DiscardCards(cardsToDiscardNew_, false, bIAmMe: true, onSelect: null);
                    };

                    if (BNorm)
                    {
                        GameSelectACardMessage.Show();
                        OwnerTools.GetHand(this_.Player).BForceDisableSelect = false;
                        // Borders are switched off on the references returned by
                        // GetFromMainDictionary, for those matching the chosen cards' IDs.
                        cardsToDiscard_ = RWUtils.GetFromMainDictionary(cardsToDiscard_);
                        foreach (var iCard_ in cardsToDiscard_)
                        {
                            foreach (var d_ in cards_)
                            {
                                if (iCard_.ID == d_.ID)
                                {
                                    iCard_.AnimBorderActive(false);
                                }
                            }

                            Debug.Log(iCard_.Name);
                        }
                        // Polls the hand's BForceDisableSelect for up to 2 seconds, with
                        // onEasyClick_ as the final callback, before the remaining hand is
                        // discarded.
                        MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWaitUntil(2f, () => OwnerTools.GetHand(this_.Player).BForceDisableSelect, null, onEasyClick_));
                    }
                    else
                    {
                        onEasyClick_();
                    }
                });

            }, false);
        }

        public static IEnumerator FarSight(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FarSight, (IGameCard)null);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            // Reveals at most the top 3 cards of the player's own deck. An empty deck ends the
            // turn.
            var amount_ = Mathf.Clamp(OwnerTools.GetDeck(this_.Player).Cards.Count, 0, 3);
            if (amount_ == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            var cards_ = new List<IGameCard>();
            for (int i = 0; i < amount_; i++)
            {
                var card_ = OwnerTools.GetDeck(this_.Player).Cards[i];
                if (BNorm)
                {
                    // In normal mode each deck card gets a scene object before it is flipped and
                    // sent to the middle.
                    card_ = RWUtils.GetOrCreateMB(card_);
                }
                cards_.Add(card_);
            }

            Action onSuccess_ = () => {
                if (BNorm)
                {
                    foreach (var iCard_ in cards_)
                    {
                        GameActions.SetFlippedCardAccordingToOwnership(iCard_);
                    }
                }
                GameActions.SendToMiddle(cards_, true, UserObject.Owner.None, true, null);
            };

            bool bPopup_ = false;
            TryClickCard(this_, null, onSuccess_, cards_, bPopup_, false);
        }

        public static IEnumerator NegationRitual(IGameCard this_)
        {
            // The vanish path runs only when the clickable list exists and not one card in it
            // passes the ability's extraCardCondition. When the result is not a List, the click
            // flow runs instead.
            if (GameActions.Core_GetClickableCards() is List<IGameCard> clickableCards_ && clickableCards_.FindAll(delegate (IGameCard x) {
                return this_.MyAbility.MyClickPermissions.extraCardCondition(x);
            }).Count == 0) {
                Debug.Log("aha ninjaSmoke this:" + this_);
                var willCallCardAfterSeconds_ = 0.3f;
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NinjaSmoke, this_);
                if (BNorm)
                {
                    GameActions.PlayOtherSound();
                    // Destruction waits 0.3 seconds so the NinjaSmoke effect and the first sound
                    // play before the card disappears. Tests destroy it at once.
                    MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(willCallCardAfterSeconds_, () => { 
                        GameActions.PlayFanfareSound();
                        GameActions.DestroyCard(this_);
                    }));
                }
                else 
                {
                    GameActions.PlayFanfareSound();
                    GameActions.DestroyCard(this_);
                }
                yield break;
            }

            Action onSuccess_ = () => {
                GameActions.PasteCardFromClipboard();
            };

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };

            bool bPopup_ = true;
            TryClickCard(this_, onSuccess_, onEasyClick_, null, bPopup_);

            yield return null;
        }

        public static IEnumerator Dispel(IGameCard this_)
        {
            // Half effect picks cards of this card's affiliation. Full effect picks units whose
            // power is rising in neither mode. An empty result ends the turn.
            var cards_ = this_.BHalfEffect ? Ability.GetAbilityInfluenceableCards(this_, bOnlyMyAffilitation_: true, bEveryoneHasAffiliation_: true) : Ability.GetAbilityInfluenceableCardsUnits(this_).FindAll(x => !RWUtils.Get<IGameCard, bool>(x as IGameCard, y => y.GetBIsRisingPower(false) || y.GetBIsRisingPower(true)));
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            Action onSuccess_ = () => {
                // Selection is narrowed again to cards passing the ability's extraCardCondition.
                Ability.AllowCardSelectionWithAffiliationWondition(cards_.FindAll(x => this_.MyAbility.MyClickPermissions.extraCardCondition(x)));
            };

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };

            bool bPopup_ = true;
            TryClickCard(this_, onSuccess_, onEasyClick_, cards_, bPopup_);
        }

        public static IEnumerator EvilEye(IGameCard this_)
        {
            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_EvilEye);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(3.5f);
                }
            }
            var opponentHand_ = OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player));
            if (opponentHand_.Cards.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            // Up to 3 random cards from the opponent's hand are revealed. A spell with this card's
            // ID does not count as a spell here.
            var randomCards_ = AbilityLogic.GetRandomCards(this_, opponentHand_.Cards, 3);
            var spells_ = randomCards_.FindAll(x => GameCardFunctions.IsSpell(x) && x.ID != this_.ID);
            if (RWDebug.IsDebug)
            {
                var randomCardStr_ = string.Empty;
                foreach (var iCard_ in randomCards_)
                {
                    randomCardStr_ += iCard_.Name + " IsSpell: " + GameCardFunctions.IsSpell(iCard_) + " , ";
                }
                RWDebug.Log("spells.Count :" + spells_.Count + " randomCards: " + randomCardStr_);
            }
            // Two or more revealed spells let the player choose one from the opponent's hand.
            if (spells_.Count > 1)
            {
                // Unrevealed hand cards are kept out of auto-clicking, so an automatic pick can
                // only land on a revealed card.
                var notRevealedCards_ = opponentHand_.Cards.FindAll(dCard_ => !randomCards_.Contains(dCard_));
                foreach (var iCard_ in notRevealedCards_)
                {
                    if (RWUtils.IsNull(iCard_, "6890"))
                    {
                        continue;
                    }
                    iCard_.BExcludeFromBeenAutoClicked = true;
                }

                // Without an ability there are no click permissions to set, so the turn ends.
                if (RWUtils.IsNull(this_.MyAbility, "2846"))
                {
                    GameActions.EndTurn();
                    yield break;
                }

                Action<List<IGameCard>> onSuccess_ = delegate (List<IGameCard> lCards_) {
                    Action bNormalCb = null;
                    if (BNorm)
                    {
                        bNormalCb = () => {
                            if (GameManagerFunctions.IsMyTurn(RWUtils.GManager))
                            {
                                GameSelectACardMessage.Show();
                            }
                            spells_ = RWUtils.GetFromMainDictionary(spells_);
                            foreach (var iCard_ in spells_)
                            {
                                if (!UserObjectFunctions.IsMB(iCard_, "5045"))
                                {
                                    continue;
                                }
                                ((GameCard)iCard_).SetLayerAsEnlargedCard();
                            }
                        };
                    }

                    this_.MyAbility = this_.MyAbility.GetCopy();
                    this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                    this_.MyAbility.MyClickPermissions.hand_cards_opponent = true;
                    // Only spells in the opponent's hand can be clicked. The normal-mode callback
                    // enlarges the candidate spells.
                    this_.MyAbility.MyClickPermissions.extraCardCondition = GameCardFunctions.IsSpell;
                    TryClickCard(this_, null, bNormalCb, spells_, false, false);
                };

                ShowCards(this_, randomCards_, true, onSuccess_);
            }
            else if (spells_.Count == 1)
            {
                ShowCards(this_, randomCards_, true);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }
                var spell_ = spells_[0];
                if (RWUtils.IsValid(RWUtils.GManager.MiddleGrid, "5084"))
                {
                    var middleCards_ = new List<IGameCard>(RWUtils.GManager.MiddleGrid.Cards);
                    GameActions.SendToMiddle(middleCards_, false, UserObject.Owner.None, false, null);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                if (RWUtils.IsValid(spell_, "5040"))
                {
                    if (BNorm)
                    {

                        MB.StartCoroutine(CreateAndPlaySpell(this_, spell_.ID));
                    }
                    else
                    {
                        // Tests run the spell coroutine through RunSimCoroutine instead of
                        // starting it on a MonoBehaviour.
                        RWUtils.RunSimCoroutine(CreateAndPlaySpell(this_, spell_.ID));
                    }
                }
                else
                {
                    GameActions.EndTurn();
                }
            }
            else
            {
                // With no spells the revealed cards are only shown.
                ShowCards(this_, randomCards_, false);
            }
        }

        public static IEnumerator MirrorImage(IGameCard this_) 
        {
            var opponentHand_ = OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player));
            var allCards_ = GameManager.GetInterfaceInstance().MiddleGrid.Cards.FindAll(x => GameCardFunctions.IsCard(x)).Concat(opponentHand_.Cards).ToList();
            // The pool is player-owned middle cards plus the opponent's hand, and only those
            // matching this card's affiliation. An empty pool or an invalid slot ends the turn.
            var cards_ = allCards_.FindAll(x => (GameCardFunctions.GetAffiliation(x)) == GameCardFunctions.GetAffiliation(this_));
            if (cards_.Count == 0 || !this_.MyBattleFieldSlot.IsValid())
            {
                GameActions.EndTurn();
                yield break;
            }
            var card_ = AbilityLogic.GetRandomCard(this_, cards_, bCheckStompBlocker: false);
            var cardCopy_ = card_.GetCopy();
            // A GameCard copy is replaced by a new Card of the same type and ID, built with
            // Init(ID, false). The copy played later is therefore built from that type and ID, not
            // the shown card.
            if (cardCopy_ is GameCard gCardCopy0_)
            {
                cardCopy_ = gCardCopy0_.TypeOfCard.GetInstance<Card>().Init<Card>(gCardCopy0_.ID, false);
            }
            Predicate<IGameCard> extraCardCondition_ = x => GameCardFunctions.IsCard(x) && x.Owner.NotIn(UserObject.Owner.None, UserObject.Owner.Enemy) 
                    && BattleField.CanPlaceCardAccordingToMaximumAllowed(x, this_.Player) 
                    && GameCardFunctions.CanCardBePutOntoBattlefieldSlot(x)
                    && !x.IsTotem;
            
            this_.MyAbility = this_.MyAbility.GetCopy();
            this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
            this_.MyAbility.MyClickPermissions.middle_cards = true;
            this_.MyAbility.MyClickPermissions.extraCardCondition = extraCardCondition_;
            this_.MyAbility.MyClickPermissions.bPlaceInBFIfPlayerNotControlled = true;

            bool bCalledCard = false;
            void CloseAndDestroyCard()
            {
                RWUtils.CreateSimpleTemporaryMessage(true, null, "I SHOULD WAIT FOR THIS TO FINISH normal mode = " + BNorm, 3, "Canvas_Panel_Main_Mid_UI");
                bCalledCard = true;
                    bool bLetTheLogicBasedOnIfPlayerHasControl_ = true;
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NinjaSmoke, this_);
                if (BNorm)
                {
                    MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(0.2f, () => {
                        GameActions.DestroyCard(this_, bLetTheLogicBasedOnIfPlayerHasControl_);
                    }));
                }
                else
                {
                    GameActions.DestroyCard(this_, bLetTheLogicBasedOnIfPlayerHasControl_);
                }
            }

            Action onSuccess_ = () => {
                if (BNorm)
                {
                    GameActions.ShakeBoard(0.05f, 0f, 0f, 0.0035f, 0.23f, 1f);
                }
                GameActions.DisableGameController();
                // Adds the copy's active gain to it again, which doubles it: an active gain of 3
                // gives +3.
                var extraPowerPoints_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(cardCopy_);
                RWUtils.Do(cardCopy_, x => x.AddPowerPoint(extraPowerPoints_, false, this_.MyBattleFieldSlot.Section.Affiliation));
                if (cardCopy_ is IDevourer devourerInterface_)
                {
                    // The copy gives up a devourer's extra health, so it does not carry over that
                    // bonus.
                    devourerInterface_.BExtraHealth = false;
                }
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ClickMirrorIllusionCast, this_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ClickMirrorIllusionResult, this_, cardCopy_);
                if (BNorm)
                {
                    // After 0.25 seconds the board shakes, the copy takes this card's appearance
                    // and outline, and its abilities are switched off.
                    MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(0.25f, () => {

                        if (BNorm)
                        {
                            GameActions.ShakeBoard(0.08f, 0f, 0f, 0.003f, 0.16f, 1f);
                        }
                        GameActions.PlayCardPlaceSound();

                        GameActions.SetBIgnoreAbilities(cardCopy_, true);
                        if (cardCopy_ is GameCard gCardCopy_)
                        {
                            GameActions.ChangeAppearance(gCardCopy_, this_.ID, "Glow_Effect_Create");
                            gCardCopy_.SetColorOnAllOutlines(ColorsRepository.Color_Mirror_Image_Outline, bAlsoDisableOthers: false);
                        }
                    }));
                    // After 0.35 seconds the copy is played into this card's slot, unless
                    // CloseAndDestroyCard has already run. In that case only a message is shown.
                    MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(0.35f, () => {
                        if (cardCopy_ is GameCard gCardCopy_)
                        {
                            gCardCopy_.BGoldCard = false;
                        }

                        if (bCalledCard)
                        {
                            RWUtils.CreateSimpleTemporaryMessage(true, null, "WAS DESTROYED AND WAS SUPPOSED TO ATTACK " + BNorm, 3, "Canvas_Panel_Main_Mid_UI");
                        }
                        else
                        {
                            cardCopy_.CallPlayingCard(this_.MyBattleFieldSlot, false, true);
                        }

                    }));
                }
                else
                {
                    if (cardCopy_ is GameCard gCardCopy_)
                    {
                        gCardCopy_.BGoldCard = false;
                    }
                    cardCopy_.CallPlayingCard(this_.MyBattleFieldSlot, false, true);
                }
                cardCopy_.Owner = this_.Player;
                GameActions.ShowCard(this_, customPos: BNorm ? GameManager.GetInterfaceInstance().MiddleGrid.GetFirstEmptyCardUsed()?.transform.localPosition ?? Vector3.zero : Vector3.zero);
                var mce_ = BNorm ? GameManager.GetInterfaceInstance().MiddleGrid as MiddleCardsExchange : null;
                // The transform particle exists only in normal mode and only when the middle grid
                // is a MiddleCardsExchange. Every step below that uses mce_ is inside this branch.
                var particalObj_ = mce_ == null ? null : UnityEngine.Object.Instantiate((this_ as GameCard)?.PrefabMagicSwitch);
                if (particalObj_)
                {
                    particalObj_.transform.SetParent(this_.MyCardReference.MyGameCard.transform.parent);
                    particalObj_.transform.localScale = Vector3.one;
                    particalObj_.transform.localRotation = Quaternion.identity;
                    particalObj_.transform.position = this_.MyCardReference.MyGameCard.transform.position;
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ClickMirrorIllusionTransform, this_);
                    // The particle grows from zero to full scale at its new position.
                    MB.StartCoroutine(GameActions.Core_PlayAnimationCoroutine(particalObj_.transform, Vector3.zero, Vector3.one, bLocal: true, speed: 4f, lerpingFormula: x => Mathf.Lerp(x, 1f, 0.25f), ((Action)(() => {
                    }))));
                    // Waits 0.1 seconds and gives up if this card's scene object is gone by then,
                    // because every step below moves or stacks that object.
                    MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(0.1f, () => {
                        if (RWUtils.IsNull(this_.MyCardReference))
                        {
                            return;
                        }
                        if (RWUtils.IsNull(this_.MyCardReference.MyGameCard))
                        {
                            return;
                        }

                        var bAnimation_ = false;
                        // Mid UI is brought to the front when the move starts. Both completion
                        // callbacks below send it back, so it does not stay on top.
                        var moveCoroutine_ = GameActions.Core_PlayAnimationForCard(this_.MyCardReference.MyGameCard, mce_.SpawnPointToStack.localPosition, bLocal: true, invokeOnStart: () => {
                            if (RWUtils.GManager.MyUI.IsValid())
                            {
                                RWUtils.GManager.MyUI.SetSortOrderVisuals(new string[1] { "Canvas_Panel_Main_Mid_UI" }, bAtFront: true);
                            }
                        }, () => {
                            bAnimation_ = true;
                        }, null, 2.5f, null, x => true, true);

                        var moveCoroutineParticle_ = GameActions.Core_PlayAnimationForCard(particalObj_.transform, MyIllusionImageMb.transform.localPosition, bLocal: true, speed: 3f, lerpingFormula: x => Mathf.Lerp(x, 3f, 0.75f), null, true);
                        MB.StartCoroutine(moveCoroutine_);
                        MB.StartCoroutine(moveCoroutineParticle_);
                        // After 0.4 seconds this card is stacked on the middle and its custom
                        // colours and outlines are restored. The copy goes back to the spawn
                        // point.
                        MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWait(0.4f, sceneFlowInstance_: () => {

                            mce_.StackCardOnMiddle(this_.MyCardReference.MyGameCard);
                            (this_ as GameCard).ClearCustomColorsPathsNodeSpecialEffects();
                            (this_ as GameCard).RestoreReplacedOutlines();
                            mce_.ReturnCardToSpawnPoint(cardCopy_ as GameCard);
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ClickMirrorIllusionTransformCast, this_);

                            // Player1 and Player2 get their own particle colour. Any other owner
                            // falls back to the normal mirror colour.
                            var ownerToBColor_ = new Dictionary<UserObject.Owner, Color>
                            {
                                {UserObject.Owner.Player1, ColorsRepository.Color_Mirror_Image_Demon}, 
                                {UserObject.Owner.Player2, ColorsRepository.Color_Mirror_Image_Alien}
                            };
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ClickMirrorIllusionTransformAfterEffect, particalObj_, convertCustomColorToMat: ownerToBColor_.Get(this_.Player, ColorsRepository.Color_Mirror_Image_Normal));
                            if (particalObj_)
                            {
                                // The particle shrinks from 9% to 10% of its current scale and is
                                // destroyed when that animation completes.
                                MB.StartCoroutine(GameActions.Core_PlayAnimationCoroutine(particalObj_.transform, (particalObj_.transform as RectTransform).localScale * 0.09f, (particalObj_.transform as RectTransform).localScale * 0.1f, speed: 1.25f, lerpingFormula: x => Mathf.Lerp(x, 1f, 0.25f), sceneFlowInstance_: () => {
                                    UnityEngine.Object.Destroy(particalObj_);
                                }));
                            }
                        }));

                        // Waits up to 1 second for the move animation to report completion before
                        // choosing between destroying this card and playing the copy.
                        MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWaitUntil(1f, () => bAnimation_, sceneFlowInstance_: () => {
                            bool bLetTheLogicBasedOnIfPlayerHasControl_ = true;
                            if (bCalledCard)
                            {
                                GameActions.DestroyCard(this_, bLetTheLogicBasedOnIfPlayerHasControl_, OnSuccess: () => {
                                    mce_.ReturnCardToSpawnPoint(cardCopy_ as GameCard);
                                    if (RWUtils.GManager.MyUI.IsValid())
                                    {
                                        RWUtils.GManager.MyUI.SetSortOrderVisuals(new string[1] { "Canvas_Panel_Main_Mid_UI" }, bAtFront: false);
                                    }
                                });
                            }
                            else
                            {
                                cardCopy_.CallPlayingCard(this_.MyBattleFieldSlot, false, true, onCall: () => {
                                    if (RWUtils.GManager.MyUI.IsValid())
                                    {
                                        RWUtils.GManager.MyUI.SetSortOrderVisuals(new string[1] { "Canvas_Panel_Main_Mid_UI" }, bAtFront: false);
                                    }
                                });
                            }
                            // These three steps run on both branches, so this card is always
                            // destroyed and removed from the middle grid here.
                            cardCopy_.BeenClicked();
                            GameActions.DestroyCard(this_, bLetTheLogicBasedOnIfPlayerHasControl_);
                            RWUtils.GManager.MiddleGrid.RemoveMiddleCard(this_.MyCardReference.MyGameCard);
                        }));
                    }));
                }
                else
                {
                    // Test mode skips all staging and only clicks the copy before destroying this
                    // card.
                    cardCopy_.BeenClicked();
                    GameActions.DestroyCard(this_, true);
                }
            };

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };

            bool bPopup_ = true;
            TryClickCard(this_, onSuccess_, onEasyClick_, cards_, bPopup_);
            if (BNorm)
            {
                if (GameManagerFunctions.IsMyTurn(GameManager.Me))
                {
                    GameManager.GetInterfaceInstance().DisplayAGoCardArrow();
                }
                // Same fallback as Metamorphosis. It polls bCalledCard for up to 2 seconds, with
                // onEasyClick_ as the final callback.
                MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForWaitUntil(2f, () => bCalledCard, null, () => onEasyClick_()));
            }
            else
            {
                onEasyClick_();
            }
        }

        public static IEnumerator Firewall(IGameCard this_)
        {
            // The 3 second wait gives a newly started Firewall effect time to play. Without a new
            // effect, the turn ends at once.
            if (Firewall_DontEndTurn(this_) && BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(3f);
            }
            GameActions.EndTurn();
        }

        public static bool Firewall_DontEndTurn(IGameCard this_)
        {
            // This stays false in test mode, so the caller never waits there. It becomes true only
            // when at least one new Firewall visual started.
            bool bDontEnd_ = false;
            if (BNorm)
            {
                foreach (var player_ in RWUtils.GetPlayers())
                {
                    // When ConstraintWeatherToPlayer holds an owner, only that player's row is
                    // touched. Otherwise both players' rows are.
                    if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                    {
                        continue;
                    }
                    // An effect already on this zone is not started again. Only a newly started
                    // effect sets bDontEnd_.
                    if (!RWUtils.Get(VisualEffectsManager.Instance, "3335", x => x.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Firewall, Card.Affiliation.Strength, player_)))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Firewall, (IGameCard)null, (IGameCard)null, player_);
                        bDontEnd_ = true;
                    }
                }
            }

            // This second loop runs in both modes, so the weather flag on the section is set even
            // when no visual was shown.
            foreach (var player_ in RWUtils.GetPlayers())
            {
                if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                {
                    continue;
                }
                var section = OwnerTools.GetBattleField(player_).GetSection(Card.Affiliation.Strength);
                section.BHaveWeatherAbilityOnMe = true;
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            return bDontEnd_;
        }

        public static IEnumerator Blizzard(IGameCard this_)
        {
            // The 6 second wait only happens when a Blizzard visual actually started in normal
            // mode.
            if (Blizzard_DontEndTurn(this_) && BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(6f);
            }
            GameActions.EndTurn();
        }

        /// <summary>
        /// Same rules as Firewall_DontEndTurn, but for the Agility row and the Blizzard effect.
        /// </summary>
        public static bool Blizzard_DontEndTurn(IGameCard this_)
        {
            bool bDontEnd_ = false;
            if (BNorm)
            {
                foreach (var player_ in RWUtils.GetPlayers())
                {
                    if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                    {
                        continue;
                    }
                    if (!RWUtils.Get(VisualEffectsManager.Instance, "3385", x => x.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Blizzard, Card.Affiliation.Agility, player_)))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Blizzard, (IGameCard)null, (IGameCard)null, player_);
                        bDontEnd_ = true;
                    }
                }
            }
            foreach (var player_ in RWUtils.GetPlayers())
            {
                if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                {
                    continue;
                }
                var section = OwnerTools.GetBattleField(player_).GetSection(Card.Affiliation.Agility);
                section.BHaveWeatherAbilityOnMe = true;
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            return bDontEnd_;
        }

        public static IEnumerator Thunderstorm(IGameCard this_)
        {
            // The 6 second wait only happens when a Thunderstorm visual actually started in normal
            // mode.
            if (Thunderstorm_DontEndTurn(this_) && BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(6f);
            }
            GameActions.EndTurn();
        }


        /// <summary>
        /// Same rules as Firewall_DontEndTurn, but for the Intelligence row and the Thunderstorm
        /// effect.
        /// </summary>
        public static bool Thunderstorm_DontEndTurn(IGameCard this_)
        {
            bool bDontEnd_ = false;
            if (BNorm)
            {
                foreach (var player_ in RWUtils.GetPlayers())
                {
                    if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                    {
                        continue;
                    }
                    if (!RWUtils.Get(VisualEffectsManager.Instance, "3435", x => x.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Thunderstorm, Card.Affiliation.Intelligence, player_)))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Thunderstorm, (IGameCard)null, (IGameCard)null, player_);
                        bDontEnd_ = true;
                    }
                }
            }

            foreach (var player_ in RWUtils.GetPlayers())
            {
                if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                {
                    continue;
                }
                var section = OwnerTools.GetBattleField(player_).GetSection(Card.Affiliation.Intelligence);
                section.BHaveWeatherAbilityOnMe = true;
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            return bDontEnd_;
        }

        public static IEnumerator Oblivion(IGameCard this_)
        {
            // Half effect limits the choice to units of this card's affiliation. Full effect takes
            // every influenceable unit.
            var cards_ = Ability.GetAbilityInfluenceableCardsUnits(this_, bOnlyMyAffilitation_: this_.BHalfEffect, bEveryoneHasAffiliation_: this_.BHalfEffect);
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            Action onSuccess_ = () => {
                // The chosen card is affected by 2 power points.
                Ability.AllowCardSelectionAbilitySpecificNumberOfPowerPoints(cards_, 2);
            };

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };

            bool bPopup_ = true;
            TryClickCard(this_, onSuccess_, onEasyClick_, cards_, bPopup_);
        }

        public static IEnumerator Teleport(IGameCard this_)
        {
            var cards_ = new List<IGameCard>(Ability.GetAbilityInfluenceableCards(this_, bOnlyMyAffilitation_: this_.BHalfEffect, bEveryoneHasAffiliation_: this_.BHalfEffect));
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };

            // The static switch pair is cleared before selection starts, so values from an earlier
            // teleport are not reused.
            MyCardsToSwitch_ = Vector2Int.zero;

            Action onSuccess_ = () => {
                this_.MyAbility = this_.MyAbility.GetCopy();
                this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                // Step one picks one of the influenceable cards. Half effect keeps both steps on
                // the player's own battlefield.
                this_.MyAbility.MyClickPermissions.battle_fields_opponent = !this_.BHalfEffect;
                this_.MyAbility.MyClickPermissions.battle_fields_my = true;
                this_.MyAbility.MyClickPermissions.extraCardCondition = x => cards_.Contains(x);

                bool bPopup_ = true;
                TryClickCard(this_, () => {
                    this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                    this_.MyAbility.MyClickPermissions.battle_fields_opponent = !this_.BHalfEffect;
                    this_.MyAbility.MyClickPermissions.battle_fields_my = true;
                    // Step two accepts any card on the allowed battlefields, and LetSwitch then
                    // performs the switch.
                    this_.MyAbility.MyClickPermissions.extraCardCondition = x => true;

                    TryClickCard(this_, LetSwitch, null, null, bPopup_);
                }, null, cards_, bPopup_);
            };

            bool bPopup0_ = true;
            TryClickCard(this_, onSuccess_, onEasyClick_, cards_, bPopup0_, MyEvents_DroppedCardInBF.MyRWStrings.Teleport_DroppedCardInBF);
        }

        private static IEnumerator ChangeAffiliation(IGameCard this_)
        {
            List<IGameCard> cards_ = new List<IGameCard>();
            // The battlefield is read as columns of slots. Columns that are not lists and slots
            // without a valid card reference are skipped.
            var battleFields_ = OwnerTools.GetBattleField(this_.Player).MyBattlefieldSlots as ArrayList;
            foreach (var col_ in battleFields_)
            {
                if (!(col_ is IList slots_))
                {
                    continue;
                }
                foreach (var slot_ in slots_)
                {
                    if (!(slot_ is IBattlefieldSlot bfSlot_) || !bfSlot_.MyCardReference.IsValid())
                    {
                        continue;
                    }

                    var card_ = GameCardFunctions.GetCardReference(bfSlot_);
                    cards_.Add(card_);
                }
            }

            Action onSuccess_ = () => {
                this_.MyAbility = this_.MyAbility.GetCopy();
                // PermJustForAffiliation_ is static, so this affiliation limit applies to every
                // ability that reads it until it is replaced.
                Ability.PermJustForAffiliation_ = new Ability.PermJustForAffiliation();
                Ability.PermJustForAffiliation_.arrAffilitations = new List<Card.Affiliation>() { this_.GetAffiliation(true) };
                this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                this_.MyAbility.MyClickPermissions.hand_cards_my = true;
                this_.MyAbility.MyClickPermissions.battle_fields_my = true;

                bool bPopup_ = true;
                TryClickCard(this_, ChangeAffiliation_, null, null, bPopup_);
            };

            bool bPopup0_ = true;
            TryClickCard(this_, onSuccess_, null, cards_, bPopup0_);
            yield return null;
        }

        public static IEnumerator TouchOfImortality(IGameCard this_)
        {
            // The opponent must own at least one unit card, or the turn ends with no choice
            // offered.
            var powerCards_ = OwnerTools.GetCards(OwnerTools.GetOpponent(this_.Player)).FindAll(x => x.PowerType == Card.Power.Unit);
            if (powerCards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            Action onSuccess_ = () => {
                this_.MyAbility = this_.MyAbility.GetCopy();
                // The picked card from the opponent's discard pile receives
                // TouchOfImortality_GivenAbility.
                this_.MyAbility.GetNewAbilityGained_3 = AbilityDelegates.TouchOfImortality_GivenAbility;
                this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                this_.MyAbility.MyClickPermissions.discard_cards_opponent = true;

                Action onEasyClickDiscard_ = () => {
                    var arrAllCards_ = GameActions.Core_GetClickableCards();
                    foreach (var iClickedCard_ in arrAllCards_)
                    {
                        iClickedCard_.OnCustomClicked(onEasyClick: true);
                    }
                };

                bool bPopup_ = true;
                TryClickCard(this_, null, onEasyClickDiscard_, null, bPopup_);
            };

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };


            bool bPopup0_ = true;
            TryClickCard(this_, onSuccess_, onEasyClick_, powerCards_, bPopup0_);
        }

        public static IEnumerator TouchOfImortality_GivenAbility(IGameCard this_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            var healAmount = 2;
            foreach (var iCard_ in cards_)
            {
                if (iCard_.PowerType != Card.Power.Unit)
                {
                    continue;
                }
                // Healing is capped at the missing power and never goes above
                // GetPowerPointsWithMaxRespect. With a max of 7, a card at 6 gets +1 and a card at
                // 3 gets +2.
                var optimalValue_ = iCard_.GetPowerPointsWithMaxRespect() - iCard_.GetPowerPoints();
                iCard_.AddPowerPoint(Mathf.Clamp(healAmount, 0, optimalValue_), false);
            }
            GameActions.EndTurn();
            yield return null;
        }


        public static IEnumerator Simulati(IGameCard this_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_, bOnlyMyAffilitation_: true);
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            List<IGameCard> cardsCopy_ = new List<IGameCard>();
            foreach (var iCard_ in cards_)
            {
                var cardCopy_ = iCard_.GetCopy(false);
                cardCopy_.BGoldCard = false;
                if (RWUtils.IsNull(cardCopy_))
                {
                    continue;
                }
                if (cardCopy_ is GameCard gCardCopy_)
                {
                    // The copy keeps the original's drawn-from-deck flag, while its gold flag is
                    // cleared.
                    gCardCopy_.BDrawnFromDeck = iCard_.BDrawnFromDeck;
                }
                cardCopy_.ActivateVisualEffectMy(VisualEffectsManager.VisualEffectType.BegetOrCopy);
                cardsCopy_.Add(cardCopy_);
            }

            // Copies go only into valid slots of this card's affiliation.
            var battleFieldSlots_ = OwnerTools.GetBattleField(this_.Player).GetBattleFieldSlotsForAffiliation(GameCardFunctions.GetAffiliation(this_)).FindAll(x => x.IsValid());

            if (battleFieldSlots_.Count == 0)
            {
                yield break;
            }

            if (BNorm)
            {
                var delay_ = 0.2f;
                // Copies are played one per slot, 0.2 seconds apart. Copy i goes into slot i.
                MB.StartCoroutine(CoroutinesYieldsCollection.GetCoroutineForRepeat_WithDelay(battleFieldSlots_.Count, delay_, null, delay_,
                (count_) => {
                    var iBattleFieldSlot_ = battleFieldSlots_.GetByIndex(count_);
                    var index_ = count_;
                    var cardCopy_ = cardsCopy_.GetByIndex(index_);
                    cardCopy_.CallPlayingCard(iBattleFieldSlot_, false);
                },
                (count_) => {
                    // Selection opens only after the last slot has been filled.
                    if (count_ == battleFieldSlots_.Count - 1)
                    {
                        this_.MyAbility = this_.MyAbility.GetCopy();
                        this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                        this_.MyAbility.MyClickPermissions.battle_fields_my = true;
                        this_.MyAbility.MyClickPermissions.extraCardCondition = x => battleFieldSlots_.Has(y => x == y);

                        Action onEasyClick_ = () => {
                            var arrAllCards_ = GameActions.Core_GetClickableCards().FindAll(x => x.IsValidInBattlefield());
                            foreach (var iClickedCard_ in arrAllCards_)
                            {
                                iClickedCard_.OnCustomClicked(onEasyClick: true);
                            }
                        };

                        bool bPopup_ = true;
                        TryClickCard(this_, null, onEasyClick_, delegate (List<IGameCard> cards__) {
                            // Picking nothing destroys every card now in the filled slots. Picking
                            // a card destroys only that card.
                            if (cards__.Count == 0)
                            {
                                var arrAllCards_ = OwnerTools.GetBattleField(this_.Player).GetBattleFieldSlotsForAffiliation(GameCardFunctions.GetAffiliation(this_)).FindAll(delegate (IBattlefieldSlot x) {
                                    return x.MyCardReference.IsValid() && battleFieldSlots_.Find((IBattlefieldSlot y) => x == y) != null;
                                }).ConvertAll((IBattlefieldSlot x) => x.MyCardReference.MyGameCard);
                                foreach (var iCard_ in arrAllCards_)
                                {
                                    GameActions.DestroyCard(iCard_);
                                }
                                GameActions.EndTurn();
                                return;
                            }
                            var callCard_ = cards__.GetFirstElement<IGameCard>();
                            callCard_.MyBattleFieldSlot.Card.ActivateVisualEffectMy(VisualEffectsManager.VisualEffectType.BegetOrCopy);
                            GameActions.DestroyCard(callCard_);
                            GameActions.EndTurn();
                        }, battleFieldSlots_, bPopup_);
                    }
                }));
            }
            else
            {
                // Test mode clicks the first copy once for each listed slot that has no card, then
                // destroys every card in those slots.
                battleFieldSlots_.ForEach(delegate (IBattlefieldSlot x) {
                    if (!x.MyCardReference.IsValid())
                    {
                        var cardCopy_ = cardsCopy_[0];
                        cardCopy_.BeenClicked();
                    }
                });
                var arrAllCards_ = OwnerTools.GetBattleField(this_.Player).GetBattleFieldSlotsForAffiliation(GameCardFunctions.GetAffiliation(this_)).FindAll(delegate (IBattlefieldSlot x) {
                    return x.MyCardReference.IsValid() && battleFieldSlots_.Find((IBattlefieldSlot y) => x == y) != null;
                }).ConvertAll((IBattlefieldSlot x) => x.MyCardReference.MyGameCard);
                foreach (var iCard_ in arrAllCards_)
                {
                    GameActions.DestroyCard(iCard_);
                }
                GameActions.EndTurn();
            }
        }

        public static IEnumerator Tremor(IGameCard this_)
        {
            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(.5f);
                }

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Tremor);

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard_ in cards_)
            {
                GameActions.AddPowerPointsToCard(this_, iCard_, -1);
            }
            GameActions.EndTurn();
        }

        public static IEnumerator Immunity(IGameCard this_)
        {
            var opponentHand_ = OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player));
            // The opponent must hold a unit card, or the turn ends.
            var cards_ = opponentHand_.Cards.FindAll(x => x.PowerType == Card.Power.Unit);
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            Action onEasyClick_ = () => {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };

            void ChooseNumber()
            {
                this_.MyAbility = this_.MyAbility.GetCopy();
                // The index chosen after the click is 2 for half effect and 1 for full effect.
                this_.MyAbility.GetNewAbilityClickedCallbackGenericIndex = this_.BHalfEffect ? 2 : 1;
                GameActions.Core_ClickableCard();
            }

            void RemoveOpponentHandCards()
            {
                bool bPopup_ = true;
                this_.MyAbility = this_.MyAbility.GetCopy();
                // The ability targets the player's own hand only for Player2 with full effect.
                // Otherwise it targets the opponent's hand.
                var isAbilityHelpful_ = this_.Player == UserObject.Owner.Player2 && !this_.BHalfEffect;
                // Full effect accepts only Intelligence cards, and half effect accepts any card.
                var extraCardCondition_ = isAbilityHelpful_ ? GenericConditionals_Static.ByAffiliationIs[Card.Affiliation.Intelligence] : !this_.BHalfEffect ? GenericConditionals_Static.ByAffiliationIs[Card.Affiliation.Intelligence] : x => true;
                var hand_cards_my_ = isAbilityHelpful_;
                var hand_cards_opponent_ = !isAbilityHelpful_;
                var bOnlyHandCardsConditionalSelf_ = isAbilityHelpful_ && this_.BHalfEffect;
                ChangesVar.Assign(this_.MyAbility, new Ability.ClickPermissions(
                    bHand_cards_my: hand_cards_my_, bHand_cards_opponent: hand_cards_opponent_, extraCardCondition: extraCardCondition_, factionToFlipForAllCardsInputValue: this_.GetAffiliation()),
                ">> GALLORN; sections.Immunity");
                this_.MyAbility = this_.MyAbility.GetCopy();
                Ability.PermHandCardConditionalsSince11_3 = new Ability.ClickPermissions_HandCardConditionalsSince11_3()
                {
                    bOnlyHandCardsConditionalSelf = bOnlyHandCardsConditionalSelf_
                };
                // Click-all is switched off before the hand selection starts.
                GameActions.SetBothClickAllCardsOnValue(false);
                TryClickCard(this_, ChooseNumber, onEasyClick_, cards_, bPopup_, requireRelativeAffiliationAlso: false);
            }

            bool bPopup0_ = true;
            TryClickCard(this_, RemoveOpponentHandCards, onEasyClick_, null, bPopup0_);

            yield return null;
        }

        public static IEnumerator GalrinIronfist(IGameCard this_)
        {
            if (BNorm)
            {
                GameCard mbThis_ = (GameCard)this_;
                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(.6f);
                    }

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfist, mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    }


                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f);
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // A card is drawn only when the deck has cards and there is at least one influenceable
            // card. The turn ends either way.
            if (cards_.Count > 0 && OwnerTools.GetDeck(this_.Player).Cards.Count > 0)
            {                
                var card_ = OwnerTools.GetDeck(this_.Player).Cards[0];
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect, (IGameCard)null, null, this_.Player);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2.7f);
                }
                // The drawn flag is set before the top card is moved into the player's hand.
                card_.BDrawnFromDeck = true;
                GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID, true, true, false, true, true, true);
            }

            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator KelazarTheWitchHunter(IGameCard this_)
        {
            // IsMB guards the GameCard cast below, since entrance visuals need a scene object.
            if (BNorm && UserObjectFunctions.IsMB(this_, "4659 this_"))
            {
                GameCard mbThis_ = (GameCard)this_;
                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(.7f);
                    }

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterEntrance, mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    }

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (BNorm)
            {
                // Effects waiting for a battlefield drop run now that the entrance has finished.
                RWUtils.Do(VisualEffectsManager.Instance, "3611", x => x.RunAllEffectsInTimeOccurance(VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField));
            }

            GameActions.EndTurn();
        }

        public static IEnumerator TheCountess(IGameCard this_)
        {
            if (BNorm)
            {
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1");
                if (mbThis_.Get(x => x.BShowEnteringVisualEffect))
                {
                    GameActions.EnableDustEffect(this_, false);
                    GameActions.HideCard(this_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(.6f);
                    }

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Vignette, this_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheCountess, this_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.9f);
                    }

                    GameActions.ShowCard(this_);
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > 0)
            {
                // One random influenceable card is taken. A spell goes to this player's hand, and
                // a unit is drawn and then played where possible.
                var card_ = AbilityLogic.GetRandomCard(this_, cards_, null, false);
                if (RWUtils.IsNull(card_, "3267"))
                {
                    GameActions.EndTurn();
                    yield break;
                }
                card_.BDrawnFromDeck = true;

                if (GameCardFunctions.IsSpell(card_))
                {
                    if (BNorm)
                    {
                        // Normal mode waits for the nested coroutine, while tests run it through
                        // RunSimCoroutine.
                        yield return DrawSpellFromOpponentAndTakeItToYourHand(this_, card_);
                    }
                    else
                    {
                        RWUtils.RunSimCoroutine(DrawSpellFromOpponentAndTakeItToYourHand(this_, card_));
                    }
                }
                else
                {
                    if (BNorm)
                    {
                        yield return DrawUnitFromOpponentAndTryToPlayIt(this_, card_);
                    }
                    else
                    {
                        RWUtils.RunSimCoroutine(DrawUnitFromOpponentAndTryToPlayIt(this_, card_));
                    }
                }
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, (IGameCard)null, (IGameCard)null, OwnerTools.GetOpponent(this_.Player));
                }
                GameActions.EndTurn();
            }
        }

        public static IEnumerator TheMajordomo(IGameCard this_)
        {
            if (BNorm && UserObjectFunctions.IsMB(this_, "3302"))
            {
                GameCard mbThis_ = (GameCard)this_;
                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheMajordomo, mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    }

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f);
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard_ in cards_)
            {
                var powerPoints_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_);
                // Only cards with a positive active gain receive it a second time. Others are
                // skipped with no visual or wait.
                if (powerPoints_ > 0)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheMajordomoUnits, iCard_);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                    }
                    GameActions.AddPowerPointsToCard(this_, iCard_, powerPoints_);
                }
            }
            GameActions.EndTurn();
        }

        public static IEnumerator Paleskin(IGameCard this_)
        {
            // The turn ends before the entrance visuals play. In normal mode the remaining waits
            // and effects run while the next turn is already under way.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();

            if (BNorm)
            {
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(.6f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEntrance, this_);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    }

                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(.15f);
                    }

                    GameActions.ShowCard(mbThis_);
                }
            }
        }

        public static IEnumerator Blacktails(IGameCard this_)
        {
            // The type pattern also fails when Core_GetClickableCards returns something other than
            // a List. In that case the turn does not end here and the click flow below runs
            // instead.
            if (GameActions.Core_GetClickableCards() is List<IGameCard> clickableCards_ && clickableCards_.FindAll(delegate (IGameCard x)
            {
                // NotIn with a single entry means the card's owner, resolved relative to the
                // connection rule, is not the opponent. Only such units count.
                return x.GetPowerType() == Card.Power.Unit && OwnerTools.GetOpponent(this_.Player).NotIn<UserObject.Owner>(GameCardFunctions.GetOwnerByRelativeToConnectionRule(x));
            }).Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            Action bOnSuccess = delegate
            {
                this_.MyAbility = this_.MyAbility.GetCopy();
                this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                // Half effect allows 2 clicks and full effect allows 3, among middle units not
                // owned by the opponent.
                this_.MyAbility.MyClickPermissions.abilityClickCount = this_.BHalfEffect ? 2 : 3;
                this_.MyAbility.MyClickPermissions.extraCardCondition = delegate (IGameCard x)
                {
                    return x.GetPowerType() == Card.Power.Unit && OwnerTools.GetOpponent(this_.Player).NotIn<UserObject.Owner>(GameCardFunctions.GetOwnerByRelativeToConnectionRule(x));
                };
                this_.MyAbility.MyClickPermissions.middle_cards = true;
                Action onEasyClick_ = delegate
                {
                    var arrAllCards_ = GameActions.Core_GetClickableCards();
                    foreach (var iClickedCard_ in arrAllCards_)
                    {
                        iClickedCard_.OnCustomClicked(onEasyClick: true);
                    }
                };
                bool bPopup = true;
                TryClickCard(this_, null, onEasyClick_, null, bPopup);
            };
            Action bOnEasyClick = delegate
            {
                var arrAllCards_ = GameActions.Core_GetClickableCards();
                foreach (var iClickedCard_ in arrAllCards_)
                {
                    iClickedCard_.OnCustomClicked(onEasyClick: true);
                }
            };
            bool bPopup0 = true;
            TryClickCard(this_, bOnSuccess, bOnEasyClick, null, bPopup0);

            yield return null;
        }

        public static IEnumerator TheDarkWanderer(IGameCard this_)
        {

            // At least one clickable spell is required, or the turn ends.
            if (GameActions.Core_GetClickableCards() is List<IGameCard> clickableCards_ && clickableCards_.FindAll(delegate (IGameCard x)
            {
                return x.GetPowerType() == Card.Power.Spell;
            }).Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            Action bOnSuccess = delegate
            {
                this_.MyAbility = this_.MyAbility.GetCopy();
                this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();

                // The opponent must discard a spell and cannot cancel.
                ChangesVar.Assign(this_.MyAbility, new Ability.ClickPermissions(bCanCancel: false, extraCardCondition: x => x.GetPowerType() == Card.Power.Spell), ">> TheDarkWanderer.1");

                GameActions.DiscardCards(OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)).Cards, false);
            };
            TryClickCard(this_, bOnSuccess, null);

            yield return null;
        }

        public static IEnumerator WitchsCurse_GivenAbility(IGameCard this_)
        {
            var card_ = ((IAbilityHolder)this_).NotTurnFieldAIndex;
            // The opponent of that card's player discards. An empty hand ends the turn.
            if (OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).Cards.HasAny())
            {
                GameActions.DiscardCards(OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).Cards, false);
            }
            else 
            {
                GameActions.EndTurn();
            }
            yield return null;
        }

        public static IEnumerator JakkarTheBarbarian(IGameCard this_)
        {
            // Needs more than 7 cards in play, so 8 or more. The visual streams from at most the
            // first 7 cards.
            if (GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).Count > 7)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.JakkarBarbarian, this_);
                }
                var cards_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                if (BNorm)
                {
                    int count = 0;
                    // One wait object is reused for every card in the visual stream.
                    var wait_ = CoroutinesYieldsCollection.GetForDuration(0.1f);
                    foreach (var iCard_ in cards_)
                    {
                        if (count < 7)
                        {
                            GameActions.ActivateEffectFromTo(iCard_, this_, VisualEffectsManager.VisualEffectType.JakkarBarbarianSpell);
                            if (BNorm)
                            {
                                yield return wait_;
                            }
                            count++;
                        }
                    }
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
                GameActions.AddPowerPointsToCard(this_, this_, 10);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }
            GameActions.EndTurn();
        }

        public static IEnumerator FelPower(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Tormentor, this_);
            }
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (BNorm)
            {
                var wait_ = CoroutinesYieldsCollection.GetForDuration(0.5f);
                foreach (var iCard_ in cards_)
                {
                    GameActions.ActivateEffectFromTo(iCard_, this_, VisualEffectsManager.VisualEffectType.Tormentor);
                    if (BNorm)
                    {
                        yield return wait_;
                    }
                }
            }
            // Gains 2 power for each influenceable card: 4 cards give +8.
            var power_points_to_add_ = cards_.Count * 2;
            GameActions.AddPowerPointsToCard(this_, this_, power_points_to_add_);
            GameActions.EndTurn();
        }
    }
}
