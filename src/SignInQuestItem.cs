using System.Collections.Generic;
using GameSparks.Api.Messages;
using UnityEngine;

/// <summary>
/// A main-menu quest for connecting the account to a platform (its achievement short code is set
/// on the item). When the server awards that achievement the item shows as done (its child named
/// "Done") and the quests counter is refreshed.
/// </summary>
public class SignInQuestItem : MonoBehaviour
{
    private static readonly List<SignInQuestItem> _all = new List<SignInQuestItem>();

    [SerializeField]
    private string _achievementShortCode = string.Empty;

    public string AchievementShortCode
    {
        get { return _achievementShortCode; }
        set { _achievementShortCode = value; }
    }

    public bool BDone { get; private set; }

    private void Awake()
    {
        _all.Add(this);
    }

    private void OnDestroy()
    {
        _all.Remove(this);
    }

    /// <summary>
    /// Marks the items of the awarded achievement as done.
    /// </summary>
    public static void HandleAchievementIfNeeded(AchievementEarnedMessage message_)
    {
        if (message_ == null || string.IsNullOrEmpty(message_.AchievementShortCode))
        {
            return;
        }
        bool bFound_ = false;
        foreach (SignInQuestItem item_ in _all)
        {
            if (item_ != null && item_._achievementShortCode == message_.AchievementShortCode)
            {
                item_.SetDone();
                bFound_ = true;
            }
        }
        if (bFound_)
        {
            MainMenu.MainMenuQuestsAmountViewer.Refresh();
        }
    }

    private void SetDone()
    {
        BDone = true;
        Transform done_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Done");
        if (done_ != null)
        {
            done_.gameObject.SetActive(true);
        }
        RWDebug.Log("SignInQuestItem: " + _achievementShortCode + " done");
    }
}
