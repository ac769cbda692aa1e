using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One journey quest in the journey menu: its title and reward, and its collect button. Items are
/// built by the JourneyMenu.
/// </summary>
public class JourneyQuestItem : MonoBehaviour
{
    public static readonly List<JourneyQuestItem> Items = new List<JourneyQuestItem>();

    public JourneyQuest MyQuest { get; private set; }

    private UILabel _label;

    private void Awake()
    {
        Items.Add(this);
    }

    private void OnDestroy()
    {
        Items.Remove(this);
    }

    public void Initiate(JourneyQuest quest_)
    {
        MyQuest = quest_;
        if (_label == null)
        {
            _label = GetComponent<UILabel>();
            if (_label == null)
            {
                _label = gameObject.AddComponent<UILabel>();
            }
        }
        _label.text = GetText(quest_);
        JourneyQuestItemCollectButton button_ = GetComponentInChildren<JourneyQuestItemCollectButton>(true);
        if (button_ != null)
        {
            button_.Initiate(quest_);
        }
    }

    /// <summary>
    /// "level_Humans 5" and the like: the quest's type and its goal.
    /// </summary>
    public static string GetText(JourneyQuest quest_)
    {
        int number_ = quest_.GetNumber();
        return quest_.type + (number_ >= 0 ? " " + number_ : string.Empty);
    }
}
