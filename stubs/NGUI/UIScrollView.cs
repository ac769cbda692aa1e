// Replacement for NGUI (global namespace): UIScrollView, scrolls the content of the UIPanel on its object by
// moving the object and moving the panel's clipping region the opposite way, so the clipped area stays on
// screen while the content slides. Scroll moves it by the mouse wheel (one cell of the grid under it per step,
// vertically); Press and Drag let a child drag it by the pointer's movement (UICamera.lastWorldPosition) since
// the press; ResetPosition puts it back where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring
    }

    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    /// <summary>When true, content that fits inside the panel can't be dragged.</summary>
    public bool disableDragIfFits;

    #region State
    bool _bStartKept;
    Vector3 _startLocalPosition;
    Vector2 _startClipOffset;
    UIPanel _panel;
    bool _bPressed;
    Vector3 _lastDragWorldPosition;
    #endregion

    UIPanel Panel
    {
        get
        {
            if (_panel == null)
            {
                _panel = GetComponent<UIPanel>();
            }
            return _panel;
        }
    }

    void Awake()
    {
        KeepStart();
    }

    /// <summary>Scrolls by a mouse-wheel delta: a positive delta shows content further up.</summary>
    public void Scroll(float delta)
    {
        KeepStart();
        UIGrid grid_ = GetComponentInChildren<UIGrid>();
        float step_ = grid_ != null ? grid_.cellHeight : 1f;
        MoveRelative(new Vector3(0f, -delta * step_, 0f));
    }

    /// <summary>A child was pressed (true) or released (false): a drag starts or ends at the pointer.</summary>
    public void Press(bool pressed)
    {
        KeepStart();
        _bPressed = pressed;
        _lastDragWorldPosition = UICamera.lastWorldPosition;
    }

    /// <summary>A child is dragged: the content follows the pointer's vertical movement since the last call.</summary>
    public void Drag()
    {
        if (!_bPressed)
        {
            return;
        }
        Vector3 delta_ = UICamera.lastWorldPosition - _lastDragWorldPosition;
        _lastDragWorldPosition = UICamera.lastWorldPosition;
        MoveRelative(new Vector3(0f, delta_.y, 0f));
    }

    /// <summary>Puts the content back where it started, and the clipping region with it.</summary>
    public void ResetPosition()
    {
        KeepStart();
        transform.localPosition = _startLocalPosition;
        if (Panel != null)
        {
            Panel.clipOffset = _startClipOffset;
        }
    }

    /// <summary>Moves the content by offset_ (local), the clipping region the other way.</summary>
    internal void MoveRelative(Vector3 offset_)
    {
        KeepStart();
        transform.localPosition += offset_;
        if (Panel != null)
        {
            Panel.clipOffset -= new Vector2(offset_.x, offset_.y);
        }
    }

    void KeepStart()
    {
        if (_bStartKept)
        {
            return;
        }
        _bStartKept = true;
        _startLocalPosition = transform.localPosition;
        _startClipOffset = Panel != null ? Panel.clipOffset : Vector2.zero;
    }
}
