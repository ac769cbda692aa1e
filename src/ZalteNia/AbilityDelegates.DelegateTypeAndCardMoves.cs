/*
 * Coroutine abilities that move cards between the opponent's graveyard, the hand and the
 * battlefield, or reveal random cards from a drop zone, each taking the activating card as this_.
 * No method here yields a value, so each finishes its work in a single step. The work is handed to
 * TryClickCard, GameActions, ShowCards and AbilityLogic.GetRandomCards. Several paths end the turn
 * through GameActions.EndTurn, either when nothing can be done or after a card is drawn to the
 * hand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ZalteNia
{
	public static partial class AbilityDelegates
	{
		/// <summary>
		/// Shared signature of the ability coroutines: the activating card goes in and an
		/// enumerator comes out.
		/// </summary>
		public delegate IEnumerator AbilityDelegate(IGameCard this_);
		#region Move Enemy Card To Hand
		public static IEnumerator MoveAnyEnemyCardToHand(IGameCard this_)
		{
			// The candidates are the opponent's graveyard cards; the callback resets each of them
			// to Normal before the choice UI appears.
			TryClickCard(this_, null, () => {
				foreach(GameCard dGameCard in OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards)
				{
					dGameCard.SetState(GameCard.State.Normal);
				}

				// Only the side that owns the ability opens the opponent graveyard; the other side
				// sees a waiting message instead.
				if(UserObjectFunctions.IsMine(this_))
				{
					OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(this_.Player)).OpenAndAffectHideButton();
				}
				else
				{
					WaitingForOtherPlayerToChooseFromGraveyardMessage.Show();
				}
			}, OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards, false, false);

			yield break;
		}
		#endregion //Move Enemy Card to Hand

		#region Move Card From Graveyard To Battlefield
		public static IEnumerator MoveCardFromGraveyardToBattleField(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);

			yield break;
		}
		#endregion //Move Card from Graveyard to BattleField

		#region Copy Card From TopDeck To Hand
		public static IEnumerator CopyCardFromTopDeckToHand(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);

			yield break;
		}
		#endregion //Copy Card From Top Deck to Hand

		#region Play Powers

		#region Draw Card to Battlefield And Play After

		public static IEnumerator DrawCardToBattleField(IGameCard this_, IGameCard card_)
		{
			// When IsMB is true, card_ is replaced by GetOrCreateMB's result, so every later call
			// acts on that object.
			if(card_.IsMB())
			{
				card_ = card_.GetOrCreateMB();
			}

			// The delegate receives the section chosen by GetFittingBattleFieldSection; when Do
			// returns false, the turn ends instead of the card being placed.
			bool bSuccess = RWUtils.Do(GameCardFunctions.GetFittingBattleFieldSection(card_, false), "3287", delegate(IBattleFieldSection x) {
				GameActions.SetOwner(this_, card_, this_.Player, false);
				if(card_.IsMB())
				{
					GameActions.SetFlippedCardAccordingToOwnership(card_);
				}
				GameActions.SetDropZone(this_, card_, x.ID, true, true, false, true, true, true);
				// PlayCard is attached to ExtraNextSetDropZoneOnFinish, so the card is played only
				// after the drop-zone move finishes, not right away.
				card_.ExtraNextSetDropZoneOnFinish += delegate {
					GameActions.PlayCard(card_, PlayCardFromAbilityType.Draw);
				};
			});

			if(!bSuccess)
			{
				GameActions.EndTurn();
			}

			yield break;
		}

		#endregion //Draw Card To BattleField And Play After

		#region Draw Card To Hand

		public static IEnumerator DrawCardToHand(IGameCard this_, IGameCard card_)
		{
			if(card_.IsMB())
			{
				card_ = card_.GetOrCreateMB();
			}
			if(card_.IsMB())
			{
				GameActions.SetFlippedCardAccordingToOwnership(card_);
			}
			GameActions.SetOwner(this_, card_, this_.Player, false);
			GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID, true, true, false, true, true, true);

			// The turn ends after every draw to hand, with no success check.
			GameActions.EndTurn();

			yield break;
		}

		#endregion //Draw Card to Hand

		#endregion //Play Powers

		#region Show Random Cards From Drop Zone

		public static IEnumerator ShowRandomCardsFromDropZone(IGameCard this_, IDropZone fromDropZone_, int amount_, Predicate<IGameCard> extraCondition_, bool bKeepOnMiddle_, Action onNoCards_, Action<List<IGameCard>> _onKeptOnMiddle, bool bHideFromOwner_)
		{
			List<IGameCard> randomCards_ = AbilityLogic.GetRandomCards(this_, fromDropZone_.Cards, amount_, extraCondition_);

			// In keep-on-middle mode, every valid card that was not picked is marked so auto-click
			// skips it.
			if(bKeepOnMiddle_)
			{
				List<IGameCard> dOtherCards = fromDropZone_.Cards.FindAll((IGameCard dCard_) => {
					return !randomCards_.Contains(dCard_);
				});

				foreach(IGameCard dOtherCard in dOtherCards)
				{
					if(dOtherCard.IsValid("6890"))
					{
						dOtherCard.BExcludeFromBeenAutoClicked = true;
					}
				}
			}

			// An empty pick runs the optional onNoCards_ callback and then ends the turn;
			// otherwise the picks are shown.
			if(randomCards_.Count == 0)
			{
				if(onNoCards_ != null)
				{
					onNoCards_();
				}

				GameActions.EndTurn();
			}
			else
			{
				ShowCards(this_, randomCards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_);
			}

			yield break;
		}

		#endregion //Show Random Cards From Drop Zone
	}
}
