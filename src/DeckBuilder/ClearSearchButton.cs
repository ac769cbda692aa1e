/*
 * A clear button for the deck builder search bar. It is hidden by moving it out of view and shown
 * by restoring its start position. Awake records that position and hides the button; a click
 * clears and reapplies the search, then hides the button again.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class ClearSearchButton : MonoBehaviour
    {
        #region Private Variables
        private static ClearSearchButton instance;
        /// <summary>
        /// Local position captured in Awake, before the first hide moves the button.
        /// </summary>
        private static Vector3 _default_position;
        #endregion

        #region Events
        private void Awake()
        {
            instance = this;
            _default_position = transform.localPosition;

            Show(false);
        }

        public static void Show(bool show_)
        {
            if (instance == null)
                RWDebug.LogWarning("ClearSearchButton.Show: instance is null!");
            else
            {
                // Showing restores the local position, while hiding sets the world position.
                if (show_)
                    instance.transform.localPosition = _default_position;
                else
                    instance.transform.position = Constants.OUT_OF_VIEW;
            }
        }

        private void OnClick()
        {
            // Focus, then clear, then apply, so the emptied query is what gets applied.
            SearchBar.Focus();
            SearchBar.Clear();
            SearchBar.ApplySearch();
            Show(false);
        }
        #endregion
    }
}
