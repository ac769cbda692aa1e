using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game list of the player's friends who are not offline, to pick one from. Its label (a
/// child UILabel) shows the picked friend with the friend's status, and a click picks the next
/// one. The static calls do nothing without a list in the scene.
/// </summary>
public class InGameFriendsDropDownList : MonoBehaviour
{
    private static InGameFriendsDropDownList instance;

    private readonly List<string> _friendIds = new List<string>();
    private string _currentFriendId = string.Empty;
    private UILabel _label;

    private void Awake()
    {
        instance = this;
        _label = GetComponentInChildren<UILabel>(true);
        SyncList();
        RefreshCurrentFriend();
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Takes the list again from the profile's friends; the picked friend stays picked while in
    /// it, else the first one is picked.
    /// </summary>
    public static void SyncList()
    {
        if (instance == null)
        {
            return;
        }
        instance.SyncListInternal();
    }

    public static void RefreshCurrentFriend()
    {
        if (instance == null)
        {
            return;
        }
        instance.RefreshLabel();
    }

    private void SyncListInternal()
    {
        _friendIds.Clear();
        if (UserProfile.CurrentData != null)
        {
            foreach (Friend friend_ in UserProfile.CurrentData.Friends)
            {
                if (friend_ != null && friend_.friendStatus == FriendStatus.normal && friend_.playerStatus != Constants.PLAYERSTATUS.Offline)
                {
                    _friendIds.Add(friend_.PlayerId);
                }
            }
        }
        if (!_friendIds.Contains(_currentFriendId))
        {
            _currentFriendId = _friendIds.Count > 0 ? _friendIds[0] : string.Empty;
        }
    }

    private void OnClick()
    {
        if (_friendIds.Count == 0)
        {
            return;
        }
        int index_ = _friendIds.IndexOf(_currentFriendId);
        _currentFriendId = _friendIds[(index_ + 1) % _friendIds.Count];
        RefreshLabel();
    }

    private void RefreshLabel()
    {
        if (_label == null)
        {
            return;
        }
        Friend friend_ = UserProfile.CurrentData == null ? null : UserProfile.CurrentData.GetFriendWithID(_currentFriendId);
        if (friend_ == null)
        {
            _label.text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Chat", "NoFriendsOnline"), "No friends online", "InGameFriendsDropDownList");
            return;
        }
        _label.text = friend_.DisplayName + " - " + TextManager.getStatusText(friend_.playerStatus);
    }
}
