/*
 * Implements on-click handlers for several abilities as coroutines. Each handler receives the
 * ability's card and either the clicked battlefield section or the clicked card, and applies its
 * changes through GameActions; most finish with GameActions.EndTurn. Visual effects and timed
 * waits run only while BNorm is true. When BNorm is false, nested coroutines are driven through
 * RWUtils.RunSimCoroutine instead of being yielded, so the game logic still runs. Multi-click
 * abilities carry state on the ability card between handlers: UnhallowedGround stores the chosen
 * option in TurnExtraParamsList, and ChangeAffiliation stores the first clicked card's unique ID
 * in TurnExtraParams for ChangeAffiliation_BattleFormation to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public partial class AbilityOnClickDelegates
	{
		#region Overwhelming Force

		//Each influenceable card in the clicked section gets its active gain added once more
		public static IEnumerator OverwhelmingForce (IGameCard card_, IBattleFieldSection clicked_section_)
		{
			// The activation is recorded in history before any effect or wait, so it is logged
			// even if later steps change nothing.
			GameActions.AddToHistoryForAbilityActivation(card_);

			//Style
			if (BNorm)
			{
				// The effect position is fixed per section. The owner's rows use negative y
				// (-0.84, -2.24, -3.5 for Strength, Agility, Intelligence), and the opponent's
				// rows mirror them with positive y. Any other affiliation leaves the position at
				// Vector3.zero.
				Vector3 position = Vector3.zero;
				if (card_.Player == RWUtils.Me)
				{
					if (clicked_section_.MyAffiliation == Card.Affiliation.Strength)
					{
						position = new Vector3(-12.82f, -0.84f, -2.63f);
					}
					if (clicked_section_.MyAffiliation == Card.Affiliation.Agility)
					{
						position = new Vector3(-12.82f, -2.24f, -2.63f);
					}
					if (clicked_section_.MyAffiliation == Card.Affiliation.Intelligence)
					{
						position = new Vector3(-12.82f, -3.5f, -2.63f);
					}
				}
				else
				{
					if (clicked_section_.MyAffiliation == Card.Affiliation.Strength)
					{
						position = new Vector3(-12.82f, 0.84f, -2.63f);
					}
					if (clicked_section_.MyAffiliation == Card.Affiliation.Agility)
					{
						position = new Vector3(-12.82f, 2.24f, -2.63f);
					}
					if (clicked_section_.MyAffiliation == Card.Affiliation.Intelligence)
					{
						position = new Vector3(-12.82f, 3.5f, -2.63f);
					}
				}

				GameObject prefab_ = GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect);
				// The 2.5 s wait sits inside the prefab check, so when the prefab is missing the
				// power gain follows without a pause.
				if (RWUtils.IsValid(prefab_, "3160"))
				{
					VisualEffectsManager.VisualEffect effect = new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 6f);
					VisualEffectsManager.Spawn(effect);
					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
					}
				}
			}


			//Gets all cards the ability can influence
			List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(card_);
			// Influenceable cards outside the clicked section are skipped below, so a card must be
			// both influenceable and in that section to gain power.
			if (cards_.Count > 0)
			{
				foreach (IGameCard iCard_ in cards_)
				{
					if (RWUtils.IsNull(iCard_, "2782"))
					{
						continue;
					}
					if (!clicked_section_.Cards.Contains(iCard_))
					{
						continue;
					}

					//If method name changed, change it also in Ability.cs:MutateGameOrPreviewCardPowerPointsInfo0
					int power_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_);
					// The amount added is whatever GetPowerPointsWithActiveGainOnly returns for
					// the card. For example, a value of 3 gives +3, and a value of 0 gives +0.
					GameActions.AddPowerPointsToCard(card_, iCard_, power_, true);

					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.OverwhelmingForcePassive, iCard_);
					}
				}
			}

			// The turn ends even when no card in the section qualified.
			GameActions.EndTurn();
		}
		#endregion

		//Creates up to 4 cards in the clicked section, limited by its free places
		public static IEnumerator Huracan(IGameCard card_, IBattleFieldSection clickedSection_)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);

			// Free places are 6 minus the cards already in the section, capped at 4. One card
			// present gives 5, capped to 4 new cards; four cards present give 2.
			int amount_ = 6 - clickedSection_.Cards.Count;
			if (amount_ > 4)
			{
				amount_ = 4;
			}
			// Counts the created cards so that all but the last are placed without their talking
			// sound. With amount 3, cards 1 and 2 are muted and card 3 plays. The counter only
			// advances while BNorm is true.
			int createdCounter_ = 0;

			System.Action<IGameCard> onPostInitiation_ = delegate (IGameCard dCard_)
			{
				if (BNorm)
				{
					createdCounter_++;
					if (createdCounter_ != amount_)//Last sound should be played
					{
						GameActions.SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(dCard_, true);
					}
				}
			};
			// The clicked section's ID is passed as the destination, and onPostInitiation_ runs
			// for each created card.
			List<IGameCard> newCards_ = AbilityDelegates.CreateCards(card_, 180, amount_, clickedSection_.ID, false, true, true, true, true, onPostInitiation_, GameManager.CardType.Logic);

			if (BNorm)
			{
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
				}

				//Lane VFX on each new card
				newCards_.ForEach(
					delegate (IGameCard dCard_)
					{
						// Each new card gets the lane effect first; the cards are shown only after
						// the 1.2 s wait that follows.
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane, dCard_);
					});
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
				}

				newCards_.ForEach(
					delegate (IGameCard dCard_)
					{
						// ShowCard runs only in the BNorm branch.
						GameActions.ShowCard(dCard_);
					});
			}

			GameActions.EndTurn();
		}


		//All affectable Nature units in the clicked section get 1E
		public static IEnumerator SpiritOfTheForest (IGameCard card_, IBattleFieldSection clickedSection_)
		{
			// The helper ends the turn itself, so this handler does not call EndTurn. With BNorm
			// the helper is yielded so its waits play out; otherwise it runs through
			// RunSimCoroutine.
			if (BNorm)
			{
				yield return AddPowerToNatureUnits(card_, clickedSection_, 1);
			}
			else
			{
				RWUtils.RunSimCoroutine(AddPowerToNatureUnits(card_, clickedSection_, 1));
			}
		}


		//All affectable Nature units in the clicked section get 2E
		public static IEnumerator HeartOfTheForest(IGameCard card_, IBattleFieldSection clickedSection_)
		{
			// Same as SpiritOfTheForest but with 2 power per card; the helper ends the turn.
			if (BNorm)
			{
				yield return AddPowerToNatureUnits(card_, clickedSection_, 2);
			}
			else
			{
				RWUtils.RunSimCoroutine(AddPowerToNatureUnits(card_, clickedSection_, 2));
			}
		}



		//Replays the active abilities of the cards in the clicked section once
		public static IEnumerator VyramarTheKingInShadows(IGameCard card_, IBattleFieldSection clickedSection_)
		{
			// A card qualifies only while it is on the battlefield, still in the clicked section,
			// and has an active ability whose ID differs from the replaying card's own ability.
			// That last check stops the ability from replaying itself. Ability 261 is also refused
			// when the owner's hero ID is 2263.
			System.Predicate<IGameCard> getBCanCardBeActivated_ = delegate (IGameCard lCard_)
			{
				return
					GameCardFunctions.InBattleField(lCard_) &&
					lCard_.CurrentDropZone == clickedSection_ &&
					RWUtils.Get(lCard_.MyAbility, (Ability lAbility_) =>
						{
							if (OwnerTools.GetHeroID(card_.Player) == 2263 && lAbility_.ID==261)
							{
								return false;
							}
							return lAbility_.IsActive && lAbility_.ID != RWUtils.Get(card_.MyAbility, x => x.ID);
						});
			};
			List<IGameCard> cards_ = clickedSection_.Cards.FindAll(getBCanCardBeActivated_);
			// Set before any replay so that each PlayCard below does not end the turn. It is
			// cleared after the loop, just before the single EndTurn.
			GameManager.Me.BPreventTurnFromEnding = true;

			foreach (IGameCard iCard_ in cards_)
			{
				// Checked again because an earlier replay may have moved a later card out of the
				// section or changed its ability, even though it was in the list gathered at the
				// start.
				if (!getBCanCardBeActivated_(iCard_))
				{
					continue;
				}
				
				bool bContinue_ = false;
				// Registered before PlayCard so the one-time action is in place when the replayed
				// card tries to end the turn. It flips bContinue_, which the wait loop below polls
				// each frame before moving to the next card.
				GameManagerFunctions.AddOneTimeActionToOnPreventedTurnFromEnding(GameManager.Me, delegate ()
				{
					bContinue_ = true;
				});
				
				if (BNorm)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VyramarReplay, iCard_);
					yield return CoroutinesYieldsCollection.GetForDuration(0.9f);
				}

				GameActions.PlayCard(iCard_, PlayCardFromAbilityType.Command);

				if (BNorm)
				{
					// Without BNorm there is no polling; cards are replayed back to back.
					while (!bContinue_)
					{
						yield return null;
					}
				}
			}

			GameManager.Me.BPreventTurnFromEnding = false;

			GameActions.EndTurn();
		}


		/// <summary>
		/// Adds power_ to every card in the section whose race is Nature and which
		/// GetCanBeAffectedBy allows, pausing 0.3 s after each effect under BNorm. It ends the turn
		/// itself once the loop finishes, including when the section has no Nature cards.
		/// </summary>
		private static IEnumerator AddPowerToNatureUnits(IGameCard card_, IBattleFieldSection clickedSection_, int power_)
		{
			foreach (IGameCard iCard_ in clickedSection_.Cards)
			{
				if (iCard_.MyRace != Card.Race.Nature)
				{
					continue;
				}
				if (GameCardFunctions.GetCanBeAffectedBy(iCard_, card_))
				{
					GameActions.AddPowerPointsToCard(card_, iCard_, power_, true);

					//Style
					if (BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, iCard_);
						if (BNorm)
						{
							yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
						}
					}
				}
			}

			GameActions.EndTurn();
		}


		//The click on an option card: the chosen option is kept for the section click that follows
		public static IEnumerator UnhallowedGround_Card (IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			// The option cards are removed before the choice is stored and the section click is
			// requested.
			GameManagerFunctions.RemoveOptionCards(RWUtils.GManager);

			// A fresh list replaces any earlier choice. An option number other than 1 or 2 leaves
			// it empty, and the section handler then applies no power change.
			card_.TurnExtraParamsList[GameCard.TurnExtraParamsListType.UnhallowedGroundChosenOption] = new List<int>();
			switch (clicked_card_.BattleFormationOptionNumber)
			{
				case 1: card_.TurnExtraParamsList[GameCard.TurnExtraParamsListType.UnhallowedGroundChosenOption].Add(1); break;
				case 2: card_.TurnExtraParamsList[GameCard.TurnExtraParamsListType.UnhallowedGroundChosenOption].Add(2); break;
			}

			// The turn does not end here; UnhallowedGround_BattlefieldSection ends it after the
			// section click.
			AbilityDelegates.TryClickSection(card_);
			yield break;
		}
		//Depending on the chosen option: the clicked section's cards get -5E, or random Player cards get 4E
		public static IEnumerator UnhallowedGround_BattlefieldSection(IGameCard card_, IBattleFieldSection clicked_section_)
		{
			// Read with a default of 0. Any value other than 1 or 2 skips both cases but still
			// waits 0.5 s under BNorm and ends the turn.
			int choosenOption_ = RWUtils.Get<GameCard.TurnExtraParamsListType, int>(card_.TurnExtraParamsList, GameCard.TurnExtraParamsListType.UnhallowedGroundChosenOption, 0);
			switch (choosenOption_)
			{
				//Clicked ME section gets -5E only
				case 1:
					{
						foreach (IGameCard iCard_ in clicked_section_.Cards)
						{
							// Every card in the clicked section gets -5 here, with no
							// GetCanBeAffectedBy filter, unlike case 2.
							GameActions.AddPowerPointsToCard(card_, iCard_, -5, true);

							//Style
							if (BNorm && UserObjectFunctions.IsMB(iCard_, "1"))
							{
								GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, iCard_);
							}
						}
					}
					break;

				//As many random Player cards as the clicked section holds get 4E each
				case 2:
					{
						// The count is taken once before the loop. A section holding 3 cards gives
						// up to 3 picks of +4; an empty section gives none.
						int clicked_section_cards_count_ = clicked_section_.Cards.Count;
						List<IGameCard> player_cards_ = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(card_.Player));
						// Picks prefer cards not yet chosen. Once every affectable card has been
						// picked, the fallback allows repeats. With 3 picks and only 2 affectable
						// cards, one card ends up with +8.
						List<IGameCard> iterated_cards_ = new List<IGameCard>();

						for (int i = 0; i < clicked_section_cards_count_; i++)
						{
							//region Get Random Card
							IGameCard random_card_ = AbilityLogic.GetRandomCard(
								card_,
								player_cards_,
								(x) =>
								{
									return GameCardFunctions.GetCanBeAffectedBy(x, card_) && !iterated_cards_.Contains(x);
								}
							);
							if (random_card_ == null)
							{
								random_card_ = AbilityLogic.GetRandomCard(
								card_,
								player_cards_,
								(x) =>
								{
									return GameCardFunctions.GetCanBeAffectedBy(x, card_);
								}
							);
							}
							//endregion

							if (random_card_ == null)
							{
								// Stops early only when no Player card can be affected at all.
								break;
							}

							iterated_cards_.Add(random_card_);

							GameActions.AddPowerPointsToCard(card_, random_card_, 4, true);

							//Style
							if (BNorm && UserObjectFunctions.IsMB(random_card_, "1"))
							{
								GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, random_card_);
							}
						}
					}
					break;
			}

			//Style
			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
			}

			GameActions.EndTurn();
		}


		/// <summary>
		/// Takes 1 power from the clicked card and ends the turn.
		/// </summary>
		public static IEnumerator Age (IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			GameActions.AddPowerPointsToCard(card_, clicked_card_, -1, true);

			GameActions.EndTurn();
			yield break;
		}


		//Lets the player click any section of the side picked by the option card
		public static IEnumerator BattleFormation_ChooseSide(IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			// The option number becomes the bool key into allowed_battleField_cards, and all three
			// affiliations are allowed under that key only. The permissions are stored on the
			// ability before TryClickCard so the next click is checked against them; the turn is
			// not ended here.
			bool bFirstOption_ = clicked_card_.BattleFormationOptionNumber == 1;
			Ability.ClickPermissions clickPermissions_ = new Ability.ClickPermissions();
			RWUtils.Do(RWUtils.Get(clickPermissions_.allowed_battleField_cards, bFirstOption_, "1"), (List<Card.Affiliation> x) =>
			{
				x.Add(Card.Affiliation.Strength);
				x.Add(Card.Affiliation.Agility);
				x.Add(Card.Affiliation.Intelligence);
			});
			card_.MyAbility.MyClickPermissions = clickPermissions_;
			GameManagerFunctions.RemoveOptionCards(RWUtils.GManager);
			AbilityDelegates.TryClickCard(card_, null, null, null, false, false);
			yield break;
		}


		//Option 1: immune enemy cards can be clicked; option 2: summoned cards on both sides can be clicked
		public static IEnumerator BattleFormation_ChooseTarget(IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			int option_ = clicked_card_.BattleFormationOptionNumber;
			// Option numbers other than 1 or 2 leave the permissions empty before TryClickCard is
			// called.
			GameManagerFunctions.RemoveOptionCards(GameManager.Me);
			Ability.ClickPermissions clickPermissions_ = new Ability.ClickPermissions();
			switch (option_)
			{
				case 1:
					RWUtils.Do(RWUtils.Get(clickPermissions_.allowed_battleField_cards, false, "644"), (List<Card.Affiliation> x) =>
					{
						x.Add(Card.Affiliation.Strength);
						x.Add(Card.Affiliation.Agility);
						x.Add(Card.Affiliation.Intelligence);
					});
					// Option 1 allows only the false key, with the immuned flag set and a
					// condition that the card IsImmuned.
					clickPermissions_.immuned = true;
					clickPermissions_.extraCardCondition = (IGameCard dCard_) => dCard_.IsImmuned;
					break;

				case 2:
					RWUtils.Do(RWUtils.Get(clickPermissions_.allowed_battleField_cards, true, "649"), (List<Card.Affiliation> x) =>
					{
						x.Add(Card.Affiliation.Strength);
						x.Add(Card.Affiliation.Agility);
						x.Add(Card.Affiliation.Intelligence);
					});
					RWUtils.Do(RWUtils.Get(clickPermissions_.allowed_battleField_cards, false, "655"), (List<Card.Affiliation> x) =>
					{
						x.Add(Card.Affiliation.Strength);
						x.Add(Card.Affiliation.Agility);
						x.Add(Card.Affiliation.Intelligence);
					});
					// Option 2 allows both keys, but only for cards that are IsSummoned.
					clickPermissions_.extraCardCondition = (IGameCard x) => x.IsSummoned;
					break;
			}

			// The permissions are set on the card's ability before TryClickCard, so they govern
			// the next click.
			RWUtils.Do(RWUtils.Get(card_, "1", (IGameCard x) => x.MyAbility), "2", (Ability x) =>
			{
				x.MyClickPermissions = clickPermissions_;
			});
			AbilityDelegates.TryClickCard(card_, null, null, null, false, false);
			yield break;
		}


		//The clicked middle card goes to the owner's hand, another middle card goes to the opponent's hand
		public static IEnumerator SplitMiddleCards(IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			// Gathers the middle cards of both players so the other card can come from either
			// grid.
			List<IGameCard> middleCards_ = new List<IGameCard>();
			middleCards_.AddRange(OwnerTools.GetMiddleGrid(card_.Player).Cards);
			middleCards_.AddRange(OwnerTools.GetMiddleGrid(OwnerTools.GetOpponent(card_.Player)).Cards);
			middleCards_ = RWUtils.GetFromMainDictionary(middleCards_);

			// Ownership changes only when the clicked card belongs to the other player; the
			// owner's own card moves straight to hand.
			if (clicked_card_.Player != card_.Player)
			{
				GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
			}
			clicked_card_.BDrawnFromDeck = true;
			GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID, true, true, false, true, true, true);

			// Needs another middle card besides the clicked one. With only the clicked card
			// present, only it moves. Otherwise the first card that is not the clicked one goes to
			// the opponent's hand, changing owner if needed.
			if (middleCards_.Count > 1)
			{
				IGameCard otherCard_ = middleCards_.Find((IGameCard dCard_) => dCard_ != clicked_card_);
				RWUtils.Do(otherCard_, "1138", (IGameCard lCard_) =>
				{
					UserObject.Owner opponent_ = OwnerTools.GetOpponent(card_.Player);
					if (lCard_.Player != opponent_)
					{
						GameActions.SetOwner(card_, lCard_, opponent_, false);
					}
					lCard_.BDrawnFromDeck = true;
					GameActions.SetDropZone(card_, lCard_, OwnerTools.GetHand(opponent_).ID, true, true, false, false, true, true);
				});
			}

			GameActions.EndTurn();
			yield break;
		}


		/// <summary>
		/// Plays the effect under BNorm, then adds the Peragus passive influence type to the
		/// clicked card and ends the turn.
		/// </summary>
		public static IEnumerator Pegasus(IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			//Style
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PegasusEffect, clicked_card_);
			}
			GameActions.AddPassiveInfluenceManipulationType(card_, clicked_card_, AbilityPassive.PassiveInfluenceManipulationType.Peragus, true);

			GameActions.EndTurn();
			yield break;
		}


		//Creates an option card for each other section the clicked card can be moved to, then lets the player pick one
		public static IEnumerator ChangeAffiliation (IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			GameActions.AddToHistoryForAbilityActivation(card_);
			List<IGameCard> optionCards_ = new List<IGameCard>();

			// One option card is created per other affiliation whose section can still take a
			// card. A missing section is logged and skipped, so anywhere from zero to all of the
			// other affiliations may be offered.
			foreach (Card.Affiliation iAffiliation_ in Constants.BF_AFFILIATIONS)
			{
				if (clicked_card_.MyAffiliation == iAffiliation_)//Only others
				{
					continue;
				}

				IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(clicked_card_.Player), iAffiliation_);
				if (RWUtils.IsNull(section_, ""))
				{
					RWDebug.LogError("3594 "+clicked_card_.MyAffiliation+" "+ GameCardFunctions.GetHistoryForDebuggingLog(clicked_card_));
					continue;//Just to be sure
				}

				if (BattleFieldSectionFunctions.GetCanBePlacedOn(section_))//limit of the section
				{
					IGameCard optionCard_ = AbilityDelegates.CreateOptionCard(card_, card_.Player, clicked_card_, iAffiliation_);
					optionCards_.Add(optionCard_); 

					//Style
					if (BNorm)
					{
						if (BNorm)
						{
							// Under BNorm, each option card's drop-zone setup finishes before the
							// next one is created.
							yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2535");
						}
					}
				}
			}
			// The automatic-play flag is copied to the clicked card.
			if (GameCardFunctions.GetBPlayAutomatically(card_))
			{
				GameCardFunctions.SetBPlayAutomatically(clicked_card_, true);
			}
			// ChangeAffiliation_BattleFormation reads this ID back to know which card to move once
			// an option card is clicked.
			card_.TurnExtraParams[GameCard.TurnExtraParamsType.FirstClickedCardUniqueID] = GameCardFunctions.GetUniqueID(clicked_card_);

			if (BNorm)
			{
				// The picking routine is started on its own rather than yielded, so this handler
				// returns without waiting and does not end the turn.
				MB.StartCoroutine(AbilityOnClick.Try_ClickAbilityRoutineForConcatenatedOptionCardsPicking(card_, optionCards_, null));
			}
			else
			{
				RWUtils.RunSimCoroutine(AbilityOnClick.Try_ClickAbilityRoutineForConcatenatedOptionCardsPicking(card_, optionCards_, null));
			}
		}


		//Moves the first clicked card to the chosen section, with extra actions for some abilities
		public static IEnumerator ChangeAffiliation_BattleFormation(IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			// params_ is shared with the onBefore_ helper, which may change its flags before
			// RefreshBattleFieldSection uses them.
			GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams();
			int onCardUniqueID_ = RWUtils.Get<GameCard.TurnExtraParamsType, int>(card_.TurnExtraParams, GameCard.TurnExtraParamsType.FirstClickedCardUniqueID);
			IGameCard onCard_ = GameCard.GetByUniqueID(onCardUniqueID_);
			// The clicked option card carries the target affiliation.
			Card.Affiliation chosenAffiliation_ = clicked_card_.MyAffiliation;

			GameManagerFunctions.RemoveOptionCards(GameManager.Me);

			System.Func<IGameCard, IGameCard, Card.Affiliation, GameCard.SetDropZoneParams, IEnumerator> onBefore_ = null;
			// Only abilities 66 and 120 have a helper; any other ability moves the card with
			// default params.
			switch (card_.MyAbility.ID)
			{
				case 66://Emerald Viper
					onBefore_ = EmeraldViperExtraActions;
					break;

				case 120://The Teleport
					onBefore_ = TeleportExtraActions;
					break;
			}

			if (onBefore_ != null)
			{
				if (BNorm)
				{
					if (BNorm)
					{
						yield return onBefore_(card_, onCard_, chosenAffiliation_, params_);
					}
				}
				else
				{
					RWUtils.RunSimCoroutine(onBefore_(card_, onCard_, chosenAffiliation_, params_));
				}
			}

			// The affiliation changes only after the helper has finished, so the helper's effects
			// and replacement happen while the card is still in its old section.
			GameActions.SetAffiliation(card_, onCard_, true, chosenAffiliation_);
			GameActions.RefreshBattleFieldSection(onCard_, params_);

			GameActions.EndTurn();
		}
		/// <summary>
		/// Under BNorm, it sets params_ so the refresh does not animate. It then creates an
		/// invisible dummy in the target section, plays the effect between the card and the dummy,
		/// briefly hides and shows the card, and replaces it with the dummy. The power bonus below
		/// applies with or without BNorm.
		/// </summary>
		private static IEnumerator EmeraldViperExtraActions(IGameCard byCard_, IGameCard onCard_, Card.Affiliation affiliation_, GameCard.SetDropZoneParams params_)
		{
			if (RWUtils.IsNull(byCard_, "1"))
			{
				yield break;
			}
			if (RWUtils.IsNull(onCard_, "2"))
			{
				yield break;
			}
			
			//Style
			if (BNorm)
			{
				params_.bAnimate = false;
				params_.bSmoothDestinationGrid = true;
				params_.bUpdateDestinationGrid = false;
				params_.bUpdateLastDropZoneGrid = true;
				// The dummy is created in the section matching the target affiliation on the moved
				// card owner's battlefield.
				IGameCard dummyCard_ = AbilityDelegates.CreateDummyInvisibleCard(onCard_, RWUtils.Get(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(onCard_.Player), affiliation_), "1 "+affiliation_, x => x.ID));
				if (BNorm)
				{
					yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2626");
				}

				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.EmeraldViperEffect, onCard_, dummyCard_);
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
				}

				GameActions.HideCard(onCard_);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
				}

				GameActions.ShowCard(onCard_);

				GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(onCard_, dummyCard_);

				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
				}
			}

			// The +4 applies only when both cards belong to the same player; moving an opponent's
			// card gives no bonus.
			if (byCard_.Player == onCard_.Player)
			{
				GameActions.AddPowerPointsToCard(byCard_, onCard_, 4, true);

				//Style
				if (BNorm)
				{
					RWUtils.Do(RWUtils.Cast<GameCard>(byCard_, "2637"), x =>
					{
						GameActions.UpdateMatchHistory(x);
						// The match history is updated before MatchHistoryLinkID is incremented.
						x.MatchHistoryLinkID += 1;
					});
				}
			}
		}
		/// <summary>
		/// Mirrors EmeraldViperExtraActions with Teleport effects on the card and then the dummy.
		/// The visual steps also require IsMB on both cards, and the immunity below applies with or
		/// without them.
		/// </summary>
		private static IEnumerator TeleportExtraActions(IGameCard byCard_, IGameCard onCard_, Card.Affiliation affiliation_, GameCard.SetDropZoneParams params_)
		{
			//Style
			if (BNorm && UserObjectFunctions.IsMB(onCard_, "1"))
			{
				params_.bAnimate = false;
				params_.bSmoothDestinationGrid = true;
				params_.bUpdateDestinationGrid = false;
				params_.bUpdateLastDropZoneGrid = true;
				IGameCard dummyCard_ = AbilityDelegates.CreateDummyInvisibleCard(onCard_, RWUtils.Get(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(onCard_.Player), affiliation_), "1 " + affiliation_, x => x.ID));
				if (UserObjectFunctions.IsMB(dummyCard_, "2"))
				{
					if (BNorm)
					{
						yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2671");
					}

					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Teleport, onCard_);
					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
					}
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Teleport, dummyCard_);
					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
					}

					GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(onCard_, dummyCard_);

					if (BNorm)
					{
						yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
					}
				}
			}

			// Immunity is granted only when the mover and the moved card share an owner.
			if (byCard_.Player == onCard_.Player)
			{
				GameActions.SetImmuned(byCard_, onCard_, true);
			}
		}

		//Returns the clicked card to hand, waiting longer when that fails
		public static IEnumerator ReturnToHand(IGameCard card_, IGameCard clicked_card_, System.Action onFinish = null)
		{
			// Waits 1.5 s when GameActions.ReturnToHand returns true and 4 s when it returns
			// false. The turn is not ended here.
			float waitDuration_ = 1.5f;
			if (!GameActions.ReturnToHand(card_, clicked_card_))
			{
				waitDuration_ = 4f;
			}

			//Style
			if (BNorm)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(waitDuration_);
			}
		}
	}
}
