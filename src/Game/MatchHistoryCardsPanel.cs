/*
 * Lays out a player grid and an opponent grid of cards and runs queued callbacks after they
 * reposition. The latest awakened instance is stored statically, and the static entry points
 * forward to it, logging and returning (GetGrid returns null) when there is none. Callers parent
 * cards under the grids from GetGrid, queue work with AddNextOnInitiatedAction, then call
 * Initiate, which chooses a layout from both child counts and requests repositioning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class MatchHistoryCardsPanel : MonoBehaviour
	{
		#region InEditorProperties

		[SerializeField]
		private UIGrid _playerGrid;
		[SerializeField]
		private UIGrid _opponentGrid;
		/// <summary>
		/// Side roots get layout positions separately from the grids' own local positions.
		/// </summary>
		[SerializeField]
		private Transform _playerSide;
		[SerializeField]
		private Transform _opponentSide;
		[SerializeField]
		private GameObject _playerVisualContent;
		[SerializeField]
		private GameObject _opponentVisualContent;

		#endregion

		#region Privates

		/// <summary>
		/// Actions to run once after the next grid reposition; OnGridsReposition invokes and then
		/// clears it.
		/// </summary>
		private Action _onNextInitiated;

		#endregion

		#region Singelton & Mono

		private static MatchHistoryCardsPanel instance;
	
		private void Awake()
		{
			instance = this;
		}

		#endregion

		public static void AddNextOnInitiatedAction(Action action_)
		{
			if (instance == null)
			{
				RWDebug.LogError("MatchHistoryPanel.AddNextOnInitiatedAction: instance is null!");
				return;
			}

			// This adds to any pending action, so every one registered before the grids
			// reposition will run.
			instance._onNextInitiated += action_;
		}

		public static void Hide()
		{
			if (instance == null)
			{
				RWDebug.LogError("Game.MatchHistoryCardsPanel.Show: instance is null!");
				return;
			}

			instance._playerVisualContent.SetActive(false);
			instance._opponentVisualContent.SetActive(false);
		}

		public static UIGrid GetGrid(bool bMine_)
		{
			if (instance == null)
			{
				RWDebug.LogError("Game.MatchHistoryCardsPanel.GetGrid: instance is null!");
				return null;
			}
			return (bMine_) ? instance._playerGrid : instance._opponentGrid;
		}

		public static void Initiate()
		{
			if (instance == null)
			{
				RWDebug.LogError("Game.MatchHistoryCardsPanel.RefreshGrids: instance is null!");
				return;
			}

			instance.InitiateInternal();
		}

		/// <summary>
		/// Both grids empty hides both sides and returns before hooking repositioning, so queued
		/// actions stay pending; exactly one empty uses single-grid constants for the filled side;
		/// otherwise each grid uses two-grid constants. Cell size, position, columns and card scale
		/// are all chosen from that grid's own card count.
		/// </summary>
		public void InitiateInternal()
		{
			if (_playerGrid.GetChildList().Count == 0 && _opponentGrid.GetChildList().Count == 0)
			{
				_playerVisualContent.SetActive(false);
				_opponentVisualContent.SetActive(false);
				return;
			}

			else if (_playerGrid.GetChildList().Count == 0 || _opponentGrid.GetChildList().Count == 0)
			{
				// Only one grid is empty here, so an empty opponent grid means the player grid has
				// the cards; e.g. 3 player cards and none for the opponent puts the player side at
				// the single-grid position and hides the opponent content.
				bool playerOn = _opponentGrid.GetChildList().Count == 0;
				UIGrid currentActiveGrid = (playerOn) ? _playerGrid : _opponentGrid;
				Transform currentActiveSide = (playerOn) ? _playerSide : _opponentSide;

				currentActiveSide.localPosition = Constants
					.MATCH_HISTORY
					.INFLUENCE_CARDS_PANEL
					.SINGLE_GRID
					.GetPosition();

				_playerVisualContent.SetActive(playerOn);
				_opponentVisualContent.SetActive(!playerOn);

				int amount = currentActiveGrid.GetChildList().Count;
				Vector2 scale = Constants
					.MATCH_HISTORY
					.INFLUENCE_CARDS_PANEL
					.SINGLE_GRID
					.GRID
					.GetCellWidthAndHeight(amount);

				currentActiveGrid.cellWidth = scale.x;
				currentActiveGrid.cellHeight = scale.y;

				// && binds tighter than ||, so this matches one card, or two whose first is half
				// of a before/after pair; those take the enlarged card's world position with local
				// X replaced by a constant.
				if (amount == 1 || amount == 2 && currentActiveGrid.GetChild(0).GetComponent<MatchHistoryInfluenceCard>().BPartOfFromTo)
				{
					currentActiveGrid.transform.position = EnlargedCard.Instance.transform.position;
					RWUtils.SetLocalPositionX(currentActiveGrid.transform, Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GRID.GetXPositionForOnceCard());
				}
				else
				{
					currentActiveGrid.transform.localPosition = Constants
							.MATCH_HISTORY
							.INFLUENCE_CARDS_PANEL
							.SINGLE_GRID
							.GRID
							.GetPosition(amount);
				}

				currentActiveGrid.maxPerLine = Constants
					.MATCH_HISTORY
					.INFLUENCE_CARDS_PANEL
					.SINGLE_GRID
					.GRID
					.GetMaxColumes(amount);

				currentActiveGrid.GetChildList().ForEach(dChild_ => dChild_.localScale = Vector3.one * Constants
						.MATCH_HISTORY
						.INFLUENCE_CARDS_PANEL
						.SINGLE_GRID
						.GetCardScale(amount)
						);
			}
			else
			{
				_playerSide.localPosition = Constants
					.MATCH_HISTORY
					.INFLUENCE_CARDS_PANEL
					.TWO_GRIDS
					.GetPlayerPosition();

				_opponentSide.localPosition = Constants
					.MATCH_HISTORY
					.INFLUENCE_CARDS_PANEL
					.TWO_GRIDS
					.GetOpponentPosition();

				_playerVisualContent.SetActive(true);
				_opponentVisualContent.SetActive(true);

				List<UIGrid> myGrids = new List<UIGrid>();
				myGrids.Add(_playerGrid);
				myGrids.Add(_opponentGrid);

				myGrids.ForEach(dGrid_ =>
				{
					int amount = dGrid_.GetChildList().Count;
					Vector2 scale = Constants
						.MATCH_HISTORY
						.INFLUENCE_CARDS_PANEL
						.TWO_GRIDS
						.GRID
						.GetCellWidthAndHeight(amount);

					dGrid_.cellWidth = scale.x;
					dGrid_.cellHeight = scale.y;

					dGrid_.transform.localPosition = Constants
						.MATCH_HISTORY
						.INFLUENCE_CARDS_PANEL
						.TWO_GRIDS
						.GRID
						.GetPosition(amount);

					dGrid_.maxPerLine = Constants
						.MATCH_HISTORY
						.INFLUENCE_CARDS_PANEL
						.TWO_GRIDS
						.GRID
						.GetMaxColumes(amount);

					dGrid_.GetChildList().ForEach(dChild_ => dChild_.localScale = Vector3.one * Constants
						.MATCH_HISTORY
						.INFLUENCE_CARDS_PANEL
						.TWO_GRIDS
						.GetCardScale(amount)
						);
				});
			}

			// OnGridsReposition unhooks itself from both grids on its first call, so the queued
			// actions run once.
			_playerGrid.onReposition += OnGridsReposition;
			_opponentGrid.onReposition += OnGridsReposition;

			_playerGrid.Reposition();
			_opponentGrid.Reposition();

			// In NGUI, repositionNow also asks each grid to lay out again on its next update.
			_playerGrid.repositionNow = true;
			_opponentGrid.repositionNow = true;
		}

		private void OnGridsReposition()
		{
			if (_onNextInitiated != null)
			{
				_onNextInitiated();
				_onNextInitiated = null;
			}

			_playerGrid.onReposition -= OnGridsReposition;
			_opponentGrid.onReposition -= OnGridsReposition;
		}
	}
}
