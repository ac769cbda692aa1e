// Replacement for NGUI (global namespace): TweenScale, tweens the object's local scale from `from` to `to`.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    Vector3 CurrentValue
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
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
