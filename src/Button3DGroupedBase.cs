using System.Collections.Generic;

/// <summary>
/// A button of a group, the group being all live buttons of the same class: a click presses this
/// button and releases the one pressed before, so one button of the group shows pressed.
/// </summary>
public abstract class Button3DGroupedBase : Button3DBase
{
    private static readonly List<Button3DGroupedBase> _all = new List<Button3DGroupedBase>();

    private bool _bPressed;

    public bool BPressed { get { return _bPressed; } }

    protected override void Awake()
    {
        base.Awake();
        _all.Add(this);
    }

    protected virtual void OnDestroy()
    {
        _all.Remove(this);
    }

    /// <summary>
    /// Presses this button and releases the other pressed buttons of its group.
    /// </summary>
    protected virtual void OnClick()
    {
        for (int i = _all.Count - 1; i >= 0; i--)
        {
            Button3DGroupedBase other_ = _all[i];
            if (other_ == null)
            {
                _all.RemoveAt(i);
                continue;
            }
            if (other_ != this && other_.GetType() == GetType() && other_._bPressed)
            {
                other_.SetPressed(false);
            }
        }
        SetPressed(true);
    }

    /// <summary>
    /// The pressed button of the group keeps its look while the mouse presses it again.
    /// </summary>
    protected override void OnPress(bool isPressed)
    {
        if (_bPressed)
        {
            return;
        }
        base.OnPress(isPressed);
    }

    protected override void SetHover(bool bHover)
    {
        if (_bPressed)
        {
            return;
        }
        base.SetHover(bHover);
    }

    public override void SetPressed(bool isPressed)
    {
        _bPressed = isPressed;
        base.SetPressed(isPressed);
    }
}
