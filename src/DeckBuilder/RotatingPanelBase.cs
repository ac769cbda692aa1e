using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Base of the deck builder's panels on the rotating holder (decks, create deck, crafting,
    /// fusion, card backs); one is in front at a time. DeckBuilderManager shows the incoming panel
    /// before RotatingPanelsRotator turns the holder and hides the outgoing one when it has turned.
    /// The panel shown last is Current. Only the decks panel is up when the scene starts.
    /// </summary>
    public abstract class RotatingPanelBase : MonoBehaviour
    {
        #region Static
        public static RotatingPanelBase Current { get; private set; }

        public static void ResetStaticVariables()
        {
            Current = null;
        }
        #endregion

        #region Properties
        public bool IsVisible { get { return gameObject.activeSelf; } }

        /// <summary>
        /// Whether the panel is up when the scene starts.
        /// </summary>
        protected virtual bool BVisibleAtStart { get { return false; } }
        #endregion

        #region Methods
        protected virtual void Awake()
        {
            if (BVisibleAtStart)
            {
                Current = this;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        protected virtual void OnDestroy()
        {
            if (Current == this)
            {
                Current = null;
            }
        }

        protected void ShowProtected(bool bShow_)
        {
            gameObject.SetActive(bShow_);

            if (bShow_)
            {
                Current = this;
            }
            else if (Current == this)
            {
                Current = null;
            }
        }
        #endregion
    }
}
