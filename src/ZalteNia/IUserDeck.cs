/*
 * Deck extension methods that move cards from a deck into its owner's hand. In normal play, draws
 * run as coroutines on the game manager, with delays and waits for animations. In simulation, or
 * on another thread, they run through RWUtils.RunSimCoroutine. DrawCardsInQueue lines up animated
 * draws through the static BQueueDrawingCardsInProgress flag, which ResetStaticVariables clears.
 * Cards already flagged BAboutToChangeDropZone are not picked again, and the coroutine burns drawn
 * cards that meet a full hand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {

public interface IUserDeck : IDropZone {

}

public static class UserDeckFunctions {
	public static bool BQueueDrawingCardsInProgress;

	/// <summary>
	/// True in normal play; false while the AI simulates or runs off the main thread.
	/// </summary>
	private static bool BNorm { get { return !OpponentAI.InSimulatingModeOrOtherThread; } }

	// Usually called at the beginning of battle
	public static void ResetStaticVariables() {
		BQueueDrawingCardsInProgress = false;
	}

	public static void DrawCards(this IUserDeck this_, int number_) {
		if (BNorm) {
			GameManager.MB.StartCoroutine(DrawCardsCoroutine(this_, number_));
		} else {
			RWUtils.RunSimCoroutine(DrawCardsCoroutine(this_, number_));
		}
	}

	// Immediately adds to the Hand
	public static void DrawCardsSnap(this IUserDeck this_, int number_) {
		// Skips cards already leaving, then clamps the request: asking for 5 from a deck with 3
		// free cards draws 3, and asking for 0 or less draws nothing.
		List<IGameCard> availableCards_ = this_.Cards.FindAll(x => !RWUtils.Get(x, "1", y => y.BAboutToChangeDropZone));

		number_ = Mathf.Clamp(number_, 0, availableCards_.Count);
		if (number_ == 0) { return; }

		List<IGameCard> cardsToDraw_ = RWUtils.GetCopy(availableCards_);
		RWUtils.TrimToAmount(cardsToDraw_, number_);

		foreach (IGameCard iCard_ in cardsToDraw_) {
			// Flagged first, so a draw started in the meantime skips this card.
			iCard_.BAboutToChangeDropZone = true;
			iCard_.BDrawnFromDeck = true;
			iCard_.SetDropZone(OwnerTools.GetHand(this_.Player).ID);
		}
	}

	public static void DrawCardsInQueue(this IUserDeck this_, int number_) {
		if (this_.Cards.Count == 0) { return; }
		if (BNorm) {
			GameManager.MB.StartCoroutine(DrawCardsInQueueCoroutine(this_, number_));
		} else {
			RWUtils.RunSimCoroutine(DrawCardsInQueueCoroutine(this_, number_));
		}
	}

	private static IEnumerator DrawCardsInQueueCoroutine(this IUserDeck this_, int number_) {
		if (this_.Cards.Count == 0) { yield break; }

		if (BNorm) {
			// Waits frame by frame until an earlier queued draw clears the flag, then holds the
			// flag for the whole draw.
			while (BQueueDrawingCardsInProgress) {
				yield return null;
			}
			BQueueDrawingCardsInProgress = true;
			yield return DrawCardsCoroutine(this_, number_);
			BQueueDrawingCardsInProgress = false;
		} else {
			// In simulation the draw starts right away without queueing.
			DrawCards(this_, number_);
		}
	}

	public static IEnumerator DrawCardsCoroutine(this IUserDeck this_, int number_) {
		if (this_.Cards.Count == 0) { yield break; }

		List<IGameCard> availableCards_ = this_.Cards.FindAll(x => !RWUtils.Get(x, "1", y => y.BAboutToChangeDropZone));

		number_ = Mathf.Clamp(number_, 0, availableCards_.Count);
		if (number_ == 0) { yield break; }

		List<IGameCard> cardsToDraw_ = new List<IGameCard>(availableCards_); // Making copy of availableCards_
		RWUtils.TrimToAmount(cardsToDraw_, number_);

		List<IGameCard> cardsToHand_ = new List<IGameCard>();
		List<IGameCard> cardsToBurn_ = new List<IGameCard>();
		// In normal play, one frame passes before any card is moved.
		if (BNorm) { yield return null; }
		foreach (IGameCard iCard_ in cardsToDraw_) {
			iCard_.BAboutToChangeDropZone = true;
			iCard_.BDrawnFromDeck = true;

			// Fullness is rechecked before each card, so once the hand is full the remaining cards
			// go to the burn list.
			if (OwnerTools.GetHand(this_.Player).GetIsFull()) {
				cardsToBurn_.Add(iCard_);
			} else {
				cardsToHand_.Add(iCard_);
				if (BNorm && iCard_.IsMB()) { ((GameCard)iCard_).SetState(this_.IsMine() ? GameCard.State.InHand : GameCard.State.InHandOp); }
				iCard_.SetDropZone(OwnerTools.GetHand(this_.Player).ID);
				if (BNorm) {
					float delay_;
					// A short 0.1 s gap before the game begins or during a round or turn change,
					// and 1 s otherwise.
					if (!RWUtils.GManagerMB.BGameHasBegan || RWUtils.GManagerMB.BRoundChangingInProgress || RWUtils.GManagerMB.BTurnChangingInProgress) {
						delay_ = 0.1f;
					} else {
						delay_ = 1f;
					}
					yield return CoroutinesYieldsCollection.GetForDuration(delay_);
				}
			}
		}

		if (BNorm && cardsToHand_.Count > 0) {
			List<GameCard> mbCardsToHand_ = RWUtils.GetMBGameCards(cardsToHand_);
			// Waits while any drawn scene card still has BDeckToHandInProgress set.
			yield return RWUtils.WaitWhile(0.3f, 5f, "83", () => mbCardsToHand_.Exists(
				dCard_ => dCard_.BDeckToHandInProgress));
		}

		if (cardsToBurn_.Count > 0) {
			foreach (IGameCard iCard_ in cardsToBurn_) {
				if (BNorm) {
					GameCard mbCard_ = iCard_.GetOrCreateMB();
					// Units burn straight away; other cards are first shown through
					// ShowBeforeGoArea and then burned, each path with its own pauses.
					if (mbCard_.IsUnit) {
						GameCardFunctions.Burn(mbCard_);
						yield return CoroutinesYieldsCollection.GetForDuration(2f);
					} else {
						ShowBeforeGoArea.Show(mbCard_, true, false, true);
						yield return CoroutinesYieldsCollection.GetForDuration(1f);
						GameCardFunctions.Burn(mbCard_);
						yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
					}
				} else {
					iCard_.Burn();
				}
			}
		}
		yield break;
	}
}
}
