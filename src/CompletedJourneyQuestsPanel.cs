/*
 * Show picks the collectable journey quests whose type_name key is not yet in the static set,
 * records them all and opens the singleton panel, whose callback fills one label row per quest.
 * The key set lives across panel instances until ResetStaticVariables empties it. The onHide_
 * callback either runs at once, when there is nothing new or no panel, or is attached to the
 * panel's next hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tells the player which journey quests were reached (their rewards wait in the journey menu):
/// one line each under its UIGrid, and a button (child "JourneyButton") that opens the journey.
/// Each reached quest is announced once; with nothing new the callback runs at once.
/// </summary>
public class CompletedJourneyQuestsPanel : MenuPanelSingleton<CompletedJourneyQuestsPanel>
{
    #region static

    /// <summary>
    /// Keys are type + "_" + name. A quest stays announced while it remains collectable, so opening
    /// the panel again skips it.
    /// </summary>
    private static readonly HashSet<string> _announced = new HashSet<string>();

    public static List<JourneyQuest> GetQuestsToAnnounce()
    {
        // Null quests are skipped.
        return JourneyQuest.All.FindAll(x => x != null && x.IsCollectable && !_announced.Contains(x.type + "_" + x.name));
    }

    public static void Show(Action onHide_ = null)
    {
        List<JourneyQuest> quests_ = GetQuestsToAnnounce();
        if (quests_.Count == 0)
        {
            RWUtils.Run(onHide_);
            return;
        }
        foreach (JourneyQuest quest_ in quests_)
        {
            // Keys are recorded before the panel loads, so these quests count as announced even
            // when no panel appears and only onHide_ runs.
            _announced.Add(quest_.type + "_" + quest_.name);
        }
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x == null)
            {
                RWUtils.Run(onHide_);
                return;
            }
            x.Fill(quests_);
            // onHide_ runs when this panel finishes hiding, including when it hides through the
            // journey button.
            x.AddToNextOnHideFinish(onHide_);
        });
    }

    public static void ResetStaticVariables()
    {
        _announced.Clear();
    }

    #endregion

    private readonly List<GameObject> _rows = new List<GameObject>();

    protected override void Awake()
    {
        base.Awake();
        Transform journey_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "JourneyButton");
        if (journey_ != null)
        {
            // The panel hides first, and the journey menu opens when the hide finishes.
            UIEventListener.Get(journey_.gameObject).onClick += x => ShowAnimate(false, MainMenu.JourneyMenu.Show);
        }
    }

    private void Fill(List<JourneyQuest> quests_)
    {
        // Rows from an earlier show are destroyed, so only the quests passed in are listed.
        foreach (GameObject row_ in _rows)
        {
            if (row_ != null)
            {
                Destroy(row_);
            }
        }
        _rows.Clear();
        UIGrid grid_ = GetComponentInChildren<UIGrid>(true);
        // Without a UIGrid the rows go straight under the panel and are not laid out.
        Transform parent_ = grid_ != null ? grid_.transform : transform;
        foreach (JourneyQuest quest_ in quests_)
        {
            GameObject row_ = new GameObject("JourneyQuest_" + quest_.type + "_" + quest_.name);
            row_.transform.SetParent(parent_, false);
            row_.AddComponent<UILabel>().text = JourneyQuestItem.GetText(quest_);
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
