/*
 * Runs a player's graveyard as a pop-up window that splits its cards into pages. Open moves every
 * card out of the main grid into generated page grids and shows the first page, and FlipPage
 * cycles through the pages. Close moves every card back to the main grid and destroys the page
 * grids, so the pages are rebuilt on each open. Adding and removing cards also drives the effects
 * on the player's open-graveyard button.
 */
using FullInspector;
using RW.MessagingStructs;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using RW.Extentions;

namespace Game
{
	public class UserGraveyard : DynamicDropZone, IUserGraveyard
	{
		private Int32 _currentPageIndex = 0;

		private List<UIGrid> _pagesGrids = new List<UIGrid>();

		[SerializeField]
		private TMPro.TextMeshPro _textMesh_counter = null;

		[SerializeField]
		private GameObject _backClickCollider = null;

		[SerializeField]
		private AudioClip _openAudioClip = null;

		[SerializeField]
		private AudioClip _closeAudioClip = null;

		/// <summary>
		/// Frame of the last add or remove that updated the button; it is shared by both, so only
		/// the first of them in a frame does so.
		/// </summary>
		private Int32 _lastFrameCardAddedOrRemoved = 0;

		public Boolean IsVisible { get; private set; }
		public Boolean BOpenedByButton { get; set; }

		protected override void Awake()
		{
			base.Awake();
			UIEventListener.Get(_backClickCollider).onClick += OnBackClickColliderClick;
		}

		protected override void Start()
		{
			base.Start();
			_showPosition = Constants.GetGraveyardPosition();
		}

		private void OnBackClickColliderClick(GameObject gameObject_)
		{
			// Clicks during the open or close tween are ignored, and only a graveyard that was
			// opened by the button closes this way.
			if (_tweenWindow.IsTweenInProgress)
				return;
			if (BOpenedByButton)
			{
				CloseGraveyardButton.Hide();
				Close();
			}
		}

		public void CloseAndAffectHideButton()
		{
			HideGraveyardButton.Hide();
			Close();
		}

		public void OpenAndAffectHideButton()
		{
			HideGraveyardButton.Show(this);
			Open();
		}

		public override void Open()
		{
			base.Open();
			InitatePages();
			IsVisible = true;
			GraveyardBlackSpriteBG.Show();
			SoundsManager.Play(_openAudioClip, 1.0f);
			ClickBlocker.Enabled = true;
        }

		public override void Close()
		{
			base.Close();
			SoundsManager.Play(_closeAudioClip, 1.0f);
			GraveyardBlackSpriteBG.Hide();
			// Children are copied to a list first because reparenting changes the grid's children
			// during the loop.
			foreach (UIGrid uiGrid in _pagesGrids)
			{
				List<Transform> list = new List<Transform>();
				list.AddRange(uiGrid.GetChildList());
				for (Int32 i = 0; i < list.Count; i++)
				{
					list[i].SetParent(((Component)Grid).transform);
				}
			}
			while (_pagesGrids.Count > 0)
			{
				UIGrid uiGrid = _pagesGrids.First<UIGrid>();
				_pagesGrids.Remove(uiGrid);
				UnityEngine.Object.Destroy(uiGrid.gameObject);
			}
			BOpenedByButton = false;
			IsVisible = false;
			ClickBlocker.Enabled = false;
		}

		public override void AddCard(IGameCard card_, Boolean bSmooth_ = true, Boolean bIncludeZ_ = true, Boolean bUpdateGrid_ = true)
		{
			base.AddCard(card_, bSmooth_, bIncludeZ_, bUpdateGrid_);
			OpenGraveyardButton opb = OpenGraveyardButton.Get(Player);
			// When several cards die in one frame, the died effect plays only once.
			if (_lastFrameCardAddedOrRemoved != Time.frameCount)
			{
				opb.ActivateCardDiedEffect();
				opb.SetPassiveEffectActive(true);
				_lastFrameCardAddedOrRemoved = Time.frameCount;
			}
		}

		public override void RemoveCard(IGameCard card_, Boolean bUpdateGrid_)
		{
			base.RemoveCard(card_, bUpdateGrid_);
			if (_lastFrameCardAddedOrRemoved != Time.frameCount)
			{
				// The passive effect stays on only while cards remain.
				OpenGraveyardButton.Get(Player).SetPassiveEffectActive(this.Cards.Count > 0);
				_lastFrameCardAddedOrRemoved = Time.frameCount;
			}
		}

