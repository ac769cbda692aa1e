using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The routines that registered ability objects (AbilityRegisteredObject and its global and
    /// round lists) run when their event happens. A registration stores only the DelegateName;
    /// GetByName turns it back into the routine, so a registration read from JSON runs the same
    /// routine as the one that was written.
    /// </summary>
    public static class AbilityRegisteredDelegates
    {
        /// <summary>
        /// registeredByCard_ registered the effect, registeredOnCard_ carries it and this_ is the
        /// card the event happened to (for example the card whose ability is about to activate).
        /// </summary>
        public delegate IEnumerator RegisteredDelegate(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_);

        /// <summary>
        /// The numbers are written to JSON with each registration, so a value must not change.
        /// 0 to 15 keep the numbers of the older registered delegates they continue.
        /// </summary>
        public enum DelegateName
        {
            AshToAshes = 0,
            TouchOfImortality = 1,
            TheIllusionist = 2,
            Wizard = 3,
            Hexer = 4,
            Firemancer = 5,
            TheElderSisters_Leyana = 6,
            TheElderSisters_Lenora = 7,
            TheElderSisters_Lauriel = 8,
            Corsair = 9,
            TheRoyalBall = 11,
            Spellslinger = 12,
            Guardian = 13,
            BloodElf = 14,
            AncientManticore = 15,
            AzureEnchanter = 16,
            Venom = 17,
            TheKeystone = 18,
            Naturesmith = 19,
            WardenValinor = 20,
            DebuggingCard2 = 21,
            ElvenAristocrat = 22,
            DreamCatcher = 23,
            Broodmother = 24,
            BloodElfTurnEnd = 25,
            AirElemental = 26,
            TheKingOfTheJungleCampaign = 27,
            PrimordialWatcherUnitCampaign = 28,
            TheElderSistersLeyanaCampaign = 29,
            TheElderSistersLenoraCampaign = 30,
            EventCampaignHero_Felcaster = 31,
            EventCampaignHero_DanaraStormborn = 32,
            EventCampaignHero_Broodmother = 33,
        }

        static bool BNorm { get { return Ability.BNorm; } }

        #region Get By Name

        /// <summary>
        /// The routine of a delegate name, or null for a name whose routine the game does not
        /// hold; AbilityRegisteredObject.Activate then does nothing.
        /// </summary>
        public static RegisteredDelegate GetByName(DelegateName delegateName_)
        {
            switch (delegateName_)
            {
                case DelegateName.AshToAshes: return AshToAshes;
                case DelegateName.TouchOfImortality: return TouchOfImortality;
                case DelegateName.TheIllusionist: return TheIllusionist;
                case DelegateName.Wizard: return Wizard;
                case DelegateName.Hexer: return Hexer;
                case DelegateName.Firemancer: return Firemancer;
                case DelegateName.TheElderSisters_Leyana: return TheElderSisters_Leyana;
                case DelegateName.TheElderSisters_Lenora: return TheElderSisters_Lenora;
                case DelegateName.TheElderSisters_Lauriel: return TheElderSisters_Lauriel;
                case DelegateName.Corsair: return Corsair;
                case DelegateName.TheRoyalBall: return TheRoyalBall;
                case DelegateName.Spellslinger: return Spellslinger;
                case DelegateName.Guardian: return Guardian;
                case DelegateName.BloodElf: return BloodElf;
                case DelegateName.AncientManticore: return AncientManticore;
            }

            if (RWDebug.IsDebug)
            {
                RWDebug.LogWarning("AbilityRegisteredDelegates.GetByName: no routine for " + delegateName_);
            }

            return null;
        }

        #endregion

        #region Water

        /// <summary>
        /// Round-begin effect of Ash to Ashes: card 181 (the phoenix) is created for the card that
        /// registered it.
        /// </summary>
        private static IEnumerator AshToAshes(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(registeredByCard_, "AshToAshes registeredByCard_"))
            {
                yield break;
            }

            IGameCard card_ = AbilityDelegates.CreateCard(registeredByCard_, 181);

            // On screen the new card stays hidden while the phoenix effect plays and shows after
            // 2 seconds, when power is recounted; in simulation power is recounted at once.
            if (BNorm)
            {
                GameActions.HideCard(card_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PheonixEffect, card_, card_, card_.Player, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(2f);
                GameActions.ShowCard(card_);
                GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());
                GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);
            }
            else
            {
                GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());
            }

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory(registeredByCard_, card_, card_.Name + " was summoned to the battlefield by " + registeredByCard_.Name + " by the AshToAshes ability");
            }
        }

        /// <summary>
        /// Round-begin effect of Touch of Immortality: a card that went to the graveyard comes
        /// back to its owner's row of its affiliation, without its ability.
        /// </summary>
        private static IEnumerator TouchOfImortality(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "TouchOfImortality this_"))
            {
                yield break;
            }

            if (!this_.GetInGraveyard())
            {
                yield break;
            }

            // The ability is cleared first so it is not triggered again when the card returns.
            this_.MyAbility = null;

            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
            GameActions.SetDropZone(registeredByCard_, this_, section_.ID, true, false, true, false);

            GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());

            if (BNorm)
            {
                GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);

                // Hidden until the spawn effect has played; shown again after 1 second.
                GameActions.HideCard(this_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn, this_);
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
                GameActions.ShowCard(this_);
            }

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory(registeredByCard_, this_, this_.Name + " was summoned to the battlefield by " + registeredByCard_.Name);
            }
        }

        #endregion

        #region Air

        /// <summary>
        /// When the opponent plays a spell, the Illusionist's owner draws the first card of the
        /// deck that is not already moving over the network.
        /// </summary>
        private static IEnumerator TheIllusionist(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "TheIllusionist this_") || RWUtils.IsNull(registeredByCard_, "TheIllusionist registeredByCard_"))
            {
                yield break;
            }

            if (registeredByCard_.Player == this_.Player || !this_.IsSpell())
            {
                yield break;
            }

            List<IGameCard> deckCards_ = new List<IGameCard>(OwnerTools.GetDeck(registeredByCard_.Player).Cards);
            // The flag is set next, so a second trigger does not take the same card.
            IGameCard card_ = deckCards_.Find(dCard_ => !dCard_.BAboutToChangeDropZone);
            if (card_ == null)
            {
                yield break;
            }

            card_.BAboutToChangeDropZone = true;

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect, registeredByCard_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect, null, null, registeredByCard_.Player);
            }

            RWDebug.GameStory(registeredByCard_, card_, "TheIllusionist draw " + card_.Name);
            GameActions.SetDropZone(registeredByCard_, card_, OwnerTools.GetHand(registeredByCard_.Player).ID, true, true, false, true);
        }

        #endregion

        #region Spells Played

        /// <summary>
        /// The Wizard gains 3 power whenever its own player plays a spell.
        /// </summary>
        private static IEnumerator Wizard(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            AddPowerPointsIfSpellPlayed(registeredByCard_, this_, true);
            yield break;
        }

        /// <summary>
        /// The Hexer gains 3 power whenever its own player plays a spell.
        /// </summary>
        private static IEnumerator Hexer(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            AddPowerPointsIfSpellPlayed(registeredByCard_, this_, true);
            yield break;
        }

        /// <summary>
        /// The Firemancer gains 3 power whenever the opponent plays a spell.
        /// </summary>
        private static IEnumerator Firemancer(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            AddPowerPointsIfSpellPlayed(registeredByCard_, this_, false);
            yield break;
        }

        private static void AddPowerPointsIfSpellPlayed(IGameCard registeredByCard_, IGameCard this_, bool bByOwner_)
        {
            if (RWUtils.IsNull(registeredByCard_, "AddPowerPointsIfSpellPlayed registeredByCard_") || RWUtils.IsNull(this_, "AddPowerPointsIfSpellPlayed this_"))
            {
                return;
            }

            if ((registeredByCard_.Player == this_.Player) != bByOwner_ || !this_.IsSpell())
            {
                return;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, registeredByCard_);
            }

            GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, 3);
        }

        #endregion

        #region The Elder Sisters

        /// <summary>
        /// Leyana: the card doubles its active gain when the opponent plays a spell.
        /// </summary>
        private static IEnumerator TheElderSisters_Leyana(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            DoublePowerPointsIfActivatedCardIs(registeredByCard_, registeredOnCard_, this_, dThis_ => dThis_.IsSpell() && dThis_.Player != registeredByCard_.Player);
            yield break;
        }

        /// <summary>
        /// Lenora: the card doubles its active gain when any summoner is played.
        /// </summary>
        private static IEnumerator TheElderSisters_Lenora(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            DoublePowerPointsIfActivatedCardIs(registeredByCard_, registeredOnCard_, this_, dThis_ => Array.IndexOf(Constants.SUMMONERS_IDS, dThis_.ID) >= 0);
            yield break;
        }

        /// <summary>
        /// Lauriel: the card doubles its active gain when the opponent draws a card from the deck.
        /// </summary>
        private static IEnumerator TheElderSisters_Lauriel(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            DoublePowerPointsIfActivatedCardIs(registeredByCard_, registeredOnCard_, this_, dThis_ => dThis_.Player != registeredByCard_.Player);
            yield break;
        }

        /// <summary>
        /// Adds registeredOnCard_'s current active gain once more, which doubles it: 5 becomes 10.
        /// </summary>
        private static void DoublePowerPointsIfActivatedCardIs(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, Func<IGameCard, bool> condition_)
        {
            if (RWUtils.IsNull(this_, "DoublePowerPointsIfActivatedCardIs this_") || RWUtils.IsNull(registeredOnCard_, "DoublePowerPointsIfActivatedCardIs registeredOnCard_"))
            {
                return;
            }

            if (condition_(this_))
            {
                GameActions.AddPowerPointsToCard(registeredByCard_, registeredOnCard_, registeredOnCard_.GetPowerPointsWithActiveGainOnly(), false);
            }
        }

        #endregion

        #region Corsair

        /// <summary>
        /// Display only: after its turn ends, the Corsair's owner sees the opponent's card that was
        /// just played. No game state changes.
        /// </summary>
        private static IEnumerator Corsair(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "Corsair this_") || RWUtils.IsNull(registeredByCard_, "Corsair registeredByCard_"))
            {
                yield break;
            }

            if (BNorm && registeredByCard_.IsMine() && !this_.IsMine())
            {
                GrantedAbilityPresentorCard.Show(this_.GetCurrentParams(), GrantedAbilityPresentorCard.EffectType.Alchemist);
            }
        }

        #endregion

        #region Earth

        /// <summary>
        /// When the owner's spell is played, a random unit of the same rarity is summoned when the
        /// turn would end, on a row that still has room if one has.
        /// </summary>
        private static IEnumerator TheRoyalBall(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "TheRoyalBall this_") || !this_.IsSpell())
            {
                yield break;
            }

            List<Card.Params> cardParamsList_ = Card.Params.GetUnitsWithRarity(this_.MyRarity,
                x => RWUtils.GetBHasAvailablePlaceOnTheBattlefieldForPlayer(x.affiliation, this_.Player));
            if (cardParamsList_.Count == 0)
            {
                cardParamsList_ = Card.Params.GetUnitsWithRarity(this_.MyRarity, null);
            }

            if (cardParamsList_.Count == 0)
            {
                yield break;
            }

            // The shared random number keeps both clients on the same unit.
            int randomCardIndex_ = GameManagerFunctions.GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 0, cardParamsList_.Count);
            if (!RWUtils.IsIndexValid(cardParamsList_, randomCardIndex_, "TheRoyalBall cardParamsList_"))
            {
                yield break;
            }

            Card.Params cardParams_ = cardParamsList_[randomCardIndex_];

            // The turn is kept from ending; the summon runs when it would have ended, and every path
            // of that action either plays the card or ends the turn.
            IGameManager gameManager_ = GameManager.GetInterfaceInstance();
            gameManager_.BPreventTurnFromEnding = true;
            GameManagerFunctions.AddOneTimeActionToOnPreventedTurnFromEnding(gameManager_, () =>
            {
                gameManager_.BPreventTurnFromEnding = false;

                IGameCard dCard_ = AbilityDelegates.CreateCard(this_, cardParams_.id, -2, true, false, true, false, false);
                if (RWUtils.IsNull(dCard_, "TheRoyalBall dCard_"))
                {
                    GameActions.EndTurn();
                    return;
                }

                IBattleFieldSection section_ = GameCardFunctions.GetFittingBattleFieldSection(dCard_, true);
                if (RWUtils.IsNull(section_, "TheRoyalBall section_"))
                {
                    GameActions.EndTurn();
                    return;
                }

                if (BNorm && dCard_.GetCanBePlacedOnTheBattleField())
                {
                    GameActions.HideCard(dCard_);
                }

                GameActions.SetDropZone(this_, dCard_, section_.ID, true, true, true, false);
                RWDebug.GameStory(registeredByCard_, dCard_, "TheRoyalBall created " + dCard_.Name);

                Action playCard_ = () => { GameCardFunctions.PlayCardImplement(dCard_, false, -4); };

                if (BNorm && dCard_.CurrentDropZone != null)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect, registeredByCard_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect, dCard_);

                    // The card shows after 2 seconds and is played 0.3 seconds later.
                    GameManager.GMSetTimer(() =>
                    {
                        GameActions.ShowCard(dCard_);
                        GameManager.GMSetTimer(playCard_, 0.3f);
                    }, 2f);
                }
                else
                {
                    playCard_();
                }
            });
        }

        #endregion

        #region Strength

        /// <summary>
        /// Whenever the owner of the Spellslinger plays a spell, one random card on the opponent's
        /// battlefield that the Spellslinger can affect loses 2 power.
        /// </summary>
        private static IEnumerator Spellslinger(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "Spellslinger this_") || RWUtils.IsNull(registeredByCard_, "Spellslinger registeredByCard_"))
            {
                yield break;
            }

            if (registeredByCard_.Player == this_.Player && this_.IsSpell())
            {
                List<IGameCard> cards_ = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(registeredByCard_.Player)));

                if (cards_.Count > 0)
                {
                    IGameCard targetCard_ = AbilityLogic.GetRandomCardThatCanBeAffectedBy(registeredByCard_, cards_);

                    if (RWUtils.IsValid(targetCard_, "Spellslinger targetCard_"))
                    {
                        GameActions.AddPowerPointsToCard(registeredByCard_, targetCard_, -2);

                        if (BNorm)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, targetCard_);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Whenever the owner of the Guardian plays a Humans unit, the Guardian gains 2 power.
        /// </summary>
        private static IEnumerator Guardian(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "Guardian this_") || RWUtils.IsNull(registeredByCard_, "Guardian registeredByCard_"))
            {
                yield break;
            }

            if (registeredByCard_.Player == this_.Player && this_.IsUnit() && this_.MyRace == Card.Race.Humans)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, registeredByCard_);
                }

                GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, 2);
            }
        }

        #endregion

        #region Darkness

        /// <summary>
        /// The Blood Elf loses 4 power whenever the opponent of its owner plays a spell.
        /// </summary>
        private static IEnumerator BloodElf(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "BloodElf this_") || RWUtils.IsNull(registeredByCard_, "BloodElf registeredByCard_"))
            {
                yield break;
            }

            if (registeredByCard_.Player == OwnerTools.GetOpponent(this_.Player) && this_.IsSpell())
            {
                GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, -4);
            }
        }

        /// <summary>
        /// Round-end effect of the Ancient Manticore on the card it chose: the card is destroyed.
        /// On screen this waits for the next round's view, unless notifications are off.
        /// </summary>
        private static IEnumerator AncientManticore(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
        {
            if (RWUtils.IsNull(registeredByCard_, "AncientManticore registeredByCard_") || RWUtils.IsNull(registeredOnCard_, "AncientManticore registeredOnCard_"))
            {
                yield break;
            }

            Action destroy_ = () => { GameActions.DestroyCard(registeredByCard_, registeredOnCard_, false); };

            if (BNorm && !GamePlaySettingsManager.BDontShowNotifications)
            {
                GameManager.GetRealGameInstance().OnNextRoundBeginViewAction += destroy_;
            }
            else
            {
                destroy_();
            }
        }

        #endregion
    }
}
