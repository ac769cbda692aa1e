/*
 * Drives a 3D button that shows and performs the friendship action toward the current match
 * opponent. RefreshModeInternal picks a Mode from a bot-click flag or from the opponent's entry in
 * the local friend list, and SetMode turns that mode into an enabled or disabled state plus a
 * localized label with English fallbacks. A static instance lets other code ask for a refresh
 * through RefreshMode. A click first refreshes the mode, blocks further clicks, then either fakes
 * a bot request on a timer, sends a request, or accepts one.
 */
namespace ZalteNia
{
    public class SendOpponentFriendRequestButton : Button3DBase
    {
        public enum Mode
        {
            SendRequest,
            YourRequestIsPending,
            AlreadyFriends,
            AcceptRequest,
        }

        private RWUtils.BlockEventsHandler _blockHandler = new RWUtils.BlockEventsHandler();
        /// <summary>
        /// Set by a click in a bot match and not cleared here, so every later refresh shows a
        /// pending request without any network call.
        /// </summary>
        private bool _bClickedAsBot;
        /// <summary>
        /// Last mode applied by SetMode; OnClick branches on it right after refreshing.
        /// </summary>
        private Mode _mode;
        [UnityEngine.SerializeField] private TMPro.TextMeshPro _text;

        /// <summary>
        /// The most recent Awake overwrites this, so RefreshMode reaches only the last created
        /// button.
        /// </summary>
        private static SendOpponentFriendRequestButton instance;
        public static bool IsValid { get { return instance != null; } }

        protected override void Awake()
        {
            base.Awake();
            instance = this;
            if (!SceneInfo.InGame)
                ShowImplement(false);
        }

        void OnEnable()
        {
            RefreshModeInternal();
        }

        public static void RefreshMode()
        {
            if (RWUtils.IsNull(instance, "1"))
                return;
            instance.RefreshModeInternal();
        }

        void RefreshModeInternal()
        {
            // With no opponent the current mode and label are left unchanged.
            if (RWUtils.IsNull(GameManager.Opponent, "1"))
                return;

            if (_bClickedAsBot)
            {
                SetMode(Mode.YourRequestIsPending);
                return;
            }

            // No entry gives SendRequest; a request status (the opponent asked first) gives
            // AcceptRequest; normal gives AlreadyFriends; pending gives YourRequestIsPending; any
            // other status gives SendRequest.
            Friend friend = UserProfile.CurrentData.GetFriendWithID(GameManager.Opponent.PlayerId);
            if (friend != null)
            {
                var newMode = Mode.SendRequest;
                switch (friend.friendStatus)
                {
                    case FriendStatus.request: newMode = Mode.AcceptRequest; break;
                    case FriendStatus.normal: newMode = Mode.AlreadyFriends; break;
                    case FriendStatus.pending: newMode = Mode.YourRequestIsPending; break;
                    default:
                        newMode = Mode.SendRequest;
                        break;
                }
                SetMode(newMode);
            }
            else
            {
                SetMode(Mode.SendRequest);
            }
        }

        void SetMode(Mode mode_)
        {
            // Modes that need no further action disable the button; the others leave it clickable.
            switch (mode_)
            {
                case Mode.SendRequest:
                case Mode.AcceptRequest:
                    SetState(State.Normal);
                    break;
                case Mode.YourRequestIsPending:
                case Mode.AlreadyFriends:
                    SetState(State.Disabled);
                    break;
                default:
                    SetState(State.Normal);
                    break;
            }

            RWUtils.RWSetTextMultilanguage(_text, GetTextForMode(mode_), "1");
            _mode = mode_;
        }

        string GetTextForMode(Mode mode_)
        {
            switch (mode_)
            {
                case Mode.SendRequest:
                    var sendRequestText = RWUIMultilanguageManager.GetString("Global", "Friends", "PlayerProfile", "SendFriendRequest");
                    // If the localized string is null or empty, the English text is used instead.
                    sendRequestText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(sendRequestText, "Send a friend request", "1");
                    return sendRequestText;

                case Mode.YourRequestIsPending:
                    var pendingRequestText = RWUIMultilanguageManager.GetString("Global", "Friends", "PlayerProfile", "PendingFriendRequest");
                    pendingRequestText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(pendingRequestText, "Pending friend request", "2");
                    return pendingRequestText;

                case Mode.AlreadyFriends:
                    var alreadyFriendsText = RWUIMultilanguageManager.GetString("Global", "Friends", "PlayerProfile", "YouAreFriends");
                    alreadyFriendsText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(alreadyFriendsText, "You are friends", "3");
                    return alreadyFriendsText;

                case Mode.AcceptRequest:
                    var nowYouAreFriendsText = RWUIMultilanguageManager.GetString("Global", "Friends", "PlayerProfile", "AcceptFriendRequest");
                    nowYouAreFriendsText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(nowYouAreFriendsText, "Accept friend request", "4");
                    return nowYouAreFriendsText;

                default:
                    return string.Empty;
            }
        }

        void OnClick()
        {
            // Refreshing first stops a stale label from acting; if the friendship changed
            // meanwhile to normal or pending, the state becomes Disabled and the click is ignored.
            RefreshModeInternal();
            if (CurrentState == State.Disabled)
                return;

            if (RWUtils.IsNull(GameManager.Opponent, "1"))
                return;

            // Blocking before any async work keeps repeated clicks from starting a second request.
            BlockClicks(true);
            // Bot matches get no real request: the flag makes the refresh inside the timer show a
            // pending request.
            if (RWUtils.IsBot(RWPlayer.Me.LastMatchType))
            {
                _bClickedAsBot = true;
                LoadingCircle.Show();
                RWUtils.SetTimer(1, () =>
                {
                    LoadingCircle.Hide();
                    BlockClicks(false);
                    RefreshModeInternal();
                });

                return;
            }

            switch (_mode)
            {
                case Mode.SendRequest:
                    LoadingCircle.Show();
                    RWFriendsManager.SendFriendRequest(GameManager.Opponent.PlayerId, (bool bSuccess_) =>
                    {
                        // The mode is refreshed whatever bSuccess_ holds, so the label follows the
                        // friend list after the call.
                        RefreshModeInternal();
                        LoadingCircle.Hide();
                        BlockClicks(false);
                    });
                    break;
                case Mode.AcceptRequest:
                    var friend = UserProfile.CurrentData.GetFriendWithID(GameManager.Opponent.PlayerId);
                    if (RWUtils.IsNull(friend, "1"))
                        return;

                    LoadingCircle.Show();
                    // This callback does not refresh the mode; the next refresh from OnEnable,
                    // RefreshMode or a click shows the new status.
                    RWFriendsManager.PerformAction(friend, RWFriendsManager.ActionType.Accept, () =>
                    {
                        LoadingCircle.Hide();
                        BlockClicks(false);
                    });
                    break;
                default:
                    // Other modes are disabled, so this only releases the block taken above.
                    BlockClicks(false);
                    break;
            }
        }

        void BlockClicks(bool bBlock_)
        {
            // RWUtils.Do hands the handler to the lambda, which starts the block when bBlock_ is
            // true and stops it otherwise.
            RWUtils.Do(_blockHandler, "1", x =>
            {
                if (bBlock_)
                    x.Start(5, "SOFRB179");
                else
                    x.Stop();
            });
        }
    }
}
