/*
 * Closes the panel this button sits under. Awake looks for the nearest parent MenuPanel, and looks
 * for a parent TweenPanel only if there is none. OnClick ignores clicks while the button is
 * disabled, then hides whichever panel was found with ShowAnimate(false).
 */
using UnityEngine;

/// <summary>
/// Button that closes the panel it sits in (a menu panel or a tween panel).
/// </summary>
public class TweenPanelCloseButton : Button3DBase
{
    private MenuPanel _menuPanel;
    private TweenPanel _tweenPanel;

    protected override void Awake()
    {
        base.Awake();
        FindPanel();
    }

    private void FindPanel()
    {
        _menuPanel = GetComponentInParent<MenuPanel>();
        if (_menuPanel == null)
        {
            _tweenPanel = GetComponentInParent<TweenPanel>();
        }
    }

    public virtual void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        // The lookup runs again when both panels are still null, so a button placed under a panel
        // after Awake still finds it; an error is logged if there is still none.
        if (_menuPanel == null && _tweenPanel == null)
        {
            FindPanel();
        }
        if (_menuPanel != null)
        {
            _menuPanel.ShowAnimate(false);
        }
        else if (_tweenPanel != null)
        {
            _tweenPanel.ShowAnimate(false);
        }
        else
        {
            RWDebug.LogError("TweenPanelCloseButton.OnClick: no panel above " + name);
        }
    }
}
