/*
 * Positions and animates the single panel that holds the keyword boxes next to an enlarged card.
 * Awake stores the instance in a static field that every static entry point goes through, and each
 * entry point does nothing while no instance exists. The three Show methods differ only in the
 * destination offset they pass to ShowInternal. ShowInternal clears old boxes, waits a fixed
 * delay, then tweens the panel in and spawns one box per keyword of the card's ability. Hide stops
 * the tweens and the pending timer and parks the panel out of view.
 */
using UnityEngine;

namespace ZalteNia {
	public class GameEnlargedCardExtraInfosPanel : MonoBehaviour {
		[SerializeField] private UITable   _table = null;

		//----------------------------------------------//

		private TweenPosition _tweenPosition;
		private TweenScale _tweenScale;
		private Coroutine _timerCoroutine;

		/// <summary>
		/// Set by Awake; if more than one panel awakes, the last one wins.
		/// </summary>
		private static GameEnlargedCardExtraInfosPanel instance;

		void Awake() {
			instance		 = this;

			_tweenPosition	 = GetComponent<TweenPosition>();
			_tweenScale		 = GetComponent<TweenScale>();
		}

		/// <summary>
		/// Gives the table's transform, which GameEnlargedCardExtraInfo.Create uses as the parent
		/// for new boxes.
		/// </summary>
		public static Transform GetGridTransform()												=> RWUtils.GetTransform(RWUtils.Get(instance, "1", x=>x._table), "2");
		/// <summary>
		/// Setting repositionNow makes the NGUI table re-lay out its children on its next update
		/// rather than immediately.
		/// </summary>
		public static void UpdateTable()														=> RWUtils.Do(RWUtils.Get(instance, "1", x=>x._table), "2", x=> { x.repositionNow = true; });

		//----------------------------------------------//

		public static void ShowForBattleField(GameCard card_, Vector3 position_, EnlargedCard.Side side_) {
			if (RWUtils.IsNull(instance, "1"))
				return;

			instance.ShowInternal(card_, position_, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionDestinationOffsetForBattlefield(side_));
		}

		public static void ShowForHand(GameCard card_, Vector3 position_, EnlargedCard.Side side_) {
			if (RWUtils.IsNull(instance, "1"))
				return;

			instance.ShowInternal(card_, position_, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionDestinationOffsetForHand(side_));
		}

		public static void ShowForHero(GameCard card_, Vector3 position_, EnlargedCard.Side side_) {
			if (RWUtils.IsNull(instance, "1"))
				return;

			instance.ShowInternal(card_, position_, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionDestinationOffsetForHero(side_));
		}

		//--

		private void ShowInternal(GameCard card_, Vector3 position_, Vector3 localOffset_) {
			if (RWUtils.IsNull(card_							, "57"))
				return;

			if (RWUtils.IsNull(card_.MyAbility					, "58"))
				return;

			if (RWUtils.IsNull(card_.MyAbility.EnlargedCardExtraInfos	, "59"))
				return;

			// Cancelling the pending timer first means a quick second Show replaces the first, so
			// only the latest card's boxes appear.
			RWUtils.Stop(_timerCoroutine, this);
			GameEnlargedCardExtraInfo.RemoveAll();
			_timerCoroutine = RWUtils.SetTimer(this, () => {
				// The card may have been destroyed or may have lost its ability during the delay,
				// so everything is checked again before use.
				if (!card_)
					return;

				if (card_.MyAbility == null)
					return;

				if (RWUtils.IsNull(card_.MyAbility.EnlargedCardExtraInfos	, "77"))
					return;

				transform.position		  = position_;
				// The start point is the given world position shifted by a fixed local offset. The
				// tween target adds the context offset to that start, so the panel slides by
				// localOffset_ from where it appears.
				transform.localPosition	 += Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionStartOffset();
				transform.localScale	  = Vector3.one * Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetScaleStart(card_);

				float    duration_ = Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetDuration();

				Vector3  p_dest	 = transform.localPosition + localOffset_;

				RWUtils.CustomPlay(_tweenPosition, p_dest, duration_, null, null, false, false);

				Vector3  s_dest	 = Vector3.one * Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetScaleFinish(card_);

				RWUtils.CustomPlay(_tweenScale, s_dest, duration_, null, null, false);

				foreach (GameEnlargedCardExtraInfo.Type iInfo_ in card_.MyAbility.EnlargedCardExtraInfos) {
					if (RWUtils.IsNull(iInfo_				, "99 iInfo_"))
						continue;

					GameEnlargedCardExtraInfo.Create(iInfo_);
				}
			}, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.DELAY_BEFORE_START);
		}

		public static void Hide()															=> RWUtils.Do(instance, "1", x => x.HideInternal());

		private void HideInternal() {
			RWUtils.Do(_tweenPosition, "1", x => RWUtils.Stop(x));
			RWUtils.Do(_tweenScale, "2", x => RWUtils.Stop(x));
			// Existing boxes stay in place here; the next ShowInternal removes them.
			RWUtils.Stop(_timerCoroutine, this);

			transform.position = Constants.OUT_OF_VIEW;
		}

		[ContextMenu("Create Random")] private void Editor_CreateRandom() {
			int c	= System.Enum.GetNames(typeof(GameEnlargedCardExtraInfo.Type)).Length;

			// Random.Range with ints excludes the upper bound, so n is 0 to 12 for the 13 names
			// and may pick Nothing, which creates an empty box.
			int n	= Random.Range(0, c);

			GameEnlargedCardExtraInfo.Create((GameEnlargedCardExtraInfo.Type)n);
		}
	}
}
