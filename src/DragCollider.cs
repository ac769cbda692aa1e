using UnityEngine;

/// <summary>
/// A large invisible collider that lies under whatever is being dragged (a card, the target
/// arrow), so the pointer always hits something while dragging and the release can look through
/// it for what lies below. The static members work on the instance of the scene and do nothing
/// without one.
/// </summary>
public class DragCollider : MonoBehaviour
{
    private static DragCollider instance;

    private BoxCollider _collider;
    private float _defaultZ;

    private void Awake()
    {
        instance = this;
        _collider = GetComponent<BoxCollider>();
        _defaultZ = transform.position.z;
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Switched off for a moment while a raycast must find what lies under the dragged object.
    /// </summary>
    public static bool Enabled
    {
        get { return instance != null && instance._collider != null && instance._collider.enabled; }
        set
        {
            if (instance == null || instance._collider == null)
            {
                return;
            }
            instance._collider.enabled = value;
        }
    }

    /// <summary>
    /// Puts the collider at the depth of the object being dragged.
    /// </summary>
    public static void SetZPosition(float z_)
    {
        if (instance == null)
        {
            return;
        }
        Vector3 position_ = instance.transform.position;
        position_.z = z_;
        instance.transform.position = position_;
    }

    /// <summary>
    /// Back to its resting depth and switched on, when nothing is dragged any more.
    /// </summary>
    public static void Clear()
    {
        SetZPosition(instance != null ? instance._defaultZ : 0f);
        Enabled = true;
    }
}
