using UnityEngine;

/// <summary>
/// Opens and closes the friends panel. Its counter label (a child UILabel) shows how many friend
/// requests wait and how many friends are online.
/// </summary>
public class FriendListMenuButton : Button3DBase
{
    private static FriendListMenuButton instance;

    [SerializeField]
    private UILabel _counter;

    public static bool IsValid
    {
        get { return instance != null; }
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        if (_counter == null)
        {
            _counter = GetComponentInChildren<UILabel>(true);
        }
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Does nothing without a button.
    /// </summary>
    public static void RefreshAppearance()
    {
        if (instance == null)
        {
            return;
        }
        instance.RefreshAppearanceInternal();
    }

    private void RefreshAppearanceInternal()
    {
        int requests_ = UserProfile.CurrentData.Friends.FindAll(x => x.friendStatus == FriendStatus.request).Count;
        int online_ = UserProfile.CurrentData.Friends.FindAll(x => x.friendStatus == FriendStatus.normal && x.playerStatus != Constants.PLAYERSTATUS.Offline).Count;
        if (_counter != null)
        {
            _counter.text = requests_ > 0 ? "+" + requests_ : online_.ToString();
        }
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        FriendListMenu.Show(!FriendListMenu.IsVisible);
    }
}