		[ContextMenu("InitatePages")]
		public void InitatePages()
		{
			RWDebug.Log("InitatePages");
			Int32 num = 0;
			_currentPageIndex = 0;
			List<Transform> list = new List<Transform>();
			list.AddRange(Grid.GetChildList());
			// At least one page always exists, even with no cards, and existing grids are reused
			// rather than recreated.
			if (_pagesGrids.Count < num + 1)
			{
				this.CreateNewGrid();
			}
			for (Int32 i = 0; i < list.Count; i++)
			{
				// A new page starts at each nonzero multiple of the page size: with 8 per page and
				// 20 cards, cards 0–7 go to Grid0, 8–15 to Grid1 and 16–19 to Grid2, and the
				// counter reads 1/3.
				if ((Single)(i % Constants.GetCardsAmountInPageForGraveyard()) == 0f && i != 0)
				{
					num++;
					if (_pagesGrids.Count < num + 1)
					{
						this.CreateNewGrid();
					}
				}
				list[i].SetParent(_pagesGrids[num].transform);
			}
			// Page visibility is set about two frames later: only the first page is shown and
			// repositioned.
			GameManager.GMSetTimer(delegate()
			{
				for (Int32 j = 0; j < _pagesGrids.Count; j++)
				{
					if (j == 0)
					{
						_pagesGrids[j].gameObject.SetActive(true);
						_pagesGrids[j].repositionNow = true;
					}
					else
					{
						_pagesGrids[j].gameObject.SetActive(false);
					}
				}
			}, Time.deltaTime * 2f);
			_textMesh_counter.text = "1/" + _pagesGrids.Count;
		}

		private UIGrid CreateNewGrid()
		{
			// Each page grid copies the main grid's placement and layout; the method returns null
			// if the new child or the main grid is missing.
			GameObject gameObject = NGUITools.AddChild(base.gameObject);
			if (gameObject.IsNull("1"))
			{
				return null;
			}
			if (GridTransform.IsNull("2"))
			{
				return null;
			}
			if (Grid.IsNull("3"))
			{
				return null;
			}
			gameObject.transform.position = GridTransform.position;
			gameObject.transform.localScale = GridTransform.localScale;
			UIGrid uiGrid = gameObject.AddComponent<UIGrid>();
			uiGrid.cellWidth = Grid.cellWidth;
			uiGrid.cellHeight = Grid.cellHeight;
			uiGrid.maxPerLine = Grid.maxPerLine;
			uiGrid.sorting = Grid.sorting;
			uiGrid.pivot = Grid.pivot;
			uiGrid.animateSmoothly = false;
			_pagesGrids.Add(uiGrid);
			uiGrid.name = "Grid" + (_pagesGrids.Count - 1);
			return uiGrid;
		}

		[ContextMenu("FlipNext")]
		public void FlipNext()
		{
			this.FlipPage(true);
		}

		[ContextMenu("FlipBack")]
		public void FlipBack()
		{
			this.FlipPage(false);
		}

		public void FlipPage(Boolean bNext_)
		{
			if (_pagesGrids.Count == 0)
			{
				RWDebug.Log("There are no pages!");
				return;
			}
			if (_pagesGrids.Count == 1)
			{
				RWDebug.Log("There is only 1 page!");
				return;
			}
			if (_pagesGrids.IsIndexValid(_currentPageIndex, "214") && _pagesGrids[_currentPageIndex].IsValid("216"))
			{
				_pagesGrids[_currentPageIndex].gameObject.SetActive(false);
			}
			if (bNext_)
			{
				_currentPageIndex++;
			}
			else if (_currentPageIndex == 0)
			{
				_currentPageIndex = _pagesGrids.Count - 1;
			}
			else
			{
				_currentPageIndex--;
			}
			// Wraps both ways: with 3 pages, next from index 2 gives 3 % 3 = 0, and back from 0
			// gives 2.
			_currentPageIndex %= _pagesGrids.Count;
			if (_pagesGrids.IsIndexValid(_currentPageIndex, "236"))
			{
				UIGrid uigrid = _pagesGrids[_currentPageIndex];
				if (uigrid.IsValid("240"))
				{
					uigrid.gameObject.SetActive(true);
					uigrid.repositionNow = true;
				}
			}
			RWDebug.Log("Flipped to page: " + _currentPageIndex);
			_textMesh_counter.RWSetText((_currentPageIndex + 1) + "/" + _pagesGrids.Count, "243");
			RefreshCardsNames();
		}
	}
}
