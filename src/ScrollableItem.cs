using UnityEngine;

/// <summary>
/// An item of a horizontally scrolled list (a child of the list's grid). CenterNow springs the
/// grid sideways until this item is at the list's centre; StopCenter stops that movement.
/// </summary>
public class ScrollableItem : MonoBehaviour
{
    private const float SPRING_STRENGTH = 10f;

    private SpringPosition _spring;

    public void CenterNow()
    {
        Transform grid_ = transform.parent;
        if (RWUtils.IsNull(grid_, "ScrollableItem.CenterNow grid"))
        {
            return;
        }
        Vector3 target_ = grid_.localPosition;
        target_.x = -transform.localPosition.x * grid_.localScale.x;
        _spring = SpringPosition.Begin(grid_.gameObject, target_, SPRING_STRENGTH);
    }

    public void StopCenter()
    {
        if (_spring != null)
        {
            _spring.enabled = false;
            _spring = null;
        }
    }
}
