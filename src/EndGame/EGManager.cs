/*
 * A singleton that decides which of the three end-game panels is visible. On Awake it picks
 * PlacementMatches while the local player is still in placement matches, and PlayerStatus
 * otherwise. SetMode calls Show on each panel with true only for the panel that matches the mode,
 * so each panel's own setup runs when it is shown.
 */
namespace EndGame
{
    using UnityEngine;

    public class EGManager : MBSingleton<EGManager>
    {
        public enum Mode
        {
            PlacementMatches,
            PlayerStatus,
            FinishedPlacement
        };
        private Mode _currentMode;
        [SerializeField] private EGPlacementMatchesPanel _placesMatchesPanel;
        [SerializeField] private EGPlayerStatusPanel _playerStatusPanel;
        [SerializeField] private EGFinishedPlacementPanel _finishedPlacementPanel;
        
        /// <summary>
        /// Exposes the singleton instance as a plain MonoBehaviour.
        /// </summary>
        public static MonoBehaviour MB { get { return _instance; } }

        protected override void Awake()
        {
            // Runs first so _instance is assigned before SetMode, which works only through
            // _instance.
            base.Awake();
            if(RWPlayer.Me.BInPlacementMatche) SetMode(Mode.PlacementMatches);
            else SetMode(Mode.PlayerStatus);
        }

        /// <summary>
        /// Static: it acts on _instance, so it has an effect only after the singleton has woken.
        /// </summary>
        public static void SetMode(Mode mode_)
        {
            RWUtils.Do(_instance, "1", this_ =>
            {
                RWUtils.Do(this_._placesMatchesPanel, "2", x => { x.Show(mode_ == Mode.PlacementMatches); });
                RWUtils.Do(this_._playerStatusPanel, "3", x => { x.Show(mode_ == Mode.PlayerStatus); });
                RWUtils.Do(this_._finishedPlacementPanel, "4", x => { x.Show(mode_ == Mode.FinishedPlacement); });
            });
        }

        
    }
}
