/*
 * Cycles the window through a fixed list of windowed resolutions on each click and shows the
 * current screen size on a child label; a static instance lets static code refresh that label when
 * the language changes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The window resolution setting (desktop): a click moves to the next resolution, which is applied
/// at once. Its label (a child UILabel) shows the resolution.
/// </summary>
public class ResolutionsListDropDown : MonoBehaviour
{
    public static readonly List<Vector2> Options = new List<Vector2>()
    {
        new Vector2(1280, 720),
        new Vector2(1366, 768),
        new Vector2(1600, 900),
        new Vector2(1920, 1080),
        new Vector2(2560, 1440),
    };

    private static ResolutionsListDropDown instance;

    private UILabel _label;

    private void Awake()
    {
        instance = this;
        _label = GetComponentInChildren<UILabel>(true);
        RefreshLabel();
    }

    private void OnDestroy()
    {
        // Only the registered instance clears the static reference, so a newer instance that
        // registered later stays.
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
        // A screen size not in the list gives -1, so the click picks 1280 x 720; from 2560 x 1440
        // (index 4) it wraps to index 0.
        int index_ = Options.FindIndex(x => (int)x.x == Screen.width && (int)x.y == Screen.height);
        Vector2 next_ = Options[(index_ + 1) % Options.Count];
        Screen.SetResolution((int)next_.x, (int)next_.y, false);
        RefreshLabel();
    }

    private void RefreshLabel()
    {
        if (_label != null)
        {
            _label.text = Screen.width + " x " + Screen.height;
        }
    }
}
