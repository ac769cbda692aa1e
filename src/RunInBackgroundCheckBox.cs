using UnityEngine;

/// <summary>
/// The "run in background" setting (desktop): while it is on the game keeps its sounds when the
/// window loses the focus; while it is off the game goes silent in the background. Kept in the
/// local prefs.
/// </summary>
public class RunInBackgroundCheckBox : CheckBox
{
    public static bool BRunInBackround = true;

    protected override void Awake()
    {
        base.Awake();
        IsCheckedInternal = BRunInBackround;
    }

    protected override void OnClick()
    {
        base.OnClick();
        BRunInBackround = IsChecked;
        // Read back with RWPlayerPrefs.GetInt, whose key is the type's name.
        PlayerPrefs.SetInt(RWPlayerPrefs.Type.RunInBackground.ToString(), BRunInBackround ? 1 : 0);
        UpdateAllSounds();
    }

    /// <summary>
    /// Sounds play while the window has the focus, or always while running in the background.
    /// </summary>
    public static void UpdateAllSounds()
    {
        SoundElement.BShouldPlay = BRunInBackround || WindowFocusHandler.BFocused;
    }
}
