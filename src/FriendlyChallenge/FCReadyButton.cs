namespace FriendlyChallenge
{
    /// <summary>
    /// "Ready" in the friendly challenge: with a deck chosen, the player's status becomes "battle
    /// ready", the friend is told, and the player waits (FriendlyChallengeReadyPanel, with its
    /// cancel button). The battle is asked of the server, which starts the game for both once both
    /// players are battle ready.
    /// </summary>
    public class FCReadyButton : Button3DBaseSingleton<FCReadyButton>
    {
        protected override void Start()
        {
            base.Start();
            SetEnabled();
        }

        /// <summary>
        /// Enabled while a deck is chosen.
        /// </summary>
        public static void SetEnabled()
        {
            if (_instance == null)
            {
                return;
            }
            _instance.SetState(Deck.Current != null ? State.Normal : State.Disabled);
        }

        private void OnClick()
        {
            if (!_bInteractable || CurrentState == State.Disabled || Deck.Current == null)
            {
                return;
            }
            _bInteractable = false;
            SetState(State.Disabled);
            LoadingCircle.Show();

            UserProfile.SetLastUsedDeck(Deck.Current.ID, x => SendReady(), SendReady);
        }

        private void SendReady()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.BattleReady, () =>
            {
                FCManager.SetReady(true, () =>
                {
                    LoadingCircle.Hide();
                    _bInteractable = true;
                    FCPlayerChosenDeckPanel.ShowReadyIndicator(true);
                    FCCancelReadyButton.Show(true);
                    FriendlyChallengeReadyPanel.SimpleShow();

                    if (FCManager.Opponent != null)
                    {
                        ZalteNia.RWMatchManager.StartBattleMatch(FCManager.Opponent.PlayerId, bSuccess_ =>
                        {
                            if (!bSuccess_)
                            {
                                RWDebug.LogWarning("FCReadyButton: the battle could not start");
                            }
                        });
                    }
                });
            });
        }
    }
}
