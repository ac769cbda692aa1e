/*
 * Drives a 3D button that lets the player send a friend request to the current opponent. On
 * enable, on demand through static RefreshMode, and before each click, it looks the opponent up in
 * the current profile's friend list, maps that friend status to a Mode, and SetMode applies the
 * button state and label. Only SendRequest leaves the button clickable. Clicking sends the request
 * by player id and user name and shows a loading circle until the callback updates the label.
 */
using UnityEngine;

namespace Game
{
    public class SendOpponentFriendRequestButton : Button3DBase
    {
        public enum Mode
        {
            SendRequest,
            YourRequestIsPending,
            AlreadyFriends,
            RequestIsWaitingForYou
        }

        private Mode _mode;

        [SerializeField] private TMPro.TextMeshPro _text;

        /// <summary>
        /// Holds the most recently awakened button so static RefreshMode can reach it without a
        /// reference; with several instances, only the last one set here is refreshed.
        /// </summary>
        private static SendOpponentFriendRequestButton instance;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        private void OnEnable()
        {
            RefreshModeInternal();
        }

        /// <summary>
        /// Lets other code update the button after the friend list changes; it does nothing if no
        /// instance has been stored by Awake.
        /// </summary>
        public static void RefreshMode()
        {
            if (RWUtils.IsNull(instance))
                return;

            instance.RefreshModeInternal();
        }

        private void RefreshModeInternal()
        {
            if (RWUtils.IsNull(GameManager.Opponent))
                return;

            // Friends are matched by user name, not player id; if the opponent is not in the list,
            // nothing below runs and the button keeps its current state and label.
            Friend opponentFriend = UserProfile.CurrentData.GetFriendWithName(GameManager.Opponent.UserName);

            if (opponentFriend != null)
            {
                Mode _mode = Mode.SendRequest;

                // For example, a pending status gives YourRequestIsPending, which SetMode turns
                // into a disabled button labelled with the pending text.
                switch (opponentFriend.MyFriendStatus)
                {
                    case FriendStatus.request:
                        _mode = Mode.RequestIsWaitingForYou;
                        break;
                    case FriendStatus.normal:
                        _mode = Mode.AlreadyFriends;
                        break;
                    case FriendStatus.pending:
                        _mode = Mode.YourRequestIsPending;
                        break;
                    default:
                        _mode = Mode.SendRequest;
                        break;
                }

                SetMode(_mode);
            }
        }

        private void SetMode(Mode mode_)
        {
            // Only SendRequest, and any unlisted mode, keeps the button clickable; every other
            // mode disables it.
            switch (mode_)
            {
                case Mode.SendRequest:
                    SetState(State.Normal);
                    break;
                case Mode.YourRequestIsPending:
                case Mode.AlreadyFriends:
                case Mode.RequestIsWaitingForYou:
                    SetState(State.Disabled);
                    break;
                default:
                    SetState(State.Normal);
                    break;
            }

            RWUtils.RWSetText(_text, GetTextForMode(mode_));
            _mode = mode_;
        }

        private string GetTextForMode(Mode mode_)
        {
            switch (mode_)
            {
                case Mode.SendRequest:
                    // Each label passes its English text as the fallback for the localized lookup.
                    string text = RWUIMultilanguageManager.GetString("ChangeMe");
                    text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text, "Send Friend Request");
                    return text;
                case Mode.YourRequestIsPending:
                    string text2 = RWUIMultilanguageManager.GetString("ChangeMe");
                    text2 = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text2, "Friend Request Pending");
                    return text2;
                case Mode.AlreadyFriends:
                    string text3 = RWUIMultilanguageManager.GetString("ChangeMe");
                    text3 = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text3, "You are friends");
                    return text3;
                case Mode.RequestIsWaitingForYou:
                    string text4 = RWUIMultilanguageManager.GetString("ChangeMe");
                    text4 = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text4, "Friend Request Waiting For You");
                    return text4;
                default:
                    return string.Empty;
            }
        }

        private void OnClick()
        {
            // Refreshing first means a click on a stale Normal button sends nothing when the
            // friend list already shows the request as pending, waiting or accepted.
            RefreshModeInternal();

            if (CurrentState == State.Disabled)
                return;

            if (RWUtils.IsNull(GameManager.Opponent))
                return;

            LoadingCircle.Show();

            UserProfile.SendFriendRequest(GameManager.Opponent.PlayerId, GameManager.Opponent.UserName, (bSuccess_) =>
                                          {
                                              // On failure the label reports it but the state is
                                              // left as it was, so the player can click again; the
                                              // loading circle is hidden in both cases.
                                              RWUtils.RWSetText(_text, !bSuccess_ ? "Friend Request Failed" : "Friend Request Pending");
                                              if (bSuccess_)
                                              {
                                                  SetState(State.Disabled);
                                              }
                                              LoadingCircle.Hide();
                                          });
        }
    }
}
