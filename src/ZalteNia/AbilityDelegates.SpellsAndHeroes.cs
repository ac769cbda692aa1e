/*
 * Coroutine delegates for spell and hero abilities, each taking the activating card as this_ and
 * usually finishing with GameActions.EndTurn. Most follow one order: when BNorm is set, play
 * visual effects and pause with CoroutinesYieldsCollection waits, then make the game-state
 * changes, such as power points, card moves or section weather flags, outside the BNorm checks so
 * both paths reach the same state. Abilities that need a choice call TryClickCard, TryClickSection
 * or ActivateMyBattleFormation and return at once without calling EndTurn, so the rest of the turn
 * runs from those click paths. Firewall, Blizzard and Thunderstorm each pair a coroutine with a
 * _DontEndTurn helper whose result decides whether to wait for the weather effect before the turn
 * ends.
 */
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
        /// Works through the influenceable cards one at a time. For each card it plays two effects
        /// and waits 0.3s when BNorm is set, then adds to that card the amount
        /// GetPowerPointsWithActiveGainOnly returns for it. A card whose value reads 3 gets +3.
        /// After the last card it waits 1.5s and ends the turn.
        /// </summary>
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
                    yield return CoroutinesYieldsCollection.GetForDuration(.3f);
                }

                // The value is read for each card just before its own add, after the effects and
                // wait for that card.
                var extraPowerPoints_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_);
                GameActions.AddPowerPointsToCard(this_, iCard_, extraPowerPoints_);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            GameActions.EndTurn();
        }

        /// <summary>
        /// Does not call EndTurn and has no waits of its own; the click routine started by the
        /// helper carries the ability on.
        /// </summary>
        public static IEnumerator Reincarnation(IGameCard this_)
        {
            MetamorphosisOrReincarnation(this_);
            yield break;
        }

        /// <summary>
        /// Splits the influenceable cards by owner, giving +1 to each of this_'s player's cards and
        /// -1 to each other card. An allied card at 4 goes to 5 and an enemy card at 4 goes to 3.
        /// All effects play together, then one 1.8s wait comes before any power change.
        /// </summary>
        public static IEnumerator Weakness(IGameCard this_) 
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // The two predicates are exact opposites, so each influenceable card falls into
            // exactly one of the two lists.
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
            // Power changes come only after the effects and wait, so on the BNorm path the visuals
            // lead the number changes. Allies are updated before opponents.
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
            // Offers the two battle formation options (1 summons a new unit one rarity above the
            // picked card, 2 turns the picked card into one). The step 0 click handler keeps the
            // option and opens the pick of the card; the step 1 handler applies the option.
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID);
            yield break;
        }

        /// <summary>
        /// Reincarnation's start: the click routine picks the card, and on success the
        /// reincarnation effect plays on this player's active hero. Metamorphosis plays the same
        /// effect after its battle formation option, in its step 0 click handler.
        /// </summary>
        private static void MetamorphosisOrReincarnation(IGameCard this_)
        {
            // When BNorm is not set the callback stays null, so the click routine gets no success
            // action and no hero effect plays.
            Action ifSuccess_ = null;

            if (BNorm)
            {
                ifSuccess_ = delegate
                {
                    // The active hero is looked up when the callback runs, not when it is built,
                    // so the effect lands on whichever hero is active for this_.Player at success
                    // time.
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero,
                        OwnerTools.GetActiveHero(this_.Player).HeroCard);
                };
            }

            TryClickCard(this_, null, ifSuccess_, null, false, false);
        }

        /// <summary>
        /// Plays one board-wide effect and waits a second when BNorm is set, then adds a flat 2 to
        /// every influenceable card. Three cards gain 6 in total, and an empty list changes nothing
        /// before the turn ends.
        /// </summary>
        public static IEnumerator BattleMarch(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch);

                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (IGameCard cardIndex_ in cards_)
            {
                GameActions.AddPowerPointsToCard(this_, cardIndex_, 2);
            }

            GameActions.EndTurn();
            yield break;
        }


        /// <summary>
        /// Starts the click routine with its default arguments and returns; this coroutine does not
        /// end the turn.
        /// </summary>
        public static IEnumerator CycleOfDeath(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Offers up to the first three cards of this player's deck through the click routine. On
        /// success, every listed card is sent to the middle, not just the one clicked. An empty
        /// deck ends the turn at once.
        /// </summary>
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

            // Clamp limits the count to between 0 and 3: a deck of 5 gives 3, a deck of 2 gives 2,
            // and an empty deck gives 0, which takes the early EndTurn below.
            var amount_ = Mathf.Clamp(OwnerTools.GetDeck(this_.Player).Cards.Count, 0, 3);
            if (amount_ == 0)
            {
                GameActions.EndTurn();
                yield break;
            }
            var cards_ = new List<IGameCard>();
            for (int i = 0; i < amount_; i++)
            {
                // Cards are read from the front of the deck (indices 0 to amount_-1), and the deck
                // is looked up again on each pass.
                var card_ = OwnerTools.GetDeck(this_.Player).Cards[i];
                if (BNorm)
                {
                    // On the BNorm path each entry is swapped for what RWUtils.GetOrCreateMB
                    // returns, and that object is what goes into the list and the callback.
                    card_ = RWUtils.GetOrCreateMB(card_);
                }
                cards_.Add(card_);
            }

            // The lambda captures cards_, so it flips and moves the whole list built above.
            // Flipping by ownership happens only when BNorm is set, but the move to the middle
            // runs on both paths.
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
            // FarSight ends here without calling EndTurn; the click routine runs onSuccess_ when
            // the pick succeeds.
            TryClickCard(this_, null, onSuccess_, cards_, bPopup_, false);
        }

        /// <summary>
        /// Same immediate-return pattern as the card-click abilities, but the player picks a
        /// battlefield section instead of a card.
        /// </summary>
        public static IEnumerator NegationRitual(IGameCard this_)
        {
            TryClickSection(this_);
            yield break;
        }

        public static IEnumerator Dispel(IGameCard this_)
        {
            // Offers the two Dispel options; the click handler plays the Dispel effect, applies
            // the chosen option (1 destroys the influenceable cards and clears the weather on
            // every section, 2 clears only this side's sections) and ends the turn.
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID);
            yield break;
        }

        /// <summary>
        /// Reveals up to three random cards from the opponent's hand and branches on how many of
        /// them are spells other than this_. With two or more, the player picks one through a
        /// narrowed click. With exactly one, it is played automatically. With none, the cards are
        /// only shown. An empty opponent hand ends the turn right away.
        /// </summary>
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
            // Three is the most requested; a smaller hand yields whatever GetRandomCards returns
            // for it.
            var randomCards_ = AbilityLogic.GetRandomCards(this_, opponentHand_.Cards, 3);
            // Comparing IDs leaves this_ out of the spell list even if it appears among the
            // revealed cards. For example, [spell A, unit, spell B] counts 2 and takes the pick
            // branch, while [spell A, unit, unit] counts 1 and plays A automatically.
            var spells_ = randomCards_.FindAll(x => GameCardFunctions.IsSpell(x) && x.ID != this_.ID);
            // Builds and logs a summary of the revealed cards only when RWDebug.IsDebug is set;
            // game state is not touched here.
            if (RWDebug.IsDebug)
            {
                var randomCardStr_ = string.Empty;
                foreach (var iCard_ in randomCards_)
                {
                    randomCardStr_ += iCard_.Name + " IsSpell: " + GameCardFunctions.IsSpell(iCard_) + " , ";
                }
                RWDebug.Log("spells.Count :" + spells_.Count + " randomCards: " + randomCardStr_);
            }
            if (spells_.Count > 1)
            {
                // Every opponent hand card that was not revealed gets BExcludeFromBeenAutoClicked
                // set, while the revealed ones stay unflagged. Null entries are skipped.
                var notRevealedCards_ = opponentHand_.Cards.FindAll(dCard_ => !randomCards_.Contains(dCard_));
                foreach (var iCard_ in notRevealedCards_)
                {
                    if (RWUtils.IsNull(iCard_, "6890"))
                    {
                        continue;
                    }
                    iCard_.BExcludeFromBeenAutoClicked = true;
                }

                // The pick below replaces this_.MyAbility with a copy, so without an ability there
                // is nothing to copy and the turn ends instead.
                if (RWUtils.IsNull(this_.MyAbility, "2846"))
                {
                    GameActions.EndTurn();
                    yield break;
                }

                // Runs once ShowCards succeeds. The list it receives is not used; the captured
                // spells_ list drives the pick.
                Action<List<IGameCard>> onSuccess_ = delegate (List<IGameCard> lCards_) {
                    Action bNormalCb = null;
                    if (BNorm)
                    {
                        // The enlarge callback is built only when BNorm is set; otherwise null
                        // goes to TryClickCard as the success action.
                        bNormalCb = () => {
                            if (GameManagerFunctions.IsMyTurn(RWUtils.GManager))
                            {
                                GameSelectACardMessage.Show();
                            }
                            // Reassigning the captured spells_ means later readers in these
                            // closures see the entries GetFromMainDictionary returned. Entries
                            // that fail the IsMB check are skipped before the cast to GameCard.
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

                    // Copying first means the new permissions land on the copy now held by this_,
                    // not on the ability object it held before.
                    this_.MyAbility = this_.MyAbility.GetCopy();
                    // A fresh ClickPermissions opens the opponent's hand cards and adds IsSpell as
                    // a further condition for a click.
                    this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                    this_.MyAbility.MyClickPermissions.hand_cards_opponent = true;
                    this_.MyAbility.MyClickPermissions.extraCardCondition = GameCardFunctions.IsSpell;
                    TryClickCard(this_, null, bNormalCb, spells_, false, false);
                };

                ShowCards(this_, randomCards_, true, onSuccess_);
            }
            else if (spells_.Count == 1)
            {
                // Single-spell branch: after showing the cards and a 2s wait, the middle grid is
                // cleared by sending a snapshot list of its current cards to the middle.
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

                // If the spell is still valid, it is created and played. On the BNorm path this
                // runs through MB.StartCoroutine, so EvilEye does not wait for it; otherwise
                // RWUtils.RunSimCoroutine runs it. Only an invalid spell makes EvilEye end the
                // turn itself.
                if (RWUtils.IsValid(spell_, "5040"))
                {
                    if (BNorm)
                    {

                        MB.StartCoroutine(CreateAndPlaySpell(this_, spell_.ID));
                    }
                    else
                    {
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
                // No spells among the revealed cards: they are shown with false as the third
                // argument, and this method makes no EndTurn call.
                ShowCards(this_, randomCards_, false);
            }
        }

        public static IEnumerator MirrorImage(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator Firewall(IGameCard this_)
        {
            // The 3s wait happens only when the helper started at least one new Firewall effect;
            // otherwise the turn ends straight away.
            if (Firewall_DontEndTurn(this_) && BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(3f);
            }
            GameActions.EndTurn();
        }

        /// <summary>
        /// Starts the Firewall effect on each targeted player's Strength zone that does not already
        /// show it, on the BNorm path only. It then sets BHaveWeatherAbilityOnMe on those players'
        /// Strength sections on both paths and records the activation. Returns true only if some
        /// effect was newly started, so with BNorm unset it always returns false.
        /// </summary>
        public static bool Firewall_DontEndTurn(IGameCard this_)
        {
            bool bDontEnd_ = false;
            if (BNorm)
            {
                foreach (var player_ in RWUtils.GetPlayers())
                {
                    // The pattern matches only when ConstraintWeatherToPlayer holds an Owner
                    // value. If it does, only that player is handled; if it is null, every player
                    // from GetPlayers is.
                    if (GameManager.Me.ConstraintWeatherToPlayer is UserObject.Owner cons_ && cons_ != player_)
                    {
                        continue;
                    }
                    if (!RWUtils.Get(VisualEffectsManager.Instance, "3335", x => x.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Firewall, Card.Affiliation.Strength, player_)))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Firewall, (IGameCard)null, (IGameCard)null, player_);
                        bDontEnd_ = true;
                    }
                }
            }

            // Flags are set outside the BNorm block with the same player filter, so the section
            // state is identical on both paths and does not depend on whether an effect was
            // already showing.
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
            // Same pattern as Firewall with a 6s wait; the wait happens only if a new Blizzard
            // effect was started.
            if (Blizzard_DontEndTurn(this_) && BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(6f);
            }
            GameActions.EndTurn();
        }

        /// <summary>
        /// Same as Firewall_DontEndTurn, but for the Blizzard effect and each targeted player's
        /// Agility section.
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
            // Same pattern with a 6s wait, tied to whether a new Thunderstorm effect was started.
            if (Thunderstorm_DontEndTurn(this_) && BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(6f);
            }
            GameActions.EndTurn();
        }


        /// <summary>
        /// Same as Firewall_DontEndTurn, but for the Thunderstorm effect and each targeted player's
        /// Intelligence section.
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
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator Teleport(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        private static IEnumerator ChangeAffiliation(IGameCard this_)
        {
            // Starts the click routine and returns at once; the click handler of the ability
            // changes the affiliation of the picked card.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator TouchOfImortality_GivenAbility(IGameCard this_)
        {
            // this_ is the card that Touch of Immortality was cast on: the click handler stored the
            // caster's unique ID on it and played it with this ability. TouchOfImortality then
            // registers the round-begin delegate that brings this_ back from the graveyard.
            return TouchOfImortality(this_);
        }


        public static IEnumerator Simulati(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        /// <summary>
        /// After a half-second pause, one effect and a 1.5s wait (BNorm only), every influenceable
        /// card loses 1 power. Four cards lose 4 in total before the turn ends.
        /// </summary>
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
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        /// <summary>
        /// Entrance sequence, run only when BNorm is set and BShowEnteringVisualEffect is on: dust
        /// is turned off, the card is hidden during the effect, then shown again with a board
        /// shake. After that, the top deck card moves to the hand, but only if there is at least
        /// one influenceable card and the deck is not empty.
        /// </summary>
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
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f, 1f);
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // The influenceable list is only tested for being non-empty; none of its cards are
            // changed.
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
                // The card is flagged BDrawnFromDeck before SetDropZone moves it to this player's
                // hand.
                card_.BDrawnFromDeck = true;
                GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID, true, true, false, true, true, true);
            }

            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// The entrance plays only when BNorm is set and this_ passes the IsMB check, followed by a
        /// further 1.5s wait. The ability then records its activation and, on the BNorm path, runs
        /// every effect tied to the DropppedOnBattleField time occurrence. It makes no other state
        /// change.
        /// </summary>
        public static IEnumerator KelazarTheWitchHunter(IGameCard this_)
        {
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
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f, 1f);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (BNorm)
            {
                RWUtils.Do(VisualEffectsManager.Instance, "3611", x => x.RunAllEffectsInTimeOccurance(VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField));
            }

            GameActions.EndTurn();
        }

        /// <summary>
        /// After the entrance, which includes a vignette and a final 0.5s wait, one random
        /// influenceable card is flagged BDrawnFromDeck and passed to a helper chosen by whether it
        /// is a spell. On the BNorm path the helper is awaited with yield return; otherwise
        /// RWUtils.RunSimCoroutine runs it. This method does not end the turn after either helper.
        /// </summary>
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
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f, 1f);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > 0)
            {
                var card_ = AbilityLogic.GetRandomCard(this_, cards_, null, false);
                // A null pick ends the turn so the ability does not stall.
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
                // No influenceable cards: the NoCardsLeftEffect is shown on the opponent's side,
                // and the turn ends.
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, (IGameCard)null, (IGameCard)null, OwnerTools.GetOpponent(this_.Player));
                }
                GameActions.EndTurn();
            }
        }

        /// <summary>
        /// Adds to each influenceable card the amount GetPowerPointsWithActiveGainOnly returns, but
        /// only when that amount is above 0. A card reading 2 gains 2, while cards reading 0 or
        /// less are skipped and get no effect or 0.3s wait.
        /// </summary>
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
                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f, 1f);
                }
            }

            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard_ in cards_)
            {
                var powerPoints_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_);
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

        /// <summary>
        /// The activation is recorded, the card is flagged with SetBWorkInActivePassToo, and the
        /// turn ends before any visuals. The entrance sequence then plays afterwards, with the
        /// board shake coming before the card is shown again.
        /// </summary>
        public static IEnumerator Paleskin(IGameCard this_)
        {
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

                    GameActions.ShakeBoard(.02f, 0f, 0f, 0.0005f, .1f, 1f);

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
            // Blacktails works through its passive (AbilityPassiveDelegates.Blacktails), which
            // takes 1 power from a random opponent card each turn; the activation only records
            // it and ends the turn.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Only records the activation, sets SetBWorkInActivePassToo on this_ and ends the turn;
        /// nothing else happens here.
        /// </summary>
        public static IEnumerator TheDarkWanderer(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation (this_);
            GameActions.SetBWorkInActivePassToo (this_, true);

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator WitchsCurse_GivenAbility(IGameCard this_)
        {
            // The curse works through its passive (AbilityPassiveDelegates.WitchsCurse_GivenAbility)
            // on the owner's turns; the activation only records it and ends the turn.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator JakkarTheBarbarian(IGameCard this_)
        {
            // Triggers only when more than 7 cards are on the battlefields, so 8 or more. With
            // exactly 7, the turn ends with no change.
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
                    // One wait object is created and yielded on every pass of the loop.
                    var wait_ = CoroutinesYieldsCollection.GetForDuration(0.1f);
                    foreach (var iCard_ in cards_)
                    {
                        // The loop visits every card, but only the first seven send a beam to
                        // this_, each followed by a 0.1s pause.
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
                // The gain is a flat +10 to this_ no matter how many cards are on the
                // battlefields.
                GameActions.AddPowerPointsToCard(this_, this_, 10);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }
            GameActions.EndTurn();
        }

        /// <summary>
        /// this_ gains 2 power per influenceable card: four cards give +8, and none gives +0. On
        /// the BNorm path a beam runs from each card with a 0.5s pause each. The influenceable
        /// cards themselves are left unchanged.
        /// </summary>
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
            var power_points_to_add_ = cards_.Count * 2;
            GameActions.AddPowerPointsToCard(this_, this_, power_points_to_add_);
            GameActions.EndTurn();
        }
    }
}
