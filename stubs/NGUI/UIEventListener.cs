// Replacement for NGUI (global namespace): UIEventListener, lets code subscribe to the input events that
// UICamera sends to an object (OnClick, OnPress, OnHover) without a script of its own on that object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public BoolDelegate onHover;

    /// <summary>The listener of go, added when go has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener_ = go.GetComponent<UIEventListener>();
        if (listener_ == null)
        {
            listener_ = go.AddComponent<UIEventListener>();
        }
        return listener_;
    }

    #region Messages from UICamera
    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    void OnHover(bool isOver)
    {
        if (onHover != null)
        {
            onHover(gameObject, isOver);
        }
    }
    #endregion
}
