using UnityEngine;

/// <summary>
/// Grows the object while the pointer is over it and shrinks it back when the pointer leaves:
/// over the set duration, by the set percent of its size.
/// </summary>
public class TweenOnHover : MonoBehaviour
{
    private float _duration = 0.2f;
    private float _growPercent = 10f;
    private Vector3 _restScale;
    private bool _bHovered;

    private void Awake()
    {
        _restScale = transform.localScale;
    }

    public void SetHoverParams(float duration_, float growPercent_)
    {
        _duration = duration_;
        _growPercent = growPercent_;
    }

    private void OnHover(bool bIsOver_)
    {
        if (bIsOver_ == _bHovered)
        {
            return;
        }
        _bHovered = bIsOver_;
        Vector3 scale_ = bIsOver_ ? _restScale * (1f + _growPercent / 100f) : _restScale;
        transform.TweenScaleTo(scale_, _duration);
    }
}
