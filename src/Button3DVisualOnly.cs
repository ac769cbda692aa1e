
/// <summary>
/// A Button3DBase whose visual reactions callers can switch off: SetBRespondToEvent gates both
/// press and hover, and SetBIgnorePress gates press only.
/// </summary>
public class Button3DVisualOnly : Button3DBase
{
    private bool _bIgnorePress;
    private bool _bRespondToEvents = true;

    #region Interface
    public void SetBRespondToEvent(bool bRespond_)
    {
        _bRespondToEvents = bRespond_;
    }

    public void SetBIgnorePress(bool bIgnore_)
    {
        _bIgnorePress = bIgnore_;
    }
    #endregion

    #region EventTriggers
    protected override void OnPress(bool isPressed)
    {
        // Either flag stops the press before the base handling runs.
        if (!_bRespondToEvents) return;

        if (_bIgnorePress) return;

        base.OnPress(isPressed);
    }

    protected override void OnHover(bool isOver)
    {
        if (!_bRespondToEvents) return;

        base.OnHover(isOver);
    }
    #endregion
}
