using UnityEngine;

/// <summary>
/// Drag and drop of a card by the pointer, on the drag events NGUI's UICamera sends to the card
/// (OnDragStart, OnDrag, OnDragEnd). One card at most is dragged at a time: CurrentlyDragged.
/// Subclasses decide when a drag may start and what a release does.
/// </summary>
public abstract class CardDragDropBase : MonoBehaviour
{
    #region FieldsAndProps
    /// <summary>
    /// The card being dragged now, null when none is.
    /// </summary>
    public static CardDragDropBase CurrentlyDragged { get; private set; }

    /// <summary>
    /// A card that is not interactable ignores drag events.
    /// </summary>
    public bool interactable = true;

    /// <summary>
    /// True from the start of the drag until its release.
    /// </summary>
    protected bool mDragging;

    private bool _bSnapToMouse;
    private float _dragStartTime;
    private Transform _transform;

    /// <summary>
    /// Seconds since this card's drag started; 0 while it is not dragged.
    /// </summary>
    public float DraggingTimer
    {
        get { return mDragging ? Time.time - _dragStartTime : 0f; }
    }

    /// <summary>
    /// While set, the card follows the pointer every frame instead of moving by the drag deltas.
    /// </summary>
    public bool BSnapsToMouse
    {
        get { return _bSnapToMouse; }
    }
    #endregion

    #region Unity
    protected virtual void Awake()
    {
        _transform = transform;
    }

    protected virtual void Update()
    {
        if (!_bSnapToMouse || !mDragging)
        {
            return;
        }

        Camera camera_ = Camera.main;
        if (camera_ == null)
        {
            return;
        }

        Vector3 position_ = camera_.ScreenToWorldPoint(Input.mousePosition);
        position_.z = _transform.position.z;
        _transform.position = position_;
    }

    private void OnDisable()
    {
        // A card switched off in the middle of a drag no longer holds the drag.
        if (CurrentlyDragged == this)
        {
            EndDrag();
        }
    }
    #endregion

    #region Drag events
    protected virtual void OnDragStart()
    {
        if (!interactable || CurrentlyDragged != null)
        {
            return;
        }
        OnDragStartImplement();
    }

    /// <summary>
    /// Makes this card the dragged one.
    /// </summary>
    protected virtual void OnDragStartImplement()
    {
        mDragging = true;
        _dragStartTime = Time.time;
        CurrentlyDragged = this;
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!mDragging || CurrentlyDragged != this || _bSnapToMouse)
        {
            return;
        }
        // While snapping, Update places the card at the pointer instead.
        _transform.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    protected virtual void OnDragEnd()
    {
        if (!mDragging || CurrentlyDragged != this)
        {
            return;
        }
        mDragging = false;
        DragDropRelease(UICamera.hoveredObject);
    }

    /// <summary>
    /// The card was released over gameObject_ (null over nothing). The base ends the drag;
    /// subclasses act on the release first.
    /// </summary>
    protected virtual void DragDropRelease(GameObject gameObject_)
    {
        EndDrag();
    }
    #endregion

    #region Snapping
    protected void StartSnapToMouse()
    {
        _bSnapToMouse = true;
    }

    protected void StopSnapToMouse()
    {
        _bSnapToMouse = false;
    }
    #endregion

    public static void ResetStaticVariables()
    {
        CurrentlyDragged = null;
    }

    private void EndDrag()
    {
        mDragging = false;
        StopSnapToMouse();
        if (CurrentlyDragged == this)
        {
            CurrentlyDragged = null;
        }
    }
}
