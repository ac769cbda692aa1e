/*
 * Coroutine handlers that run card abilities once a target card or battlefield section has been
 * clicked, and each one ends by passing the turn on, either through EndTurn or through PlayCard
 * for a newly placed or changed card. Visual effects and timed waits sit behind BNorm, and the
 * state changes run the same way whether or not they are shown. Metamorphosis is split over two
 * clicks: Metamorphosis_BattleFormation stores the chosen option in the caster's TurnExtraParams,
 * and Metamorphosis reads it back on the next click. Metamorphosis and Reincarnation share the
 * rarity-shifting helpers, which choose the new card ID through
 * GetRandomIDForUnitInRarityAboveOrBelow.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace ZalteNia
{   
	public partial class AbilityOnClickDelegates
	{
		public static IEnumerator Simulati(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// History is recorded before anything changes, so the entry exists even when the copy
			// later finds no place and goes to the graveyard.
			GameActions.AddToHistoryForAbilityActivation(card_);

			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiVanish, clicked_card_);
			}

			// The copy is built from the clicked card's ID for the caster, so its section below is
			// looked up on the caster's battlefield under the copy's own affiliation.
			IGameCard newCard_ = AbilityDelegates.CreateCard(card_, clicked_card_.ID);

			if (BNorm)
			{
				// In the shown mode the drop zone of the freshly created card must be settled
				// before its section is read, or the section lookup could act on a half-set card.
				yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("1819");
			}

			IBattleFieldSection seciton_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(card_.Player), newCard_.MyAffiliation);

			if (RWUtils.IsValid<IBattleFieldSection>(seciton_, "1494 seciton " + newCard_.MyAffiliation))
			{
				if (BNorm)
				{
					// The copy is hidden and muted before placement so it stays invisible until
					// the appear effect has played for 3 seconds, and only then is shown.
					GameActions.SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(newCard_, true);
					GameActions.HideCard(newCard_);
				}

				if (GameCardFunctions.GetCanBePlacedOnTheBattleField(newCard_, true))
				{
					GameActions.SetDropZone(card_, newCard_, seciton_.ID);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiAppear, newCard_);
						yield return CoroutinesYieldsCollection.GetForDuration(3f);
						GameActions.ShowCard(newCard_);
					}

					// On success the copy is played as Duplicated and the turn is not ended here,
					// unlike the failure branches below, which call EndTurn themselves.
					GameActions.PlayCard(newCard_, PlayCardFromAbilityType.Duplicated);
				}
				else
				{
					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					// A copy with no room is not left floating: it is sent to the graveyard with
					// NoPlaceInDestination, and the half-second waits frame that move for the
					// viewer.
					GameActions.SendToGraveyard(card_, newCard_, true, DeathReason.NoPlaceInDestination);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
					
					GameActions.EndTurn();
				}
			}
			else
			{
				GameActions.EndTurn();
			}
		}

		public static IEnumerator Replicate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			IGameCard newCard_ = AbilityDelegates.CreateCard(card_, clicked_card_.ID);
			// Unlike Simulati, the copy is handed to the caster's opponent at once, so the section
			// lookup below uses newCard_.Player and places it on the opponent's battlefield.
			GameActions.SetOwner(card_, newCard_, OwnerTools.GetOpponent(card_.Player));

			if (BNorm)
			{
				yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("1875");
			}

			IBattleFieldSection seciton_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(newCard_.Player), newCard_.MyAffiliation);

			if (RWUtils.IsValid<IBattleFieldSection>(seciton_, "1547 seciton " + newCard_.MyAffiliation))
			{
				if (BNorm)
				{
					GameActions.SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(newCard_, true);
					GameActions.HideCard(newCard_);
				}

				if (GameCardFunctions.GetCanBePlacedOnTheBattleField(newCard_, true))
				{
					// The copy's power is lowered by its full default value; for a default of 5
					// this adds -5, which brings a copy that still has its default power to 0.
					GameActions.AddPowerPointsToCard(card_, newCard_, -newCard_.DefaultParams.powerPoints, false);

					GameActions.SetDropZone(card_, newCard_, seciton_.ID);

					if (BNorm)
					{						
						yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

						if (BNorm)
						{
							GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect, clicked_card_);
						}
						
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
						
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateEffect, newCard_);
						yield return CoroutinesYieldsCollection.GetForDuration(3f);
						GameActions.ShowCard(newCard_);
					}

					// The Replicate copy is never played; the ability ends the turn directly once
					// the copy is placed.
					GameActions.EndTurn();
				}
				else
				{
					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					GameActions.SendToGraveyard(card_, newCard_, true, DeathReason.NoPlaceInDestination);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					GameActions.EndTurn();
				}
			}
			else
			{
				GameActions.EndTurn();
			}
		}

		public static IEnumerator Immunity(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The power bonus applies only when the target is Rare, belongs to the caster and has
			// at most 6 power; a Rare ally with 7 gets immunity alone.
			if (clicked_card_.MyRarity == Card.Rarity.Rare && clicked_card_.Player == card_.Player && clicked_card_.GetPowerPoints() <= 6)
			{
				// The bonus equals the card's power counting only active gains; if that value is
				// 4, the card gains 4.
				GameActions.AddPowerPointsToCard(card_, clicked_card_, clicked_card_.GetPowerPointsWithActiveGainOnly(), true);
			}

			// Immunity is set on any clicked card, whether or not the bonus condition held.
			GameActions.SetImmuned(card_, clicked_card_, true, true);

			GameActions.EndTurn();
			yield break;
		}

		public static IEnumerator ExiledGuard(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ExiledGuard, clicked_card_);
				yield return CoroutinesYieldsCollection.GetForDuration(0.75f);
			}

			// Exactly one power point is taken from the target after the 0.75 second effect.
			GameActions.AddPowerPointsToCard(card_, clicked_card_, -1, true);
			
			GameActions.EndTurn();
		}

		public static IEnumerator Domination(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				// The domination effect plays only when the active hero card has a MonoBehaviour
				// side; the IsMB check skips the effect and its 2 second wait otherwise.
				IGameCard hero_ = OwnerTools.GetActiveHero(card_.Player).HeroCard;

				if (hero_.IsMB("1"))
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DominationHero, hero_);
					yield return CoroutinesYieldsCollection.GetForDuration(2f);
				}
			}
			
			// Ownership moves to the caster before ReturnToHand runs, so the card goes to the
			// caster's hand rather than its old owner's.
			GameActions.SetOwner(card_, clicked_card_, card_.Player);

			if (BNorm)
			{
				// Shown mode waits on ReturnToHand as a real coroutine; simulation drives the same
				// enumerator through RunSimCoroutine, and EndTurn follows in both cases.
				yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
			}
			else
			{
				RWUtils.RunSimCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
			}
			
			GameActions.EndTurn();
		}

		public static IEnumerator Withering(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The last argument is whether the caster is the local player, and it is used again
			// after the wait to decide which graveyard view to close.
			GameActions.DestroyCard(card_, clicked_card_, true, card_.IsMine());

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(2f);

				if (card_.IsMine())
				{
					// The local caster closes the graveyard view of the destroyed card's player;
					// the other side only hides its waiting message.
					OwnerTools.GetGraveyardMB(clicked_card_.Player).CloseAndAffectHideButton();
				}
				else
				{
					WaitingForOtherPlayerToChooseFromGraveyardMessage.Hide();
				}
			}

			GameActions.EndTurn();
		}

		public static IEnumerator AmatuarBurglar(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				GameActions.ActivateEffectFromTo(clicked_card_, card_, VisualEffectsManager.VisualEffectType.Burglar, UserObject.Owner.None, false);
			}

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}

			// The amount moved is 1 clamped to the range 0 to the target's active-gain power: a
			// target with 5 gives 1, a target with 0 gives 0, so nothing is created from nothing.
			int clamppedPowerPoints_ = Mathf.Clamp(1, 0, GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));
			// The same clamped amount is taken from the target and then given to the caster, so
			// the total power of the two cards does not change.
			GameActions.AddPowerPointsToCard(card_, clicked_card_, -clamppedPowerPoints_, true);
			GameActions.AddPowerPointsToCard(card_, card_, clamppedPowerPoints_, true);

			GameActions.EndTurn();
		}

		/// <summary>
		/// Like Simulati, but played as Create.
		/// </summary>
		public static IEnumerator Illusion(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect, clicked_card_);
			}

			IGameCard newCard_ = AbilityDelegates.CreateCard(card_, clicked_card_.ID);

			if (BNorm)
			{
				yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2038");
			}

			IBattleFieldSection seciton_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(card_.Player), newCard_.MyAffiliation);

			// This handler checks the section with a plain null test, where Simulati and Replicate
			// use IsValid.
			if (seciton_ != null)
			{
				if (BNorm)
				{
					GameActions.SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(newCard_, true);
					GameActions.HideCard(newCard_);
				}

				// Obviously should be placeable if copied from logic card but in case of great campaign illusion, never know, could still say that errors
				if (GameCardFunctions.GetCanBePlacedOnTheBattleField(newCard_, true))
				{
					GameActions.SetDropZone(card_, newCard_, seciton_.ID);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect, newCard_);

						yield return CoroutinesYieldsCollection.GetForDuration(3f);
						
						GameActions.ShowCard(newCard_);
					}

					// The difference from Simulati is this play type, Create instead of
					// Duplicated; visuals and failure handling otherwise follow the same steps.
					GameActions.PlayCard(newCard_, PlayCardFromAbilityType.Create);
				}
				else
				{
					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}

					GameActions.SendToGraveyard(card_, newCard_, true, DeathReason.NoPlaceInDestination);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
					
					GameActions.EndTurn();
				}
			}
			else
			{
				GameActions.EndTurn();
			}
		}

		/// <summary>
		/// Takes the card picked from the opponent's graveyard: it changes owner and moves to the
		/// caster's graveyard, not to the battlefield.
		/// </summary>
		public static IEnumerator CallTheDead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The owner is changed first, and then the card is moved into the caster's graveyard
			// by ID, so the destination matches the new owner.
			GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
			GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetGraveyard(card_.Player).ID, true, false, false, true, true, true);

			if (BNorm)
			{
				// The card now belongs to card_'s player, so the opened graveyard is the one of
				// that card's opponent.
				if (UserObjectFunctions.IsMine(card_))
				{
					OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(clicked_card_.Player)).CloseAndAffectHideButton();
				}
				else
				{
					WaitingForOtherPlayerToChooseFromGraveyardMessage.Hide();
				}
			}

			// No battlefield placement happens, so the turn ends right after the move and the
			// graveyard view is closed.
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Step 0 of Metamorphosis: the click on a battle-formation option card. The option is
		/// kept for the follow-up click, which Metamorphosis (step 1) handles.
		/// </summary>
		public static IEnumerator Metamorphosis_BattleFormation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The option number is read before the option cards are removed, because removing them
			// would drop the clicked card's source.
			int option_ = clicked_card_.BattleFormationOptionNumber;
			GameManagerFunctions.RemoveOptionCards(GameManager.Me);
			// Metamorphosis reads this value on the next click; without it, Metamorphosis falls
			// into its default case, logs an error and ends the turn.
			card_.TurnExtraParams[GameCard.TurnExtraParamsType.BattleFormationOption] = option_;

			// The follow-up click is limited to non-mythical battlefield cards of the three
			// affiliations, since both options go one rarity up from the clicked card. This
			// replaces the ability's earlier click permissions.
			Ability.ClickPermissions clickPermissions_ = new Ability.ClickPermissions();
			// Get(true, "2") fetches the allowed-affiliation collection, and Do fills it with the
			// three affiliations the follow-up click may target.
			clickPermissions_.allowed_battleField_cards.Get(true, "2").Do(x =>
			{
				x.Add(Card.Affiliation.Strength);
				x.Add(Card.Affiliation.Agility);
				x.Add(Card.Affiliation.Intelligence);
			});
			clickPermissions_.extraCardCondition = x => x.MyRarity != Card.Rarity.Mythical;

			card_.MyAbility.MyClickPermissions = clickPermissions_;

			// As in the activation, the reincarnation effect plays on the active hero once a card
			// is picked; in simulation the callback is null.
			Action onSucceed_ = null;

			if (BNorm)
			{
				onSucceed_ = delegate
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(card_.Player).HeroCard);
				};
			}

			// No card is passed, so TryClickCard starts a new click with the permissions set just
			// above instead of resolving a target now.
			AbilityDelegates.TryClickCard(card_, null, onSucceed_);

			yield break;
		}

		public static IEnumerator Metamorphosis(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			// The option stored by Metamorphosis_BattleFormation is read back from the caster's
			// TurnExtraParams under BattleFormationOption.
			int option_ = RWUtils.Get<GameCard.TurnExtraParamsType, int>(card_.TurnExtraParams, GameCard.TurnExtraParamsType.BattleFormationOption, "1");

			GameManagerFunctions.RemoveOptionCards(RWUtils.GManager);

			if (BNorm)
			{
				// The hero effect started when the option was picked is removed before the chosen
				// branch plays its own effects.
				GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(card_.Player).HeroCard);
			}

			switch (option_)
			{
				case 1:
					// Option 1 leaves the clicked card in place and summons a new unit one rarity
					// above it.
					yield return CreateAndSummonCardOneRarityAbove(card_, clicked_card_);
					break;

				case 2:
					// Option 2 turns the clicked card itself into a unit one rarity above.
					yield return ChangeCardToOtherCardOneRarityAboveOrBelow(card_, clicked_card_, true);
					break;

				default:
					RWDebug.LogError("NO CASE FOUND " + option_);
					GameActions.EndTurn();
					break;
			}
		}

		public static IEnumerator Reincarnation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				// Reincarnation uses the same change with bRarityAbove_ false, so the target
				// becomes a unit one rarity below.
				yield return ChangeCardToOtherCardOneRarityAboveOrBelow(card_, clicked_card_, false);
			}
			else
			{
				RWUtils.RunSimCoroutine(ChangeCardToOtherCardOneRarityAboveOrBelow(card_, clicked_card_, false));
			}
		}

		/// <summary>
		/// Returns Ability.NO_CARD when no unit of the shifted rarity passes extraCondition_, so
		/// callers must test for it before creating or changing a card.
		/// </summary>
		public static int GetRandomIDForUnitInRarityAboveOrBelow(IGameCard card_, bool bRarityAbove_, Predicate<Card.Params> extraCondition_)
		{
			int id_ = Ability.NO_CARD;

			Card.Rarity rarity_;

			if (bRarityAbove_)
			{
				// The rarity is shifted from the given card's own rarity, one step up or down, and
				// the lookup then lists units of that rarity only.
				rarity_ = RWUtils.GetAbove(card_.MyRarity);
			}
			else
			{
				rarity_ = RWUtils.GetBelow(card_.MyRarity);
			}

			List<int> ids_ = new List<int>();

			ids_ = RWUtils.GetIDs(Card.Params.GetUnitsWithRarity(rarity_, extraCondition_));

			if (ids_.Count > 0)
			{
				// The index comes from the game manager's shared random number source, ranging
				// from 0 up to the list count; Get falls back to -1 when the index is out of
				// range.
				int randomID_ = GameManagerFunctions.GetSharedRandomNumber(GameManager.Me, 0, ids_.Count);

				id_ = RWUtils.Get<int>(ids_, randomID_, "2558", -1);
			}

			return id_;
		}

		private static IEnumerator CreateAndSummonCardOneRarityAbove(IGameCard byCard_, IGameCard card_)
		{
			int id_ = Ability.NO_CARD;

			// A forced ID from the play settings replaces the random pick when debugging mode is
			// on and the setting is not -1.
			if (GameManager.BDebuggingMode && GamePlaySettingsManager.ForceIDForRandomParamsAbilities != -1)
            {
                // DEV SETTING
                id_ = GamePlaySettingsManager.ForceIDForRandomParamsAbilities;
            }
            else
            {
				// byCard_ is the ability card and card_ the clicked card, so placement is checked
				// on the clicked card's player's battlefield.
				IBattleFieldSection playerSection_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(card_.Player), card_.MyAffiliation);
				bool b_ = BattleFieldSectionFunctions.GetCanBePlacedOn(playerSection_);

				// Try to summon card in the same section first
				if (b_)
				{
					// When the clicked card's own section has room, only units of its affiliation
					// qualify, so the new unit lands beside it.
					id_ = GetRandomIDForUnitInRarityAboveOrBelow(card_, true, (x) =>
					{
						return x.affiliation == card_.MyAffiliation;
					});
				}
				else
				{
					// Otherwise any affiliation whose section on that battlefield can take a card
					// qualifies.
					id_ = GetRandomIDForUnitInRarityAboveOrBelow(card_, true, (x) =>
					{
						return BattleFieldSectionFunctions.GetCanBePlacedOn(
							UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(card_.Player), x.affiliation));
					});
				}

				if (id_ == Ability.NO_CARD)
				{
					// If no unit fits an open section, the pick falls back to the clicked card's
					// affiliation even though that section is full; the failure callback then
					// sends the new card to the graveyard.
					id_ = GetRandomIDForUnitInRarityAboveOrBelow(card_, true, (x) =>
					{
						return x.affiliation == card_.MyAffiliation;
					});
				}
			}

			IGameCard newCard_ = null;

			if (BNorm)
			{
                // The first callback hands over the created card and mutes its placing sound; the
                // second runs when it cannot be placed and sends it to the graveyard with
                // NoPlaceInDestination.
                yield return AbilityDelegates.CreateCardAndPlaceOnBattleFieldWithEffect(byCard_, id_, true, VisualEffectsManager.VisualEffectType.Reincarnate, 2f, 5f, 
					(x) =>
					{
						newCard_ = x;
					
						GameActions.SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(newCard_, true);
					}, 
					() =>
					{
						GameActions.SendToGraveyard(byCard_, newCard_, true, DeathReason.NoPlaceInDestination, true, true);
					}
				);
			}
			else
			{
                RWUtils.RunSimCoroutine(AbilityDelegates.CreateCardAndPlaceOnBattleFieldWithEffect(byCard_, id_, true, VisualEffectsManager.VisualEffectType.None, 1f, 5f,
					(x) =>
					{
						newCard_ = x;
					},
					() =>
					{
						GameActions.SendToGraveyard(byCard_, newCard_, true, DeathReason.NoPlaceInDestination, true, true);
					}
				));
			}

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}
			
			// newCard_ is set only inside the creation callback, so this check needs that callback
			// to have run; a card that ended in the graveyard makes the turn end instead of being
			// played.
			if (newCard_.InBattleField())
			{
				GameActions.PlayCard(newCard_, PlayCardFromAbilityType.Create);
			}
			else
			{
				GameActions.EndTurn();
			}
		}

		private static IEnumerator ChangeCardToOtherCardOneRarityAboveOrBelow(IGameCard card_, IGameCard clicked_card_, bool bRarityAbove_)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);
			
			int idToChangeInto_ = Ability.NO_CARD;

			// The affiliation is saved before the change so the new unit's affiliation can be
			// compared with it afterwards.
			var previousAffiliation_ = clicked_card_.MyAffiliation;

			if (GameManager.BDebuggingMode && GamePlaySettingsManager.ForceIDForRandomParamsAbilities != -1)
			{
				// DEV SETTING
				idToChangeInto_ = GamePlaySettingsManager.ForceIDForRandomParamsAbilities;
			}
			else
			{
				idToChangeInto_ = GetRandomIDForUnitInRarityAboveOrBelow(clicked_card_, bRarityAbove_, (Card.Params lParams_) =>
				{
					// A candidate must be a unit; if its affiliation differs from the caster's,
					// its section on the caster's battlefield must accept cards, and if it
					// matches, it passes without that check.
					return lParams_.IsUnit && (card_.MyAffiliation != lParams_.affiliation ? 
							BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.
							GetSection(OwnerTools.GetBattleField(card_.Player), lParams_.affiliation)) : 
							// For same affilaition, no need to check anything else
							true);
				});
			}

			if (RWDebug.IsDebug)
			{
                Card.Params debugParams_ = Card.Params.GetCopyByID(idToChangeInto_);

                if (RWUtils.IsValid<Card.Params>(debugParams_, "1871")) 
				{
					var cardName_ = debugParams_.name;

					if (RWDebug.IsDebug)
					{
						RWDebug.GameStory(card_, clicked_card_, "***AbilityLogic*** " + card_.Name + " Change " + clicked_card_.Name + " to: " + cardName_);
					}

				}
			}

			float waitForEffectToFinish = 2f;

			// With no candidate the clicked card stays as it is and the turn ends.
			if (idToChangeInto_ == Ability.NO_CARD)
			{
				GameActions.EndTurn();
				yield break;
			}

            Card.Params params__ = Card.Params.GetCopyByID(idToChangeInto_);

			// A changed affiliation means the card has to move to another section, which drives
			// both the dummy-card animation and the grid smoothing below.
			bool bDifferentAffiliation_ = params__ != null && previousAffiliation_ != params__.affiliation;

			// If Hero ( MB Card) show animation
			if (BNorm && clicked_card_.IsMB("1888"))
			{
				if (bRarityAbove_)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate, clicked_card_);
					GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(card_.Player).HeroCard);

					if (bDifferentAffiliation_)
					{
                        Card.Params paramsById_ = Card.Params.GetCopyByID(idToChangeInto_);

                        if (RWUtils.IsValid<Card.Params>(paramsById_, "2887")) 
						{
							var dropZone_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(clicked_card_.Player), paramsById_.affiliation);
							int sectionID_ = dropZone_.ID;

							// An invisible dummy is put into the target section so the effect can
							// play where the card will end up;
							// DestroyCardAndReplaceWithOtherCardOnBattleField then swaps the
							// clicked card into that spot.
							var dummyCard_ = AbilityDelegates.CreateDummyInvisibleCard(card_, sectionID_);

							if (BNorm)
							{
								yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2178");
							}

							GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate, dummyCard_);
							yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);

							GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(clicked_card_, dummyCard_);
							
							yield return CoroutinesYieldsCollection.GetForDuration(1f);
						}
					}
					else
					{
						yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);
						// With the same affiliation the card stays in its section and is only
						// hidden while its parameters change.
						GameActions.HideCard(clicked_card_);
					}
				}
				else
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate, clicked_card_);
					GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(card_.Player).HeroCard);

					if (bDifferentAffiliation_)
					{
						int sectionID_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(clicked_card_.Player), Card.Params.GetCopyByID(idToChangeInto_).affiliation).ID;
						var dummyCard_ = AbilityDelegates.CreateDummyInvisibleCard(card_, sectionID_);

						if (BNorm)
						{
							yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2200");
						}

						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate, dummyCard_);
						yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);

						GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(clicked_card_, dummyCard_);

						yield return CoroutinesYieldsCollection.GetForDuration(1f);
					}
					else
					{
						yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);
						GameActions.HideCard(clicked_card_);
					}
				}
			}

			// Whether the target belongs to someone else is fixed here, before Initiate, and
			// decides the ending: another player's card ends the turn, while the caster's own card
			// is played as Initiate.
			bool bNotMyCard_ = clicked_card_.Player != card_.Player;

			// Initiate turns the clicked card into the unit with the chosen ID.
			GameActions.Initiate(card_, clicked_card_, idToChangeInto_, true, bNotMyCard_);
			
			GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams()
			{
				dropZoneID = idToChangeInto_,

				bSmoothDestinationGrid = false, 
				bForceHide = true, 
				bAnimate = false, 
				bUpdateDestinationGrid = true, 
				bUpdateLastDropZoneGrid = true, 
				bSmoothLastDropZoneGrid = !bDifferentAffiliation_
			};
			GameActions.RefreshBattleFieldSection(clicked_card_, params_);
			
			if (BNorm)
			{
				GameActions.ShowCard(clicked_card_);

				GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(card_.Player).HeroCard);

				RWUtils.Do<GameCard>(RWUtils.Cast<GameCard>(clicked_card_, "2222"), (x) =>
				{
					// The flag marks, on the MonoBehaviour card only, that its parameters changed
					// while it was on the battlefield.
					x.BChangedParamsWhileOnBattleField = true;
				});
			}

			if (bNotMyCard_)
			{
				GameActions.EndTurn();
			}
			else
			{
                GameActions.PlayCard(clicked_card_, PlayCardFromAbilityType.Initiate);
			}
		}

		public static IEnumerator ManaShield(IGameCard card_, IBattleFieldSection clicked_section_)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			// Targets are gathered before the effect wait, so the set of shielded cards is fixed
			// at click time; null slots and cards that card_ cannot affect are skipped.
			List<IGameCard> cards_ = new List<IGameCard>();

			foreach (IGameCard iCard in clicked_section_.Cards)
			{
				if (RWUtils.IsNull<IGameCard>(iCard, "1"))
				{
					continue;
				}

				if (iCard.GetCanBeAffectedBy(card_))
				{
					cards_.Add(iCard);
				}
			}

			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaShield, null);
				yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
			}

			foreach (IGameCard iCard in cards_)
			{
				// Each gathered card gets immunity after the 1.5 second effect.
				GameActions.SetImmuned(card_, iCard, true, true, true);
			}

			GameActions.EndTurn();
		}

		public static IEnumerator Banishment(IGameCard card_, IBattleFieldSection clicked_section_)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			List<IGameCard> cards_ = new List<IGameCard>();

			foreach (IGameCard iCard in clicked_section_.Cards)
			{
				// Only summoned cards that card_ can affect are banished; all others in the
				// section stay.
				if (iCard.IsSummoned && iCard.GetCanBeAffectedBy(card_))
				{
					cards_.Add(iCard);
				}
			}

			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Banishment, null);

				var mbCards_ = RWUtils.GetMBGameCards(cards_);
				foreach (GameCard iCard_ in mbCards_)
				{
					if (RWUtils.IsNull<GameCard>(iCard_, "1931"))
					{
						continue;
					}

					// Each card springs 50 units up from its local position with a 0.1 second
					// stagger, and in a second pass it springs to the fixed world point (0, 0,
					// 41).
					var destination_ = iCard_.GetTransform().localPosition + Vector3.up * 50f;
					iCard_.SpringLocalPositionTo(destination_, 5f);
					
					yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
				}

				foreach (GameCard iCard_ in mbCards_)
				{
					if (RWUtils.IsNull<GameCard>(iCard_, "1941"))
					{
						continue;
					}

					var destination_ = new Vector3(0f, 0f, 41f);
					RWUtils.SpringToWorldPosition(iCard_, destination_, 5f);

					yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
				}

				yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
			}

			foreach (IGameCard iCard in cards_)
			{
				// Cards go to the graveyard with DeathReason.Killed only after the animation, and
				// the list was fixed before it started.
				GameActions.SendToGraveyard(card_, iCard, true, DeathReason.Killed);
			}

			GameActions.EndTurn();
		}

		public static IEnumerator NegationRitual(IGameCard card_, IBattleFieldSection clicked_section_)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NegationRitual, null);
				yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
			}

			// The section is checked before use; if it is invalid, no card is changed, but the 4
			// second wait and EndTurn still happen.
			if (RWUtils.IsValid<IBattleFieldSection>(clicked_section_, "2051"))
			{
				foreach (IGameCard iCard in clicked_section_.Cards)
				{
					if (RWUtils.IsNull<IGameCard>(iCard, "2055"))
					{
						continue;
					}

					if (!iCard.GetCanBeAffectedBy(card_))
					{
						continue;
					}

					// Every card that card_ can affect is paralyzed and also gains 2 power; for a
					// card with 3 power this gives a paralyzed card with 5.
					GameActions.SetParalyzed(card_, iCard, true);
					GameActions.AddPowerPointsToCard(card_, iCard, 2, true);

					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NegationRitualCardEffect, iCard);
					}
				}
			}			

			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(4f);
			}

			GameActions.EndTurn();
		}
	}
}
