/*
 * Creates cards on behalf of card abilities and shows cards to players. CreateCards is the core:
 * it works out the owning player from the target section id or the creating card, builds each card
 * through GameCard.Create, and hooks finish, history and turn-end callbacks. CreateCard, the dummy
 * creators, SummonUnitsToOwnerSide and CreateAndPlaySpell all go through it. The dummy-placement
 * helpers lay out temporary GameObjects through a drop zone's grid, move hidden dummies to those
 * spots, run a caller action, then destroy the helpers at once and the dummies on a timer.
 * Opponent reveals run ShowOpponentHand/Deck, then ShowOpponentCards, ShowCards and
 * ShowCardsCoroutine. Most paths branch on BNorm: when it is set, coroutines start through
 * MB.StartCoroutine and visual steps run; otherwise they run through RWUtils.RunSimCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Core;


namespace ZalteNia
{	
	public static partial class AbilityDelegates
	{
		
		//================================================ Change of variables ================================================//
		
		//============================ Shuttey 6 ============================//
		public static void ExecuteOnDummiesCardsInFuturePositionsOnBattleFieldSection(List<GameCard> cards_, Action<List<GameCard>> action_, float destroyAfter_)
		{
			// Index 0 must exist because cards_[0].CurrentDropZone later supplies the zone for
			// every card.
			if (RWUtils.IsIndexNotValid(cards_, 0, "4965")) return;

			List<GameCard> dummyCards_ = new List<GameCard>();
			for (int i = 0; i < cards_.Count; i++)
			{
				// Section id -2 makes CreateCards take the owner from the source card; if any
				// dummy fails its check, the whole call ends.
				IGameCard qCard_ = CreateDummyInvisibleCard(cards_[i], -2);
				if (!qCard_.IsMB("4969")) return;
				GameCard card_ = (GameCard)qCard_;
				card_.SetCardActive(true);
				card_.SetState(GameCard.State.BattleFieldHidden);
				card_.ScaleImmediately(Constants.GetBattleFieldCardScale());
				dummyCards_.Add(card_);
			}

			List<Transform> dummyObjectTransforms_ = new List<Transform>();
			DropZone dropZone_ = RWUtils.Cast<DropZone>(cards_[0].CurrentDropZone, "4980");
			if (RWUtils.IsNull(dropZone_, "4981")) return;

			// One empty helper object is made per card now in the zone; the helper count decides
			// how many slots the grid lays out.
			for (int i = 0; i < dropZone_.Cards.Count; i++)
			{
				GameObject dummyObject_ = new GameObject() { name = "DummyObject_for_ExecuteOnDummiesCardsInFuturePositionsOnBattleFieldSection" };
				dummyObjectTransforms_.Add(dummyObject_.transform);
			}

			if (RWUtils.IsNull(dropZone_.Grid, "4990")) return;
			// The helper transforms receive the positions the zone's grid gives them through
			// RWUtils.PositionAsIfChildren.
			RWUtils.PositionAsIfChildren(dropZone_.Grid, dummyObjectTransforms_, true, true);

			// The dummies take the last slots. With 5 cards in the zone and 2 in cards_, there are
			// 5 helpers and an offset of 3, so GetRange(3, 2) picks slots 3 and 4. GetRange needs
			// offset plus cards_.Count to fit within the helper count.
			int indexMaybeModified = Mathf.Abs(dummyCards_.Count - dummyObjectTransforms_.Count);
			List<Transform> zoneCardsPositions_ = dummyObjectTransforms_.GetRange(indexMaybeModified, cards_.Count);
			for (int i = 0; i < cards_.Count; i++)
			{
				// The index guards skip a card instead of throwing when a list is shorter than
				// expected.
				if (RWUtils.IsIndexNotValid(dummyCards_, i, "4997")) continue;
				if (RWUtils.IsIndexNotValid(zoneCardsPositions_, i, "4998")) continue;
				dummyCards_[i].GetTransform().position = zoneCardsPositions_[i].position;
			}

			if (action_ != null)
			{
				// The action runs synchronously while the dummies sit at their positions and the
				// helpers still exist.
				action_(dummyCards_);
			}

			// Helpers are destroyed right after the action, but the dummies live on until the
			// timer below.
			dummyObjectTransforms_.ForEach(lCard_ =>
			{
				if (RWUtils.IsNull(lCard_, "1")) return;
				MonoBehaviour.Destroy(lCard_.gameObject);
			});

			// The dummies are destroyed after destroyAfter_ seconds through
			// GameManager.GMSetTimer.
			GameManager.GMSetTimer(() =>
			{
				foreach (GameCard card_ in dummyCards_)
				{
					card_.DestroyMe(false, true);
				}
			}, destroyAfter_);
		}
		
		/// <summary>
		/// This is the single-card form; the dummy takes the last grid slot instead of a range of
		/// slots.
		/// </summary>
		public static void ExecuteOnDummyCardInFuturePositionOnBattleField(GameCard card_, Action<GameCard> action_, float destroyAfter_, string logIfError_ = "")
		{
			if (RWUtils.IsNull(card_, "1 " + logIfError_)) return;
			if (RWUtils.IsNull(card_.CurrentDropZone, "2 " + logIfError_)) return;

			IGameCard qCard_ = CreateDummyInvisibleCard(card_, -2);
			if (!qCard_.IsMB("3 " + logIfError_)) return;
			GameCard dummyCard_ = (GameCard)qCard_;
			dummyCard_.SetCardActive(true);
			dummyCard_.SetState(GameCard.State.BattleFieldHidden);
			dummyCard_.ScaleImmediately(Constants.GetBattleFieldCardScale());

			List<Transform> dummyObjectTransforms_ = new List<Transform>();

			// There is one helper per card in the card's current zone, matching the count the grid
			// lays out.
			for (int i = 0; i < card_.CurrentDropZone.Cards.Count; i++)
			{
				GameObject dummyObject_ = new GameObject() { name = "DummyObject_for_ExecuteOnDummyCardInFuturePositionOnBattleField" };
				dummyObjectTransforms_.Add(dummyObject_.transform);
			}

			if (!DropZoneFunctions.IsMB(card_.CurrentDropZone, "5050 " + logIfError_)) return;
			DropZone dropZone_ = (DropZone)card_.CurrentDropZone;
			RWUtils.PositionAsIfChildren(dropZone_.Grid, dummyObjectTransforms_, true, true);

			// The last helper is the final slot: with 4 cards in the zone, the dummy goes to slot
			// 3.
			dummyCard_.GetTransform().position = dummyObjectTransforms_.GetLast().position;

			if (action_ != null)
			{
				action_(dummyCard_);
			}

			dummyObjectTransforms_.ForEach(item_ =>
			{
				// Unity's bool conversion skips helpers that are already destroyed.
				if (item_ && item_.gameObject) MonoBehaviour.Destroy(item_.gameObject);
			});

			GameManager.GMSetTimer(() =>
			{
				// The check skips a dummy that was destroyed before the timer fired.
				if (dummyCard_) dummyCard_.DestroyMe(false, true);
			}, destroyAfter_);
		}
		
		//Shuttey 7
		//"2/2 Blue Knight"
		private static List<IGameCard> SummonUnitsToOwnerSide(IGameCard byCard_, int id_, int amount_)
		{
			// The arguments put the cards in the owner's default section (-1) with smoothing,
			// forced hiding, no animation and no ability, and add them to history. The lambda is
			// the per-card pre-initialization callback.
			int createdCounter_ = 0;
			List<IGameCard> createdCards_ = CreateCards(byCard_, id_, amount_, -1, true, true, false, true, true
				, (IGameCard dCard_) =>
				{
					if (BNorm)
					{
						++createdCounter_;
						// The counter runs 1..amount_. For amount_ 3, the first two cards have the
						// talking sound turned off and only the third plays it.
						if (createdCounter_ != amount_)
						{
							GameActions.SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(dCard_, true);
						}
					}

				});				
			return (createdCards_);
		}
		
		//"Signature Move"
		//Or rather "Signature Moves"
		
		private static List<IGameCard> ActivateMyBattleFormation(IGameCard this_, bool bUseSpecialDescriptions_ = true, params int[] ids_)
		{
			// A null card yields an empty list, so callers can iterate the result without a check.
			if (RWUtils.IsNull(this_, "1")) return new List<IGameCard>();
			
			List<int> setDescriptionForBattleFormationOptionNumbers_ = new List<int>();

			for (int i = 0; i < ids_.Length; i++)
			{
				// With special descriptions, the numbers follow the ids' positions ({a,b,c} gives
				// 1,2,3). Otherwise every entry is -3, which HandleCreatedOptionCard treats as no
				// option number.
				int value_ = !bUseSpecialDescriptions_ ? -3 : i + 1;
				setDescriptionForBattleFormationOptionNumbers_.Add(value_);
			}

			List<IGameCard> optionCards_ = CreateOptionCards(this_, ids_.ToList(), null, setDescriptionForBattleFormationOptionNumbers_);
			
			Action pAction = null;
			if (BNorm)
			{
				// The action hides the option cards, starts their appear effect, and shows them
				// again after Constants.GetDelayBeforeShowingBettleFormationCard().
				pAction = new Action(() =>
				{
					optionCards_.ForEach(x => GameActions.HideCard((GameCard)x));
					
					optionCards_.ForEach(x => ((GameCard)x).ActivateBattleFormationAppearEffect());
					GameManager.GMSetTimer(() =>
					{
						optionCards_.ForEach(x => GameActions.ShowCard((GameCard)x));
					}, Constants.GetDelayBeforeShowingBettleFormationCard());
						
				});
				// The hide-cards button is shown only when this_ belongs to the local side.
				if (UserObjectFunctions.IsMine(this_))
				{
					HideCardsButton.Show(HideCardsButton.Target.MiddleGrid);
				}

			}
			// pAction stays null when BNorm is off, so TryClickCard then gets no visual action.
			TryClickCard(this_, null, pAction, optionCards_);
			return optionCards_;
		}
		
		//"Ability Booster"
		//Or rather "Ability Boosters"
		//Comparative versions
		//"Rarity Booster"
		//Or "Raritiy Boosters"
		//Change Rarity Comparative versions
		public static Predicate<IGameCard> GetClickConditionForChangeRarity(bool bAbove_)
		{
			// The predicate rejects cards already at the end of the rarity range in the chosen
			// direction. Otherwise it accepts a card only if some unit exists at the neighbouring
			// rarity that passes the filter.
			return new Predicate<IGameCard>((IGameCard dCard_) =>
			{
				if (bAbove_ && dCard_.MyRarity == Card.Rarity.Mythical)
				{
					return false;
				}
				if (!bAbove_ && dCard_.MyRarity == Card.Rarity.Basic)
				{
					return false;
				}
				// The predicate returns true for unit params whose affiliation section on dCard_'s
				// player's battlefield allows placement, or whose affiliation equals dCard_'s. It
				// returns false for non-units.
				var lIsNotUnitOrHasInvalidAffiliation = new Predicate<Card.Params> ((Card.Params dParams_) =>{
					if (!dParams_.IsUnit) return false;
					var lIsCanBePlacedForCard = BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(dCard_.Player), dParams_.affiliation))
												|| dCard_.MyAffiliation == dParams_.affiliation;
				    
					return lIsCanBePlacedForCard;
					});
				
					// Example: raising a Basic card looks up units at Basic.GetAbove().
					Card.Rarity lOtherRarity = bAbove_ ? dCard_.MyRarity.GetAbove() : dCard_.MyRarity.GetBelow();
				
					List<Card.Params> lCleanedRaritySupplierCardParams = Card.Params.GetUnitsWithRarity(lOtherRarity, lIsNotUnitOrHasInvalidAffiliation);
					// The card is clickable as soon as at least one candidate unit is found.
					return lCleanedRaritySupplierCardParams.Count > 0;
				
				
			}
			);
		}
		//================================================ Card 9 "Elder Sister" ================================================//

		private static void ElderSister(IGameCard this_, AbilityRegisteredDelegates.DelegateName delegateName_, AbilityRegisteredObject.Type type_)
		{
			// The delegate is registered with this_ as both source and target before the turn
			// ends, so it is in place for the next turn.
			GameActions.RegisterGlobalDelegateObject(this_, this_, delegateName_, type_, 999);
			GameActions.SetBWorkInActivePassToo(this_, true);
			GameActions.EndTurn();
		}
		
		//================================================ Card 10 "Pokertini"========================================
		private static void ShowOpponentHand(IGameCard this_, int amount, Predicate<IGameCard> extraCondition_ = null
			,bool bKeepOnMiddle_ = false
			,Action<List<IGameCard>> _onKeptOnMiddle = null
			, bool bHideFromOwner_ = false
			,Action onNoCards_ = null)
		{
			if (BNorm)
			{
				// Both branches run the same coroutine on the opponent's hand; only the runner
				// differs.
				MB.StartCoroutine(ShowOpponentCards(this_, OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)), amount, extraCondition_, bKeepOnMiddle_, _onKeptOnMiddle
					,bHideFromOwner_
					,onNoCards_));
			}
			else
			{
				RWUtils.RunSimCoroutine(ShowOpponentCards(this_, OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)), amount, extraCondition_, bKeepOnMiddle_, _onKeptOnMiddle
					,bHideFromOwner_
					, onNoCards_));
			}
		}
		//================================================ "Shoot 1 from the top of the deck" ================================================//
		private static void ShowOpponentDeck(IGameCard this_, int amount, Predicate<IGameCard> extraCondition_ = null
			,bool bKeepOnMiddle_ = false
			,Action<List<IGameCard>> _onKeptOnMiddle = null
			, bool bHideFromOwner_ = false
			, Action onNoCards_ = null)
		{
			if (BNorm)
			{
				// This is the same as ShowOpponentHand, but it reveals from the opponent's deck.
				MB.StartCoroutine(ShowOpponentCards(this_, OwnerTools.GetDeck(OwnerTools.GetOpponent(this_.Player)), amount, extraCondition_, bKeepOnMiddle_, _onKeptOnMiddle
					, bHideFromOwner_
					, onNoCards_));
			}
			else
			{
				RWUtils.RunSimCoroutine(ShowOpponentCards(this_, OwnerTools.GetDeck(OwnerTools.GetOpponent(this_.Player)), amount, extraCondition_, bKeepOnMiddle_, _onKeptOnMiddle
					, bHideFromOwner_
					, onNoCards_));				
		    }
			
		}

		
		//Basic for any cards from a dropzone: up to amount_ random cards that pass extraCondition_
		private static IEnumerator ShowOpponentCards(IGameCard this_, IDropZone fromDropZone_, int amount_, Predicate<IGameCard> extraCondition_ = null
			, bool bKeepOnMiddle_ = false
			, Action<List<IGameCard>> _onKeptOnMiddle = null
			, bool bHideFromOwner_ = false
			, Action onNoCards_ = null
			)
		{
			List<IGameCard> selectedCards_ = AbilityLogic.GetRandomCards(this_, fromDropZone_.Cards, amount_, extraCondition_);

			// A given onNoCards_ replaces the default of logging and ending the turn, so that
			// callback must move play on by itself.
			if (selectedCards_.Count == 0)
			{
				if (onNoCards_ != null)
				{
					onNoCards_();
				}
				else
				{
					if (BNorm && RWDebug.IsDebug)
					{
						RWDebug.LogDevelopmentOnly("No ability found:\nBy Card: \n" + this_.GetCurrentParams().GetPrint(false));
					}
					GameActions.EndTurn();
				}
				yield break;
			}

			// ShowCards starts its own coroutine instead of being yielded, so this coroutine
			// finishes right away.
			ShowCards(this_, selectedCards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_);
		}

		private static void ShowCards(IGameCard this_, List<IGameCard> cards_, bool bKeepOnMiddle_ = false, Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false)
		{
			if (BNorm)
			{
				MB.StartCoroutine(ShowCardsCoroutine(this_, cards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_));
			}
			else
			{
				RWUtils.RunSimCoroutine(ShowCardsCoroutine(this_, cards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_));
			}
		}

		private static IEnumerator ShowCardsCoroutine(IGameCard this_, List<IGameCard> cards_, bool bKeepOnMiddle_ = false, Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false
			, bool? bShowHideButton_ = null)
		{
			// ShowCards never passes bShowHideButton_, so on that path the hide button follows
			// bKeepOnMiddle_.
			if (bShowHideButton_ == null)
			{
				bShowHideButton_ = bKeepOnMiddle_;
			}
			
			if (BNorm)
			{
				for (int i = 0; i < cards_.Count; i++)
				{
					IGameCard qCard_ = cards_[i];					
					// The caller's list is changed in place to hold GameCard objects; the callback
					// below and the foreach at the end rely on this.
					GameCard card_ = qCard_.GetOrCreateMB();
					cards_[i] = card_;
					// bHideFromOwner_ flips the card opposite to its ownership; otherwise
					// SetFlippedCard is called with false.
					if (bHideFromOwner_)
					{
						GameActions.SetFlippedCardOppositeToOwnership(card_);
					}
					else
					{
						GameActions.SetFlippedCard(card_, false);
					}
				}
			}
			// The cards go to the middle with no owner; the matching call with false takes them
			// back out on the non-kept path.
			GameActions.SendToMiddle(cards_, true, UserObject.Owner.None, RWUtils.ToBool(bShowHideButton_));

			if (bKeepOnMiddle_)
			{
				if (BNorm)
				{
					GameMiddleGrid grid_ = GameManager.GetRealGameMiddleGrid();

					if (RWUtils.IsValid(grid_, "6487 grid_"))
					{
						// The first wait continues while the grid is empty, a card fails IsMB, or
						// any card is not animating. It ends once every card has started
						// animating.
						yield return RWUtils.WaitWhile(0.1f, 5f, string.Empty, () =>
						{
							if (grid_.Cards.Count == 0)
								return true;
							foreach (var qCard_ in grid_.Cards)
							{
								if (!UserObjectFunctions.IsMB(qCard_, string.Empty)) return true;
								if (!qCard_.Cast<GameCard>().Get(x => x.BAnimationInProgress)) return true;
							}
							return false;
						});
						// The second wait continues while any card is still animating. Together,
						// the two waits let the appear animations start and finish before
						// _onKeptOnMiddle runs.
						yield return RWUtils.WaitWhile(0.3f, 5f, "AD5912", () =>
						{
							foreach (var qCard_ in grid_.Cards)
							{
								if (qCard_.Cast<GameCard>().Get(x => x.BAnimationInProgress)) return true;
							}
							return false;
						});
					}											
				}

				// On the kept path no turn end happens here, so the callback owns what comes next.
				if (_onKeptOnMiddle != null)
				{
					_onKeptOnMiddle(cards_);
				}
			}
			else
			{
				if (BNorm)
				{
					if (BNorm)
					{
						// The cards stay visible for 4.5 seconds before they are recorded and sent
						// back.
						yield return CoroutinesYieldsCollection.GetForDuration(4.5f);
				    }
					// The GameCard cast relies on the earlier loop, which replaced every entry
					// when BNorm is set.
					foreach (GameCard qCard_ in cards_)
					{
						if (UserObjectFunctions.IsMB(this_, "6935"))
						{
							GameActions.AddCardToMatchHistory((GameCard)this_, qCard_);
						}
					}
				}

				// The cards leave the middle before the turn ends, so the next turn starts without
				// them on display.
				GameActions.SendToMiddle(cards_, false, UserObject.Owner.None, false);
				GameActions.EndTurn();
			}
			yield break;
		}
		
		
		//================================================ BASIC ================================================//
		
		//Red Buttons
		//Dummy Card for Simulations
		
		public static List<IGameCard> CreateDummyInvisibleCards(IGameCard byCard_, int amount_, int toSectionId_)
		{
			// Dummies use id -5, are forced hidden and are not animated.
			return CreateCards(byCard_, -5, amount_, toSectionId_, true, true, false);
		}
		
		public static IGameCard CreateDummyInvisibleCard(IGameCard byCard_, int toSectionId_)
		{
			// Unlike the plural form, this keeps CreateCard's default bAnimate_ of true.
			return CreateCard(byCard_, -5, toSectionId_, true, true);
		}
		
		public static IGameCard CreateCard(IGameCard byCard_, int id_, int toSectionId_ = (-1), bool bSmoothDestinationGrid_ = true, bool bForceHide_ = false, bool bAnimate_ = true, bool bNoAbility_ = false, bool bAddToHistory_ = false, Action<IGameCard> onPreInitialization_ = null, GameManager.CardType cardType_ = GameManager.CardType.Logic
			)
		{
			List<IGameCard> creareResult = CreateCards(byCard_, id_, 1, toSectionId_, bSmoothDestinationGrid_, bForceHide_, bAnimate_, bNoAbility_, bAddToHistory_, onPreInitialization_, cardType_);
			// Returns null when no card was made, for example when no owner could be found.
			if (RWUtils.IsIndexNotValid(creareResult, 0, "1")) return null;
			return (creareResult[0]);
		}
		
		public static List<IGameCard> CreateCards(IGameCard byCard_, int id_, int amount_ ,int toSectionId_ = (-1), bool bSmoothDestinationGrid_ = true, bool bForceHide_ = false, bool bAnimate_ = true, bool bNoAbility_ = false, bool bAddToHistory_ = false, Action<IGameCard> onPreInitialization_ = null
			, GameManager.CardType cardType_ = GameManager.CardType.Logic
			)
		{
			// Owner lookup: section ids -1 and -2 both take byCard_'s player. Any other id is
			// looked up, and a battlefield section gives its own player, while other zones fall
			// back to byCard_'s player.
			UserObject.Owner createForThisPlayer = UserObject.Owner.None;
			if (toSectionId_ == -1)
			{
				if (RWUtils.IsValid(byCard_, "1"))
				{ 
					createForThisPlayer = byCard_.Player;
				}
			}
			else if (toSectionId_ == -2)
			{
				if (RWUtils.IsValid(byCard_, "2"))
				{
					createForThisPlayer = byCard_.Player;
				}
			}
			else
			{
				IDropZone fixedSection_ = DropZone.GetByID(toSectionId_);
				if (fixedSection_.IsBattleFieldSection())
				{
					IBattleFieldSection section_ = fixedSection_ as IBattleFieldSection;
					if (section_ == null)
					{
						RWDebug.LogError("Ability.CreateCardsForBothPlayers section_ is null!");
					}
					else
					{
						createForThisPlayer = section_.Player;
					}
				}
				else if (RWUtils.IsValid(byCard_, "3"))
				{
					createForThisPlayer = byCard_.Player;
				}
			}


			// With no owner, callers get an empty list instead of an exception.
			if (createForThisPlayer == UserObject.Owner.None)
			{
				RWDebug.LogError("Ability.CreateCardsForBothPlayers forPlayer_ is None!"); return new List<IGameCard>();
			}

			List<IGameCard> createdCards_ = new List<IGameCard>();

			// The flag is raised once before the loop, and only the last card's finish callback
			// lowers it. For amount_ 3, only i == 2 adds the reset, and amount_ 0 never raises the
			// flag.
			if (amount_ > 0) Ability.BSettingCardsDropZonesAfterCreationInProgress = true;
			for (int i = 0; i < amount_; i++)
			{			
				GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams()
				{
					dropZoneID = toSectionId_,
					bSmoothDestinationGrid = bSmoothDestinationGrid_,
					bForceHide = bForceHide_,
					bAnimate = bAnimate_,
				};
				if (i == amount_ - 1)
				{
					params_.AddOnFinish(() => { Ability.BSettingCardsDropZonesAfterCreationInProgress = false; });
				}
				// The per-card finish callback corrects a unit's destination zone and, when asked,
				// records a SetDropZone change from -3 to the requested zone id.
				Action<IGameCard> lOnFinish = new Action<IGameCard>((IGameCard dCard_) =>
				{
					if (GameCardFunctions.IsUnit(dCard_))
					{
				        bool bUnsuccessful_;
				        GameActions.CorrectDestinationDropZoneForCardIfNeeded(dCard_, params_, out bUnsuccessful_);
					}

					if (bAddToHistory_)
					{
						AppliedAbility.ActiveChange info_=  new AppliedAbility.ActiveChange(GameActions.Actions.SetDropZone, dCard_, -3, params_.dropZoneID, false);
						GameActions.AddToHistory(byCard_, info_, dCard_);
					}					
				});
				
				// Every card except a dummy gets its creator's unique id before initialization.
				// The += adds the function again on each loop, but each run writes the same id, so
				// the repeats give the same result.
				if (id_ != -5)
				{
					void lAction_(IGameCard dCard_){
					if (RWUtils.IsValid(byCard_, "byCard_") && RWUtils.IsValid(dCard_, "dCard_"))
					{
						dCard_.CreatedByCardUniqueID = byCard_.GetUniqueID();	
					}

				}
					onPreInitialization_ += lAction_;
				}
				
				IGameCard card_ = GameCard.Create(id_, createForThisPlayer, params_, onPreInitialization_
					, lOnFinish, false, cardType_);
				if (RWDebug.IsDebug)
				{
					string createdBy_ = "Null";
					if (byCard_ != null)
					{
						createdBy_ = byCard_.Name + " UniqueID " + GameCardFunctions.GetUniqueID(byCard_);
					}

					if (RWUtils.IsValid(card_, "7323"))
					{
						card_.HistoryForDebugging.Add("Created by: " + createdBy_);
					}
				}
				if (!GameCardFunctions.IsDummy(card_))
				{
					// Once the game has begun, a unit placed in any zone other than -1 is marked
					// summoned if it is not already.
					if (GameManager.Me.BGameHasBegan && params_.dropZoneID != -1 && GameCardFunctions.IsUnit(card_) && !card_.IsSummoned)
					{
						GameCardFunctions.SetSummoned(card_, true);
					}
					
		            // The flag is false only when the target is the new card's owner's graveyard;
		            // it stays true if the card is invalid.
		            var isOtherZone_ = true;
		            if (RWUtils.IsValid(card_, "7344"))
		                isOtherZone_ = params_.dropZoneID != OwnerTools.GetGraveyard(card_.Player).ID; //Signature Move Fix
				    if (BNorm)
		            {
		                // A copy of the new card's params is stored on the creator for the
		                // enlarged-card presenter. This is skipped for the graveyard and in
		                // debugging mode before the game starts.
		                if (isOtherZone_ && !(GameManager.BDebuggingMode && !GameManager.MeMB.BGameHasBegan) && UserObjectFunctions.IsMB(byCard_, "1"))  
		                    ((GameCard)byCard_).ParamsForGrantedAbilityPresentorCardForEnlargedCard = Card.Params.GetCopyByID(id_);                        
		            }
					// bNoAbility_ empties the stored copy's ability params (set just above in the
					// same call) and removes the new card's ability.
					if (bNoAbility_)
					{
		                if (BNorm)
		                {
		                    if (isOtherZone_ && UserObjectFunctions.IsMB(byCard_, "2"))
						        ((GameCard)byCard_).ParamsForGrantedAbilityPresentorCardForEnlargedCard.abilityParams = new Ability.Params();
		                }
		                if (RWUtils.IsValid(card_, "7375"))
		                    card_.MyAbility = null;

					}
					
					if (bAddToHistory_)
					{
						Action action_ = null;
						
						// action_ is declared first so the lambda can remove itself. At turn end
						// it adds one SetDropZone change, using the card's current zone id or -3
						// when it has none, to byCard_'s latest applied ability, and then detaches
						// so it runs only once.
						action_ = new Action(() =>
							{
								AppliedAbility currentLastAbility_ = AppliedAbility.GetAbilityAppliedBy(byCard_);
								if (currentLastAbility_ != null)
								{
									if (RWUtils.IsValid(card_, "7385"))
									{
										var newCardCurrentId = card_.CurrentDropZone == null ? -3 : card_.CurrentDropZone.ID;
										currentLastAbility_.ActiveChanges.Add(new AppliedAbility.ActiveChange(GameActions.Actions.SetDropZone, card_, -3, newCardCurrentId, false));
									}
									
								}
								IGameManager manager_ = RWUtils.GManager;
								manager_.OnTurnEndAction = (Action)Delegate.Remove(manager_.OnTurnEndAction, action_);
						    });
						
						IGameManager gManager_ = RWUtils.GManager;
						gManager_.OnTurnEndAction = (Action)Delegate.Combine(gManager_.OnTurnEndAction, action_);
					}
					
				}
				createdCards_.Add(card_);
			}
			return createdCards_;
		}
		
		//Blue buttons
		//Battle Formation

		private static List<IGameCard> CreateOptionCards(IGameCard byCard_, List<int> IDs_, List<Card.Affiliation> affiliations_ = null
			, List<int> setDescriptionForBattleFormationOptionNumbers_ = null
			)
		{
			// Missing lists default to one entry per id: affiliation None and option number -3.
			// Lists that are passed in need at least IDs_.Count entries.
			if (affiliations_ == null)
			{
				affiliations_ = new List<Card.Affiliation>();
				for (int i = 0; i < IDs_.Count; i++)
				{
					affiliations_.Add(Card.Affiliation.None);
				}
			}
			
			if (setDescriptionForBattleFormationOptionNumbers_ == null)
			{
				setDescriptionForBattleFormationOptionNumbers_ = new List<int>();
				for (int i = 0; i < IDs_.Count; i++)
				{
					setDescriptionForBattleFormationOptionNumbers_.Add(-3);
				}
			}

			List<IGameCard> optionCards_ = new List<IGameCard>();

			for (int i = 0; i < IDs_.Count; i++)
			{
				int id_ = IDs_[i];
				Card.Affiliation affiliation_ = affiliations_[i];
				int setDescriptionForBattleFormationOptionNumber_ = setDescriptionForBattleFormationOptionNumbers_[i];
				// Ownership comes from byCard_.Player, so byCard_ must be non-null here.
				IGameCard card_ = GameCard.CreateOptionCard(byCard_.Player, id_, affiliation_);
				HandleCreatedOptionCard(byCard_, card_, setDescriptionForBattleFormationOptionNumber_);
				optionCards_.Add(card_);
			}
			
			return optionCards_;
		}
		public static IGameCard CreateOptionCard(IGameCard byCard_, UserObject.Owner player_, IGameCard templateCard_, Card.Affiliation affiliation_ = Card.Affiliation.None, int setDescriptionForBattleFormationOptionNumber_ = -3 										 
			)
		{
			IGameCard card_ = GameCard.CreateOptionCard(player_, templateCard_, affiliation_);
			HandleCreatedOptionCard(byCard_, card_, setDescriptionForBattleFormationOptionNumber_);
			return (card_);
		}

		public static void HandleCreatedOptionCard(IGameCard byCard_, IGameCard card_, int setDescriptionForBattleFormationOptionNumber_)
		{
			int optionNumber_ = setDescriptionForBattleFormationOptionNumber_;
			// -3 means no option number, so description and battle-formation changes are skipped.
			if (optionNumber_ != -3)
			{
				// The description is read from the creator's current ability params by option
				// number, so any changes to the ability text are reflected.
				if (BNorm && UserObjectFunctions.IsMB(card_, "5575") && RWUtils.IsValid(byCard_.MyAbility, "5576"))
				{
					//Accomodate for any changes to the description
					string description_ = byCard_.MyAbility.GetCurrentParams().GetOptionDescription(optionNumber_);
					((GameCard)card_).SetDescription(description_);
				}
				card_.BattleFormationOptionNumber = optionNumber_;
				// Extra battle-formation changes apply only when the creator exists and has an
				// ability.
				if (byCard_ != null && byCard_.GetBHasAbility())
				{
					Ability.MakeExtraChangesToCardsForBattleFormation(card_, byCard_, optionNumber_);
				}
			}
			
			if (RWDebug.IsDebug)
			{
				string createdBy_ = "Null";
				if (byCard_ != null)
				{
					createdBy_ = byCard_.Name + " UniqueID " + GameCardFunctions.GetUniqueID(byCard_);
				}
				card_.HistoryForDebugging.Add("Created by: " + createdBy_);
			}
		}	
		//================================================ Ability #61 "Activate a Sci/Engi Pile" ================================================//
		
		private static IEnumerator GrantARandomSpellAndPlayItInstantly(IGameCard this_, Card.Race forcedRace_ = Card.Race.None)
		{
			
			List<int> cardsIDs_ = new List<int>();
			// The ids list only checks that this_'s race has any spells; the spell that is played
			// comes from GetRandomSpellID using forcedRace_.
			cardsIDs_ = Card.Params.GetSpellsOfRace(this_.MyRace).GetIDs();
			if (cardsIDs_.Count == 0)
			{
				GameActions.EndTurn();
				yield break;
			}
			
			int randomElement_ = AbilityLogic.GetRandomSpellID(this_, forcedRace_);

			if (BNorm)
			{
				// With BNorm set, this coroutine waits for the spell's coroutine; otherwise the
				// spell runs to completion right away.
				yield return MB.StartCoroutine(CreateAndPlaySpell(this_, randomElement_));
			}
			else
			{
				RWUtils.RunSimCoroutine(CreateAndPlaySpell(this_, randomElement_));
			}
			
		}		
		
		public static IEnumerator CreateAndPlaySpell(IGameCard this_, int cardId_)
		{	
			// CreateCard's defaults place the spell under this_'s player (section -1) as a logic
			// card.
			IGameCard newCard_ = CreateCard(this_, cardId_);
			// A failed creation ends the turn, so the ability does not stall.
			if (RWUtils.IsNull(newCard_, "1"))
			{
				GameActions.EndTurn();
				yield break;
			}

			if (BNorm)
			{
				if (UserObjectFunctions.IsMB(this_, "7508") && UserObjectFunctions.IsMB(newCard_, "7508"))
				{
					GameCard card_ = (GameCard)newCard_;
					GameCard this1_ = (GameCard)this_;
					GameActions.AddPlayedSpellFromDeckToMatchHistory(this1_, card_);

					// The granted-ability presenter is set only when the caster is a unit.
					if (GameCardFunctions.IsUnit(this_)) GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(this1_, cardId_);
					ShowBeforeGoArea.ShowWithEffect(card_);
				}			
				if (BNorm)
				{
					//Let the animation of showing before go play.
				    yield return CoroutinesYieldsCollection.GetForDuration(2f);
				}
			}
			// The card is played as a spell of type Create, with 5f passed as the duration
			// argument.
			GameActions.PlayCardSpell(newCard_, 5f, PlayCardFromAbilityType.Create);
			yield break;
		}

	}
}
