// Replacement for NGUI (global namespace): TweenRotation, tweens the object's local rotation between the Euler
// angles `from` and `to` (the angles are interpolated, so 0 to 360 is a full turn).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    Quaternion CurrentValue
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor_)
    {
        CurrentValue = Quaternion.Euler(from * (1f - factor_) + to * factor_);
    }

    protected override void SetStartToCurrentValue()
    {
        if (from != to)
        {
            return;
        }
        from = CurrentValue.eulerAngles;
        to = from;
    }
}
