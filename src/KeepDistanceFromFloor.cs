using UnityEngine;

/// <summary>
/// While a card is dragged it is raised above the board: its world z is eased toward
/// -Constants.CARD_DRAGGING.GetDistanceFromFloor() (the floor is z 0, up is -z) at
/// CHANGING_DISTANCE_SPEED until Stop.
/// </summary>
public class KeepDistanceFromFloor : MonoBehaviour, IRWUpdate
{
    public static void Begin(Transform target_)
    {
        if (RWUtils.IsNull(target_, "KeepDistanceFromFloor.Begin target_"))
        {
            return;
        }
        KeepDistanceFromFloor keepDistance_ = target_.GetComponent<KeepDistanceFromFloor>();
        if (keepDistance_ == null)
        {
            keepDistance_ = target_.gameObject.AddComponent<KeepDistanceFromFloor>();
        }
        RWUpateFuncitons.RWStartUpdating(keepDistance_);
    }

    public static void Stop(Transform target_)
    {
        if (target_ == null)
        {
            return;
        }
        KeepDistanceFromFloor keepDistance_ = target_.GetComponent<KeepDistanceFromFloor>();
        if (keepDistance_ != null)
        {
            RWUpateFuncitons.RWStopUpdating(keepDistance_);
        }
    }

    public bool IsUpdating { get; set; }

    public void RWUpdate()
    {
        Vector3 position_ = transform.position;
        float targetZ_ = -Constants.CARD_DRAGGING.GetDistanceFromFloor();
        position_.z = Mathf.Lerp(position_.z, targetZ_, Mathf.Clamp01(Constants.CARD_DRAGGING.CHANGING_DISTANCE_SPEED * Time.deltaTime));
        transform.position = position_;
    }

    void OnDestroy()
    {
        RWUpateFuncitons.RWStopUpdating(this);
    }
}
