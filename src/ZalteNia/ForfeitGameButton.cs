namespace ZalteNia
{
    /// <summary>
    /// Gives up the running match: the opponent is told that this player left (so they win), this
    /// player becomes the loser and the game ends. IsClicked stays true until the next game scene,
    /// so the AI's turn loops stop playing for a player who gave up. A spectator leaves the watched
    /// match instead (the friend stops sending him its moves) and goes back to the main menu.
    /// </summary>
    public class ForfeitGameButton : Button3DBase
    {
        #region Static
        public static bool IsClicked { get; private set; }
        #endregion

        #region Methods
        protected override void Awake()
        {
            base.Awake();

            IsClicked = false;
        }

        void OnClick()
        {
            // One forfeit per game, and only while the game runs.
            if (IsClicked)
            {
                return;
            }

            if (!GameManager.IsValid || !RWUtils.GManagerMB.BGameHasBegan || RWUtils.GManagerMB.BGameHasEnded)
            {
                return;
            }

            IsClicked = true;

            if (GameManager.BSpectateMode)
            {
                RWMatchManager.LeaveFriendMatchAsSpectator(GameManager.CurrentlySpectatingOn);
                RWUtils.LoadSceneWithFade(Constants.GetMainMenuSceneName());
                return;
            }

            if (RWMatchManager.BInsideMatch)
            {
                RWNetworkManager.TellOpponentILeftTheMatch(RWMatchManager.MatchId);
            }

            GameManager.ForcedWinner = RWUtils.Opponent;
            RWUtils.GManager.EndGame();
        }
        #endregion
    }
}
