/*
 * Lays out two grids of match-history cards, one per side, according to how many children each
 * holds, and runs queued callbacks once the grids have repositioned. The component sets itself as
 * the static instance in Awake, and every static entry point works through it; calls made while it
 * is null return early. Cards are parented to a grid first, and then Initiate picks one of three
 * layouts: both grids empty hides both sides, one empty centres the other with single-grid
 * constants, and both filled uses two-grid constants. After a layout it hooks OnGridsReposition to
 * both grids, so actions added with AddNextOnInitiatedAction run once and are then unhooked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public class MatchHistoryCardsPanel : MonoBehaviour
	{
		[SerializeField] private UIGrid _playerGrid = null;
		[SerializeField] private UIGrid _opponentGrid = null;
		[SerializeField] private Transform _playerSide = null;
		[SerializeField] private Transform _opponentSide = null;
		[SerializeField] private GameObject _playerVisualContent = null;
		[SerializeField] private GameObject _opponentVisualContent = null;

		/// <summary>
		/// Multicast delegate of actions waiting for the next grid reposition; it is set to null
		/// after it fires.
		/// </summary>
		private Action _onNextInitiated = null;
		/// <summary>
		/// Holds whichever panel ran Awake last; a second panel would replace the first.
		/// </summary>
		private static MatchHistoryCardsPanel instance = null;

		private void Awake()
		{
			instance = this;
		}

		public static void AddNextOnInitiatedAction(Action action_)
		{
			if (RWUtils.IsNull(instance, "1")) { return; }
			// Pending actions add up, so each one registered before the grids reposition runs.
			instance._onNextInitiated += action_;
		}

		public static void Hide()
		{
			if (RWUtils.IsNull(instance, "1")) { return; }
			instance._playerVisualContent.SetActive(false);
			instance._opponentVisualContent.SetActive(false);
		}

		/// <summary>
		/// True returns the player's grid and false the opponent's; returns null when there is no
		/// instance.
		/// </summary>
		public static UIGrid GetGrid(bool bMine_)
		{
			if (RWUtils.IsNull(instance, "1")) { return null; }
			return bMine_ ? instance._playerGrid : instance._opponentGrid;
		}

		public static void Initiate()
		{
			if (RWUtils.IsNull(instance, "1")) { return; }
			instance.InitiateInternal();
		}

		public void InitiateInternal()
		{
			// With both grids empty there is nothing to show, so no reposition handler is hooked
			// and queued actions stay pending until a later Initiate reaches a reposition.
			if (_playerGrid.GetChildList().Count == 0 && _opponentGrid.GetChildList().Count == 0)
			{
				_playerVisualContent.SetActive(false);
				_opponentVisualContent.SetActive(false);

				return;
			}
			else if (_playerGrid.GetChildList().Count == 0 || _opponentGrid.GetChildList().Count == 0)
			{
				// Exactly one grid is empty here, so an empty opponent grid means the player grid
				// is shown; for example, 3 player cards and 0 opponent cards give bPlayer true.
				bool bPlayer = _opponentGrid.GetChildList().Count == 0;
				UIGrid grid = bPlayer ? _playerGrid : _opponentGrid;
				Transform side = bPlayer ? _playerSide : _opponentSide;

				side.localPosition = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GetPosition();

				_playerVisualContent.SetActive(bPlayer);
				_opponentVisualContent.SetActive(!bPlayer);

				int amount = grid.GetChildList().Count;
				Vector2 cellWidthAndHeight = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GRID.GetCellWidthAndHeight(amount);
				grid.cellWidth = cellWidthAndHeight.x;
				grid.cellHeight = cellWidthAndHeight.y;

				// A lone card, or a two-card before/after pair, is placed at the enlarged card's
				// world position, and then only its local x is overwritten; only the first child's
				// BPartOfFromTo is checked.
				if (amount == 1 || (amount == 2 && grid.GetChild(0).GetComponent<MatchHistoryInfluenceCard>().BPartOfFromTo))
				{
					grid.transform.position = EnlargedCard.Instance.transform.position;
					RWUtils.SetLocalPositionX(grid.transform, Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GRID.GetXPositionForOnceCard());
				}
				else
				{
					grid.transform.localPosition = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GRID.GetPosition(amount);
				}

				// Column count and card scale come from the same amount as the cell size, so all
				// three stay matched to the card count.
				grid.maxPerLine = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GRID.GetMaxColumes(amount);
				grid.GetChildList().ForEach(dChild_ =>
				{
					dChild_.localScale = Vector3.one * Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.SINGLE_GRID.GetCardScale(amount);
				});
			}
			else
			{
				_playerSide.localPosition = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.TWO_GRIDS.GetPlayerPosition();
				_opponentSide.localPosition = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.TWO_GRIDS.GetOpponentPosition();

				_playerVisualContent.SetActive(true);
				_opponentVisualContent.SetActive(true);

				// Both grids get the same treatment, each sized by its own child count.
				List<UIGrid> rungos = new List<UIGrid>();
				rungos.Add(_playerGrid);
				rungos.Add(_opponentGrid);
				rungos.ForEach(dGrid_ =>
				{
					int amount = dGrid_.GetChildList().Count;
					Vector2 cellWidthAndHeight = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.TWO_GRIDS.GRID.GetCellWidthAndHeight(amount);
					dGrid_.cellWidth = cellWidthAndHeight.x;
					dGrid_.cellHeight = cellWidthAndHeight.y;
					dGrid_.transform.localPosition = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.TWO_GRIDS.GRID.GetPosition(amount);
					dGrid_.maxPerLine = Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.TWO_GRIDS.GRID.GetMaxColumes(amount);
					dGrid_.GetChildList().ForEach(dChild_ =>
					{
						dChild_.localScale = Vector3.one * Constants.MATCH_HISTORY.INFLUENCE_CARDS_PANEL.TWO_GRIDS.GetCardScale(amount);
					});
				});
			}

			// The first grid to finish repositioning runs the handler, which then removes it from
			// both grids, so queued actions fire once per Initiate.
			_playerGrid.onReposition += OnGridsReposition;
			_opponentGrid.onReposition += OnGridsReposition;

			// Repositions both grids now and also sets NGUI's repositionNow flag, so they lay out
			// again on their next update.
			_playerGrid.Reposition();
			_opponentGrid.Reposition();

			_playerGrid.repositionNow = true;
			_opponentGrid.repositionNow = true;
		}

		/// <summary>
		/// Queued actions run before being cleared, so an action queued from inside one of them is
		/// dropped by the null assignment that follows.
		/// </summary>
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
