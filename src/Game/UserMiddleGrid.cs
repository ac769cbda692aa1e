/*
 * Scene-side middle grid. It holds its cards, finds its UIGrid on Awake, and records its local
 * position once initial positions are set. On Show it either restores that position and recentres
 * the grid, or moves itself out of view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class UserMiddleGrid : UserSceneObject, IUserMiddleGrid
	{
		public UIGrid Grid { get; set; }
		public bool IsVisible;
		private List<IGameCard> _cards = new List<IGameCard>();
		public List<IGameCard> Cards 
		{
			get 
			{
				return _cards;
			}
			set 
			{
				_cards = value;
			}
		}

		private Vector3 _defaultPosition = Vector3.zero;

		protected override void Awake()
		{
			base.Awake();
			Grid = GetComponent<UIGrid>();
			IsVisible = true;
		}

		private void Start()
		{
			// Until this event fires, _defaultPosition stays at Vector3.zero, so Show(true) called
			// before then puts the grid at its parent's origin.
			GameManager.GetRealGameInstance().OnSetInitialPositionsFinished += SetCurrentPositionAsDefault;
		}

		private void SetCurrentPositionAsDefault()
		{
			_defaultPosition = transform.localPosition;
		}

		public Transform GetTransform ()
		{
			return transform;
		}

		public void Show(bool bShow_)
		{
			IsVisible = bShow_;
			if(bShow_)
			{
				transform.localPosition = _defaultPosition;
				RWUtils.Center(Grid, false, true, false);
			}
			else
			{
				transform.position = Constants.OUT_OF_VIEW;
			}
		}
	}
}
