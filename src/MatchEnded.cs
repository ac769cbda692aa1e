/*
 * Carries a finished match's outcome: a success flag, a seen flag, and the quests and achievements
 * involved.
 */
using System.Collections.Generic;
using UnityEngine;


public class MatchEnded
{
    public bool hasBeenSeen;
    public bool success;
    public List<Quest> quests;
    public List<Achievement> achievements;

    public MatchEnded()
    {
        success = false;
        quests = new List<Quest>();
        achievements = new List<Achievement>();
    }

    /// <summary>
    /// Assigns new lists instead of clearing them, so lists handed out earlier keep their contents.
    /// </summary>
    public void Reset()
    {
        hasBeenSeen = false;
        success = false;
        quests = new List<Quest>();
        achievements = new List<Achievement>();
    }
}
