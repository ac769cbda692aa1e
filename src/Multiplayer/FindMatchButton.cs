namespace Multiplayer
{
    /// <summary>
    /// Starts searching for a multiplayer match with the chosen deck, in the match type the
    /// player chose last (ranked, or unranked for players below the ranked level): the player's
    /// status becomes "searching", the searching panel opens and the server matchmaking starts.
    /// Enabled once a deck is chosen.
    /// </summary>
    public class FindMatchButton : Button3DBase, IRWAutoTester
    {
        private static FindMatchButton instance;

        public static FindMatchButton Tester { get { return instance; } }

        private bool _bSearching;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        protected override void Start()
        {
            base.Start();
            SetState(Deck.Current != null ? State.Normal : State.Disabled);
            RefreshTextsToFitCurrentLanguage();
            // Automatic network debugging (the twitch bot) queues by itself once the deck tiles are
            // there, with the last used deck.
            if (ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode)
            {
                this.SetTimer(QueueAutomatically, 1f);
            }
        }

        private void QueueAutomatically()
        {
            if (GameDeck.List == null || GameDeck.List.Count == 0)
            {
                RWDebug.LogWarning("FindMatchButton: no deck to queue with");
                return;
            }
            GameDeck deck_ = GameDeck.List.Find(x => x != null && x.GetDeck() != null && x.GetDeck().ID == RWPlayer.Me.LastUsedDeckId) ?? GameDeck.List[0];
            DeckBuilder.DeckBuilderDeck.SetCurrentDeck(deck_);
            MultiPlayerChosenDeckPanel.Initiate(Deck.Current, RWPlayer.Me.LastMatchType);
            SetEnabled();
            FindMatch();
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void SetEnabled()
        {
            if (instance == null)
            {
                return;
            }
            instance.SetState(Deck.Current != null ? State.Normal : State.Disabled);
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (instance == null)
            {
                return;
            }
            UILabel label_ = instance.GetComponentInChildren<UILabel>(true);
            if (label_ != null)
            {
                label_.text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Scenes", "Multiplayer", "FindMatch"), "Find Match", "FindMatchButton");
            }
        }

        /// <summary>
        /// Ranked or unranked: the player's last multiplayer choice, ranked only from its level.
        /// </summary>
        public static Constants.MatchType GetMatchType()
        {
            Constants.MatchType type_ = RWPlayer.Me.LastMatchType;
            if (type_ != Constants.MatchType.Ranked && type_ != Constants.MatchType.UnRanked)
            {
                type_ = RWUtils.GetAsEnum(RWServerPlayerPrefs.GetString(RWServerPlayerPrefs.Type.LastMultiplayerMatchType), string.Empty, Constants.MatchType.Ranked);
            }
            if (type_ == Constants.MatchType.Ranked && !RWPlayer.Me.GetBCanPlayMultiplayer_Ranked())
            {
                type_ = Constants.MatchType.UnRanked;
            }
            return type_;
        }

        /// <summary>
        /// Searches (again) for a match; the searching panel shows until a match is found or the
        /// search fails.
        /// </summary>
        public static void FindMatch()
        {
            if (Deck.Current == null)
            {
                GenericTextMessage.Show("Choose a Deck");
                return;
            }
            Constants.MatchType type_ = GetMatchType();
            UserProfile.SetMatchType(type_);
            RWServerPlayerPrefs.SetString(RWServerPlayerPrefs.Type.LastMultiplayerMatchType, type_.ToString());

            if (!SearchingForGamePanel.IsVisible)
            {
                SearchingForGamePanel.Show();
            }
            RWUtils.Do(CancelGameSearchingButton.Instance, x =>
            {
                x.ShowImplement(true);
                x.SetState(State.Disabled);
            });

            UserProfile.SetLastUsedDeck(Deck.Current.ID, x => StartSearching(), () => StartSearching());
        }

        private static void StartSearching()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.SearchingForAGame, () =>
            {
                ZalteNia.RWMatchManager.StartSearchingForMatch(bSuccess_ =>
                {
                    if (instance != null)
                    {
                        instance._bSearching = false;
                    }
                    if (!bSuccess_)
                    {
                        SearchingForGamePanel.FailedToFindMatch();
                        UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerMenu);
                    }
                });
            });
        }

        private void OnClick()
        {
            if (CurrentState == State.Disabled || _bSearching || SearchingForGamePanel.IsVisible)
            {
                return;
            }
            _bSearching = true;
            FindMatch();
        }
    }
}
