using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;


namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        private static bool BNorm
        {
            get
            { return RWAIData.ASimData.GetBNorm(); }
        }

        private static MonoBehaviour MB
        {
            get
            { return RWAIData.ASimData.GetMB(); }
        }

        private static int NO_ABILITY
        {
            get { return 300; }
        }


        public static IEnumerator Ashenwalker(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> randomCards_ = AbilityLogic.GetRandomCards(this_, cards_, 2);

            foreach (IGameCard card_ in randomCards_)
            {
                IBattleFieldSection iSection_ = UserBattleFieldFunctions.GetSection(card_.Player.GetBattleField(), card_.MyAffiliation);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect, this_, this_, this_.Player, Card.Affiliation.None);
                    GameActions.HideCard(card_);

                }
                if (RWUtils.IsValid(iSection_, "3969 " + card_.MyAffiliation))
                {
                    GameActions.SetAbility(this_, card_, NO_ABILITY, false);
                    GameActions.SetDropZone(this_, card_, iSection_.ID, true, true);
                }
            }

            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }

                foreach (IGameCard card_ in cards_)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerEffect, card_);
                }


                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                foreach (IGameCard card_ in cards_)
                {
                    GameActions.ShowCard(card_);
                }
            }
            
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Nightwalker(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            List<IGameCard> randomCards_ = RWUtils.GetRandomCards(2, 0, cards_.Count - 1, cards_);

            for (int i = 0; i < randomCards_.Count; i++)
            {
                IGameCard dCard_ = randomCards_[i];

                IBattleFieldSection iSection_ = UserBattleFieldFunctions.GetSection(dCard_.Player.GetBattleField(), dCard_.MyAffiliation);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect, this_, this_, this_.Player, Card.Affiliation.None);
                    GameActions.HideCard(randomCards_[i]);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.9f);
                }
                if (RWUtils.IsValid(iSection_, "3969 " + dCard_.MyAffiliation))
                {
                    GameActions.SetAbility(this_, randomCards_[i], NO_ABILITY, false);
                    GameActions.SetDropZone(this_, randomCards_[i], iSection_.ID, true, true);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.9f);
                    }
                }
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerEffect, randomCards_[i]);
                }

                yield return CoroutinesYieldsCollection.GetForDuration(1f);

                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.ShowCard(randomCards_[i]);
                }
            }
            GameActions.EndTurn();

            yield break;
        }


        public static IEnumerator TombMummy(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            List<IGameCard> randomCards_ = RWUtils.GetRandomCards(2, 0, cards_.Count - 1, cards_);

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TombMummyEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.0f);

                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.HideCard(randomCards_[i]);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);

                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.ShowCard(randomCards_[i]);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator UndeadArmy(IGameCard this_)
        {
            IBattleFieldSection iSection_ = UserBattleFieldFunctions.GetSection(this_.Player.GetBattleField(), Card.Affiliation.Undead);

            if (iSection_ != null)
            {
                int amount_ = 6 - iSection_.Cards.Count;

                if (amount_ > 0)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UndeadArmy, null, null, this_.Player, Card.Affiliation.None);
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);

                    }

                    List<IGameCard> newCards_ = CreateCards(this_, 302, amount_, iSection_.ID, false, true, false, false, false);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                        newCards_.ForEach(dCard_ => GameActions.ShowCard(dCard_));
                    }
                    
                }
            }
            else
            {
                "1532Combat Power is Zero".ErrorWithContext(this_, null);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator GhostTouch(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GhostTouch, card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                }

                GameActions.SendToHand(card_);
            }

            GameActions.EndTurn();

            yield break;
        }
        public static IEnumerator Spiderlings(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Spiderlings, this_, null, UserObject.Owner.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);

                    for (int i = 0; i < 4; i++)
                    {
                        if (BNorm)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SpiderlingsWeb, null, null, this_.Player.Opponent());
                            yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                        }
                    }
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                List<Player> opponents_ = GameManager.Me.Players.FindAll(dPlayer_ => !dPlayer_.BGivenUp);

                int randomOpp_ = Utils.Rand.Range(0, opponents_.Count);

                GameActions.AddPowerPointsToOpponents(this_, 4, true, randomOpp_);
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Gain 3PP per influenced card
        /// </summary>
        /// <param name="this_"></param>
        public static IEnumerator TheGoldenHost(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Goblinim, this_, null, UserObject.Owner.None, Card.Affiliation.None);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            int powerPoints_ = Ability.GetAbilityInfluenceableCards(this_).Count * 3;

            if (powerPoints_ > 0)
            {
                GameActions.AddPowerPointsToCard(this_, this_, powerPoints_, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator ElementalSpirits(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_).FindAll(dCard_=> dCard_.MyAffiliation != Card.Affiliation.None);
            List<IGameCard> forInfluenceCards_ = new List<IGameCard>();

            IGameCard cardToInfluence_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (cardToInfluence_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ElementalSpiritsEffect, cardToInfluence_, null, UserObject.Owner.None, Card.Affiliation.None);
                    GameActions.SetFlippedCard(cardToInfluence_, false);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                }
                forInfluenceCards_.Add(cardToInfluence_);
                influenceableCards_.Remove(cardToInfluence_);

                GameActions.SendToMiddle(forInfluenceCards_);
            }

            GameActions.AddPowerPointsToCard(this_, this_, 10, true);
            GameActions.EndTurn();


            yield break;
        }

        public static IEnumerator Typhus(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            List<IGameCard> randomCards_ = RWUtils.GetRandomCards(4, 0, cards_.Count - 1, cards_);

            List<IGameCard> forInfluenceCards_ = new List<IGameCard>();
            List<IGameCard> forDestructionCards_ = new List<IGameCard>();

            int iPowerPoints_ = 10;
            for (int i = 0; i < randomCards_.Count; i++)
            {
                IGameCard dRandomCard_ = randomCards_[i];

                if ((GameCardFunctions.BCanBeDestroyed(dRandomCard_) && dRandomCard_.PowerPoints > iPowerPoints_))
                {
                    forDestructionCards_.Add(dRandomCard_);
                }
                else
                {
                    if (dRandomCard_.MyAffiliation == Card.Affiliation.None)
                    {
                        continue;
                    }
                    forInfluenceCards_.Add(dRandomCard_);
                }
            }

            //If only one destroyable card was found nice sized to cause a destruction, and none was found for influence, get a single random card.
            if (forInfluenceCards_.Count == 0 && forDestructionCards_.Count == 1)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_, null, false);

                if (card_ != null)
                {
                    IGameCard dRandomCard = card_;

                    if (dRandomCard.MyAffiliation != Card.Affiliation.None)
                    {
                        forInfluenceCards_.Add(dRandomCard);
                    }
                }
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Typhus, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);

                foreach (IGameCard dCard_ in forInfluenceCards_)
                {
                    GameActions.SetFlippedCard(dCard_, false);
                }
                
                foreach (IGameCard dCard_ in forDestructionCards_)
                {
                    GameActions.HideCard(dCard_);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            GameActions.SendToMiddle(forInfluenceCards_);
            GameActions.AddPowerPointsToCard(this_, this_, iPowerPoints_ - forDestructionCards_.Count, true);
            foreach (IGameCard dCard_ in forDestructionCards_)
            {
                GameActions.DestroyCard(this_, dCard_, true);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                foreach (IGameCard dCard_ in forDestructionCards_)
                {
                    GameActions.ShowCard(dCard_);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Gain 1PP for each influenced card.
        /// </summary>
        /// <param name="this_"></param>
        public static IEnumerator WaveOfMight(IGameCard this_)
        {
            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaveofMight, null, null, UserObject.Owner.None, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
                }
            }
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            foreach (IGameCard dCard_ in cards_)
            {
                GameActions.AddPowerPointsToCard(this_, dCard_, 1, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator PowerLust(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PowerLust, null, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
            }
            bool shownWhisper = false;
            for (int i = 0; i < GameManager.Me.Players.Count; i++)
            {
                Player player = GameManager.Me.Players[i];
                if (player.BGivenUp)
                {
                    continue;
                }

                int powerPoints_ = 0;
                bool bHasControl = false;
                bool bHuracan = false;

                foreach (IGameCard dCard_ in player.GetBoard().Cards)
                {
                    powerPoints_ += dCard_.PowerPoints;
                    bHasControl = bHasControl || dCard_.MyAffiliation == this_.MyAffiliation;
                    bHuracan = bHuracan || UserObjectFunctions.IsMB(dCard_, "53Whisper 1");
                    
                }

                if (bHasControl)
                {
                    if (BNorm && !shownWhisper && !bHuracan)
                    {
                        shownWhisper = true;
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Whisper, null, null, UserObject.Owner.None, Card.Affiliation.None);
                        yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
                    }
                    continue;
                }

                List<IGameCard> cardsToSacrifice_ = Ability.GetAbilityInfluenceableCards(this_, player);
                int iCardsToSacrifice_ = Mathf.CeilToInt(powerPoints_ / 3f);

                for (int j = 0; j < iCardsToSacrifice_; j++)
                {
                    if (cardsToSacrifice_.Count == 0)
                    {
                        break;
                    }

                    IGameCard dCardToSacrifice_ = AbilityLogic.GetRandomCard(this_, cardsToSacrifice_, null, false);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Symbiosis(IGameCard this_)
        {
            bool bCard_ = false;
            bool bFound_ = false;

            IGameCard cardToDestroy_ = null;

            for (int i = 0; i < TurnOrderController.Instance.Players.Count; i++)
            {
                Player player = TurnOrderController.Instance.Players[i];
                if (player == GameManager.Me || player.SimulatedPlayer == this_.Player)
                {
                    continue;
                }
                foreach (IGameCard dCard in player.GetBoard().Cards)
                {
                    if (dCard == this_)
                    {
                        bCard_ = true;
                    }
                    if (dCard.MyAffiliation != Card.Affiliation.None && dCard.MyAffiliation != Card.Affiliation.Heroes)
                    {
                        bFound_ = true;
                        cardToDestroy_ = dCard;
                    }

                    if (bCard_ && bFound_)
                    {
                        break;
                    }
                }

                if (bCard_ && bFound_)
                {
                    break;
                }
            }

            if (bCard_ && bFound_)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Symbiosis);

                    yield return CoroutinesYieldsCollection.GetForDuration(1.4f);
                }
                GraveyardCorout(this_, cardToDestroy_, this_);

                GameActions.SendToGraveyard(this_, cardToDestroy_, true);
            }
            

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator BackToTheRoots(IGameCard this_)
        {
            IGameCard cardToSacrifice_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);

            if (cardToSacrifice_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BackToTheRootsEffect, cardToSacrifice_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2.03f);
                    GameActions.AddPowerPointsToCard(this_, this_, cardToSacrifice_.PowerPoints, true);
                }

            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Coercion(IGameCard this_)
        {
            UserObject.Owner opponent_ = OwnerTools.GetOpponent(this_.Player);

            if (OwnerTools.GetBPassed(opponent_) ||

                !UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(opponent_)))
            {
                GameActions.EndTurn();
                yield break;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Coercion, null, null, this_.Player, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
                }
            }
            GameActions.ForceExtraTurns(this_, opponent_, 1);
            GameActions.SetNextTurnsAsUnPassable(this_, opponent_, 1);

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Charm(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
            }

            Player opponent_ = this_.Player.Opponent();

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_, opponent_).FindAll(dCard_ => !dCard_.BPlayerFrontLine);
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, cards_);

            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Charm, randomCard_);
                    yield return CoroutinesYieldsCollection.GetForDuration(8f);
                }
                GameActions.MoveFormation(this_, randomCard_);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator TheTriumvirate(IGameCard this_)
        {
            List<IGameCard> cards_ = ActivateMyBattleFormation(this_, false, 182, 183, 184);

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player);
                
                foreach (IGameCard dCard_ in cards_)
                {
                    GameActions.HideCard(dCard_);
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                }

                foreach (IGameCard dCard_ in cards_)
                {
                    GameActions.ShowCard(dCard_);
                }
                if (BNorm)
                {
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("1997");
                }
                if (RWUtils.IsValid(this_.MyAbility, string.Empty) && RWUtils.IsValid(this_.MyAbility.BattleFormationDescriptions, string.Empty))
                {
                    this_.MyAbility.BattleFormationDescriptions.Add(string.Empty);
                }
            }

            yield break;
        }

        public static IEnumerator Huracan(IGameCard this_)
        {
            if (BNorm && UserObjectFunctions.IsMB(this_, "1"))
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

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Huracan, mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }
                }
            }
            TryClickSection(this_);

            yield break;
        }

        public static IEnumerator NaturalOrder_OwnerClickAbility(IGameCard card_, BattleFieldSection clicked_section_)
        {
            if (BNorm)
            {
                GameActions.EnableCardDissapearEffect(card_, false);
            }
            int amount_ = 6 - clicked_section_.Cards.Count;

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane, null, null, clicked_section_.Player, clicked_section_.MyAffiliation);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
                }
                GameActions.EnableCardDissapearEffect(card_, true);

            }

            List<IGameCard> newCards_ = CreateCards(card_, 180, amount_, clicked_section_.ID, false, true, false, false, false);

            if (BNorm)
            {
                RWDebug.GameStory(card_, newCards_, "Natural Order spawns " + amount_);
                if (BNorm)
                {
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2068");
                }
            }

            newCards_.ForEach(dCard_ => GameActions.SetAbility(card_, dCard_, NO_ABILITY, false));

            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                newCards_.ForEach(dCard_ => GameActions.ShowCard(dCard_));
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator KingChopa(IGameCard this_)
        {
            IGameCard cardToCopy_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);

            if (cardToCopy_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KingChopaRandomReturn, cardToCopy_, null, this_.Player, Card.Affiliation.None);
                    cardToCopy_.PowerPoints = -5;
                    GameActions.AddPowerPointsToCard(cardToCopy_.AliveCardRef, this_, cardToCopy_.PowerPoints, false);

                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    cardToCopy_.PowerPoints = -13;
                    GameActions.AddPowerPointsToCard(cardToCopy_.AliveCardRef, this_, cardToCopy_.PowerPoints, false);

                    yield return CoroutinesYieldsCollection.GetForDuration(1.4f);
                    cardToCopy_.PowerPoints = -43;
                    GameActions.AddPowerPointsToCard(cardToCopy_.AliveCardRef, this_, cardToCopy_.PowerPoints, false);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                    cardToCopy_.PowerPoints = -133;
                    GameActions.AddPowerPointsToCard(cardToCopy_.AliveCardRef, this_, cardToCopy_.PowerPoints, false);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                    cardToCopy_.PowerPoints = -333;
                    GameActions.AddPowerPointsToCard(cardToCopy_.AliveCardRef, this_, cardToCopy_.PowerPoints, false);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                    cardToCopy_.PowerPoints = -777;
                    GameActions.AddPowerPointsToCard(cardToCopy_.AliveCardRef, this_, cardToCopy_.PowerPoints, false);

                }

                GameActions.SendToHand(cardToCopy_.AliveCardRef);
                RWDebug.GameStory(this_, null, "King Chopa returns owner's " + cardToCopy_.Name + " to hand");
                if (BNorm)
                {
                    ZalteNiaLog.StoryWrite(this_.Player, "There was a burning swirl surrounding your cards in hand. King Chopa randomly selects from any friendly card on the board and burns it to a crisp, destroying its power with its heat.");
                    yield return null;

                    ZalteNiaLog.StoryWrite(this_.GetOpponentPlayer(false), "King Chopa returns one of your cards to your hand and destroys its PP. That card is: " + cardToCopy_.Name);
                    yield return null;

                }
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator AuraOfPower(IGameCard this_)
        {
            Player opponent_ = this_.Player.Opponent();
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> matchingCardsInBF_ = new List<IGameCard>();
            for (int i = cards_.Count - 1; i >= 0; i--)
            {
                IGameCard dCard_ = cards_[i];

                if (dCard_.AliveCardRefRandom != null)
                {
                    if (dCard_.AliveCardRefRandom.GetBattleFieldSection() != null)
                    {
                        matchingCardsInBF_.Add(dCard_);
                        cards_.Remove(dCard_);
                        continue;
                    }

                    if (dCard_.AliveCardRefRandom.GetDropZone().Affiliation != Card.Affiliation.None)
                    {
                        matchingCardsInBF_.Add(dCard_);
                    }
                }
            }

            for (int i = 0; i < 8; i++)
            {
                IGameCard cardToSacrifice_ = null;


                if (matchingCardsInBF_.Count == 0)
                {
                    break;
                }
                cardToSacrifice_ = AbilityLogic.GetRandomCard(this_, matchingCardsInBF_);
                if (cardToSacrifice_ == null)
                {
                    break;
                }

                matchingCardsInBF_.Remove(cardToSacrifice_);
                if (cardToSacrifice_.GetPlayer() == this_.Player)
                {
                    continue;
                }

                if (cardToSacrifice_.MyAffiliation == Card.Affiliation.EdgewaldElves && opponent_.GetBoard().CannotHaveCardsOtherThanRelocationPlayed())
                {
                    cards_.AddWhereUnique(cardToSacrifice_);
                    continue;
                }
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AuraofPower, cardToSacrifice_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                }


                int cardPowerPoints_ = GameCardFunctions.GetPowerPoints(cardToSacrifice_);

                GameActions.AddPowerPointsToCard(this_, cardToSacrifice_, -cardPowerPoints_, true);

                GameActions.AddPowerPointsToCard(this_, this_, cardPowerPoints_, true);

                break;
            }

            if (cards_.Count > 0)
            {
                IGameCard cardToSacrifice_ = AbilityLogic.GetRandomCard(this_, matchingCardsInBF_);

                if (cardToSacrifice_ != null)
                {
                    if (cardToSacrifice_.GetPlayer() != this_.Player)
                    {
                        if (BNorm)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AuraofPower, cardToSacrifice_);
                            yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                        }

                        int cardPowerPoints_ = GameCardFunctions.GetPowerPoints(cardToSacrifice_);

                        GameActions.AddPowerPointsToCard(this_, cardToSacrifice_, -cardPowerPoints_, true);

                        GameActions.AddPowerPointsToCard(this_, this_, cardPowerPoints_, true);
                    }
                }

            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator TheMazeKeeper(IGameCard this_)
        {
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);

            int iPP_;
            if (randomCard_ != null)
            {
                iPP_ = randomCard_.PowerPoints;
                if (iPP_ < 5)
                {
                    iPP_ = 4;
                }
            }
            else
            {
                iPP_ = 4;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheMazeKeeperEffect, null, null, this_.Player);
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                GameActions.AddPowerPointsToCard(this_, this_, iPP_, true);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            else
            {
                GameActions.AddPowerPointsToCard(this_, this_, iPP_, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator RoarOfNature(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];
                GameActions.SendToHand(dCard_, true, DeathReason.Discarded);
            }
            RWDebug.GameStory(this_, cards_, "Roar of Nature bounces cards");

            if (BNorm)
            {
                for (int i = 0; i < cards_.Count; i++)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RoarofNature, cards_[i], null, UserObject.Owner.None, Card.Affiliation.None);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(3.2f);

            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator ReleaseTheKraken(IGameCard this_)
        {
            int powerPointsToAdd_ = 0;
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            powerPointsToAdd_ = cards_.Count * 2;

            if (BNorm && UserObjectFunctions.IsMB(this_, "2180"))
            {
                GameCard mbThis_ = (GameCard)this_;
                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KrakenEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    }
                }
            }
            if (powerPointsToAdd_ > 0)
            {
                GameActions.AddPowerPointsToCard(this_, this_, powerPointsToAdd_, true);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator SandRaider(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
            }
            GameActions.AddToHistoryForAbilityActivation(this_);

            GameActions.AddPassiveInfluenceManipulationType(this_, this_, AbilityPassive.PassiveInfluenceManipulationType.SandRaider, true);
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Wisp(IGameCard this_)
        {
            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Wisp01, this_, null, UserObject.Owner.None, Card.Affiliation.None);

            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Wisp02, this_, null, UserObject.Owner.None, Card.Affiliation.None);
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator WaterElemental(IGameCard this_)
        {
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);
            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaterElementalEffect, randomCard_, null, UserObject.Owner.None, Card.Affiliation.None);

                }
                GameActions.AddPowerPointsToCard(this_, randomCard_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(randomCard_) + 1, true);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator StormPower(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    GameActions.SetFlippedCard(card_, false);
                }

                GameActions.SendToMiddle(new List<IGameCard> { card_ });
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
                GameActions.DestroyCard(this_, card_, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator AnimatedVines(IGameCard this_)
        {
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);
            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DruidEffect, randomCard_);
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }
                GameActions.AddPowerPointsToCard(this_, randomCard_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(randomCard_) + 1, true);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator DiscipleOfBurarum(IGameCard this_)
        {
            List< IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
            }

            if (BNorm)
            {
                for (int i = 0; i < cards_.Count; i++)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect, cards_[i], null, UserObject.Owner.None, Card.Affiliation.None);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

            }
            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];

                GameActions.AddPowerPointsToCard(this_, dCard_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_), true);
            }
            if (BNorm)
            {

                yield return CoroutinesYieldsCollection.GetForDuration(1f);

            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator BaeronTheEarthbreaker(IGameCard this_)
        {
            if (BNorm)
            {
                GameCard mbThis_ = (GameCard)this_;

                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TaurenWarrior, null, null, UserObject.Owner.None, Card.Affiliation.None);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.08f, 0.08f, 0.1f, 0.005f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.08f, 0.2f, 0.1f, 0.005f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.08f, 0.2f, 0.1f, 0.005f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);
                    GameActions.ShowCard(mbThis_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CardSmashEffect, mbThis_, null, UserObject.Owner.None, Card.Affiliation.None);
                    GameActions.ShakeBoard(0.5f, 0.5f, 0.1f, 0.01f, 0.1f, 1f);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Rhinomer(IGameCard this_)
        {
            List<IGameCard> cards_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me).FindAll(x => x.RWEquals(this_) == false);
            if (cards_.Count > 8)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RhinomerStronger, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }

                GameActions.AddPowerPointsToCard(this_, this_, 9, true);
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RhinomerNormal, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }
                GameActions.AddPowerPointsToCard(this_, this_, 4, true);

            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator LoneBear(IGameCard this_)
        {
            List<IGameCard> cards_ = this_.Player.GetBattleField().OnlyCards;
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LoneBearEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }

            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];
                if (dCard_.RWEquals(this_))
                {
                    continue;
                }
                GameActions.AddPowerPointsToCard(this_, dCard_, -999, true);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Frenzy(IGameCard this_)
        {
            if(BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);

            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FrenzyEffect, randomCard_, null, UserObject.Owner.None, Card.Affiliation.None);

                }
                GameActions.ForceRandomMove(this_, randomCard_);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator WanderingSwordmaster(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            IGameCard cardToInfluence_ = null;

            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_, null);
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                cardToInfluence_ = randomCard_;
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WanderingSwordmaster, cardToInfluence_);
                    GameActions.SetFlippedCard(randomCard_, false);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                }
                GameActions.SendToMiddle(new List<IGameCard> { randomCard_ });
            }

            
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator AmazonWarrior(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

                IGameCard randomCard1_ = Utils.GetRandom(influenceableCards_);
                IGameCard randomCard2_ = Utils.GetRandom(influenceableCards_);

                IGameCard forInfluenceCard_ = null;
                IGameCard forRelocationCard_ = null;

                if (randomCard1_ != null)
                {
                    if (randomCard1_.AliveCardRefRandom == null || randomCard1_.AliveCardRefRandom.GetBHasAbility())
                    {
                        forInfluenceCard_ = randomCard1_;

                        if (randomCard2_ != null)
                        {
                            forRelocationCard_ = randomCard2_;
                        }
                    }
                    else
                    {
                        forRelocationCard_ = randomCard1_;
                        if (randomCard2_ != null)
                        {
                            forInfluenceCard_ = randomCard2_;
                        }
                    }
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.34f);

                    if (forInfluenceCard_ != null)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AmazonWarriorEffect, forInfluenceCard_);
                        GameActions.SetFlippedCard(forInfluenceCard_, false);
                        yield return CoroutinesYieldsCollection.GetForDuration(1.4f);
                    }

                    if (forRelocationCard_ != null)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GreaterWarlockEffect, forRelocationCard_);
                    }
                    yield return CoroutinesYieldsCollection.GetForDuration(1.1f);

                }

                if (forInfluenceCard_ != null)
                {
                    GameActions.SendToMiddle(new List<IGameCard> { forInfluenceCard_ });
                }
                if (forRelocationCard_ != null)
                {
                    GameActions.MoveFormation(this_, forRelocationCard_);
                }
                GameActions.EndTurn();

                yield break;
            }


        public static IEnumerator Spellslinger(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SpellSlinger, randomCard_);
                    GameActions.SetFlippedCard(randomCard_, false);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                }
                randomCard_.Affiliation = Card.Affiliation.SpellSlinger;
                GameActions.SendToMiddle(new List<IGameCard> { randomCard_});
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Guardian(IGameCard this_)
        {
            Player opponent_ = this_.Player.Opponent();
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);
            GameActions.GetOpponentPlayer(this_).CurrentOpponent.myRelatedPowerPoints = 3;
            List<IGameCard> forInfluenceCards_ = new List<IGameCard>();
            List<IGameCard> forDestroysCards_ = new List<IGameCard>();

            if (randomCard_ != null)
            {
                IGameCard dRandomCard = randomCard_;

                if ((GameCardFunctions.BCanBeDestroyed(dRandomCard) && dRandomCard.PowerPoints > 3))
                {
                    forDestroysCards_.Add(dRandomCard);
                    influenceableCards_.Remove(dRandomCard);
                }
                else
                {
                    forInfluenceCards_.Add(dRandomCard);
                    influenceableCards_.Remove(dRandomCard);
                }
            }

            randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                IGameCard dRandomCard = randomCard_;

                if ((GameCardFunctions.BCanBeDestroyed(dRandomCard) && dRandomCard.PowerPoints > 3))
                {
                    forDestroysCards_.Add(dRandomCard);
                    influenceableCards_.Remove(dRandomCard);
                }
                else
                {
                    forInfluenceCards_.Add(dRandomCard);
                    influenceableCards_.Remove(dRandomCard);
                }
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GuardianEffect, null, null, this_.Player, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(0.8f);

                foreach (IGameCard dCard_ in forInfluenceCards_)
                {
                    
                    GameActions.SetFlippedCard(dCard_, false);
                }
                foreach (IGameCard dCard_ in forDestroysCards_)
                {
                    GameActions.HideCard(dCard_);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(1.1f);
            }

            GameActions.SendToMiddle(forInfluenceCards_);

            GameActions.AddPowerPointsToOpponents(this_, 3, true, opponent_.ID);
            foreach (IGameCard dCard_ in forDestroysCards_)
            {
                GameActions.DestroyCard(this_, dCard_, true);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                foreach (IGameCard dCard_ in forDestroysCards_)
                {
                    GameActions.ShowCard(dCard_);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Squire(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                GameActions.AddAbilityNoActivationHistoryAppend(this_, influenceableCards_[i], Utils.GameManager.Abilities.GetAbilityWhereAbilityID(80));
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Timberlord(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Timberlord);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }

            Player opponent_ = this_.Player.Opponent();

            int amount_ = opponent_.Automatons.Count;

            int iPowerPoints = 5 + (39 * amount_);

            GameActions.AddPowerPointsToCard(this_, this_, iPowerPoints, true);

            RWUtils.LogReport("Power Gained: " + iPowerPoints + " from " + amount_ + " Automatons");
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator StoneSlinger(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = GameManagerFunctions.GetCardsOnBoard(GameManager.Me);
            IGameCard randomCard_ = Utils.GetRandom(influenceableCards_);

            for (int i = 0; i < 4; i++)
            {
                if (randomCard_ != null)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.StonesliingersCoffin);
                        if (randomCard_.PowerPoints == 0)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.StoneslingersMummy);
                        }
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                    }

                    GameActions.AddPowerPointsToCard(this_, randomCard_, -1, true);
                }
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(2f);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Pathfinder(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Atromantic, null, null, UserObject.Owner.None, Card.Affiliation.None);

                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AtromanticGrave, influenceableCards_[i]);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                GameActions.AddPowerPointsToCard(this_, influenceableCards_[i], -1, true);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            GameActions.EndTurn();

            yield break;
        }


        public static IEnumerator Pegasus(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                IGameCard dCard_ = influenceableCards_[i];

                GameActions.ForceRandomMove(this_, dCard_);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Conflagration(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ConflagrationEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);

                yield return CoroutinesYieldsCollection.GetForDuration(2f);
            }

            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                IGameCard dCard_ = influenceableCards_[i];

                if (dCard_.AliveCardRef.BMarked)
                {
                    GameActions.DestroyCard(this_, dCard_, false);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator SkinChanger(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            influenceableCards_ = influenceableCards_.FindAll(x => x.PowerPoints < 0);

            if (influenceableCards_.Count > 0)
            {
                IGameCard dRandomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

                if (dRandomCard_ != null)
                {

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SkinChanger, dRandomCard_);
                        dRandomCard_.PowerPoints = 3;
                        GameActions.AddPowerPointsToCard(dRandomCard_, this_, dRandomCard_.PowerPoints, false);

                        yield return CoroutinesYieldsCollection.GetForDuration(3f);
                    }
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator WereWolf(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            IGameCard cardToHide_ = null;

            if (influenceableCards_.Count > 0)
            {
                IGameCard dRandomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);
                
                if (dRandomCard_ != null)
                {
                    int iPowerPoints_ = GameCardFunctions.GetPowerPoints(dRandomCard_);

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Werewolf, this_);
                        if (iPowerPoints_ >= 0)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WerewolfHowl, dRandomCard_);
                        }
                        else
                        {
                            cardToHide_ = dRandomCard_;
                            GameActions.HideCard(cardToHide_);
                        }
                        GameActions.RemoveDestroyFromInfluenceFlag(this_);

                        if (cardToHide_ != null)
                        {
                            GameActions.ShowCard(cardToHide_);
                        }

                        yield return CoroutinesYieldsCollection.GetForDuration(1.43f);

                    }

                    GameActions.AddPowerPointsToCard(this_, this_, iPowerPoints_, true);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator BloodElf(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                IGameCard dRandomCard = randomCard_;
                int iPowerPoints_ = GameCardFunctions.GetPowerPoints(dRandomCard);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BloodElf);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BloodElfSecrifice, dRandomCard);

                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);

                }
                GameActions.AddPowerPointsToCard(this_, this_, iPowerPoints_, true);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator PrismaticWyrm(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> cards_ = new List<IGameCard>();

            foreach (UserObject.Owner iPlayer_ in RWUtils.GetPlayers())
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, iCard_ => iCard_.Player == iPlayer_);
                if (card_ != null)
                {
                    cards_.Add(card_);
                }
            }

            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect, null, null, UserObject.Owner.None, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }

            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];

                if (BNorm)
                {
                    dCard_ = RWUtils.GetOrCreateMB(dCard_);

                    cards_[i] = dCard_;

                    GameActions.SetFlippedCard(dCard_, false);
                }

                GameActions.SendToMiddle(dCard_, true, dCard_.Player);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
            }

            List<IGameCard> strongestCards_ = RWUtils.GetStrongestCards(cards_);

            bool bPowerPointsAdded_ = false;
            if (strongestCards_.Count == 1)
            {
                IGameCard dStrongestCard_ = strongestCards_[0];

                if (dStrongestCard_.Player == this_.Player)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmStronger, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    GameActions.AddPowerPointsToCard(this_, this_, dStrongestCard_.PowerPoints, false);
                    bPowerPointsAdded_ = dStrongestCard_.PowerPoints > 0;
                }
                else
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmNormal, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    }
                }
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmNormal, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                }
            }

            if (BNorm)
            {
                for (int i = 0; i < cards_.Count; i++)
                {
                    RWUtils.Do(RWUtils.Cast<GameCard>(cards_[i], "2468"), x => x.PlayFromMyMiddleGridToMyDeckAnimation());
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }

            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];

                if (RWUtils.IsNull(dCard_, "2478"))
                {
                    continue;
                }
                GameActions.SetDropZone(this_, dCard_, dCard_.Player.GetDeck().ID, false, true, false, true);
            }

            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
                if (bPowerPointsAdded_)
                {
                    GameActions.RefreshVisualEffects(this_);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator ElderBear(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (influenceableCards_.Count > 0)
            {
                IGameCard dRandomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

                GameActions.SendToGraveyard(this_, dRandomCard_, true, DeathReason.Discarded);
                if (BNorm)
                {
                    yield return RWUtils.WaitWhile(10f, "AD2520", () => dRandomCard_.CurrentDropZone != dRandomCard_.Player.GetGraveyard());
                }
                if (GameCardFunctions.GetPowerPoints(dRandomCard_) > 0)
                {
                    GameActions.AddPowerPointsToCard(this_, this_, GameCardFunctions.GetPowerPoints(dRandomCard_), true);
                }

                GameActions.SetAbility(this_, this_, dRandomCard_.MyAbility.ID, true);

                if (dRandomCard_.GetBHasAbility())
                {
                    GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
                }
                else
                {
                    GameActions.EndTurn();

                    yield break;
                }
            }
            else
            {

                GameActions.EndTurn();

                yield break;
            }

        }

        public static IEnumerator EmeraldViper(IGameCard this_)
        {
            if (BNorm)
            {
                yield return MB.StartCoroutine(ChangeAffiliation(this_));
            }
            else
            {
                RWUtils.RunSimCoroutine(ChangeAffiliation(this_));
            }
        }

        public static IEnumerator SianitNightkeeper(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                IGameCard dCard_ = influenceableCards_[i];
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect, dCard_);
                }
                GameActions.AddPowerPointsToCard(this_, dCard_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_), true);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator VoodooMagic(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VoodooMagicTintin, this_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VoodooMagic, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.85f);
            }
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                GameActions.AddPowerPointsToCard(this_, randomCard_, Mathf.CeilToInt(GameCardFunctions.GetPowerPoints(randomCard_) * 2f), true);
            }
            GameActions.EndTurn();

            yield break;
        }

    }

    public struct OwnerCardSectionTuple
    {
        public IGameCard card;
        public IBattleFieldSection section;

        public OwnerCardSectionTuple(IGameCard card, IBattleFieldSection section)
        {
            this.card = card;
            this.section = section;
        }
    }
}
