/// <summary>
/// A button that stays pressed: each click toggles it between pressed and released.
/// </summary>
public abstract class Button3DTogglePressedBase : Button3DBase
{
    protected bool _bPressed;

    /// <summary>
    /// Toggles the pressed look, without the subclass's click handling.
    /// </summary>
    public void Click()
    {
        _bPressed = !_bPressed;
        SetPressed(_bPressed);
    }

    protected virtual void OnClick()
    {
        if (!_bInteractable || CurrentState == State.Disabled)
        {
            return;
        }
        Click();
    }

    /// <summary>
    /// The look follows the toggle, set on click, not the mouse press.
    /// </summary>
    protected override void OnPress(bool isPressed)
    {
    }

    protected override void SetHover(bool bHover)
    {
        if (_bPressed)
        {
            return;
        }
        base.SetHover(bHover);
    }
}
