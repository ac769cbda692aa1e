/*
 * Ability click handlers for a card game, each written as a coroutine. Each one receives the card
 * whose ability runs, the clicked card (often an option card whose BattleFormationOptionNumber
 * picks a branch) and an optional callback. Every visual effect and timed wait is gated by BNorm,
 * while the game-state calls such as AddPowerPointsToCard, SendToGraveyard and SetImmuned run
 * either way, so the outcome is the same with or without the presentation steps. Most handlers
 * finish with GameActions.EndTurn; the branches that clear option cards and call
 * AbilityDelegates.TryClickCard hand control back to target selection without ending the turn.
 * Where ReturnToHand or a spell coroutine is needed, it is yielded on when BNorm is true and
 * passed to RWUtils.RunSimCoroutine otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public partial class AbilityOnClickDelegates
	{
		/// <summary>
		/// If the clicked card carries the Rogue_ReducePowerFromTarget extra param, the option
		/// cards are cleared and selection restarts from card_ without ending the turn. Otherwise
		/// card_ gains 4 power on itself and the turn ends. Both branches first play the click
		/// effect on clicked_card_ and wait 0.5 s.
		/// </summary>
		public static IEnumerator Rogue(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (clicked_card_.ExtraParams.ContainsKey(GameCard.ExtraParamsType.Rogue_ReducePowerFromTarget))
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
				}

				GameManagerFunctions.RemoveOptionCards(GameManager.Me);
				// Restarting the click on card_ leaves the turn open, and nothing further runs in
				// this branch.
				AbilityDelegates.TryClickCard(card_);
			}
			else
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
				}

				GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

				if (BNorm)
				{
					// The bonus effect is played on card_, not on the clicked option, because
					// card_ is the card that gains power.
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RoguePowerBonusEffect, card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
				}

				// card_ is passed as both source and target, so the rogue raises its own power by
				// 4.
				GameActions.AddPowerPointsToCard(card_, card_, 4);
				GameActions.EndTurn();
			}
		}

		/// <summary>
		/// Lowers clicked_card_ by 3 with card_ as the source and ends the turn. Unlike Rogue, it
		/// removes no option cards.
		/// </summary>
		public static IEnumerator Rogue_BattleFormation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RoguePowerReduceEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, -3);
			GameActions.EndTurn();
		}

		/// <summary>
		/// Option cards are removed before anything else. Option 1 destroys every non-null card
		/// that card_ can influence and clears the weather flag on all battlefield sections. Option
		/// 2 destroys nothing and clears the flag only on the sections of card_'s owner. Any other
		/// option leaves sections_ empty, so nothing is cleared, but the turn still ends.
		/// </summary>
		public static IEnumerator Dispel(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameManagerFunctions.RemoveOptionCards(RWUtils.GManager);

			if (BNorm)
			{
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}

				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_Dispel, null, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
				}
			}

			List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(card_);
			// Starting from an empty list rather than null keeps the ForEach below valid when the
			// option is neither 1 nor 2.
			List<IBattleFieldSection> sections_ = new List<IBattleFieldSection>();
			UserObject.Owner owner_ = UserObject.Owner.None;

			switch (clicked_card_.BattleFormationOptionNumber)
			{
				case 1:
					foreach (var iCard_ in cards_)
					{
						if (RWUtils.IsNull(iCard_))
						{
							continue;
						}

						// card_ is passed as the destroyer of each influenced card.
						GameActions.DestroyCard(card_, iCard_);
					}

					sections_ = GameManagerFunctions.GetAllBattleFieldSections(RWUtils.GManager);
					owner_ = UserObject.Owner.None;
					break;

				case 2:
					// GetSections gives sections keyed by Card.Affiliation; ToList turns them into
					// the plain list that ForEach needs.
					sections_ = RWUtils.ToList<Card.Affiliation, IBattleFieldSection>(UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(card_.Player)));
					owner_ = card_.Player;
					break;
			}

			if (BNorm)
			{
				// owner_ is the value set by the switch: None for option 1 and any unknown option,
				// card_.Player for option 2.
				GameActions.DestroyVisualEffectZone(Card.Affiliation.None, owner_);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
				}
			}

			sections_.ForEach
			(
				(IBattleFieldSection dSection_) =>
				{
					if (RWUtils.IsValid(dSection_))
					{
						// Clearing this flag changes later damage: DeathFromAbove and WarMachine
						// check it on the target's section to choose their larger reduction.
						dSection_.BHaveWeatherAbilityOnMe = false;
					}
				}
			);

			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Follows the same two-branch shape as Rogue, with 0.45 s waits. The
		/// Thief_ReducePowerFromTarget extra param restarts selection from card_ without ending the
		/// turn; otherwise card_ gains 1 power and the turn ends.
		/// </summary>
		public static IEnumerator Thief(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (clicked_card_.ExtraParams.ContainsKey(GameCard.ExtraParamsType.Thief_ReducePowerFromTarget))
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.45f);
					}
				}

				GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());
				AbilityDelegates.TryClickCard(card_);
			}
			else
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.45f);
					}
				}

				// In this branch the power gain is applied before the option cards are removed.
				GameActions.AddPowerPointsToCard(card_, card_, 1);
				GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());
				GameActions.EndTurn();
			}
		}

		/// <summary>
		/// Ends at once, with no state change and no EndTurn call.
		/// </summary>
		public static IEnumerator Thief_BattleFormation_OwnerClickAbility(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			yield break;
		}

		/// <summary>
		/// Option 1 adds 6 to card_ itself, and option 2 adds 3 to clicked_card_. Both wait 1 s and
		/// then play the forest effect on clicked_card_ for 2.5 s. Any other option changes no
		/// power, yet the turn still ends.
		/// </summary>
		public static IEnumerator HeartOfTheForest(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			int value = clicked_card_.BattleFormationOptionNumber;

			if (value == 1)
			{
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}

				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ForestHeartEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
					}
				}

				GameActions.AddPowerPointsToCard(card_, card_, 6);
			}
			else if (value == 2)
			{
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}

				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ForestHeartEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
					}
				}

				GameActions.AddPowerPointsToCard(card_, clicked_card_, 3);
			}

			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// The activation is added to history first, even when the option is -3. Option 1 adds 1
		/// and option 2 subtracts 1 from every valid card that card_ can influence; any other
		/// option except -3 adds 0 to each.
		/// </summary>
		public static IEnumerator FireShot(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistory(card_);

			// When the option is -3, the whole effect is skipped and only EndTurn runs.
			if (clicked_card_.BattleFormationOptionNumber != -3)
			{
				List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(card_);
				int powerPointsToAdd_ = 0;

				switch (clicked_card_.BattleFormationOptionNumber)
				{
					case 1:
						powerPointsToAdd_ = 1;
						break;

					case 2:
						powerPointsToAdd_ = -1;
						break;
				}

				GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_CoveringFire, null, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(5f);
					}
				}

				foreach (var iCard in cards_)
				{
					if (RWUtils.IsValid(iCard))
					{
						GameActions.AddPowerPointsToCard(card_, iCard, powerPointsToAdd_);
					}
				}
			}

			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Option 1 gives +2 to the influenceable cards of card_'s owner, and option 2 gives -2 to
		/// those of the opponent. The history entry is written first, and option -3 skips straight
		/// to EndTurn.
		/// </summary>
		public static IEnumerator CoveringFire(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistory(card_);

			if (clicked_card_.BattleFormationOptionNumber != -3)
			{
				List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(card_);
				int powerPointsToAdd_ = 0;
				UserObject.Owner playerToAffect_ = UserObject.Owner.None;
				// For option 1, y is -2.5 when card_.Player is RWUtils.Me and 2.26 otherwise;
				// option 2 swaps the two values. For example, option 2 played by RWUtils.Me gives
				// 2.26. Any other option leaves a zero position, no player and 0 power.
				Vector3 position = new Vector3();

				switch (clicked_card_.BattleFormationOptionNumber)
				{
					case 1:
						playerToAffect_ = card_.Player;
						powerPointsToAdd_ = 2;

						if (card_.Player == RWUtils.Me)
						{
							position = new Vector3(0f, -2.5f, 1.15f);
						}
						else
						{
							position = new Vector3(0f, 2.26f, 1.15f);
						}

						break;

					case 2:
						playerToAffect_ = OwnerTools.GetOpponent(card_.Player);
						powerPointsToAdd_ = -2;

						if (card_.Player == RWUtils.Me)
						{
							position = new Vector3(0f, 2.26f, 1.15f);
						}
						else
						{
							position = new Vector3(0f, -2.5f, 1.15f);
						}

						break;
				}

				GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

				if (BNorm)
				{
					// The prefab supplies only the rotation and scale of the spawned effect; the
					// position comes from the switch above.
					GameObject prefab_ = GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.Ability_CoveringFire);

					VisualEffectsManager.VisualEffect effect = new VisualEffectsManager.VisualEffect();
					effect = new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_CoveringFire, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 6f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false, null);
					VisualEffectsManager.Spawn(effect);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(5f);
					}
				}

				foreach (var iCard in cards_)
				{
					// Filtering by owner as well as validity means a single use affects only one
					// side's cards.
					if (RWUtils.IsValid(iCard) && iCard.Player == playerToAffect_)
					{
						GameActions.AddPowerPointsToCard(card_, iCard, powerPointsToAdd_);
					}
				}
			}

			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Waits 1 s, then passes the cards on the middle grid to SendToMiddle. It then has card_
		/// create and play a spell built from clicked_card_.ID.
		/// </summary>
		public static IEnumerator EvilEye(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			// The two RWUtils.Get calls read the middle grid's card list through RWUtils.GetCopy.
			// The result can fail the validity check below, in which case nothing is sent.
			List<IGameCard> cards_ = RWUtils.Get(RWUtils.Get(RWUtils.GManager.MiddleGrid, "1", (IGameMiddleGrid x) => { return x.Cards; }), "2", RWUtils.GetCopy);

			if (RWUtils.IsValid(cards_) && cards_.Count > 0)
			{
				// Before the move, the list is replaced by what GetFromMainDictionary returns for
				// those cards.
				cards_ = RWUtils.GetFromMainDictionary(cards_);
				GameActions.SendToMiddle(cards_, false, UserObject.Owner.None, false, null);
			}

			if (BNorm)
			{
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}

				if (BNorm)
				{
					// Yielding here makes this coroutine wait for the spell coroutine. Without
					// BNorm, the spell is run through RunSimCoroutine instead.
					yield return AbilityDelegates.CreateAndPlaySpell(card_, clicked_card_.ID);
				}
			}
			else
			{
				RWUtils.RunSimCoroutine(AbilityDelegates.CreateAndPlaySpell(card_, clicked_card_.ID));
			}
		}

		/// <summary>
		/// Moves up to 4 power from clicked_card_ to one random card on card_'s owner's battlefield
		/// that card_ can affect, then waits 0.25 s and ends the turn.
		/// </summary>
		public static IEnumerator Enervation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			// Only active-gain power is counted, and it is clamped to 0..4. For example, 7 gives
			// 4, 2 gives 2, and 0 or less gives 0, which skips the whole transfer.
			int powerPointsToSteal_ = Mathf.Clamp(GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_), 0, 4);

			if (powerPointsToSteal_ > 0)
			{
				GameActions.AddPowerPointsToCard(card_, clicked_card_, -powerPointsToSteal_);

				// Power is removed before the recipient is chosen. If no allied card qualifies,
				// the points are taken away but given to no one.
				IGameCard alliedCard_ = AbilityLogic.GetRandomCardThatCanBeAffectedBy(card_, UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(card_.Player)));

				if (alliedCard_ != null)
				{
					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.EnervationCard, alliedCard_, null, UserObject.Owner.None, Card.Affiliation.None);
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.EnervationTarget, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

						if (BNorm)
						{
							yield return CoroutinesYieldsCollection.GetForDuration(2.25f);
						}
					}

					GameActions.AddPowerPointsToCard(card_, alliedCard_, powerPointsToSteal_);
				}
			}

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(0.25f);
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Sends clicked_card_ to the graveyard with card_ as the cause, then sets card_'s own
		/// active-gain power to 1 and ends the turn.
		/// </summary>
		public static IEnumerator Assassinate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Assassin, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}

				GameActions.HideCard(clicked_card_);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
				}
			}

			GameActions.SendToGraveyard(card_, clicked_card_);

			if (BNorm)
			{
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
				}
			}

			// Adding the negation of the current active-gain power plus 1 leaves 1. For example, a
			// card at 5 gets -4, and a card at 0 gets +1.
			GameActions.AddPowerPointsToCard(card_, card_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(card_) + 1);
			GameActions.EndTurn();
		}

		public static IEnumerator LightningBolt_BattleFormaition(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// Option 1 strikes the clicked card directly and ends the turn. Any other option removes
			// the options and restarts target selection with card_.
			int option_ = clicked_card_.BattleFormationOptionNumber;

			switch (option_)
			{
				// Uses the same SetImmuned call and 6-point reduction as option 1 of
				// LightningBolt, but here the branch comes from the clicked option card.
				case 1:
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LightningBolt, clicked_card_);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					GameActions.SetImmuned(card_, clicked_card_, false, false, true);
					GameActions.AddPowerPointsToCard(card_, clicked_card_, -6);
					GameActions.EndTurn();
					break;

				default:
					GameManagerFunctions.RemoveOptionCards(GameManager.Me);
					AbilityDelegates.TryClickCard(card_);
					break;
			}
		}

		/// <summary>
		/// The branch comes from LastChosenBattleFormationOption stored on card_, so clicked_card_
		/// is used only as the target. Option 1 applies SetImmuned and deals -6. Option 2 hides the
		/// target and sends it to the graveyard. Any other value is only logged, and the turn ends
		/// in every case.
		/// </summary>
		public static IEnumerator LightningBolt(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			int option_ = card_.PermanentExtraParams.Get(GameCard.PermanentExtraParamsType.LastChosenBattleFormationOption, "1");

			switch (option_)
			{
				case 1:
					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LightningBolt, clicked_card_);
					}

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					GameActions.SetImmuned(card_, clicked_card_, false, false, true);
					GameActions.AddPowerPointsToCard(card_, clicked_card_, -6);
					break;

				case 2:
					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LightningBolt, clicked_card_);
					}

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					if (BNorm)
					{
						GameActions.HideCard(clicked_card_);
					}

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
					}

					GameActions.SendToGraveyard(card_, clicked_card_);
					break;

				default:
					RWDebug.LogError("No case found for " + option_);
					break;
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Option cards are cleared first in every branch. Option 1 replaces card_'s ability click
		/// permissions and restarts selection without ending the turn. Option 2 buffs mercenaries
		/// immediately. Any other option is logged and ends the turn.
		/// </summary>
		public static IEnumerator Battlemarch_BattleFormaition(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			int option_ = clicked_card_.BattleFormationOptionNumber;
			GameManagerFunctions.RemoveOptionCards(GameManager.Me);

			switch (option_)
			{
				case 1:
					{
						// A fresh ClickPermissions object replaces the ability's previous one.
						// After this, only Strength, Agility and Intelligence battlefield cards
						// that also pass the Mercenaries race condition are allowed.
						Ability.ClickPermissions clickPermissions_ = new Ability.ClickPermissions();
						RWUtils.Get(clickPermissions_.allowed_battleField_cards, true, "644").Do(x => {
							x.Add(Card.Affiliation.Strength);
							x.Add(Card.Affiliation.Agility);
							x.Add(Card.Affiliation.Intelligence);
						});

						clickPermissions_.extraCardCondition = (IGameCard dCard_) => { return dCard_.MyRace == Card.Race.Mercenaries; };

						RWUtils.Get(card_, "1", (IGameCard x) => { return x.MyAbility; }).Do("2", (Ability x) => {
							x.MyClickPermissions = clickPermissions_;
							// These settings must be in place before TryClickCard below, which
							// restarts selection from card_.
							x.MyActivationMethod = Ability.ActivationMethod.ByChoosing;
						});
					}

					AbilityDelegates.TryClickCard(card_);
					break;

				case 2:
					{
						// All battlefields are searched, so mercenaries of both players are
						// included as long as card_ can affect them.
						List<IGameCard> mercenaries_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me).FindAll((IGameCard x) => { return x.MyRace == Card.Race.Mercenaries && GameCardFunctions.GetCanBeAffectedBy(x, card_); });

						if (BNorm)
						{
							GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch, null, null, UserObject.Owner.None, Card.Affiliation.None);
						}

						if (BNorm)
						{
							yield return CoroutinesYieldsCollection.GetForDuration(1f);
						}

						if (mercenaries_.Count > 0)
						{
							foreach (var iCard in mercenaries_)
							{
								// Own mercenaries gain 3 and the others gain 2. For example, two
								// own mercenaries and one opposing mercenary gain 3, 3 and 2.
								if (iCard.Player == card_.Player)
								{
									GameActions.AddPowerPointsToCard(card_, iCard, 3);

									if (BNorm)
									{
										GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, iCard, null, UserObject.Owner.None, Card.Affiliation.None);
									}
								}
								else
								{
									GameActions.AddPowerPointsToCard(card_, iCard, 2);

									if (BNorm)
									{
										GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, iCard, null, UserObject.Owner.None, Card.Affiliation.None);
									}
								}
							}

							// A single 1 s wait covers all the per-card effects started in the
							// loop, and it is skipped when no mercenary matched.
							if (BNorm)
							{
								yield return CoroutinesYieldsCollection.GetForDuration(1f);
							}
						}
					}

					GameActions.EndTurn();
					break;

				default:
					RWDebug.LogError("NO CASE FOUND " + option_);
					GameActions.EndTurn();
					break;
			}
		}

		/// <summary>
		/// Adds 6 to clicked_card_, then lowers up to two random opposing mercenaries that card_
		/// can affect by 2 each, and ends the turn.
		/// </summary>
		public static IEnumerator Battlemarch(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch, null, null, UserObject.Owner.None, Card.Affiliation.None);
			}

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, 6);
			List<IGameCard> mercenaries_ = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(card_.Player))).FindAll((IGameCard x) => { return x.MyRace == Card.Race.Mercenaries && GameCardFunctions.GetCanBeAffectedBy(x, card_); });

			List<IGameCard> randomCards_ = AbilityLogic.GetRandomCards(card_, mercenaries_, 2);

			// The clamp caps the loop at 2 even if more cards come back. With one opposing
			// mercenary only that card is hit; with none, the loop and the wait are skipped.
			int amount_ = Mathf.Clamp(randomCards_.Count, 0, 2);

			if (amount_ > 0)
			{
				for (int a = 0; a < amount_; a++)
				{
					IGameCard iCard = randomCards_[a];
					GameActions.AddPowerPointsToCard(card_, iCard, -2);

					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, iCard, null, UserObject.Owner.None, Card.Affiliation.None);
					}
				}

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Records the activation, returns clicked_card_ to hand through ReturnToHand and then ends
		/// the turn. With BNorm, the return is yielded on, so it completes before EndTurn.
		/// </summary>
		public static IEnumerator ShockingImpact(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			if (BNorm)
			{
				if (BNorm)
				{
					yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
				}
			}
			else
			{
				RWUtils.RunSimCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Runs the same sequence as ShockingImpact: a history entry, ReturnToHand on
		/// clicked_card_, then EndTurn.
		/// </summary>
		public static IEnumerator TerrorizingHowl(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			if (BNorm)
			{
				if (BNorm)
				{
					yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
				}
			}
			else
			{
				RWUtils.RunSimCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Returns clicked_card_ to hand. Then, if card_'s owner has fewer power points than
		/// clicked_card_'s owner, a new card with clicked_card_'s ID is created and put into
		/// card_'s owner's hand. If that hand is full, the new card goes to the graveyard instead.
		/// </summary>
		public static IEnumerator MirrorImage(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			// The position is read before ReturnToHand runs, so the new card can be placed where
			// the target stood. It stays at zero without BNorm or when IsMB is false for the
			// clicked card.
			Vector3 clickedCardPosition_ = Vector3.zero;

			if (BNorm)
			{
				if (UserObjectFunctions.IsMB(clicked_card_))
				{
					clickedCardPosition_ = (clicked_card_ as GameCard).GetTransform().position;
				}

				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MirrorImageEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
				}

				if (BNorm)
				{
					yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
				}
			}
			else
			{
				RWUtils.RunSimCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
			}

			// The comparison runs after ReturnToHand. If both cards belong to the same player, the
			// totals are equal and no new card is made.
			bool bOpponentHasMorePower_ = OwnerTools.GetPowerPoints(card_.Player) < OwnerTools.GetPowerPoints(clicked_card_.Player);

			if (bOpponentHasMorePower_)
			{
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiVanish, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);
				}

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
				}

				IGameCard newCard_ = AbilityDelegates.CreateCard(card_, clicked_card_.ID, -2);

				if (BNorm)
				{
					RWUtils.Cast<GameCard>(newCard_, "644").Do((GameCard dGameCard_) => {
						dGameCard_.GetTransform().localScale = Vector3.one * Constants.CARD_IN_HAND_SCALE;
						dGameCard_.GetTransform().SetPositionAndRotation(clickedCardPosition_, Quaternion.identity);
					});

					if (BNorm)
					{
						yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("704");
					}
				}

				if (!DropZoneFunctions.GetIsFull(OwnerTools.GetHand(card_.Player)))
				{
					GameActions.SetDropZone(card_, newCard_, OwnerTools.GetHand(card_.Player).ID, true, true, false, false, true, true);

					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MirrorToHand, newCard_, null, UserObject.Owner.None, Card.Affiliation.None);
						GameActions.ShowCard(newCard_);
					}
				}
				else
				{
					if (BNorm)
					{   
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					// When the hand is full, the created card is sent to the graveyard with the
					// NoPlaceInDestination reason.
					GameActions.SendToGraveyard(card_, newCard_, true, DeathReason.NoPlaceInDestination);

					if (BNorm)
					{

						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					GameActions.EndTurn();
					// The yield break here stops the EndTurn after the if block from being called
					// a second time.
					yield break;
				}
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Plays effects on card_'s owner's active hero and on clicked_card_, returns clicked_card_
		/// to hand and ends the turn.
		/// </summary>
		public static IEnumerator BackToTheRoots(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			if (BNorm)
			{
				IGameCard hero_ = OwnerTools.GetActiveHero(card_.Player).HeroCard;

				// Each effect is played only on a card for which IsMB holds; the hero and the
				// clicked card are checked separately.
				if (UserObjectFunctions.IsMB(hero_))
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherHero, hero_, null, card_.Player, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
					}
				}

				if (UserObjectFunctions.IsMB(clicked_card_))
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherCard, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
					}
				}

				if (BNorm)
				{
					yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
				}
			}
			else
			{
				RWUtils.RunSimCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Removes the Immune visual from the target first. For a target on card_'s side,
		/// SetImmuned is applied to both cards and card_ gains 3. For an opposing target,
		/// SetImmuned is applied to the target and it loses 4.
		/// </summary>
		public static IEnumerator DeadlyArcher(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DeadlyArcherEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
				}

				GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Immune, clicked_card_);
			}

			// Only the owners of the two cards decide the branch.
			if (clicked_card_.Player == card_.Player)
			{
				GameActions.SetImmuned(card_, clicked_card_, false, true, true);
				GameActions.SetImmuned(card_, card_, true, true, true);

				GameActions.AddPowerPointsToCard(card_, card_, 3);
			}
			else
			{
				GameActions.SetImmuned(card_, clicked_card_, false, true, true);
				GameActions.AddPowerPointsToCard(card_, clicked_card_, -4);
			}

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			GameActions.EndTurn();
		}

		/// <summary>
		/// Deals 3 to clicked_card_, or 9 when the section holding it has the weather flag set.
		/// Dispel clears that flag.
		/// </summary>
		public static IEnumerator DeathFromAbove(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The section is looked up before the effect wait, from the drop zone the target is in
			// at that moment.
			BattleFieldSection section_ = RWUtils.GetAsBattleFieldSectionMB(clicked_card_.CurrentDropZone);

			if (BNorm && UserObjectFunctions.IsMB(clicked_card_))
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GyroplaneEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}
			}

			int powerPointsToReduce_ = -3;

			// Unity's object-to-bool check treats a null or destroyed section as false, so the
			// default of -3 stays in that case.
			if (section_ && section_.BHaveWeatherAbilityOnMe)
			{
				powerPointsToReduce_ = -9;
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointsToReduce_);
			GameActions.EndTurn();
		}

		/// <summary>
		/// Works like DeathFromAbove with smaller numbers: -1 normally and -3 when the target's
		/// section has the weather flag.
		/// </summary>
		public static IEnumerator WarMachine(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			BattleFieldSection section_ = RWUtils.GetAsBattleFieldSectionMB(clicked_card_.CurrentDropZone);

			if (BNorm && UserObjectFunctions.IsMB(clicked_card_))
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GyroplaneEffect, clicked_card_, null, UserObject.Owner.None, Card.Affiliation.None);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}
			}

			int powerPointsToReduce_ = -1;

			if (section_ && section_.BHaveWeatherAbilityOnMe)
			{
				powerPointsToReduce_ = -3;
			}

			GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointsToReduce_);
			GameActions.EndTurn();
		}
	}
}
