/*
 * Stops a running match search from a 3D button: a click cancels the ranked bot timer, asks the
 * match manager to stop searching and, when that completes, hides the searching panel. A static
 * Instance lets Hide reach the live button from anywhere, and OnDestroy clears it only while it
 * still points at this button.
 */
namespace Multiplayer
{
    /// <summary>
    /// Stops the search for a match and closes the searching panel. Disabled until the server has
    /// accepted the search.
    /// </summary>
    public class CancelGameSearchingButton : Button3DBase, IRWAutoTester
    {
        public static CancelGameSearchingButton Instance { get; private set; }

        private bool _bClickable = true;

        protected override void Awake()
        {
            base.Awake();
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public static void Hide()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.ShowImplement(false);
        }

        private void OnClick()
        {
            if (!_bClickable || CurrentState == State.Disabled)
            {
                return;
            }
            // Blocks further clicks until the panel has finished hiding, so the stop request goes
            // out once per search.
            _bClickable = false;
            ZalteNia.RWMatchManager.CancelRankedBotTimer();
            ZalteNia.RWMatchManager.StopSearchingForMatch(() =>
            {
                SearchingForGamePanel.Hide(() =>
                {
                    _bClickable = true;
                });
            });
        }
    }
}
