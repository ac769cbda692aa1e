using UnityEngine;

/// <summary>
/// The graphics quality setting: a click moves to the next level, kept in the local prefs. Its
/// label (a child UILabel) shows the level in the current language.
/// </summary>
public class QualityOptionsPopupList : MonoBehaviour
{
    public enum Level
    {
        Low,
        Medium,
        High,
    }

    private const string PREFS_KEY = "QualityLevel";

    private static QualityOptionsPopupList instance;

    private UILabel _label;

    public static Level CurrentLevel
    {
        get { return (Level)Mathf.Clamp(PlayerPrefs.GetInt(PREFS_KEY, (int)Level.High), 0, (int)Level.High); }
        set { PlayerPrefs.SetInt(PREFS_KEY, (int)value); }
    }

    private void Awake()
    {
        instance = this;
        _label = GetComponentInChildren<UILabel>(true);
        RefreshLabel();
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void RefreshTextsToFitCurrentLanguage()
    {
        if (instance != null)
        {
            instance.RefreshLabel();
        }
    }

    private void OnClick()
    {
        CurrentLevel = (Level)(((int)CurrentLevel + 1) % 3);
        RefreshLabel();
    }

    private void RefreshLabel()
    {
        if (_label != null)
        {
            string name_ = CurrentLevel.ToString();
            _label.text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Settings", name_), name_, "QualityOptionsPopupList");
        }
    }
}
