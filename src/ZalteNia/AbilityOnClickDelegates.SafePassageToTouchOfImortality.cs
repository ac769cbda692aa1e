/*
 * Coroutine handlers that run when a card's ability targets a clicked card: each one changes game
 * state through GameActions for the acting card_ and the clicked_card_. Most of them then call
 * GameActions.EndTurn, but WitchsCurse and TouchOfImortality end by replaying the target through
 * PlayCard, and Sandshaper ends through PlayCardSpell. Every visual effect call and timed wait
 * sits behind BNorm. When BNorm is false, the same state changes run back to back, and nested
 * coroutines such as ParalysisBase or SendCardsBackToDeck are handed to RWUtils.RunSimCoroutine
 * instead of being yielded. Four placement handlers share
 * PlaceOnTheBattlefieldAccordingToBattleFormationOption and wait for the card's
 * ExtraNextSetDropZoneOnFinish callback before they continue, and only Typhus invokes onFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



namespace ZalteNia
{
	public partial class AbilityOnClickDelegates
	{
		/// <summary>
		/// Marks the clicked card as immune, passing true for both flags, and ends the turn at
		/// once; there is no visual step or wait, so the whole handler completes in one step.
		/// </summary>
		public static IEnumerator SafePassage(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.SetImmuned(card_, clicked_card_, true, true);

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Takes 4 power points from the clicked card, and the card is hidden and sent to the
		/// graveyard only if that leaves it at zero or below. For example, a target at 3 drops to
		/// -1 and is discarded, while a target at 6 stays on the field with 2. Under BNorm the
		/// effect and its 1.8-second wait come before the point change.
		/// </summary>
		public static IEnumerator Wendigo(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WendigoEffect, clicked_card_, null, UserObject.Owner.None);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
				}
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, -4);
			// PowerPoints is read after AddPowerPointsToCard, so this check sees the reduced
			// value.
			if (clicked_card_.PowerPoints <= 0)
			{
                if (BNorm)
				{
					GameActions.HideCard(clicked_card_);

                    if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(1.4f);
					}
				}
				// SendToGraveyard runs whether or not BNorm is set; only the hiding and the pauses
				// depend on it.
				GameActions.SendToGraveyard(card_, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Follows the same pattern as Wendigo but with an 8-point loss: a target at 8 drops to 0
		/// and is discarded, while one at 9 keeps 1. On a lethal hit under BNorm there is a further
		/// 1.8-second pause, and then the discard effect and the hide play before the graveyard
		/// move.
		/// </summary>
		public static IEnumerator FistOfBurarum(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FistOfBurarum, clicked_card_, null, UserObject.Owner.None);
			}

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, -8);
			if (clicked_card_.PowerPoints <= 0)
			{
                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
				}

                if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FistOfBurarumDiscard, clicked_card_, null, UserObject.Owner.None);

                    if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(1f);
					}
					
					GameActions.HideCard(clicked_card_);

                    if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(1f);
					}

				}
				GameActions.SendToGraveyard(card_, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Paralyzes the target through ParalysisBase, gives it the Enemy_WitchsCurse_Place09Card
		/// ability, stores card_'s unique ID on it and replays it with PlayCard; this handler makes
		/// no EndTurn call.
		/// </summary>
		public static IEnumerator WitchsCurse(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				// Under BNorm the paralysis coroutine is yielded, so it completes before the
				// ability is set; otherwise it is handed to RWUtils.RunSimCoroutine.
				yield return ParalysisBase(card_, clicked_card_, null);
			}
            else
			{
				RWUtils.RunSimCoroutine(ParalysisBase(card_, clicked_card_, null));
			}

            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WitchsCurse, clicked_card_, null, UserObject.Owner.None);
			}
			GameActions.SetAbility(card_, clicked_card_, Ability.Type.Enemy_WitchsCurse_Place09Card, true);
			// The WitchsCurse_ByCardUniqueID extra param ties the cursed card to the card that
			// cursed it, for any code that reads this param later.
			GameActions.SetExtraParamsToCard(clicked_card_, GameCard.ExtraParamsType.WitchsCurse_ByCardUniqueID, GameCardFunctions.GetUniqueID(card_));

			GameActions.PlayCard(clicked_card_, PlayCardFromAbilityType.SetAbility);
			yield break;
		}

		
		/// <summary>
		/// Plays every copy in card_'s player's deck that shares the clicked card's ID, one at a
		/// time. With no copies, it shows the no-cards effect for that player and ends the turn
		/// early, before the turn-ending flag below is ever set.
		/// </summary>
		public static IEnumerator DarkHatred(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// Matching is by card ID, so every copy with the clicked card's ID is collected, not
			// only the clicked instance itself.
			List<IGameCard> cards_ = OwnerTools.GetDeck(card_.Player).Cards.FindAll(lCard_ => lCard_.ID == clicked_card_.ID);



			if (cards_.Count == 0)
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, card_.Player);
				}

				GameActions.EndTurn();
				yield break;
			}

            if (BNorm)
			{
				GameActions.ActivateEffectFromTo(clicked_card_, clicked_card_, VisualEffectsManager.VisualEffectType.DarkHatred, clicked_card_.Player, true);
			}

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
			}



			// Held true for the whole loop and reset to false just before the final EndTurn.
			GameManager.Me.BPreventTurnFromEnding = true;

			// The loop walks a copy because cards_ shrinks inside it; removing items from a
			// List<T> while it is being enumerated would throw.
			List<IGameCard> localList_ = RWUtils.GetCopy(cards_);
			foreach (IGameCard iCard_ in localList_)
			{
				// The card played is always cards_[0], not iCard_. Because each pass removes
				// iCard_, the front of cards_ follows the copy's order. With copies A, B, C, pass
				// one plays A and removes A, then pass two plays B, and so on.
				IGameCard cardToPlay_ = cards_[0];
				// A copy that is no longer in the deck is skipped but still removed from cards_.
				if (GameCardFunctions.GetInDeck(cardToPlay_))
				{
					bool bContinue_ = false;
					// bContinue_ is set by a one-time action registered on the prevented turn end.
					// Under BNorm the loop waits on it, so the next copy is not played until the
					// current play reaches that point.
					GameManagerFunctions.AddOneTimeActionToOnPreventedTurnFromEnding(GameManager.Me, delegate ()
					{
						bContinue_ = true;
					});

					
                    if (BNorm)
					{
						yield return AbilityDelegates.PlayCardFromDeck(card_, cardToPlay_, VisualEffectsManager.VisualEffectType.None, VisualEffectsManager.VisualEffectType.None, 0f);
					}
                    else
					{
						RWUtils.RunSimCoroutine(AbilityDelegates.PlayCardFromDeck(card_, cardToPlay_, VisualEffectsManager.VisualEffectType.None, VisualEffectsManager.VisualEffectType.None, 0f));
					}
                    
                    if (BNorm)
					{
						// This wait has no time limit; it yields a frame at a time until the
						// registered action has run.
						while (!bContinue_)
						{
							yield return null;
						}
					}
				}
				cards_.Remove(iCard_);
			}

			GameManager.Me.BPreventTurnFromEnding = false;

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Moves up to 3 power points from the clicked card to card_. For a non-negative active
		/// count x, Mathf.Clamp(3, 0, x) gives the smaller of 3 and x, so a target with 2 gives 2
		/// and a target with 7 gives 3.
		/// </summary>
		public static IEnumerator Burglar(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				GameActions.ActivateEffectFromTo(clicked_card_, card_, VisualEffectsManager.VisualEffectType.Burglar);
			}

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			int clamppedPowerPoints_ = Mathf.Clamp(3, 0, GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));

			GameActions.AddPowerPointsToCard(card_, clicked_card_, -clamppedPowerPoints_);
			// card_ gains exactly what the target lost, so the two cards' combined points are
			// unchanged.
			GameActions.AddPowerPointsToCard(card_, card_, clamppedPowerPoints_);

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Makes the same transfer as Burglar, capped at 2. The loss is applied before the effects
		/// and the gain after the 2.25-second wait (0.75 × 3), so under BNorm the two changes
		/// appear at different moments.
		/// </summary>
		public static IEnumerator EnergySteal(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			int clamppedPowerPoints_ = Mathf.Clamp(2, 0, GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));

			GameActions.AddPowerPointsToCard(card_, clicked_card_, -clamppedPowerPoints_);
            
            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderCard, card_);
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.75f * 3f);
				}
			}

			GameActions.AddPowerPointsToCard(card_, card_, clamppedPowerPoints_);

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// The click on Air Elemental's battle-formation option card. Option 1 makes the card work
		/// in the active pass through a global delegate on drag release; any other option leaves
		/// it to its passive, which gains 3 per influenceable card unless option 1 was chosen.
		/// </summary>
		public static IEnumerator AirElemental(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameManagerFunctions.RemoveOptionCards(GameManager.Me);

			int option_ = clicked_card_.BattleFormationOptionNumber;

			// Kept on the card for its passive, which reads the last chosen option.
			GameActions.SetPermanentExtraParamsToCard(card_, GameCard.PermanentExtraParamsType.LastChosenBattleFormationOption, option_);

			GameActions.AddToHistoryForAbilityActivation(card_);

			// Only option 1 sets BWorkInActivePassToo and registers the global delegate; options
			// 2, 3 or any other value take the else branch and change only the visual effect.
			if (option_ == 1)
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AirElementalPassiveOne, card_);
				}

				GameActions.SetBWorkInActivePassToo(card_, true);
				GameActions.RegisterGlobalDelegateObject(card_, card_, AbilityRegisteredDelegates.DelegateName.AirElemental, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);
			}
			else
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AirElementalPassiveTwo, card_);
				}
			}

			if (BNorm)
			{
				// The description is changed only under BNorm, while the stored option is written
				// either way.
				GameActions.SetDescriptionAsBattlefieldOption(card_, option_);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Takes 3 power points from the clicked card. This handler does not check for zero itself,
		/// nor does it send the target to the graveyard.
		/// </summary>
		public static IEnumerator GhostTouch(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ReaperCardEffect, card_);
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ReaperEffect, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
				}
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, -3);

            if (BNorm)
			{
                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
				}
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Discards the clicked card, moves the top card of that card's owner's deck, if there is
		/// one, into that owner's hand, calls onFinish and ends the turn.
		/// </summary>
		public static IEnumerator Typhus(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Typhus_Target, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(3f);
				}

				GameActions.HideCard(clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(2f);

                }
            }

            GameActions.SendToGraveyard(card_, clicked_card_);

            // Next card
            if (OwnerTools.GetDeck(clicked_card_.Player).Cards.Count > 0)
            {
                // Cards[0] is treated as the top of the deck; Pathfinder puts a card into that
                // same slot with Insert(0).
                IGameCard drawnCard_ = OwnerTools.GetDeck(clicked_card_.Player).Cards[0];

                if (BNorm)
                {
                    // Under BNorm the card is replaced by the object that GetOrCreateMB returns,
                    // so the flag and the move below act on that returned object.
                    drawnCard_ = RWUtils.GetOrCreateMB(drawnCard_);
                }

                drawnCard_.BDrawnFromDeck = true;

                // The target hand belongs to the clicked card's owner, not to card_'s player;
                // card_ is only passed as the acting card.
                GameActions.SetDropZone(card_, drawnCard_, OwnerTools.GetHand(clicked_card_.Player).ID, true, true, false, true, true, true);
            }

            // Typhus is the only handler here that invokes onFinish, and it does so before
            // EndTurn.
            if (onFinish != null)
            {
                onFinish();
            }

            GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Clears paralysis on the clicked card and adds 5 power points to it; under BNorm a
		/// 0.1-second wait comes first and the effect plays afterward.
		/// </summary>
		public static IEnumerator PowerLust(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
			}

			GameActions.SetParalyzed(card_, clicked_card_, false);

			GameActions.AddPowerPointsToCard(card_, clicked_card_, 5);
            
            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Powerlust, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Cuts a random other card on card_'s player's battlefield to exactly 1 point, then
		/// doubles the clicked card's active points. For example, a random card at 6 gets -5 and
		/// ends at 1, and a clicked card at 4 gets +4 and ends at 8.
		/// </summary>
		public static IEnumerator Symbiosis(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The filter excludes clicked_card_ and any card at 1 or fewer, so a chosen card
			// always loses at least one point. When null comes back, only the clicked card's gain
			// happens.
			IGameCard randomCard_ = AbilityLogic.GetRandomCardThatCanBeAffectedBy(card_, UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(card_.Player)),
				lCard_ => RWUtils.IsValid(lCard_, "1") &&
				clicked_card_ != lCard_ &&
				GameCardFunctions.GetPowerPointsWithActiveGainOnly(lCard_) > 1);

			if (randomCard_ != null)
			{
                if (BNorm)
				{
					if (UserObjectFunctions.IsMB(randomCard_, "2"))
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTrigger, randomCard_);
					}

                    if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
				}

				// Adding (1 - current points) leaves the card at exactly 1, whatever its starting
				// value.
				GameActions.AddPowerPointsToCard(card_, randomCard_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(randomCard_) + 1);
			}

            if (BNorm)
			{
                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
				}

				if (UserObjectFunctions.IsMB(clicked_card_, "4"))
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTarget, clicked_card_);
				}

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}
			}

			// The gain equals the clicked card's active points read at this moment, and it is
			// applied only if the card passes the validity check.
			if (RWUtils.IsValid(clicked_card_, "3"))
			{
				GameActions.AddPowerPointsToCard(card_, clicked_card_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Takes control of the clicked card. Its fitting section ID is captured, under BNorm a
		/// hidden dummy card stands in for it visually, and then the card is dropped into that
		/// section and handed to card_'s player.
		/// </summary>
		public static IEnumerator Charm(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HauntingLadyEffect, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
				}
				
				GameActions.HideCard(clicked_card_);
			}

			// The section ID is captured once, before SetOwner runs; the same ID is used for the
			// dummy and for the later SetDropZone.
			int sectionId_ = GameCardFunctions.GetFittingBattleFieldSection(clicked_card_).ID;

            if (BNorm)
			{
				IGameCard dummyCard_ = AbilityDelegates.CreateDummyInvisibleCard(card_, sectionId_);

                if (BNorm)
				{
					// Waits for the dummy's drop zones to be set before playing the effect on it
					// and swapping it in.
					yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("1595");
				}

				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HauntingLadyEffect, dummyCard_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
				}

				GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(clicked_card_, dummyCard_);
			}

			GameActions.SetDropZone(card_, clicked_card_, sectionId_, true, false, true, false, false, true);
			// SetOwner runs after SetDropZone, so the move is made while the card still belongs to
			// its former owner.
			GameActions.SetOwner(card_, clicked_card_, card_.Player);

            if (BNorm)
			{
				GameActions.ShowCard(clicked_card_);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Paralyzes the target, then sets card_'s own influence method: Passive if the target's
		/// affiliation is Intelligence, and Active for any other affiliation.
		/// </summary>
		public static IEnumerator DarkRanger(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.SetParalyzed(card_, clicked_card_, true);

            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerCard, card_);
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerTarget, clicked_card_);
			}

            if (clicked_card_.MyAffiliation == Card.Affiliation.Intelligence)
			{
				GameActions.SetInfluenceMethod(card_, card_, true, Ability.InfluenceMethod.Passive);
			}
            else
			{
				GameActions.SetInfluenceMethod(card_, card_, true, Ability.InfluenceMethod.Active);
			}

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Places card_ in the section that matches the chosen option on its own side. Under BNorm
		/// it then waits up to 10 seconds for ExtraNextSetDropZoneOnFinish before ending the turn.
		/// </summary>
		public static IEnumerator SkinChanger(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			bool bFinished_ = false;
			// The handler is attached before placement starts, so a finish raised during that call
			// still sets the flag.
			card_.ExtraNextSetDropZoneOnFinish += delegate ()
			{
				bFinished_ = true;
			};

			PlaceOnTheBattlefieldAccordingToBattleFormationOption(card_, clicked_card_, false);

            if (BNorm)
			{
				yield return RWUtils.WaitForCondition(() => bFinished_, 10f, "AOCDSkinChanger");
			}

			GameActions.EndTurn();
		}

		
		/// <summary>
		/// Places the card as SkinChanger does, then records the activation in the history and,
		/// under BNorm, plays its effect once placement has finished.
		/// </summary>
		public static IEnumerator LadyElana(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			bool bFinished_ = false;
			card_.ExtraNextSetDropZoneOnFinish += delegate ()
			{
				bFinished_ = true;
			};

			PlaceOnTheBattlefieldAccordingToBattleFormationOption(card_, clicked_card_, false);

            if (BNorm)
			{
				yield return RWUtils.WaitForCondition(() => bFinished_, 10f, "AOCDLadyElana");
			}

			GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LadyElana, card_);
			}

			GameActions.EndTurn();
		}

		
		/// <summary>
		/// Uses the same placement but with bOpponentBF_ true, so card_ is handed to the opponent
		/// first. After placement it works in the active pass too and registers a global delegate
		/// for OnPreAbilityActivation_OnPlacedOnBattlefield.
		/// </summary>
		public static IEnumerator DreamCatcher(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			bool bFinished_ = false;
			card_.ExtraNextSetDropZoneOnFinish += delegate ()
			{
				bFinished_ = true;
			};

			PlaceOnTheBattlefieldAccordingToBattleFormationOption(card_, clicked_card_, true);

            if (BNorm)
			{
				yield return RWUtils.WaitForCondition(() => bFinished_, 10f, "AOCDDreamCatcher");
			}

			GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DreamCatcher, card_);
			}

			GameActions.SetBWorkInActivePassToo(card_, true);
			GameActions.RegisterGlobalDelegateObject(card_, card_, AbilityRegisteredDelegates.DelegateName.DreamCatcher, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnPlacedOnBattlefield);

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.EndTurn();
		}

		
		public static IEnumerator SneakAttack(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// Captured before ParalysisBase runs, so the 5-point loss depends on whether the
			// target's ability was passive before the paralysis.
			bool bWasPassive_ = RWUtils.Get(clicked_card_.MyAbility, (Ability lAbility_) => lAbility_.IsPassive);

            if (BNorm)
			{
				yield return ParalysisBase(card_, clicked_card_, null);
			}
            else
			{
				RWUtils.RunSimCoroutine(ParalysisBase(card_, clicked_card_, null));
			}

			if (bWasPassive_)
			{
                if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SneakAttack, clicked_card_);
				}

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}

				GameActions.AddPowerPointsToCard(card_, clicked_card_, -5);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Only places the card, on card_'s own side, with the same callback wait as SkinChanger.
		/// </summary>
		public static IEnumerator WereWolf(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			bool bFinished_ = false;
			card_.ExtraNextSetDropZoneOnFinish += delegate ()
			{
				bFinished_ = true;
			};

			PlaceOnTheBattlefieldAccordingToBattleFormationOption(card_, clicked_card_, false);

            if (BNorm)
			{
				yield return RWUtils.WaitForCondition(() => bFinished_, 10f, "AOCDWereWolf");
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Maps BattleFormationOptionNumber 1, 2 and 3 to Strength, Agility and Intelligence; any
		/// other value logs an error and falls back to Strength. It can hand card_ to the opponent,
		/// then it either re-sections a card already on the battlefield or drops a card from
		/// elsewhere into the new section.
		/// </summary>
		private static void PlaceOnTheBattlefieldAccordingToBattleFormationOption(IGameCard card_, IGameCard clicked_card_, bool bOpponentBF_ = false)
		{
			int battleFormationOptionNumber_ = clicked_card_.BattleFormationOptionNumber;

			Card.Affiliation newAffiliation_;
			switch (battleFormationOptionNumber_)
			{
				case 1:
					newAffiliation_ = Card.Affiliation.Strength;
					break;
				case 2:
					newAffiliation_ = Card.Affiliation.Agility;
					break;
				case 3:
					newAffiliation_ = Card.Affiliation.Intelligence;
					break;
				default:
					newAffiliation_ = Card.Affiliation.Strength;
					RWDebug.LogError("255 No case found for " + battleFormationOptionNumber_);
					break;
			}

			if (bOpponentBF_)
			{
				// Ownership changes before the section lookup, so the lookup below reads
				// card_.Player after that change.
				GameActions.SetOwner(card_, card_, OwnerTools.GetOpponent(card_.Player));
			}

			IBattleFieldSection newBattleFieldSection_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(card_.Player), newAffiliation_);

			if (RWUtils.IsNull(newBattleFieldSection_))
			{
				RWDebug.LogError($"2360 {card_.MyAffiliation} {GameCardFunctions.GetHistoryForDebuggingLog(card_)}");
				// With no matching section, the card is left where it is: no drop zone is set and
				// the option cards are not removed.
				return;
			}
			else if (GameCardFunctions.InBattleField(card_))
			{
				// A card already in the target affiliation on its own side needs no move, but an
				// opponent placement always goes ahead, even at the same affiliation.
				if ((card_.MyAffiliation == newAffiliation_) &&
					(!bOpponentBF_))
				{
					return;
				}


				
				// The affiliation is changed first, and RefreshBattleFieldSection then uses the
				// new section's ID.
				GameActions.SetAffiliation(card_, card_, true, newAffiliation_);
				GameActions.RefreshBattleFieldSection(card_, new GameCard.SetDropZoneParams{dropZoneID = newBattleFieldSection_.ID});
				GameManagerFunctions.RemoveOptionCards(GameManager.Me);

			}
			else
			{
                if (BNorm)
				{
					// Parents card_ under the option card's parent, copies the option card's local
					// transform onto it, and then restores card_'s original parent.
					RWUtils.Do(RWUtils.Cast<GameCard>(card_, "1956"), lCard_ =>
					{
						RWUtils.Do(RWUtils.Cast<GameCard>(clicked_card_, "1958"), lClickedCard_ =>
						{
							Transform tempParent_ = lCard_.GetTransform().parent;
							lCard_.SetParent(lClickedCard_.GetTransform().parent);
							RWUtils.CopyLocalFrom(lCard_.GetTransform(), lClickedCard_.GetTransform());
							lCard_.SetParent(tempParent_);
						});
					});
				}


				GameManagerFunctions.RemoveOptionCards(GameManager.Me);
				// As in the battlefield branch, the option cards are removed before the card is
				// moved.
				GameActions.SetDropZone(card_, card_, newBattleFieldSection_.ID, false, true, false, true, true, true);
			}
		}

		
		/// <summary>
		/// Sends the clicked card to the graveyard, then draws 2 cards from its owner's deck: the
		/// coroutine draw is used under BNorm and the immediate DrawCards otherwise.
		/// </summary>
		public static IEnumerator CycleOfDeath(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CycleofDeath, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
				}

				GameActions.HideCard(clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
				}
			}

			GameActions.SendToGraveyard(card_, clicked_card_);

            if (BNorm)
			{
                if (BNorm)
				{
					yield return UserDeckFunctions.DrawCardsCoroutine(OwnerTools.GetDeck(clicked_card_.Player), 2);
				}
			}
            else
			{
				UserDeckFunctions.DrawCards(OwnerTools.GetDeck(clicked_card_.Player), 2);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Gives the clicked middle-grid card to card_'s player's hand and discards every other
		/// middle-grid card.
		/// </summary>
		public static IEnumerator FarSight(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// Filtering works on a copy of the grid's list, so the discards below do not change
			// the list being iterated.
			List<IGameCard> cards_ = RWUtils.GetCopy(RWUtils.GManager.MiddleGrid.Cards);
			List<IGameCard> otherCards_ = cards_.FindAll(lCard_ => !GameCardFunctions.RWEquals(lCard_, clicked_card_));

            if (BNorm)
			{
				foreach (IGameCard iterCard_ in otherCards_)
				{
					RWUtils.Do(RWUtils.Cast<GameCard>(iterCard_, "5164"), lGameCard_ =>
					{
						lGameCard_.ActivateBurnCardEffect();
					});
				}

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
				}
			}

			foreach (IGameCard iterCard_ in otherCards_)
			{
				AbilityDelegates.DiscardFromMiddleGrid(card_, iterCard_);
			}

			// The drawn flag is set before the move, and ownership changes before SetDropZone
			// sends the card to card_'s player's hand.
			clicked_card_.BDrawnFromDeck = true;
			GameActions.SetOwner(card_, clicked_card_, card_.Player);
			GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID, true, true, false, true, true, true);

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Returns all middle-grid cards to the deck, then puts the clicked card at index 0 of
		/// card_'s player's deck.
		/// </summary>
		public static IEnumerator Pathfinder(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			List<IGameCard> cards_ = RWUtils.GetCopy(RWUtils.GManager.MiddleGrid.Cards);

            if (BNorm)
			{
				yield return AbilityDelegates.SendCardsBackToDeck(card_, cards_);
			}
            else
			{
				RWUtils.RunSimCoroutine(AbilityDelegates.SendCardsBackToDeck(card_, cards_));
			}

			// Remove followed by Insert(0) keeps exactly one entry for the card, so a deck of [X,
			// Y, C] with C clicked becomes [C, X, Y]. If the card is not in the list, Remove does
			// nothing and the card is still inserted.
			OwnerTools.GetDeck(card_.Player).Cards.Remove(clicked_card_);
			OwnerTools.GetDeck(card_.Player).Cards.Insert(0, clicked_card_);

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Returns every other middle-grid card to the deck and casts the clicked card at once
		/// through PlayCardSpell; this handler makes no EndTurn call.
		/// </summary>
		public static IEnumerator Sandshaper(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			List<IGameCard> cards_ = RWUtils.GetCopy(RWUtils.GManager.MiddleGrid.Cards);
			List<IGameCard> otherCards_ = cards_.FindAll(lCard_ => !GameCardFunctions.RWEquals(lCard_, clicked_card_));

            if (BNorm)
			{
				yield return AbilityDelegates.SendCardsBackToDeck(card_, otherCards_);
			}
            else
			{
				RWUtils.RunSimCoroutine(AbilityDelegates.SendCardsBackToDeck(card_, otherCards_));
			}

			clicked_card_.BDrawnFromDeck = true;
			GameActions.PlayCardSpell(clicked_card_, 0f, PlayCardFromAbilityType.Draw);
			yield break;
		}

		
		/// <summary>
		/// Discards the clicked card. If that card belonged to the other player, the first spell in
		/// the opponent's deck goes to that opponent's hand; otherwise the no-cards effect shows
		/// for them.
		/// </summary>
		public static IEnumerator Oblivion(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Oblivion, clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(2f);
				}

				GameActions.HideCard(clicked_card_);

                if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.4f);
				}
			}


			GameActions.SendToGraveyard(card_, clicked_card_);

			// Get card from the deck



			if (clicked_card_.Player != card_.Player)
			{
				// The deck is copied into a new list before the search, and Find returns the first
				// spell in deck order, or null if there is none.
				List<IGameCard> deckCards_ = new List<IGameCard>(OwnerTools.GetDeck(OwnerTools.GetOpponent(card_.Player)).Cards);
				IGameCard opponentCard_ = null;
				if (deckCards_.Count > 0)
				{
					opponentCard_ = deckCards_.Find(GameCardFunctions.IsSpell);
				}

				if (opponentCard_ != null)
				{
					// The card is shown first, with a 1.5-second pause, only when the opponent's
					// hand is full; the move to the hand below happens in either case.
					if ((BNorm) &&
						(GameCardFunctions.IsSpell(opponentCard_)) &&
						(DropZoneFunctions.GetIsFull(OwnerTools.GetHand(opponentCard_.Player))))
					{
						opponentCard_ = RWUtils.GetOrCreateMB(opponentCard_);

						GameActions.SendToShowBeforeGo(opponentCard_);

			            if (BNorm)
						{
							yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
						}
					}

					opponentCard_.BDrawnFromDeck = true;
					GameActions.SetDropZone(card_, opponentCard_, OwnerTools.GetHand(opponentCard_.Player).ID, true, true, false, true, true, true);
				}
				else
				{
					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, OwnerTools.GetOpponent(card_.Player));
					}
				}
			}

            if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
			}
			GameActions.EndTurn();
			yield break;
		}

		
		/// <summary>
		/// Works like WitchsCurse: paralysis, then the TouchOfImmortality_Target ability and the
		/// source's unique ID stored on the target, and finally PlayCard instead of EndTurn.
		/// </summary>
		public static IEnumerator TouchOfImortality(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
            if (BNorm)
			{
				yield return ParalysisBase(card_, clicked_card_, null);
			}
            else
			{
				RWUtils.RunSimCoroutine(ParalysisBase(card_, clicked_card_, null));
			}

            if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger, clicked_card_, null, UserObject.Owner.None);
			}
			GameActions.SetAbility(card_, clicked_card_, Ability.Type.TouchOfImmortality_Target, true);
			GameActions.SetExtraParamsToCard(clicked_card_, GameCard.ExtraParamsType.TouchOfImmortality_ByCardUniqueID, GameCardFunctions.GetUniqueID(card_));

			GameActions.PlayCard(clicked_card_, PlayCardFromAbilityType.SetAbility);
			yield break;
		}
	}
}
