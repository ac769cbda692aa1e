using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game frame rate setting: a click moves to the next option, which is applied at once and
/// kept in the local prefs (by its name). Its label (a child UILabel) shows the option.
/// </summary>
public class InGameFPSPopupList : MonoBehaviour
{
    /// <summary>
    /// Option names and their frame rates.
    /// </summary>
    public static readonly Dictionary<string, int> Options = new Dictionary<string, int>()
    {
        { "30", 30 },
        { "60", 60 },
        { "120", 120 },
    };

    private static InGameFPSPopupList instance;

    private UILabel _label;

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

    public static string GetCurrentOption()
    {
        foreach (KeyValuePair<string, int> option_ in Options)
        {
            if (option_.Value == WindowFocusHandler.InGameFPS)
            {
                return option_.Key;
            }
        }
        return WindowFocusHandler.InGameFPS.ToString();
    }

    public static void SetOption(string option_)
    {
        int fps_;
        if (!Options.TryGetValue(option_, out fps_))
        {
            return;
        }
        WindowFocusHandler.InGameFPS = fps_;
        Application.targetFrameRate = fps_;
        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.InGameFPS, option_);
        if (instance != null)
        {
            instance.RefreshLabel();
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
        List<string> keys_ = new List<string>(Options.Keys);
        int index_ = keys_.IndexOf(GetCurrentOption());
        SetOption(keys_[(index_ + 1) % keys_.Count]);
    }

    private void RefreshLabel()
    {
        if (_label != null)
        {
            _label.text = GetCurrentOption() + " " + RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Global", "Settings", "FPS"), "FPS", "InGameFPSPopupList");
        }
    }
}
