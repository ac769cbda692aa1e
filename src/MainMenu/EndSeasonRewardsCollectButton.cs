/*
 * A singleton button that starts disabled. SetEnabled switches it to Normal. A click while enabled
 * disables it again, hides the instruction hand and closes the season-end rewards panel.
 */
namespace MainMenu
{
    /// <summary>
    /// Closes the season-end rewards once every chest is open; disabled until then.
    /// </summary>
    public class EndSeasonRewardsCollectButton : Button3DBase
    {
        public static EndSeasonRewardsCollectButton Instance { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            Instance = this;
            SetState(State.Disabled);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public static void SetEnabled()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.SetState(State.Normal);
        }

        private void OnClick()
        {
            if (CurrentState == State.Disabled)
            {
                // Clicks are ignored while disabled, and disabling comes first, so a second click
                // cannot close the panel again.
                return;
            }
            SetState(State.Disabled);
            InstructionsHand.Hide();
            EndSeasonRewardsMenuPanel.SimpleHide();
        }
    }
}
