/*
 * Static coroutine handlers for card abilities, each called with the activating card and a start
 * delay. Most follow one path: when BNorm is true, wait for the delay and play visuals; then read
 * the cards the ability can affect, change game state through GameActions, and call EndTurn. The
 * state changes sit outside the BNorm blocks, so they run whether or not BNorm is set, while the
 * timed waits and effects run only when it is. Some handlers hand control to
 * Try_ClickAbilityRoutine or Try_ClickOnBattleFieldRoutine so a target can be picked, register
 * delegate objects that react to later events, or forward to PassiveDelegates, ElderSister or
 * ActivateMyBattleFormation. The last method groups cards by battlefield section before running a
 * per-section routine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Debug = RWDebug;

namespace Game {
	public partial class Ability {
		public static class Delegates {
			/// <summary>
			/// Plays a random influenceable card, but only while the owner's deck is not empty. The
			/// played path ends with yield break, so this coroutine calls EndTurn only on the two
			/// paths that show NoCardsLeftEffect.
			/// </summary>
			public static IEnumerator DirtyTrick(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				// An empty deck sends control straight to the no-cards effect, even when
				// influenceable cards exist.
				if (OwnerTools.GetDeck(this_.Player).Cards.Count != 0) {
					List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
					// A null result is treated the same as having no card: the no-cards effect is
					// shown and the turn ends.
					IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
					if (card_ != null) {
						if (BNorm) {
							// The card is converted with GetAsMB so it can be cast to GameCard for
							// the match history and the show-before-go display. The 2 second wait
							// keeps it on screen before it is played.
							card_ = card_.GetAsMB();
							GameCard mbThis_ = (GameCard) this_;
							GameCard mbCard_ = (GameCard) card_;
							GameActions.AddPlayedSpellFromDeckToMatchHistory(mbThis_, mbCard_);
							GameActions.SendToShowBeforeGo(mbCard_);
							yield return CoroutinesYieldsCollection.GetForDuration(2f);
						}
						
						// This call differs from the one in StreetCharlatan only in the fifth
						// argument, which is true here and false there.
						GameCardFunctions.PlayCardImplement(card_, false, -4, false, true, 0f, true);
						yield break;
					} else if (BNorm) {
						yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, 
							this_.Player, Card.Affiliation.None);
					}
				} else if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, 
						this_.Player, Card.Affiliation.None);
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Records the activation, then registers a global delegate object on this card for
			/// OnAbilityActivated. The trap's later effect comes from that registered object. The
			/// history entry is written before the delay here, and after it in Spyglass.
			/// </summary>
			public static IEnumerator SpellTrap(IGameCard this_, float delayBeforeActivation) {
				GameActions.AddToHistoryForAbilityActivation(this_);
				
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.IllusionistEffect, (GameCard) this_, 
						null, UserObject.Owner.None, Card.Affiliation.None);
				}
				
				// Registration happens whether or not BNorm is set, so the trap is armed even when
				// no visuals play. The value 999 matches the Spyglass and TheRoyalBall
				// registrations.
				GameActions.RegisterGlobalDelegateObject(false, this_, this_, 
					Ability.RegisteredDelegateObject.DelegateName.SpellTrap, 
					Ability.RegisteredDelegateObject.Type.OnAbilityActivated, 
					999);
				
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(2f);
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Same pattern as SpellTrap, but the delegate object fires on OnDrawingCardFromDeck
			/// and no visual effect or extra wait is used.
			/// </summary>
			public static IEnumerator Spyglass(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				GameActions.AddToHistoryForAbilityActivation(this_);
				
				GameActions.RegisterGlobalDelegateObject(false, this_, this_, 
					Ability.RegisteredDelegateObject.DelegateName.Spyglass, 
					Ability.RegisteredDelegateObject.Type.OnDrawingCardFromDeck, 
					999);
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Starts the click routine as a separate coroutine and returns right away. EndTurn is
			/// not called in this method.
			/// </summary>
			public static IEnumerator Iceshard(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// Each influenceable card loses 2 power points. With an empty list, nothing changes
			/// and the turn ends.
			/// </summary>
			public static IEnumerator Disease(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				foreach (IGameCard iCard_ in cards_) {
					GameActions.AddPowerPointsToCard(this_, iCard_, -2);
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// The phoenix effect uses this card as both source and target. The round delegate
			/// object is registered for OnRoundBegin with the value 1, unlike the 999 used by the
			/// global registrations.
			/// </summary>
			public static IEnumerator AshToAshes(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PheonixCardEffect, (GameCard) this_, 
						(GameCard) this_, this_.Player, Card.Affiliation.None);
				}
				
				GameActions.AddToHistoryForAbilityActivation(this_);
				
				GameActions.RegisterRoundDelegateObject(false, this_, this_, 
					Ability.RegisteredDelegateObject.DelegateName.AshToAshes, 
					Ability.RegisteredDelegateObject.Type.OnRoundBegin, 
					1);
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// All of the effect is in Handle_Vigilance, which is called with true. This method
			/// does not call EndTurn.
			/// </summary>
			public static IEnumerator Vigilance(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				PassiveDelegates.Handle_Vigilance(this_, true);
			}
			
			/// <summary>
			/// The influenceable list only acts as a gate: if it has at least one card, this card
			/// becomes immune and gains 5 power. The listed cards are left unchanged.
			/// </summary>
			public static IEnumerator BaneOfMagic(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				if (cards_.Count > 0) {
					GameActions.SetImmuned(this_, this_, true);
					GameActions.AddPowerPointsToCard(this_, this_, 5);
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Moves every influenceable card into the hand of that card's own player, which may
			/// not be this card's player.
			/// </summary>
			public static IEnumerator Bookworm(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				for (int i_ = 0; i_ < cards_.Count; i_++) {
					IGameCard iCard_ = cards_[i_];

					if (BNorm) {
						iCard_ = iCard_.GetAsMB();
						// A spell headed for a full hand is shown first, with a 1.5 second pause.
						// SetDropZone below is still called for it, so the full hand is handled
						// there.
						if (GameCardFunctions.GetIsSpell(iCard_) && DropZoneFunctions.GetIsFull(OwnerTools.GetHand(iCard_.Player))) {
							GameActions.SendToShowBeforeGo((GameCard) iCard_);
							yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
						}
					}

					GameActions.SetDropZone(this_, iCard_, OwnerTools.GetHand(iCard_.Player).ID);
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// This card gains the amount GetPowerPointsWithActiveGainOnly returns for it. For
			/// example, a return of 3 gives +3. This happens only if at least one influenceable
			/// card exists.
			/// </summary>
			public static IEnumerator Brawler(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				if (cards_.Count > 0) {
					GameActions.AddPowerPointsToCard(this_, this_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(this_));
				}
				
				GameActions.EndTurn();
			}
			
			public static IEnumerator Domination(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// The entrance animation runs only when BNorm and BShowEnteringVisualEffect are both
			/// true. The normal dust effect and sound are turned off, and the card stays hidden for
			/// the DragonWarrior effect. The waits add up to 0.8 + 0.6 + 3.4 = 4.8 seconds before
			/// the card is shown again.
			/// </summary>
			public static IEnumerator DragonMight(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					GameCard mbThis_ = (GameCard) this_;
					if (mbThis_.BShowEnteringVisualEffect) {
						GameActions.EnableDustEffect(mbThis_, false);
						GameActions.EnableDroppedOnBattleFieldSound(mbThis_, false);
						yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
						GameActions.HideCard(mbThis_);
						yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DragonWarrior, mbThis_, null,
							UserObject.Owner.None, Card.Affiliation.None);
						yield return CoroutinesYieldsCollection.GetForDuration(3.4f);
						GameActions.ShowCard(mbThis_);
					}
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				if (cards_.Count > 0) {
					IGameCard iCard_ = AbilityLogic.GetRandomCard(this_, cards_);
					// The section is taken from this card's player's battlefield, matching the
					// chosen card's affiliation, so the card ends up in the row matching its
					// affiliation on this player's side. A null section is only logged, and the
					// turn still ends.
					IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), iCard_.MyAffiliation);
					if (section_ == null) {
						UnityEngine.Debug.LogError("Ability.DragonMight: section_ is null!");
					} else {
						if (BNorm) {
							iCard_ = iCard_.GetAsMB();
							// The presentor is set before SetAbility and SetDropZone, so the
							// enlarged view can show the ability granted to the chosen card.
							GameActions.SetGrantedAbilityPresentorCardForEnlargedCard((GameCard) this_, iCard_.ID, true);
						}
						
						// The chosen card receives this card's ability and then moves to that
						// section.
						GameActions.SetAbility(this_, iCard_);
						GameActions.SetDropZone(this_, iCard_, section_.ID);
						
						if (BNorm) {
							GameActions.EnableCardDissapearEffect((GameCard) iCard_);
						}
					}
				} else if (BNorm) {
					// The no-cards path waits 1.8 seconds, longer than the 0.8 seconds in
					// DirtyTrick.
					yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null,
						this_.Player, Card.Affiliation.None);
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Asks AbilityLogic for 2 random influenceable cards and gives each one +3 power. The
			/// visual plays before the power change for each card. The closing 0.4 second wait runs
			/// even when nothing was affected.
			/// </summary>
			public static IEnumerator WeHaveArrived(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> influenceableCards_ = GetAbilityInfluenceableCards(this_);
				if (influenceableCards_.Count > 0) {
					List<IGameCard> iCards_ = AbilityLogic.GetRandomCards(this_, influenceableCards_, 2);
					foreach (IGameCard iCard_ in iCards_) {
						if (BNorm) {
							GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GoblinosaurusEffect, 
								(GameCard) iCard_, null, UserObject.Owner.None, Card.Affiliation.None);
						}
						
						GameActions.AddPowerPointsToCard(this_, iCard_, 3);
					}
				}
				
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
				}
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Absorption, CircleOfBinding and GiftOfSight differ only in the delegate name and
			/// trigger type passed to ElderSister. GiftOfSight triggers on OnDrawingCardFromDeck,
			/// the other two on OnAbilityActivated. None of them calls EndTurn here.
			/// </summary>
			public static IEnumerator Absorption(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				ElderSister(this_, Ability.RegisteredDelegateObject.DelegateName.Absorption, 
					Ability.RegisteredDelegateObject.Type.OnAbilityActivated);
			}
			
			public static IEnumerator CircleOfBinding(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				ElderSister(this_, Ability.RegisteredDelegateObject.DelegateName.CircleOfBinding, 
					Ability.RegisteredDelegateObject.Type.OnAbilityActivated);
			}
			
			public static IEnumerator GiftOfSight(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				ElderSister(this_, Ability.RegisteredDelegateObject.DelegateName.GiftOfSight, 
					Ability.RegisteredDelegateObject.Type.OnDrawingCardFromDeck);
			}
			
			/// <summary>
			/// Lets a card be picked from the opponent's graveyard, whose cards are passed to the
			/// click routine as candidates. The success callback exists only when BNorm is true.
			/// Without it, onSuccess_ stays null.
			/// </summary>
			public static IEnumerator Withering(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				Action onSuccess_ = null;
				if (BNorm) {
					// On success, every card in the opponent's graveyard is reset to State.Normal.
					// Then the graveyard opens if this card belongs to the local user; otherwise
					// the waiting-for-the-other-player message is shown.
					onSuccess_ = delegate() {
						// The foreach casts each graveyard entry to GameCard.
						foreach (GameCard gCard_ in OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards) {
							gCard_.SetState(GameCard.State.Normal);
						}
						
						if (UserObjectFunctions.GetIsMine(this_)) {
							OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(this_.Player)).OpenAndAffectHideButton();
						} else {
							WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(true);
						}
					};
				}
				
				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_,
					null, onSuccess_, OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards));
			}
			
			public static IEnumerator WaterNaga(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			public static IEnumerator ShadowReaper(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// The influenceable list only acts as a gate. The card actually moved is drawn at
			/// random from this player's deck into this player's hand, so both lists must be
			/// non-empty for anything to happen.
			/// </summary>
			public static IEnumerator WiseMonk(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> iCards_ = GetAbilityInfluenceableCards(this_);
				if (iCards_.Count > 0) {
					List<IGameCard> deckICards_ = OwnerTools.GetDeck(this_.Player).Cards;
					if (deckICards_.Count > 0) {
						IGameCard iCard_ = AbilityLogic.GetRandomCard(this_, deckICards_);
						if (BNorm) {
							iCard_ = iCard_.GetAsMB();
						}
						GameActions.SetDropZone(this_, iCard_, OwnerTools.GetHand(this_.Player).ID);
					}
				}
				
				GameActions.EndTurn();
			}
			
			public static IEnumerator AmatuarBurglar(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// Plays one random influenceable card. EndTurn is called only when there is no card.
			/// After PlayCardImplement, nothing more runs in this coroutine.
			/// </summary>
			public static IEnumerator StreetCharlatan(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				if (cards_.Count > 0) {
					IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
					if (BNorm) {
						GameCard mbThis_ = (GameCard) this_;
						card_ = card_.GetAsMB();
						GameCard mbCard_ = (GameCard) card_;
						// The last argument here is false, while DragonMight passes true to the
						// same call.
						GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(mbThis_, card_.ID, false);
						GameActions.SendToShowBeforeGo(mbCard_);
						yield return CoroutinesYieldsCollection.GetForDuration(2f);
					}
					
					GameCardFunctions.PlayCardImplement(card_, false, -4, false, false, 0f, true);
				} else {
					GameActions.EndTurn();
				}
			}
			
			/// <summary>
			/// Thief and Fireshot both call ActivateMyBattleFormation with true and an array that
			/// holds this card's ID twice.
			/// </summary>
			public static IEnumerator Thief(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
			}
			
			/// <summary>
			/// The bonus is based on a count: with 2 influenceable cards nothing happens, and with
			/// 3 or more this card gains 2 power once, not once per card.
			/// </summary>
			public static IEnumerator LieutenantLloyd(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				if (cards_.Count >= 3) {
					GameActions.AddPowerPointsToCard(this_, this_, 2);
				}
				
				GameActions.EndTurn();
			}
			
			public static IEnumerator Fireshot(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
			}
			
			public static IEnumerator Illusion(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// delayBeforeActivation is ignored here. The fixed waits of 0.6 and 1.6 seconds put
			/// the visual 2.2 seconds ahead of the +1 given to every influenceable card.
			/// </summary>
			public static IEnumerator Warmarch(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect);
					yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
				}
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				foreach (IGameCard iCard_ in cards_) {
					GameActions.AddPowerPointsToCard(this_, iCard_, 1);
				}
				GameActions.EndTurn();
			}
			
			public static IEnumerator WarMachine(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// Records the activation and adds the LousySlinger passive influence type to this
			/// card. The ability has no visuals and no delay after the start.
			/// </summary>
			public static IEnumerator LousySlinger(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				GameActions.AddToHistoryForAbilityActivation(this_);
				GameActions.AddPassiveInfluenceManipulationType(this_, AbilityPassive.PassiveInfluenceManipulationType.LousySlinger);
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Like Vigilance, the behaviour is in PassiveDelegates, and this method does not call
			/// EndTurn.
			/// </summary>
			public static IEnumerator Firesquad(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				PassiveDelegates.Handle_FireSquad(this_, true);
			}
			
			public static IEnumerator FeralMaster(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				PassiveDelegates.Handle_FeralMaster(this_, true);
			}
			
			/// <summary>
			/// The start delay is extended by 0.5 seconds. For example, a delay of 1 means the
			/// effect appears at 1.5 seconds and power changes at 3 seconds, each influenceable
			/// card then gaining 1.
			/// </summary>
			public static IEnumerator WaveOfPower(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation + 0.5f);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaveofMight);
					yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
				}
				List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
				foreach (IGameCard iCard_ in cards_) {
					GameActions.AddPowerPointsToCard(this_, iCard_, 1);
				}
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Same steps as Withering: the same candidates from the opponent's graveyard and the
			/// same success callback, built only when BNorm is true.
			/// </summary>
			public static IEnumerator CallTheDead(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				Action onSuccess_ = null;
				if (BNorm) {
					onSuccess_ = delegate() {
						foreach (GameCard gCard_ in OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards) {
							gCard_.SetState(GameCard.State.Normal);
						}
						
						if (UserObjectFunctions.GetIsMine(this_)) {
							OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(this_.Player)).OpenAndAffectHideButton();
						} else {
							WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(true);
						}
					};
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_,
					null, onSuccess_, OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards));
			}
			
			/// <summary>
			/// When BNorm is false, the whole effect is skipped and the turn ends. Otherwise a
			/// random card from this player's battlefield, not from the influenceable list, gains 2
			/// power. The onboarding status is updated even when the battlefield is empty.
			/// </summary>
			public static IEnumerator InnkeeperHeroTutorial(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					List<IGameCard> cards_ = OwnerTools.GetBattleField(this_.Player).GetCards();
					if (cards_.Count > 0) {
						IGameCard iCard_ = AbilityLogic.GetRandomCard(this_, cards_);
						if (iCard_.IsValid("6539")) {
							if (BNorm && GameCardFunctions.IsMB(iCard_, "6543")) {
								GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.InnkeeperEffect, (GameCard) iCard_);
								yield return CoroutinesYieldsCollection.GetForDuration(2f);
							}
							
							// The extra true argument separates this call from the three-argument
							// AddPowerPointsToCard calls in the other abilities.
							GameActions.AddPowerPointsToCard(this_, iCard_, 2, true);
						}
					}
					UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.Tutorial_PlayedInnkeeperAbility);
					
					if (BNorm) {
						yield return CoroutinesYieldsCollection.GetForDuration(2f);
					}
					GameActions.EndTurn();
				} else {
					GameActions.EndTurn();
				}
			}
			
			/// <summary>
			/// Ownership of one random influenceable card moves to this card's player.
			/// RefreshBattleFieldSection follows so the card is placed again for its new owner. The
			/// 3 second wait runs even when no card was taken.
			/// </summary>
			public static IEnumerator Bribery(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> iCards_ = GetAbilityInfluenceableCards(this_);
				if (iCards_.Count > 0) {
					IGameCard iCard_ = AbilityLogic.GetRandomCard(this_, iCards_);
					GameActions.SetOwner(this_, iCard_, this_.Player, true);
					GameActions.RefreshBattleFieldSection(iCard_, null);
				}
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(3f);
				}
				GameActions.EndTurn();
			}
			
			public static IEnumerator PoisenousArrow(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}

				MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
			}
			
			/// <summary>
			/// Runs in two stages. If influenceable cards exist, an exclamation effect is shown and
			/// the player picks a battlefield card to sacrifice. The success callback then takes up
			/// to three more cards. If there are none, the no-cards effect is shown and the turn
			/// ends.
			/// </summary>
			public static IEnumerator TheKingdomsMight(IGameCard this_, float delayBeforeActivation) {
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
				}
				
				List<IGameCard> iCards_ = GetAbilityInfluenceableCards(this_);
				if (iCards_.Count > 0) {
					GameObject errorVisualEffect_ = null;
					if (BNorm) {
						errorVisualEffect_ = GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RedExclamationFromTheRightEtc, null, null, UserObject.Owner.None, Card.Affiliation.None);
					}

					MB.StartCoroutine(Ability.Try_ClickOnBattleFieldRoutine(this_, null, null,
						delegate(IGameCard a) {
							// The filter accepts valid cards other than this one whose
							// affiliation, read as an integer, has the same parity as this card's.
							// For example, 1 and 3 match, while 1 and 2 do not.
							return a.IsValid() && a != this_ && (int) a.MyAffiliation % 2 == (int) this_.MyAffiliation % 2;
						}, delegate(IGameCard sacrifice_) {
							if (BNorm) {
								if (errorVisualEffect_ != null) {
									VisualEffect.DestroyMySelf(errorVisualEffect_);
								}
							}
							
							GameActions.SetOwner(this_, sacrifice_, this_.Player, true);
							
							if (BNorm) {
								GameActions.SacrificeCard((GameCard) sacrifice_);
								sacrifice_.Buffs.Clear();
								sacrifice_.Debuffs.Clear();
							}
							
							// The list is read again because the sacrifice changed ownership. This
							// reassigns the captured iCards_ variable.
							iCards_ = GetAbilityInfluenceableCards(this_);
							
							int i_ = 0;
							// Each pick is removed from the list, so no card is taken twice. With
							// 5 candidates, 3 are taken; with 2, both are taken and the loop
							// stops.
							while (i_ < 3 && iCards_.Count > 0) {
								IGameCard iCard_ = AbilityLogic.GetRandomCard(this_, iCards_);
								iCards_.Remove(iCard_);
								GameActions.SetOwner(this_, iCard_, this_.Player, true);
								
								i_ = i_ + 1;
							}
							
							// The battlefields are refreshed once, after all ownership changes are
							// done.
							GameActions.RefreshUserBattleFields_CollectCards(true, false);
							
							if (BNorm) {
								GameActions.FindUnappliedMagicalModifications(false);
							}
						}));
				}
				else {
					if (BNorm) {
						yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, 
							this_.Player, Card.Affiliation.None);
					}
					GameActions.EndTurn();
				}
			}
			
			/// <summary>
			/// Without BNorm, the ability only ends the turn. Otherwise the opponent's hand is
			/// locked, the special dialogue and effect play, and each card in that hand gets
			/// Initiate with a random parameter id. Then the hand is unlocked and the turn ends.
			/// </summary>
			public static IEnumerator Experiments(IGameCard this_, float delayBeforeActivation) {
				if (!BNorm) {
					GameActions.EndTurn();
					yield break;
				}
				
				UserHand playerHand_ = OwnerTools.GetHandMB(OwnerTools.GetOpponent(this_.Player));
				// Any enlarged card is closed first, so it does not cover the sequence.
				if (EnlargedCard.CurrentCard) {
					EnlargedCard.CurrentCard.Enlarge(false, false);
				}

				if (playerHand_.IsValid("6571")) {
					foreach (IGameCard iCard_ in playerHand_.Cards) {
						if (iCard_.IsValid("6568")) {
							// BPreventInteraction stops the opponent's hand cards from being used
							// while the effect runs. The loop near the end clears it.
							iCard_.BPreventInteraction = true;
						}
					}
				}
	
				// On mobile, an enlarged hand is collapsed, with a 0.5 second wait before the
				// dialogue starts.
				if (RWUtils.IsMobile && playerHand_.IsValid("6585") && playerHand_.IsEnlargedForMobile) {
					playerHand_.EnlargeHandForMobile(false);
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}

				if (CampaignInGameDialogueManager.GetDialogueBubbleOpponent.IsValid("6114 CampaignInGameDialogueManager._dialogue_bubbleOpponent")) {
					CampaignInGameDialogueManager.GetDialogueBubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.AlchemistAbilityMessage);
					CampaignInGameDialogueManager.ShowAbilitySpecialDialogue(null);
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect, null, null, UserObject.Owner.None, Card.Affiliation.None);
				}
				
				// The 3.7 second wait gives the dialogue and effect time to play before cards are
				// changed.
				yield return CoroutinesYieldsCollection.GetForDuration(3.7f);
				
				foreach (IGameCard iCard_ in playerHand_.Cards) {
					if (iCard_.IsValid("6231 iCard_")) {
						// Params are drawn again for each card, so different hand cards can
						// receive different ids.
						Ability.Params params_ = AbilityLogic.GetRandomParams(this_);
						if (params_.IsValid("6243 params_")) {
							int rnd_ = params_.id;
							GameActions.Initiate(this_, iCard_, rnd_);
						}
					}
				}

				yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				
				if (playerHand_.IsValid("6616")) {
					foreach (IGameCard iCard_ in playerHand_.Cards) {
						if (iCard_.IsValid("6603")) {
							iCard_.BPreventInteraction = false;
						}
					}
				}
				
				GameActions.EndTurn();
			}
			
			/// <summary>
			/// Records the activation, and registers the global delegate object only if this card
			/// does not already carry a TheRoyalBall one, so repeated activations do not add
			/// duplicates. This method does not call EndTurn.
			/// </summary>
			public static IEnumerator TheRoyalBall(IGameCard this_, float delayBeforeActivation) {
				GameActions.AddToHistoryForAbilityActivation(this_);
				
				if (!GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(this_, 
					Ability.RegisteredDelegateObject.DelegateName.TheRoyalBall)) 
				{
					GameActions.RegisterGlobalDelegateObject(false, this_, this_, 
						Ability.RegisteredDelegateObject.DelegateName.TheRoyalBall, 
						Ability.RegisteredDelegateObject.Type.OnAbilityActivated, 
						999);
				}
				
				
				if (BNorm) {
					yield return CoroutinesYieldsCollection.GetForDuration(2f);
				}
			}
			
			/// <summary>
			/// Groups cards by the battlefield section they currently sit in and runs the
			/// per-section routine once for each group. Cards with no drop zone are skipped without
			/// a log; cards in a zone that is not a battlefield section are logged and skipped. For
			/// example, A and B in section X and C in section Y lead to two calls, with [A, B] and
			/// [C].
			/// </summary>
			public static void ExecuteOnDummiesCardsInFuturePositionsOnBattleField(List<GameCard> cards_, 
				Action<List<GameCard>> action_, float destroyAfter_) 
			{
				Dictionary<BattleFieldSection, List<GameCard>> source_ = new Dictionary<BattleFieldSection, List<GameCard>>();
				foreach (GameCard iCard_ in cards_) {
					if (iCard_.CurrentDropZone == null) {
						continue;
					}
					
					if (!iCard_.CurrentDropZone.GetIsBattleFieldSection()) {
						Debug.LogError("Ability.Delegates.ExecuteOnDummiesCardsInFuturePositionsOnBattleField: " +
							"!iCard_.CurrentDropZone.GetIsBattleFieldSection()");
						continue;
					}
					
					BattleFieldSection targetSection_ = iCard_.CurrentDropZone.GetAsBattleFieldSectionMB();
					// A section's list is created the first time one of its cards is seen. Cards
					// keep their input order within each group.
					if (!source_.ContainsKey(targetSection_)) {
						source_[targetSection_] = new List<GameCard>();
					}
					source_[targetSection_].Add(iCard_);
				}
				// The groups are visited in the dictionary's enumeration order, not in the order
				// of the input cards.
				foreach (List<GameCard> sourceCards_ in source_.Values) {
					ExecuteOnDummiesCardsInFuturePositionsOnBattleFieldSection(sourceCards_, 
						action_, destroyAfter_);
				}
			}
		}
	}
}
