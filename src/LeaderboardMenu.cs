/*
 * Shows one leaderboard type at a time. Show opens the singleton panel and calls Load, and each
 * tab click calls Load again. Load asks the server, turns the items into entries and rebuilds the
 * label rows. A load counter lets only the newest request's reply count, so quick tab switches
 * cannot show an older type's entries. BLoading and the loading circle stay on until that newest
 * request succeeds or fails.
 */
using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The ranked leaderboard: the players around the player, the friends, or the top players. Tabs
/// are children named after LeaderboardType; each entry is a row (rank, name, rating) under the
/// menu's UIGrid. The entries come from the server (ZalteNiaSparksManager.GetLeaderboardData).
/// </summary>
public class LeaderboardMenu : MenuPanelSingleton<LeaderboardMenu>
{
    /// <summary>
    /// Awake wires a tab only if a direct child is named exactly like one of these members.
    /// </summary>
    public enum LeaderboardType
    {
        AroundMe,
        Friends,
        Top,
    }

    /// <summary>
    /// One line of the leaderboard.
    /// </summary>
    public class Entry
    {
        /// <summary>
        /// Rank and Rating are 0 when the server gives none. BIsMe is true when PlayerId matches
        /// the local player's id.
        /// </summary>
        public long Rank;
        public string PlayerId;
        public string DisplayName;
        public long Rating;
        public bool BIsMe;
    }

    #region static

    public static void Show()
    {
        // Without a type, the menu opens on the players around the local player.
        Show(LeaderboardType.AroundMe);
    }

    public static void Show(LeaderboardType type_)
    {
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.Load(type_);
            }
        });
    }

    #endregion

    private readonly List<Entry> _entries = new List<Entry>();
    private readonly List<GameObject> _rows = new List<GameObject>();
    private UIGrid _grid;
    /// <summary>
    /// Increased by each Load; a reply whose captured id no longer matches is ignored.
    /// </summary>
    private int _loadId;

    public LeaderboardType CurrentType { get; private set; }

    public List<Entry> Entries { get { return _entries; } }

    /// <summary>
    /// True while the entries are asked of the server.
    /// </summary>
    public bool BLoading { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        _grid = GetComponentInChildren<UIGrid>(true);
        foreach (LeaderboardType type_ in System.Enum.GetValues(typeof(LeaderboardType)))
        {
            Transform tab_ = transform.Find(type_.ToString());
            if (tab_ != null)
            {
                // The copy gives each click handler its own tab's type.
                LeaderboardType tabType_ = type_;
                UIEventListener.Get(tab_.gameObject).onClick += x => Load(tabType_);
            }
        }
    }

    /// <summary>
    /// Asks the server for the entries of type_ and shows them.
    /// </summary>
    public void Load(LeaderboardType type_)
    {
        CurrentType = type_;
        BLoading = true;
        // For example, clicking Friends and then Top makes ids 1 and 2. If the Friends reply
        // arrives last, 1 is not 2 and the reply is dropped, leaving the Top reply to hide the
        // circle.
        int loadId_ = ++_loadId;
        LoadingCircle.Show();
        ZalteNiaSparksManager.GetLeaderboardData(type_, data_ =>
        {
            // this == null is true when the menu was destroyed while waiting; such replies change
            // nothing.
            if (this == null || loadId_ != _loadId)
            {
                return;
            }
            BLoading = false;
            LoadingCircle.Hide();
            _entries.Clear();
            if (data_ != null)
            {
                foreach (AroundMeLeaderboardResponse._LeaderboardData item_ in data_)
                {
                    object rating_ = item_.GetNumberValue("rating");
                    Entry entry_ = new Entry();
                    entry_.Rank = item_.Rank ?? 0;
                    entry_.PlayerId = item_.UserId;
                    entry_.DisplayName = item_.UserName;
                    // Rating is read from the item's "rating" number. A missing value gives 0, and
                    // any other value is converted to long.
                    entry_.Rating = rating_ == null ? 0 : System.Convert.ToInt64(rating_);
                    entry_.BIsMe = item_.UserId == RWPlayer.Me.PlayerId;
                    // When a player id appears twice, only its first entry is kept.
                    if (!_entries.Exists(x => x.PlayerId == entry_.PlayerId))
                    {
                        _entries.Add(entry_);
                    }
                }
            }
            // Sorted by ascending rank, so rows read 1, 2, 3 whatever order the server used;
            // entries with no rank (0) come first.
            _entries.Sort((a_, b_) => a_.Rank.CompareTo(b_.Rank));
            RefreshRows();
        }, () =>
        {
            // A failure empties the list and redraws it, so the previous type's rows do not stay
            // on screen.
            if (this == null || loadId_ != _loadId)
            {
                return;
            }
            BLoading = false;
            LoadingCircle.Hide();
            _entries.Clear();
            RefreshRows();
        });
    }

    private void RefreshRows()
    {
        foreach (GameObject row_ in _rows)
        {
            if (row_ != null)
            {
                Destroy(row_);
            }
        }
        _rows.Clear();
        Transform parent_ = _grid != null ? _grid.transform : transform;
        foreach (Entry entry_ in _entries)
        {
            GameObject row_ = new GameObject("Leaderboard_" + entry_.Rank);
            row_.transform.SetParent(parent_, false);
            // For example, rank 3 with rating 1500 gives "3. " followed by the name and " 1500".
            row_.AddComponent<UILabel>().text = entry_.Rank + ". " + entry_.DisplayName + " " + entry_.Rating;
            _rows.Add(row_);
        }
        if (_grid != null)
        {
            _grid.Reposition();
        }
    }

    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsMobile ? Constants.SETTINGS_MENU_POSITION_MOBILE : Constants.SETTINGS_MENU_POSITION_PC;
    }
}
