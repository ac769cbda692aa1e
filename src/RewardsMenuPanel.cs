/*
 * Turns lists of finished quests or achievements into text lines and shows them in a panel as
 * labels. The static entry points build one "title: prize" string per non-null item and pass the
 * list to ShowProtectedStatic. ShowProtectedStatic hands the panel instance to Fill, which stores
 * the lines, destroys the previous rows, creates one UILabel per line and repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pop-up of finished quests or achievements with their prizes (one line each under its
/// UIGrid). The server has granted the prizes already.
/// </summary>
public class RewardsMenuPanel : MenuPanelSingleton<RewardsMenuPanel>
{
    #region static

    public static void ShowForQuests(List<RegularQuest> quests_)
    {
        List<string> lines_ = new List<string>();
        if (quests_ != null)
        {
            foreach (RegularQuest quest_ in quests_)
            {
                if (quest_ != null)
                {
                    // With an empty title, short code "daily_win", no prize description, amount 50
                    // and a prize type that prints as Gold, the line reads "daily_win: 50 Gold".
                    lines_.Add(GetTitle(quest_.Title, quest_.ShortCode) + ": " + GetPrize(quest_.PrizeDescription, quest_.MyPrizeType.ToString(), quest_.PrizeAmount));
                }
            }
        }
        ShowLines(lines_);
    }

    public static void ShowForAchievements(List<Achievement> achievements_)
    {
        List<string> lines_ = new List<string>();
        if (achievements_ != null)
        {
            foreach (Achievement achievement_ in achievements_)
            {
                if (achievement_ != null)
                {
                    lines_.Add(GetTitle(achievement_.title, achievement_.shortCode) + ": " + GetPrize(achievement_.prizeDescription, achievement_.prizeType.ToString(), achievement_.prize));
                }
            }
        }
        ShowLines(lines_);
    }

    private static string GetTitle(string title_, string shortCode_)
    {
        return string.IsNullOrEmpty(title_) ? shortCode_ : title_;
    }

    private static string GetPrize(string description_, string type_, int amount_)
    {
        return string.IsNullOrEmpty(description_) ? amount_ + " " + type_ : description_;
    }

    private static void ShowLines(List<string> lines_)
    {
        // The instance may come back null; nothing is shown then and the lines are dropped.
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.Fill(lines_);
            }
        });
    }

    #endregion

    private readonly List<string> _lines = new List<string>();
    private readonly List<GameObject> _rows = new List<GameObject>();

    /// <summary>
    /// The lines shown: title and prize of each quest or achievement.
    /// </summary>
    public List<string> Lines { get { return _lines; } }

    private void Fill(List<string> lines_)
    {
        // The lines are copied, so Lines stays apart from the caller's list and later changes to
        // it.
        _lines.Clear();
        _lines.AddRange(lines_);
        foreach (GameObject row_ in _rows)
        {
            if (row_ != null)
            {
                Destroy(row_);
            }
        }
        _rows.Clear();
        // Passing true finds the grid even when it is inactive. Without a grid, rows go straight
        // under the panel and are not laid out.
        UIGrid grid_ = GetComponentInChildren<UIGrid>(true);
        Transform parent_ = grid_ != null ? grid_.transform : transform;
        for (int i = 0; i < _lines.Count; i++)
        {
            GameObject row_ = new GameObject("Reward_" + i);
            // Passing false keeps the row's local position, rotation and scale rather than its
            // world values.
            row_.transform.SetParent(parent_, false);
            row_.AddComponent<UILabel>().text = _lines[i];
            _rows.Add(row_);
        }
        if (grid_ != null)
        {
            grid_.Reposition();
        }
    }

    protected override Vector3 GetShowPosition()
    {
        return Vector3.zero;
    }
}
