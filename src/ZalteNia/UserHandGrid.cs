/*
 * Lays out hand cards from recorded layout tables. Pair wraps a vector list, which lets Unity
 * serialize a list of lists. _positions, _rotations and _scales are indexed first by the number of
 * cards in the hand, then by each card's slot. Editor context-menu actions record the current
 * children's transforms as the table for that count and copy all tables to every other
 * UserHandGrid. At runtime UpdateGrid applies the entry for the current child count, springing
 * cards into place in play or snapping them when BFoceSnap is set, and SpringingCards holds the
 * cards still moving.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {
[Serializable]
public class Pair {
	public List<Vector3> list = new List<Vector3>();

	public Pair() {
		
	}

	/// <summary>
	/// Clears the given Pair and fills it with this one's vectors, so the target ends up as a
	/// separate list with equal contents.
	/// </summary>
	public void MakeCopy(Pair pair_) {
		pair_.list.Clear();

		foreach (Vector3 iV3 in list) {
			pair_.list.Add(iV3);
		}
	}
} // Pair

public class UserHandGrid : UserObject {
	private bool _bRotated;

	[SerializeField] private List<Pair> _positions = new List<Pair>();
	[SerializeField] private List<Pair> _rotations = new List<Pair>();
	[SerializeField] private List<Pair> _scales = new List<Pair>();

	/// <summary>
	/// Last spring target for each card, written in LoadProperTransforms.
	/// </summary>
	public Dictionary<Card, Vector3> LastCardsPositions = new Dictionary<Card, Vector3>();

	public bool BFoceSnap { get; set; }

	private List<GameCard> _springingCards = new List<GameCard>();
	public List<GameCard> SpringingCards { get { return _springingCards; } }

	public void CopyTransforms(UserHandGrid grid_) {
		grid_.Positions.Clear();
		foreach (Pair iPair in _positions) {
			// Pair does not override equality, so IndexOf finds this exact object and yields the
			// loop's own position.
			int targetPairPosition_ = _positions.IndexOf(iPair);
			Pair copyPair = new Pair();
			iPair.MakeCopy(copyPair);
			grid_.Positions.SetElement(targetPairPosition_, copyPair);
		}

		grid_.Rotations.Clear();
		foreach (Pair iPair in _rotations) {
			int targetPairPosition_ = _rotations.IndexOf(iPair);
			Pair copyPair = new Pair();
			iPair.MakeCopy(copyPair);
			grid_.Rotations.SetElement(targetPairPosition_, copyPair);
		}

		grid_.Scales.Clear();
		foreach (Pair iPair in _scales) {
			int targetPairPosition_ = _scales.IndexOf(iPair);
			Pair copyPair = new Pair();
			iPair.MakeCopy(copyPair);
			grid_.Scales.SetElement(targetPairPosition_, copyPair);
		}
	}

#region  ---------------------------Create Positions, backups---------------------------

	[ContextMenu("SetTransformsForCurrentCardsAmount")]
	private void SetTransformsForCurrentCardsAmount() {
		// Tables are indexed by child count: with 4 children, slots 0 to 3 of entry 4 are filled,
		// so each table first needs an entry at index 4.
		int amount_ = this.transform.childCount;

		if (_positions.Count <= amount_) {
			_positions.SetElement(amount_, new Pair());
		}

		if (_rotations.Count <= amount_) {
			_rotations.SetElement(amount_, new Pair());
		}

		if (_scales.Count <= amount_) {
			_scales.SetElement(amount_, new Pair());
		}

		for (int i = 0; i < amount_; i++) {
			_positions[amount_].list.SetElement(i, this.transform.GetChild(i).localPosition);
			// Rotations are stored as Euler angles and rebuilt with Quaternion.Euler when loaded.
			_rotations[amount_].list.SetElement(i, this.transform.GetChild(i).localRotation.eulerAngles);
			_scales[amount_].list.SetElement(i, this.transform.GetChild(i).localScale);
		}

		// Each recording is pushed to the other hand grids right away.
		CopyToOpponent();
	}

	[ContextMenu("CopyToOpponent")]
	private void CopyToOpponent() {
		var hands_ = GameObject.FindObjectsOfType<UserHandGrid>();

		foreach (var iHand in hands_) {
			if (iHand != this) {
				CopyTransforms(iHand);
			}
		}
	}
#endregion // ------------------Create Positions, backups--------------------------------

#region -----------------------------Rotate------------------------------------
	private void Rotate() {
		// A half turn about Z; SetRotated only rotates on a change, so repeating the same value
		// doesn't flip the hand back.
		this.transform.Rotate(new Vector3(0, 0, 180));
	}

	private void SetRotated(bool bRotated_) {
		if (_bRotated == bRotated_) { return; }
		Rotate();
		_bRotated = bRotated_;
	}

	public void SetProperRotation() {
		// The opponent's hand is turned upside down, and the player's stays upright.
		SetRotated(!this.IsMine());
	}
#endregion -----------------------------Rotate------------------------------------

#region ----------------------------Heigth--------------------------------------
	public void SetProperHeigt() {
		// The player's hand sits at z -45 and the opponent's at 0.
		this.transform.localPosition = new Vector3(0, 0, (this.IsMine() ? -45 : 0));
	}

#endregion ----------------------------Heigth--------------------------------------

#region ------------------------------Data--------------------------------------
	public void UpdateGrid() {
		// Snap mode applies the layout now; otherwise it is deferred to the next frame, and the
		// child count is read then.
		if (BFoceSnap) {
			LoadProperTransforms();
		} else {
			RWUtils.ExecuteNextFrame(this, LoadProperTransforms);
		}
	}

	public List<Pair> Positions { get { return _positions; } }
	public List<Pair> Rotations { get { return _rotations; } }
	public List<Pair> Scales { get { return _scales; } }

	[ContextMenu("LoadProperTransforms")]
	private void LoadProperTransforms() {
		int amount_ = this.transform.childCount;

		// With no table recorded for this count nothing moves; 7 cards with entries only up to 6,
		// for example.
		if (_positions.Count <= amount_) {
			return;
		}

		List<Vector3> positions_ = _positions[amount_].list;
		List<Vector3> rotations_ = _rotations[amount_].list;
		List<Vector3> scales_ = _scales[amount_].list;

		// Walks the recorded slots and takes the child at each index as that slot's card; a child
		// without a GameCard is skipped.
		for (int i = 0; i < positions_.Count; i++) {
			var card_ = this.transform.GetChild(i).GetComponent<GameCard>();
			if (RWUtils.IsNull(card_, "207")) { continue; }

			card_.SetLayer("UI");
			// Each later slot gets a growing Y and Z step; slot 2, for example, gets twice each
			// constant.
			Vector3 offsets_ = new Vector3(0, i * Constants.CARD_IN_HAND_Y_OFFSET_BETWEEN_CARDS, i * Constants.CARD_IN_HAND_Z_OFFSET_BETWEEN_CARDS);
			// The stored scale's Z is overwritten with its X, which changes the table entry
			// itself.
			scales_[i] = new Vector3(scales_[i].x, scales_[i].y, scales_[i].x);
			if (Application.isPlaying && !BFoceSnap) {
				float moveDuration_ = 0;
				// The value passed to the spring and rotation tweens is 10 before the game begins,
				// 7 for a card returning to hand, and 5 in every other case.
				if (!GameManager.GetRealGameInstance().BGameHasBegan) {
					moveDuration_ = 10f;
				} else if (card_.BReturningToHandInProgress) {
					moveDuration_ = 7f;
				} else if (card_.BDeckToHandInProgress) {
					moveDuration_ = 5f;
				} else if (card_.BMiddleToHandInProgress) {
					moveDuration_ = 5f;
				} else {
					moveDuration_ = 5f;
				}

				Vector3 endPosition = positions_[i] + offsets_;
				LastCardsPositions[card_] = endPosition;
				SpringPosition a = SpringPosition.Begin(card_.gameObject, endPosition, moveDuration_);
				// A card stays in the springing list until the spring's finish callback removes
				// it.
				if (!_springingCards.Contains(card_)) {
					_springingCards.Add(card_);
				}
				RWUtils.CallOnNextOnFinish(a, () => {
					_springingCards.Remove(card_);
					card_.BReturningToHandInProgress = false;
					card_.HoverViaNetwork(false, NetworkHandler.Sender.Me);
					// After arriving, the player's cards hide their back mesh unless the card is
					// the one currently enlarged.
					if (card_.IsMine() && EnlargedCard.CurrentCard != card_) {
						card_.ShowBackMesh(false);
					}
					if (card_.OnHandGridUpdateFinish != null) { card_.OnHandGridUpdateFinish.Execute(); }
				}, -1f, "NOTHING");
				card_.MyCustomTweenRotation = CustomTweenRotation.Begin(card_.GetTransform(), Quaternion.Euler(rotations_[i]), moveDuration_);
				card_.Scale(scales_[i].x, Constants.CARD_IN_HAND_SCALE);
			} else {
				// The snap path, in the editor or with BFoceSnap, sets transforms directly; in
				// play, the opponent's cards get an extra half turn.
				card_.GetTransform().localPosition = positions_[i] + offsets_;
				card_.GetTransform().localRotation = Quaternion.Euler(rotations_[i]);
				card_.GetTransform().localScale = scales_[i];
				if (Application.isPlaying && !card_.IsMine()) { card_.GetTransform().Rotate(Vector3.forward, 180); }
			}

			int layerN_ = 10;
			// Sorting order and panel depth rise with the slot (slot 0 at 10, slot 3 at 13), so
			// each card draws over the one before it.
			card_.SetSortingOrderAndLayer("Default", layerN_ + i); // + i is IMPORANT
			card_.Panel.depth = layerN_ + i;
		}
	}
#endregion -----------------------------Data
} // class UserHandGrid
} // namespace ZalteNia
