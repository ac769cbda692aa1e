using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The middle grid of the game board, shared by both players: option cards and cards shown
    /// before they go somewhere are laid out here. Hiding moves it out of view instead of
    /// disabling it, like UserMiddleGrid. GameMiddleGridSM is its plain twin used by the AI
    /// simulation.
    /// </summary>
    public class GameMiddleGrid : MonoBehaviour, IGameMiddleGrid
    {
        #region FieldsAndProps
        private List<IGameCard> _cards = new List<IGameCard>();
        private Vector3 _defaultPosition = Vector3.zero;
        private Transform _transform;

        public List<IGameCard> Cards { get => _cards; set => _cards = value; }

        public UIGrid Grid { get; private set; }

        /// <summary>
        /// The transform the cards of the grid are laid out under.
        /// </summary>
        public Transform MyTransform => _transform;

        public bool IsVisible { get; private set; }
        #endregion

        #region Methods
        private void Awake()
        {
            _transform = transform;
            Grid = GetComponent<UIGrid>();
            IsVisible = true;
        }

        private void Start()
        {
            GameManager gameManager_ = GameManager.GetRealGameInstance();
            if (gameManager_ != null)
            {
                // The default position is taken once the initial positions are set, so Show(true)
                // returns the grid to where setup placed it.
                gameManager_.OnSetInitialPositionsFinished += SetCurrentPositionAsDefault;
            }
            else
            {
                SetCurrentPositionAsDefault();
            }
        }

        private void SetCurrentPositionAsDefault()
        {
            _defaultPosition = _transform.localPosition;
        }

        public void Show(bool bShow_)
        {
            IsVisible = bShow_;
            if (bShow_)
            {
                _transform.localPosition = _defaultPosition;
                // Re-centres the children after the grid moves back.
                RWUtils.Center(Grid, false, true, false, null);
            }
            else
            {
                _transform.position = Constants.OUT_OF_VIEW;
            }
        }
        #endregion
    }
}
