using System;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The friends panel of the social menu: the friend list (friends with their status, requests to
/// accept or decline, own pending requests), the chat with the chosen friend, short notices, and
/// finding a player to send a friend request, and challenging the chosen friend ("ChallengeButton"). It builds one row per friend under its grid (a child
/// UIGrid); its input fields are children named "ChatInput" and "FindInput", its text labels
/// "Chat", "Notice" and "Status".
/// </summary>
public class FriendListMenu : MonoBehaviour
{
    #region static

    public static FriendListMenu Instance { get; private set; }

    /// <summary>
    /// The player's Facebook picture address and picture, shown at the top of the list.
    /// </summary>
    public static string userPictureURL;
    public static Sprite userPirctureSprite;

    private const int MAX_CHAT_LINES = 50;

    public static bool IsVisible
    {
        get { return Instance != null && Instance.gameObject.activeInHierarchy; }
    }

    public static void Show(bool bShow_)
    {
        if (RWUtils.IsNull(Instance, "FriendListMenu Instance"))
        {
            return;
        }
        Instance.gameObject.SetActive(bShow_);
        if (bShow_)
        {
            Instance.RefreshFreindList();
        }
    }

    /// <summary>
    /// A one-line notice (a friend request arrived, a friend was added ...).
    /// </summary>
    public static void ShowSimpleMessage(string text_)
    {
        RWDebug.Log("FriendListMenu: " + text_);
        if (Instance == null)
        {
            return;
        }
        Instance._notices.Add(text_);
        if (Instance._notice != null)
        {
            Instance._notice.text = text_;
        }
    }

    /// <summary>
    /// The player's own status line.
    /// </summary>
    public static void SetStatusText(string text_)
    {
        if (Instance == null || Instance._status == null)
        {
            return;
        }
        Instance._status.text = text_;
    }

    public static void RefreshTextsToFitCurrentLanguage()
    {
        if (Instance == null)
        {
            return;
        }
        SetStatusText(TextManager.getStatusText(RWPlayer.Me.playerStatus));
        Instance.RefreshFreindList();
    }

    #endregion

    [SerializeField]
    private UIGrid _grid;
    [SerializeField]
    private UILabel _chat;
    [SerializeField]
    private UILabel _notice;
    [SerializeField]
    private UILabel _status;
    [SerializeField]
    private UIInput _chatInput;
    [SerializeField]
    private UIInput _findInput;

    private readonly List<RWFriendMessage> _chatLines = new List<RWFriendMessage>();
    private readonly List<string> _notices = new List<string>();
    private readonly List<GameObject> _rows = new List<GameObject>();
    private Friend _chosenFriend;

    public Friend ChosenFriend { get { return _chosenFriend; } }

    /// <summary>
    /// The chat lines shown (with the chosen friend, plus status notices).
    /// </summary>
    public List<RWFriendMessage> ChatLines { get { return _chatLines; } }

    #region unity

    private void Awake()
    {
        Instance = this;
        if (_grid == null) _grid = GetComponentInChildren<UIGrid>(true);
        if (_chat == null) _chat = FindChild<UILabel>("Chat");
        if (_notice == null) _notice = FindChild<UILabel>("Notice");
        if (_status == null) _status = FindChild<UILabel>("Status");
        if (_chatInput == null) _chatInput = FindChild<UIInput>("ChatInput");
        if (_findInput == null) _findInput = FindChild<UIInput>("FindInput");

        if (_chatInput != null)
        {
            _chatInput.onSubmit.Add(new EventDelegate(() => SendChatMessage(_chatInput.value)));
        }
        if (_findInput != null)
        {
            _findInput.onSubmit.Add(new EventDelegate(() => FindPlayerAndSendRequest(_findInput.value)));
        }
        Transform challenge_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "ChallengeButton");
        if (challenge_ != null)
        {
            UIEventListener.Get(challenge_.gameObject).onClick += x => ChallengeChosenFriend();
        }
        // The panel starts closed; its button (FriendListMenuButton) opens it.
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #endregion

    private T FindChild<T>(string name_) where T : Component
    {
        foreach (T component_ in GetComponentsInChildren<T>(true))
        {
            if (component_.gameObject.name == name_)
            {
                return component_;
            }
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the rows from UserProfile.CurrentData.Friends: requests first, then friends (online
    /// before offline), then own pending requests.
    /// </summary>
    public void RefreshFreindList()
    {
        foreach (GameObject row_ in _rows)
        {
            if (row_ != null)
            {
                Destroy(row_);
            }
        }
        _rows.Clear();

        List<Friend> friends_ = new List<Friend>(UserProfile.CurrentData.Friends);
        friends_.Sort((a_, b_) =>
        {
            int order_ = GetOrder(a_).CompareTo(GetOrder(b_));
            return order_ != 0 ? order_ : string.Compare(a_.DisplayName, b_.DisplayName, StringComparison.OrdinalIgnoreCase);
        });

        Transform parent_ = _grid != null ? _grid.transform : transform;
        foreach (Friend friend_ in friends_)
        {
            GameObject row_ = new GameObject("Friend_" + friend_.PlayerId);
            row_.transform.SetParent(parent_, false);
            UILabel label_ = row_.AddComponent<UILabel>();
            label_.text = GetRowText(friend_);
            Friend rowFriend_ = friend_;
            UIEventListener.Get(row_).onClick += x => OnRowClick(rowFriend_);
            if (friend_.friendStatus == FriendStatus.request)
            {
                AddRowButton(row_, "DeclineRequestButton", () => AnswerRequest(rowFriend_, false));
            }
            else
            {
                AddRowButton(row_, "RemoveFriendButton", () => RemoveFriend(rowFriend_));
            }
            if (friend_.friendStatus == FriendStatus.normal)
            {
                AddRowButton(row_, "SpectateFriendButton", () => SpectateFriend(rowFriend_));
            }
            _rows.Add(row_);
        }
        if (_grid != null)
        {
            _grid.Reposition();
        }
    }

    /// <summary>
    /// A button of a row (declining a request, removing a friend or an own request, watching a
    /// friend's match).
    /// </summary>
    private static void AddRowButton(GameObject row_, string name_, Action onClick_)
    {
        GameObject button_ = new GameObject(name_);
        button_.transform.SetParent(row_.transform, false);
        button_.AddComponent<BoxCollider>();
        UIEventListener.Get(button_).onClick += x => onClick_();
    }

    private static int GetOrder(Friend friend_)
    {
        switch (friend_.friendStatus)
        {
            case FriendStatus.request:
                return 0;
            case FriendStatus.normal:
                return friend_.playerStatus == Constants.PLAYERSTATUS.Offline ? 2 : 1;
            default:
                return 3;
        }
    }

    public static string GetRowText(Friend friend_)
    {
        switch (friend_.friendStatus)
        {
            case FriendStatus.request:
                return friend_.DisplayName + " - " + RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Chat", "FriendRequest"), "friend request", "FriendListMenu");
            case FriendStatus.pending:
                return friend_.DisplayName + " - " + RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Chat", "Pending"), "pending", "FriendListMenu");
            default:
                return friend_.DisplayName + " - " + TextManager.getStatusText(friend_.playerStatus);
        }
    }

    /// <summary>
    /// A request row accepts the request; a friend row opens the chat with the friend.
    /// </summary>
    private void OnRowClick(Friend friend_)
    {
        if (friend_.friendStatus == FriendStatus.request)
        {
            AnswerRequest(friend_, true);
            return;
        }
        ChooseFriend(friend_);
    }

    public void AnswerRequest(Friend friend_, bool bAccept_)
    {
        LoadingCircle.Show();
        RWFriendsManager.PerformAction(friend_, bAccept_ ? RWFriendsManager.ActionType.Accept : RWFriendsManager.ActionType.Decline, () =>
        {
            LoadingCircle.Hide();
            RefreshFreindList();
        });
    }

    public void RemoveFriend(Friend friend_)
    {
        LoadingCircle.Show();
        RWFriendsManager.PerformAction(friend_, friend_.friendStatus == FriendStatus.pending ? RWFriendsManager.ActionType.Cancel : RWFriendsManager.ActionType.Remove, () =>
        {
            LoadingCircle.Hide();
            if (_chosenFriend != null && _chosenFriend.IsSame(friend_))
            {
                _chosenFriend = null;
            }
            RefreshFreindList();
        });
    }

    /// <summary>
    /// Watches friend_'s match: once the server has made this player its spectator, the friend's
    /// game is asked for its image, and the Game scene opens in spectate mode when the image is in
    /// (the "MatchImage" message). A refusal is shown as a notice.
    /// </summary>
    public void SpectateFriend(Friend friend_)
    {
        LoadingCircle.Show();
        ZalteNia.RWMatchManager.JoinFriendMatchAsSpectator(friend_.PlayerId, (bSuccess_, response_) =>
        {
            if (!bSuccess_)
            {
                LoadingCircle.Hide();
                ShowSimpleMessage(friend_.DisplayName + " - " + RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Chat", "CannotSpectate"), "cannot be watched now.", "FriendListMenu"));
                return;
            }
            ZalteNia.GameManager.CurrentlySpectatingOn = friend_.PlayerId;
            ZalteNia.GameManager.WaitingForGameImageFromPlayerId = friend_.PlayerId;
            ZalteNia.RWMatchManager.RequestMatchImageFromFriend(friend_.PlayerId);
            MBInstance.Instance.ExecuteWhenConditionMet(() =>
            {
                LoadingCircle.Hide();
                ZalteNia.GameManager.WaitingForGameImageFromPlayerId = string.Empty;
                RWUtils.LoadSceneWithFade(Constants.GetGameSceneName());
            }, () => ZalteNia.GameManager.GameImageForSpectate != null);
        });
    }

    /// <summary>
    /// Shows the chat history with friend_; its messages count as read.
    /// </summary>
    public void ChooseFriend(Friend friend_)
    {
        _chosenFriend = friend_;
        _chatLines.Clear();
        foreach (RWFriendMessage message_ in friend_.chatHistory)
        {
            message_.BRead = true;
            _chatLines.Add(message_);
        }
        RefreshChat();
    }

    /// <summary>
    /// Adds a chat line. A message of the chosen friend (or a status notice with
    /// exportToChatHistory_) is shown at once; exportToChatHistory_ also keeps it in the friend's
    /// history.
    /// </summary>
    public void ShowFriendMessage(RWFriendMessage message_, bool exportToChatHistory_)
    {
        if (message_ == null)
        {
            return;
        }
        if (exportToChatHistory_)
        {
            Friend friend_ = UserProfile.CurrentData.GetFriendWithID(message_.PlayerId);
            if (friend_ != null)
            {
                friend_.chatHistory.Add(message_);
            }
        }
        bool bFromChosen_ = _chosenFriend != null && _chosenFriend.PlayerId == message_.PlayerId;
        if (bFromChosen_ || exportToChatHistory_)
        {
            message_.BRead = bFromChosen_;
            _chatLines.Add(message_);
            if (_chatLines.Count > MAX_CHAT_LINES)
            {
                _chatLines.RemoveAt(0);
            }
            RefreshChat();
        }
        else
        {
            ShowSimpleMessage(message_.DisplayName + ": " + message_.Text);
        }
    }

    /// <summary>
    /// Invites the chosen friend, when online, to a friendly battle.
    /// </summary>
    public void ChallengeChosenFriend()
    {
        if (_chosenFriend == null || _chosenFriend.friendStatus != FriendStatus.normal || !RWUtils.IsAvailableForGame(_chosenFriend.playerStatus))
        {
            return;
        }
        FriendlyChallenge.FriendlyChallengeMenu.ChallengeFriend(_chosenFriend);
    }

    /// <summary>
    /// Sends text_ to the chosen friend and shows it.
    /// </summary>
    public void SendChatMessage(string text_)
    {
        if (_chosenFriend == null || string.IsNullOrEmpty(text_) || text_.Trim().Length == 0)
        {
            return;
        }
        RWFriendsManager.SendFriendMessage(_chosenFriend.PlayerId, text_);
        RWFriendMessage message_ = new RWFriendMessage(RWPlayer.Me.DisplayName, _chosenFriend.PlayerId, true, text_, DateTime.Now, RWFriendMessage.Type.ChatFromMeToFriend);
        _chosenFriend.chatHistory.Add(message_);
        _chatLines.Add(message_);
        RefreshChat();
        if (_chatInput != null)
        {
            _chatInput.value = string.Empty;
        }
    }

    /// <summary>
    /// Finds a player by name or e-mail and sends a friend request.
    /// </summary>
    public void FindPlayerAndSendRequest(string nameOrEmail_)
    {
        if (string.IsNullOrEmpty(nameOrEmail_) || nameOrEmail_.Trim().Length == 0)
        {
            return;
        }
        LoadingCircle.Show();
        RWFriendsManager.FindPlayer(nameOrEmail_.Trim(), (GSData data_) =>
        {
            GSData player_ = data_ == null ? null : data_.GetGSData("player");
            string playerId_ = player_ == null ? null : player_.GetString("playerId");
            if (string.IsNullOrEmpty(playerId_))
            {
                LoadingCircle.Hide();
                ShowSimpleMessage(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Chat", "PlayerNotFound"), "Player not found.", "FriendListMenu"));
                return;
            }
            RWFriendsManager.SendFriendRequest(playerId_, (bool bSuccess_) =>
            {
                LoadingCircle.Hide();
                if (_findInput != null)
                {
                    _findInput.value = string.Empty;
                }
                RefreshFreindList();
            });
        }, (string error_) =>
        {
            LoadingCircle.Hide();
            ShowSimpleMessage(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Chat", "PlayerNotFound"), "Player not found.", "FriendListMenu"));
        });
    }

    private void RefreshChat()
    {
        if (_chat == null)
        {
            return;
        }
        System.Text.StringBuilder text_ = new System.Text.StringBuilder();
        foreach (RWFriendMessage message_ in _chatLines)
        {
            text_.Append(message_.DisplayName).Append(": ").Append(message_.Text).Append('\n');
        }
        _chat.text = text_.ToString();
    }
}
