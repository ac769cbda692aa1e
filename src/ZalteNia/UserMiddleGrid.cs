/*
 * Scene component for one user's middle card grid. It tracks cards in a list and shows or hides
 * itself by moving its transform. Awake caches the UIGrid, Start subscribes to the game manager's
 * initial-positions event to record the grid's local position, and Show(true) restores that
 * recorded position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace ZalteNia
{
	public class UserMiddleGrid : UserSceneObject, IUserMiddleGrid, IUserObject
	{
		public UIGrid Grid { get; set; }

		public List<IGameCard> Cards
		{
			get
			{
				return this._cards;
			}
			set
			{
				this._cards = value;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			this.Grid = base.GetComponent<UIGrid>();
			this.IsVisible = true;
		}

		private void Start()
		{
			GameManager gameManager = GameManager.GetRealGameInstance();
			// Until this callback fires, the default position is Vector3.zero, so an earlier
			// Show(true) would move the grid to its parent's origin.
			gameManager.OnSetInitialPositionsFinished = (Action)Delegate.Combine(gameManager.OnSetInitialPositionsFinished, new Action(this.SetCurrentPositionAsDefault));
		}

		private void SetCurrentPositionAsDefault()
		{
			this._defaultPosition = base.transform.localPosition;
		}

		public Transform GetTransform()
		{
			return base.transform;
		}

		public void Show(bool bShow_)
		{
			this.IsVisible = bShow_;
			if (bShow_)
			{
				base.transform.localPosition = this._defaultPosition;
				this.Grid.Center(false, true, false, null);
			}
			else
			{
				// Hiding sets the world position, while showing restores the local one.
				base.transform.position = Constants.OUT_OF_VIEW;
			}
		}

		public bool IsVisible;
		private List<IGameCard> _cards = new List<IGameCard>();
		private Vector3 _defaultPosition = Vector3.zero;
	}
}
