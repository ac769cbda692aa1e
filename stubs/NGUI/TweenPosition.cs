// Replacement for NGUI (global namespace): TweenPosition, tweens the object's local (or world) position from
// `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    /// <summary>The position being tweened: world position when worldSpace, local otherwise.</summary>
    Vector3 CurrentValue
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace)
            {
                transform.position = value;
            }
            else
            {
                transform.localPosition = value;
            }
        }
    }

    protected override void OnUpdate(float factor_)
    {
        CurrentValue = from * (1f - factor_) + to * factor_;
    }

    protected override void SetStartToCurrentValue()
    {
        if (from != to)
        {
            return;
        }
        from = CurrentValue;
        to = CurrentValue;
    }
}
