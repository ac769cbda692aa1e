// Replacement for NGUI (global namespace): UICamera, NGUI's input dispatcher. It holds the input state the
// scripts read (hovered and selected object, touch id, last hit position, this project's event constraint and
// auto-tester mouse position) and delivers input to objects the way NGUI does, by sending messages to all their
// MonoBehaviours (OnHover, OnPress, OnSelect, OnClick; UIEventListener hears them too).
// Nothing is rendered and there is no mouse: the program's start and the tests deliver input with Click, Hover,
// Press, Release, a drag (DragStart, Drag, DragEnd: NGUI's drag events, with hoveredObject the object under the
// pointer while dragging, as NGUI's hoveredObject gives it), Type and Submit. While ignoreAllEvents is set nothing is delivered; while constraintEventsTo (this project's
// addition) is set, only that object and its children receive input. Setting RWAutoTesterMousePosition (this
// project's addition, the auto tester's mouse) casts a ray from Camera.main through that screen point and
// hovers the nearest enabled collider it hits.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>Touch id of the left mouse button; the right button is -2.</summary>
    public const int LEFT_MOUSE_TOUCH_ID = -1;

    #region Input state
    /// <summary>While true no input is delivered.</summary>
    public static bool ignoreAllEvents;
    /// <summary>When set, only this object (and its children) receives input.</summary>
    public static GameObject constraintEventsTo;
    /// <summary>The touch of the event being delivered: -1 left mouse button, -2 right, 0 and up fingers.</summary>
    public static int currentTouchID = LEFT_MOUSE_TOUCH_ID;
    /// <summary>The object under the mouse.</summary>
    public static GameObject hoveredObject;
    /// <summary>World position of the last object hit by input.</summary>
    public static Vector3 lastWorldPosition;

    static Vector3 _autoTesterMousePosition;
    static GameObject _selectedObject;
    static GameObject _dragged;
    static GameObject _draggedOver;
    static GameObject _hoveredBeforeDrag;

    /// <summary>The object with the keyboard focus. Setting it sends OnSelect(false) to the old one and
    /// OnSelect(true) to the new one.</summary>
    internal static GameObject selectedObject
    {
        get { return _selectedObject; }
        set
        {
            if (_selectedObject == value)
            {
                return;
            }
            GameObject previous_ = _selectedObject;
            _selectedObject = value;
            if (previous_ != null)
            {
                Notify(previous_, "OnSelect", false);
            }
            if (value != null)
            {
                Notify(value, "OnSelect", true);
            }
        }
    }

    /// <summary>The screen point the auto tester puts the mouse at; setting it hovers what is under it.</summary>
    public static Vector3 RWAutoTesterMousePosition
    {
        get { return _autoTesterMousePosition; }
        set
        {
            _autoTesterMousePosition = value;
            Vector3 hitPoint_;
            GameObject hit_ = Raycast(value, out hitPoint_);
            if (hit_ != hoveredObject && (hit_ == null || !Hover(hit_)))
            {
                GameObject previous_ = hoveredObject;
                hoveredObject = hit_;
                if (previous_ != null && BCanReceiveInput(previous_))
                {
                    Notify(previous_, "OnHover", false);
                }
            }
            if (hit_ != null)
            {
                lastWorldPosition = hitPoint_;
            }
        }
    }
    #endregion

    #region Ray cast
    /// <summary>The object of the nearest enabled collider on the ray from Camera.main through screenPoint_,
    /// and the point where the ray enters it.</summary>
    static GameObject Raycast(Vector3 screenPoint_, out Vector3 hitPoint_)
    {
        hitPoint_ = Vector3.zero;
        Camera camera_ = Camera.main;
        if (camera_ == null)
        {
            return null;
        }
        Ray ray_ = camera_.ScreenPointToRay(screenPoint_);
        Collider nearest_ = null;
        float nearestDistance_ = float.MaxValue;
        foreach (Collider collider_ in Object.FindObjectsOfType<Collider>())
        {
            if (!collider_.enabled || !collider_.gameObject.activeInHierarchy)
            {
                continue;
            }
            float distance_;
            if (IntersectRay(collider_.bounds, ray_, out distance_) && distance_ < nearestDistance_)
            {
                nearestDistance_ = distance_;
                nearest_ = collider_;
            }
        }
        if (nearest_ == null)
        {
            return null;
        }
        hitPoint_ = ray_.GetPoint(nearestDistance_);
        return nearest_.gameObject;
    }

    /// <summary>Slab test: whether the ray enters the box, and at which distance along it.</summary>
    static bool IntersectRay(Bounds bounds_, Ray ray_, out float distance_)
    {
        float near_ = 0f;
        float far_ = float.MaxValue;
        Vector3 min_ = bounds_.min;
        Vector3 max_ = bounds_.max;
        for (int iAxis_ = 0; iAxis_ < 3; iAxis_++)
        {
            float origin_ = ray_.origin[iAxis_];
            float direction_ = ray_.direction[iAxis_];
            if (Mathf.Abs(direction_) < 1e-8f)
            {
                if (origin_ < min_[iAxis_] || origin_ > max_[iAxis_])
                {
                    distance_ = 0f;
                    return false;
                }
                continue;
            }
            float t1_ = (min_[iAxis_] - origin_) / direction_;
            float t2_ = (max_[iAxis_] - origin_) / direction_;
            if (t1_ > t2_)
            {
                float swap_ = t1_;
                t1_ = t2_;
                t2_ = swap_;
            }
            near_ = Mathf.Max(near_, t1_);
            far_ = Mathf.Min(far_, t2_);
            if (near_ > far_)
            {
                distance_ = 0f;
                return false;
            }
        }
        distance_ = near_;
        return true;
    }
    #endregion

    #region Sending
    /// <summary>Sends funcName (with obj, if not null) to every MonoBehaviour of go, if go is active.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>False while input is ignored, or constrained to another object, or go is missing or inactive.</summary>
    static bool BCanReceiveInput(GameObject go)
    {
        if (ignoreAllEvents || go == null || !go.activeInHierarchy)
        {
            return false;
        }
        if (constraintEventsTo != null && go != constraintEventsTo && !go.transform.IsChildOf(constraintEventsTo.transform))
        {
            return false;
        }
        return true;
    }
    #endregion

    #region Delivering input (program start and tests)
    /// <summary>
    /// Moves the mouse over go: OnHover(false) to the object left, OnHover(true) to go. Returns false when
    /// go can't receive input.
    /// </summary>
    public static bool Hover(GameObject go)
    {
        if (!BCanReceiveInput(go))
        {
            return false;
        }
        if (hoveredObject != go)
        {
            GameObject previous_ = hoveredObject;
            hoveredObject = go;
            if (previous_ != null)
            {
                Notify(previous_, "OnHover", false);
            }
            Notify(go, "OnHover", true);
        }
        lastWorldPosition = go.transform.position;
        return true;
    }

    /// <summary>
    /// Clicks go with the mouse (touchID -1 left, -2 right): hover, OnPress(true), selection (OnSelect),
    /// OnPress(false), OnHover(true) again (NGUI restores the visual state of the object still under the
    /// mouse), OnClick. Returns false when go can't receive input.
    /// </summary>
    public static bool Click(GameObject go, int touchID = LEFT_MOUSE_TOUCH_ID)
    {
        if (!Hover(go))
        {
            return false;
        }
        currentTouchID = touchID;
        Notify(go, "OnPress", true);
        selectedObject = go;
        Notify(go, "OnPress", false);
        Notify(go, "OnHover", true);
        Notify(go, "OnClick", null);
        currentTouchID = LEFT_MOUSE_TOUCH_ID;
        return true;
    }

    /// <summary>
    /// Presses (bPressed_ true) or releases the mouse button on go, for a press that is held over frames:
    /// hover, OnPress(true) and the selection (OnSelect), later OnPress(false) and OnHover(true) again, as
    /// at a click. Returns false when go can't receive input.
    /// </summary>
    public static bool Press(GameObject go, bool bPressed_)
    {
        if (!Hover(go))
        {
            return false;
        }
        Notify(go, "OnPress", bPressed_);
        if (bPressed_)
        {
            selectedObject = go;
        }
        else
        {
            Notify(go, "OnHover", true);
        }
        return true;
    }

    /// <summary>
    /// Releases the button pressed on go with Press(go, true) while the mouse is still over it: OnPress(false)
    /// and OnHover(true), then OnClick, as NGUI sends a click however long the press was. Returns false
    /// when go can't receive input.
    /// </summary>
    public static bool Release(GameObject go)
    {
        if (!Press(go, false))
        {
            return false;
        }
        Notify(go, "OnClick", null);
        return true;
    }

    /// <summary>
    /// Starts dragging go, pressed with Press(go, true), once the mouse has moved past NGUI's drag threshold:
    /// OnDragStart to go, OnDragOver(go) to go. Returns false when go can't receive input.
    /// </summary>
    public static bool DragStart(GameObject go)
    {
        if (!BCanReceiveInput(go))
        {
            return false;
        }
        _dragged = go;
        _draggedOver = go;
        _hoveredBeforeDrag = hoveredObject;
        Notify(go, "OnDragStart", null);
        Notify(go, "OnDragOver", go);
        return true;
    }

    /// <summary>
    /// Moves the mouse of the drag by delta_ (screen pixels) to over_ (null: over nothing): OnDragOut(dragged)
    /// to the object left and OnDragOver(dragged) to over_ when it changes, then OnDrag(delta_) to the dragged
    /// object. hoveredObject is over_ while dragging.
    /// </summary>
    public static void Drag(GameObject over_, Vector2 delta_)
    {
        if (_dragged == null)
        {
            return;
        }
        if (over_ != _draggedOver)
        {
            Notify(_draggedOver, "OnDragOut", _dragged);
            Notify(over_, "OnDragOver", _dragged);
            _draggedOver = over_;
        }
        hoveredObject = over_;
        if (over_ != null)
        {
            lastWorldPosition = over_.transform.position;
        }
        Notify(_dragged, "OnDrag", delta_);
    }

    /// <summary>
    /// Releases the button of the drag, in NGUI's order: OnDragOut(dragged) to the object under the mouse,
    /// OnDragEnd and OnPress(false) to the dragged object, the hover moved from the object hovered before the
    /// drag to the one under the mouse, and OnDrop(dragged) to that one (unless it is the dragged object).
    /// </summary>
    public static void DragEnd()
    {
        GameObject dragged_ = _dragged;
        GameObject over_ = _draggedOver;
        if (dragged_ == null)
        {
            return;
        }
        _dragged = null;
        _draggedOver = null;
        Notify(over_, "OnDragOut", dragged_);
        Notify(dragged_, "OnDragEnd", null);
        Notify(dragged_, "OnPress", false);
        hoveredObject = _hoveredBeforeDrag;
        if (over_ == null || !Hover(over_))
        {
            hoveredObject = null;
            Notify(_hoveredBeforeDrag, "OnHover", false);
        }
        if (over_ != dragged_)
        {
            Notify(over_, "OnDrop", dragged_);
        }
    }

    /// <summary>
    /// Selects the UIInput on go (or its children) and sets its value to text, which executes its onChange.
    /// Returns false when go can't receive input or has no UIInput.
    /// </summary>
    public static bool Type(GameObject go, string text)
    {
        UIInput input_ = BCanReceiveInput(go) ? go.GetComponentInChildren<UIInput>() : null;
        if (input_ == null)
        {
            return false;
        }
        selectedObject = input_.gameObject;
        input_.value = text;
        return true;
    }

    /// <summary>
    /// Presses Enter in the UIInput on go (or its children): executes its onSubmit. Returns false when go
    /// can't receive input or has no UIInput.
    /// </summary>
    public static bool Submit(GameObject go)
    {
        UIInput input_ = BCanReceiveInput(go) ? go.GetComponentInChildren<UIInput>() : null;
        if (input_ == null)
        {
            return false;
        }
        input_.Submit();
        return true;
    }
    #endregion
}
