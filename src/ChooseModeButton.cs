using System.Collections.Generic;
using Singleplayer;
using UnityEngine;

/// <summary>
/// A button of the ChooseModeMenu: a click opens its singleplayer mode.
/// </summary>
public class ChooseModeButton : Button3DBase, IRWAutoTester
{
    #region static

    private static readonly List<ChooseModeButton> _all = new List<ChooseModeButton>();

    /// <summary>
    /// The button of the given mode, or null when the scene has none.
    /// </summary>
    public static ChooseModeButton ForRWAutoTester_Get(SingleplayerManager.Mode mode_)
    {
        return _all.Find(x => x != null && x._mode == mode_);
    }

    #endregion

    [SerializeField]
    private SingleplayerManager.Mode _mode;

    public SingleplayerManager.Mode MyMode
    {
        get { return _mode; }
        set { _mode = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        _all.Add(this);
    }

    private void OnDestroy()
    {
        _all.Remove(this);
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        SingleplayerManager.SetMode(_mode);
    }
}
