// Replacement for NGUI (global namespace): SpringPosition, springs the object's local (or world) position
// toward `target` on the frame loop with the given strength (NGUIMath.SpringLerp), then stops (disables
// itself) and calls onFinished.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    /// <summary>Closer than this the object snaps onto the target and the spring ends.</summary>
    const float ARRIVED_DISTANCE = 0.001f;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;
    /// <summary>Called once each time the object arrives at the target.</summary>
    public OnFinished onFinished;

    /// <summary>Starts (or retargets) the spring of go toward pos; adds the component when missing.</summary>
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition spring_ = go.GetComponent<SpringPosition>();
        if (spring_ == null)
        {
            spring_ = go.AddComponent<SpringPosition>();
        }
        spring_.target = pos;
        spring_.strength = strength;
        if (!spring_.enabled)
        {
            spring_.enabled = true;
        }
        return spring_;
    }

    #region Unity
    void Awake()
    {
        // Until Begin gives a target, an enabled spring holds the object where it is.
        target = CurrentPosition;
    }

    void Update()
    {
        Vector3 next_ = NGUIMath.SpringLerp(CurrentPosition, target, strength, Time.deltaTime);
        if ((next_ - target).magnitude <= ARRIVED_DISTANCE)
        {
            CurrentPosition = target;
            // Disabled before the callback, so the callback may begin a new spring.
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
            return;
        }
        CurrentPosition = next_;
    }
    #endregion

    Vector3 CurrentPosition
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
}
