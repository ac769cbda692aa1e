/*
 * Fetches the season's match history from the server and lists it as text rows. Show gets the
 * panel through ShowProtectedStatic and calls Load. Load marks the panel as loading, shows the
 * loading circle and requests the data. When the reply arrives it parses each entry into a Match,
 * sorts the list with the newest date first, and rebuilds one UILabel row per match under the grid
 * found in Awake.
 */
using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The player's matches of the season, newest first: type, race, opponent, result and rating
/// change, one row each under the menu's UIGrid. The list comes from the server
/// (ZalteNiaSparksManager.GetSeasonMatchHistoryData).
/// </summary>
public class SeasonMatchHistoryMenu : MenuPanelSingleton<SeasonMatchHistoryMenu>
{
    /// <summary>
    /// One match of the season.
    /// </summary>
    public class Match
    {
        public string MatchType;
        public string Result;
        public string Race;
        public string Opponent;
        public long RatingChange;
        public long Date;
    }

    public static void Show()
    {
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.Load();
            }
        });
    }

    private readonly List<Match> _matches = new List<Match>();
    private readonly List<GameObject> _rows = new List<GameObject>();
    private UIGrid _grid;

    public List<Match> Matches { get { return _matches; } }

    /// <summary>
    /// True from the request until its reply arrives.
    /// </summary>
    public bool BLoading { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        _grid = GetComponentInChildren<UIGrid>(true);
    }

    public void Load()
    {
        BLoading = true;
        LoadingCircle.Show();
        ZalteNiaSparksManager.GetSeasonMatchHistoryData((bool bSuccess_, LogEventResponse response_) =>
        {
            // Unity overloads == so this is true once the panel has been destroyed, and a late
            // reply is then ignored.
            if (this == null)
            {
                return;
            }
            BLoading = false;
            LoadingCircle.Hide();
            _matches.Clear();
            // On failure or missing data list_ is null, so _matches stays empty and RefreshRows
            // still removes the old rows.
            List<GSData> list_ = bSuccess_ && response_ != null && response_.ScriptData != null ? response_.ScriptData.GetGSDataList("matches") : null;
            if (list_ != null)
            {
                foreach (GSData data_ in list_)
                {
                    if (data_ == null)
                    {
                        continue;
                    }
                    Match match_ = new Match();
                    match_.MatchType = data_.GetString("matchType") ?? string.Empty;
                    match_.Result = data_.GetString("result") ?? string.Empty;
                    match_.Race = data_.GetString("race") ?? string.Empty;
                    match_.Opponent = data_.GetString("opponent") ?? string.Empty;
                    // Missing fields become empty strings or 0, so one incomplete entry does not
                    // stop the others.
                    match_.RatingChange = data_.GetLong("ratingChange") ?? 0;
                    match_.Date = data_.GetLong("date") ?? 0;
                    _matches.Add(match_);
                }
            }
            // Comparing b_ to a_ sorts in descending order: dates 5, 9 and 7 become 9, 7 and 5.
            // List.Sort is not stable, so matches with equal dates may come out in any order.
            _matches.Sort((a_, b_) => b_.Date.CompareTo(a_.Date));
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
        for (int i = 0; i < _matches.Count; i++)
        {
            Match match_ = _matches[i];
            GameObject row_ = new GameObject("Match_" + i);
            row_.transform.SetParent(parent_, false);
            // Positive changes get an explicit plus sign; 15 shows as "+15", while -8 and 0 print
            // as they are.
            string change_ = match_.RatingChange > 0 ? "+" + match_.RatingChange : match_.RatingChange.ToString();
            row_.AddComponent<UILabel>().text = match_.MatchType + " " + match_.Race + " vs " + match_.Opponent + ": " + match_.Result + " (" + change_ + ")";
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
