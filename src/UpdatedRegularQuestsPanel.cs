/*
 * Shows the regular quests whose progress changed. Show first pulls the updated quests from the
 * profile, and that call also hands out prizes locally where needed. It then opens the singleton
 * panel, and once the panel exists, Fill rebuilds one UILabel row per quest under the panel's
 * UIGrid. Rows from an earlier showing are destroyed before the new ones are made, so rows never
 * pile up.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pop-up of the regular quests that moved on in the last games: each quest with its progress
/// (one line each under its UIGrid). Showing it takes the updates out of the profile (and, during
/// onboarding, gives finished quests' prizes locally).
/// </summary>
public class UpdatedRegularQuestsPanel : MenuPanelSingleton<UpdatedRegularQuestsPanel>
{
    public static void Show()
    {
        // The quests are pulled before the panel opens, so they leave the profile even when the
        // callback gets a null panel and nothing is shown.
        List<RegularQuest> quests_ = UserProfile.PullUpdatedQuestsAndGivePrizeToUserLocallyIfNeeded();
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.Fill(quests_);
            }
        });
    }

    private readonly List<RegularQuest> _quests = new List<RegularQuest>();
    private readonly List<GameObject> _rows = new List<GameObject>();

    public List<RegularQuest> Quests { get { return _quests; } }

    public static string GetLine(RegularQuest quest_)
    {
        string title_ = string.IsNullOrEmpty(quest_.Title) ? quest_.ShortCode : quest_.Title;
        // Counter is capped at Goal, so Counter 7 with Goal 5 reads "Title 5/5". An empty Title
        // falls back to ShortCode.
        string line_ = title_ + " " + Mathf.Min(quest_.Counter, quest_.Goal) + "/" + quest_.Goal;
        if (quest_.Status == Constants.QuestStatus.inactive)
        {
            // Only inactive quests show their prize: PrizeDescription if set, otherwise the amount
            // and MyPrizeType. For example, amount 100 gives "Title 5/5 - 100 " followed by the
            // type.
            line_ += " - " + (string.IsNullOrEmpty(quest_.PrizeDescription) ? quest_.PrizeAmount + " " + quest_.MyPrizeType : quest_.PrizeDescription);
        }
        return line_;
    }

    private void Fill(List<RegularQuest> quests_)
    {
        _quests.Clear();
        if (quests_ != null)
        {
            // Null entries and quests marked OnlyShowReward or Disabled get no row.
            _quests.AddRange(quests_.FindAll(x => x != null && !x.OnlyShowReward && !x.Disabled));
        }
        foreach (GameObject row_ in _rows)
        {
            if (row_ != null)
            {
                Destroy(row_);
            }
        }
        _rows.Clear();
        UIGrid grid_ = GetComponentInChildren<UIGrid>(true);
        // Inactive children count in the UIGrid search. Without any grid, the rows go straight
        // under the panel and are never repositioned.
        Transform parent_ = grid_ != null ? grid_.transform : transform;
        for (int i = 0; i < _quests.Count; i++)
        {
            GameObject row_ = new GameObject("Quest_" + _quests[i].ShortCode);
            row_.transform.SetParent(parent_, false);
            row_.AddComponent<UILabel>().text = GetLine(_quests[i]);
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
