/*
 * Shows the graveyard's cards as a paged window. Open takes every card parented under the base
 * Grid and spreads them across extra UIGrid pages, one page per fixed number of cards. Each page
 * copies Grid's layout, and only the first page is left active after a short delay. FlipPage hides
 * the current page and shows the next or previous one, wrapping at both ends, then refreshes the
 * gray-out of cards that cannot be clicked during a pending click ability. Close moves the cards
 * back under Grid and destroys the pages. AddCard and RemoveCard drive the open button's effects,
 * and the static CurrentVisible points at the open graveyard.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;
using System;
using TMPro;


namespace ZalteNia
{
    public class UserGraveyard : DynamicDropZone, IUserGraveyard
    {
        /// <summary>
        /// Set true by Open and false by Close.
        /// </summary>
        public bool IsVisible { get; private set; }
        /// <summary>
        /// Only when this is true does a click on the back collider close the window; Close resets
        /// it to false.
        /// </summary>
        public bool BOpenedByButton { get; set; } = false;

        /// <summary>
        /// Index into _pagesGrids of the page on show; InitatePages resets it to 0 and FlipPage
        /// keeps it in range with a modulo.
        /// </summary>
        int _currentPageIndex;
        /// <summary>
        /// Holds the Time.frameCount of the last AddCard that fired the died effect, so several
        /// cards added in one frame trigger it once.
        /// </summary>
        int _lastFrameCardAddedOrRemoved;
        /// <summary>
        /// Page grids built while the window is open; Close destroys every one of them, so the list
        /// is empty while closed.
        /// </summary>
        List<UIGrid> _pagesGrids = new List<UIGrid>();
        [SerializeField] TextMeshPro _textMesh_counter;

        [SerializeField] GameObject _backClickCollider;
        [SerializeField] AudioClip _openAudioClip, _closeAudioClip;

        /// <summary>
        /// Pending check from RemoveCard; it is stopped before a new one starts, so only the latest
        /// removal's check runs.
        /// </summary>
        Coroutine _passiveEffectActivatorTimerCoroutine;

        /// <summary>
        /// The graveyard opened last and still open; Close and OnDestroy clear it only if it still
        /// points at this instance.
        /// </summary>
        public static UserGraveyard CurrentVisible;


        protected override void Awake()
        {
            base.Awake();
            UIEventListener.Get(_backClickCollider).onClick += OnBackClickColliderClick;
        }
        void OnDestroy()
        {
            // Clearing only our own reference keeps another open graveyard's reference intact.
            if (CurrentVisible == this)
            {
                CurrentVisible = null;
            }
        }
        protected override void Start()
        {
            base.Start();
            // Position the window moves to when shown.
            _showPosition = Constants.GetGraveyardPosition();
        }
        void OnBackClickColliderClick(GameObject gameObject_)
        {
            // Clicks that arrive while the window tween is running are ignored.
            if(_tweenWindow.IsTweenInProgress) { return; }

            // A graveyard not opened by the button stays open when the background is clicked.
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
            // Runs after base.Open, so the cards are already under Grid when they are split into
            // pages.
            InitatePages();

            IsVisible = true;
            CurrentVisible = this;
            GraveyardBlackSpriteBG.Show();
            SoundsManager.Play(_openAudioClip, 1, String.Empty, false);
        }

        public override void Close()
        {
            base.Close();

            SoundsManager.Play(_closeAudioClip, 1, String.Empty, false);
            GraveyardBlackSpriteBG.Hide();

            // Cards must leave the page grids before the pages are destroyed, because destroying a
            // GameObject in Unity also destroys its children.
            foreach (UIGrid pageGrid in _pagesGrids)
            {
                List<Transform> childTransforms = new List<Transform>();
                // The children are copied first because SetParent changes the grid's child list
                // during the loop.
                childTransforms.AddRange(pageGrid.GetChildList());

                for (int i = 0; i < childTransforms.Count; i++)
                {
                    if(childTransforms.IsIndexNotValid(i, "84")) { continue; }
                    if(childTransforms[i].IsNull("86")) { continue; }

                    childTransforms[i].SetParent(Grid.transform);
                } 
            }
            // Takes the front page and destroys it until none remain.
            while (_pagesGrids.Count > 0) //Destroy pages
            {
                UIGrid pageGrid = _pagesGrids[0];
                _pagesGrids.Remove(pageGrid);
                Destroy(pageGrid.gameObject);
            }
            BOpenedByButton = false;
            IsVisible = false;

            if (CurrentVisible == this)
            {
                CurrentVisible = null;
            }
        }

        public override void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true)
        {
            base.AddCard(card_, bSmooth_, bIncludeZ_, bUpdateGrid_);
            OpenGraveyardButton openGraveyardButton = OpenGraveyardButton.Get(Player);

            // The died effect and passive effect fire only on the first card added in a given
            // frame.
            if (_lastFrameCardAddedOrRemoved != Time.frameCount)
            {
                openGraveyardButton.ActivateCardDiedEffect();
                openGraveyardButton.SetPassiveEffectActive(true);
                _lastFrameCardAddedOrRemoved = Time.frameCount;
            }
        }

        public override void RemoveCard(IGameCard card_, bool bUpdateGrid_)
        {
            base.RemoveCard(card_, bUpdateGrid_);

            // Restarts a 0.1 s timer, then keeps the passive effect on only if cards remain. Three
            // quick removals lead to a single check.
            RWUtils.Stop(_passiveEffectActivatorTimerCoroutine, this);
            _passiveEffectActivatorTimerCoroutine = RWUtils.SetTimer(this, 0.1f, () =>
            {
                OpenGraveyardButton.Get(Player).SetPassiveEffectActive(Cards.Count > 0);
            });
        }

        [ContextMenu(nameof(InitatePages))]
        public void InitatePages()
        {
            // Cards go to pages in child order, with the page index equal to i divided by the page
            // size. With a page size of 8 and 20 cards, cards 0–7 go to Grid0, 8–15 to Grid1 and
            // 16–19 to Grid2, and the counter reads "1/3".
            RWDebug.Log("InitatePages");
            _currentPageIndex = 0;

            int gridsCount = 0;

            List<Transform> childTransforms = new List<Transform>();
            childTransforms.AddRange(Grid.GetChildList());

            // At least one page is always made, even with no cards, so the counter reads "1/1".
            // Pages already in the list are reused rather than recreated.
            if (_pagesGrids.Count < gridsCount + 1)
            {
                CreateNewGrid();
            }

            for (int i = 0; i < childTransforms.Count; i++)
            {
                if (childTransforms.IsIndexNotValid(i, "143")) { continue; }
                if(childTransforms[i].IsNull("144")) { continue; }

                // A new page starts at each multiple of the page size; card 0 is excluded because
                // page 0 already exists.
                if (i % Constants.GetCardsAmountInPageForGraveyard() == 0 && i != 0)
                {
                    gridsCount++;
                    if (_pagesGrids.Count < gridsCount + 1)
                    {
                        CreateNewGrid();
                    }
                }
                if(_pagesGrids.IsIndexNotValid(gridsCount, "160")) { continue; }
                if(_pagesGrids[gridsCount].IsNull("161")) { continue; }

                childTransforms[i].SetParent(_pagesGrids[gridsCount].transform);
            }
            // Activation waits about two frames' worth of time. After that only the first page is
            // active and repositioned, and every other page is hidden.
            GameManager.GMSetTimer(() => 
            {
                for (int i = 0; i < _pagesGrids.Count; i++)
                {
                    if(_pagesGrids.IsIndexNotValid(i, "163")) { continue; }
                    if(_pagesGrids[i].IsNull("164")) { continue; }

                    if (i == 0)
                    {
                        _pagesGrids[i].gameObject.SetActive(true);
                        _pagesGrids[i].repositionNow = true;
                    }
                    else
                    {
                        _pagesGrids[i].gameObject.SetActive(false);
                    }
                }
            }, Time.deltaTime * 2);

            // The counter always restarts at page 1.
            string counterText = "1/" + _pagesGrids.Count;
            _textMesh_counter.RWSetText(counterText, "182");
        }
        UIGrid CreateNewGrid()
        {
            // Each new page is a child of the graveyard, placed at Grid's world position and
            // scale.
            GameObject newGridCameraObject = NGUITools.AddChild(gameObject); 

            if(newGridCameraObject.IsNull("1")) { return null; }
            if(GridTransform.IsNull("2")) { return null; }
            if(Grid.IsNull("3")) { return null; }
            
            newGridCameraObject.transform.position = GridTransform.position;
            newGridCameraObject.transform.localScale = GridTransform.localScale;
            var newGrid = newGridCameraObject.AddComponent<UIGrid>();

            // Copies Grid's cell size, line length, sorting and pivot so that pages lay cards out
            // like Grid. Smooth animation is turned off.
            newGrid.cellWidth = Grid.cellWidth;
            newGrid.cellHeight = Grid.cellHeight;
            newGrid.maxPerLine = Grid.maxPerLine;
            newGrid.sorting = Grid.sorting;
            newGrid.pivot = Grid.pivot;
            newGrid.animateSmoothly = false;

            _pagesGrids.Add(newGrid);
            // Named after its index, for example "Grid2" for the third page.
            newGrid.name = "Grid" + (_pagesGrids.Count - 1);

            return newGrid;
        }

        [ContextMenu(nameof(FlipNext))]
        public void FlipNext()
        {
            FlipPage(true);
        }
        [ContextMenu(nameof(FlipBack))]
        public void FlipBack()
        {
            FlipPage(false);
        }
        public void FlipPage(bool bNext_)
        {
            // With zero pages or one page there is nothing to flip to.
            if (_pagesGrids.Count == 0)
            {
                RWDebug.Log("There are no pages!");
                return;
            }
            else if (_pagesGrids.Count == 1)
            {
                RWDebug.Log("There is only 1 page!");
                return;
            }

            if(_pagesGrids.IsIndexValid(_currentPageIndex, "214") && _pagesGrids[_currentPageIndex].IsValid("216"))
            {
                _pagesGrids[_currentPageIndex].gameObject.SetActive(false);
            }

            if (bNext_)
            {
                _currentPageIndex++;
            }
            else
            {
                // Going back from page 0 wraps to the last page. Going forward wraps through the
                // modulo below: with 3 pages, next from index 2 gives 3 % 3 = 0.
                if (_currentPageIndex == 0)
                {
                    _currentPageIndex = _pagesGrids.Count - 1;
                }
                else
                {
                    _currentPageIndex--;
                }
            }

            _currentPageIndex %= _pagesGrids.Count;

            if(_pagesGrids.IsIndexValid(_currentPageIndex, "236"))
            {
                UIGrid currentGrid = _pagesGrids[_currentPageIndex];
                if(currentGrid.IsValid("240"))
                {
                    currentGrid.gameObject.SetActive(true);
                    currentGrid.repositionNow = true;
                }
            }

            RWDebug.Log("Flipped to page: " + _currentPageIndex);

            string counterText = (_currentPageIndex + 1) + "/" + _pagesGrids.Count;
            _textMesh_counter.RWSetText(counterText, "243");

            // Reapplies the gray-out to the cards now on show.
            RefreshAppearance();
        }

        protected override void RefreshAppearance()
        {
            base.RefreshAppearance();

            InitiateMaterials();
        }

        /// <summary>
        /// While the game waits for a player click, cards that the ability's source card cannot
        /// click are grayed out. Otherwise the gray-out is cleared on every card.
        /// </summary>
        void InitiateMaterials()
        {
            if (GameManagerFunctions.GetBWaitForPlayerClick(RWUtils.GManager))
            {
                var clickAbilityParams = GameManagerFunctions.GetClickAbilityParams(RWUtils.GManager);
                IGameCard currentCard = clickAbilityParams.Get("0", x => x.GetByCard());
                // Without a source card, the current gray states are left unchanged.
                if (currentCard.IsNull("1")) { return; }

                foreach(IGameCard iterCard in Cards)
                {
                    if (iterCard.IsNull("1")) { continue; }
                    bool bGray = !iterCard.GetCanBeClickedBy(currentCard);
                    iterCard.Cast<GameCard>("2").SetGrayedOut(bGray);
                }
            }
            else
            {
                foreach (IGameCard iterCard in Cards)
                {
                    if (iterCard.IsNull("3")) { continue; }
                    iterCard.Cast<GameCard>("4").SetGrayedOut(false);
                }
            }
        }
    }
}
