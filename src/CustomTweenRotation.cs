using UnityEngine;

/// <summary>
/// Springs a transform's local rotation toward a target, with NGUI's spring strength (higher is
/// faster), and stops once it is there. One component per transform; Begin again retargets it.
/// </summary>
public class CustomTweenRotation : MonoBehaviour, IRWUpdate
{
    /// <summary>
    /// Below this angle (degrees) the rotation snaps to the target and the tween stops.
    /// </summary>
    const float ARRIVED_ANGLE = 0.05f;

    Quaternion _target;
    float _strength;

    public static CustomTweenRotation Begin(Transform target_, Quaternion rotation_, float strength_)
    {
        if (RWUtils.IsNull(target_, "CustomTweenRotation.Begin target_"))
        {
            return null;
        }
        CustomTweenRotation tween_ = target_.GetComponent<CustomTweenRotation>();
        if (tween_ == null)
        {
            tween_ = target_.gameObject.AddComponent<CustomTweenRotation>();
        }
        tween_._target = rotation_;
        tween_._strength = strength_;
        tween_.enabled = true;
        RWUpateFuncitons.RWStartUpdating(tween_);
        return tween_;
    }

    public static void Stop(Transform target_)
    {
        if (target_ == null)
        {
            return;
        }
        CustomTweenRotation tween_ = target_.GetComponent<CustomTweenRotation>();
        if (tween_ != null)
        {
            RWUpateFuncitons.RWStopUpdating(tween_);
        }
    }

    public bool IsUpdating { get; set; }

    public void RWUpdate()
    {
        Transform transform_ = transform;
        transform_.localRotation = NGUIMath.SpringLerp(transform_.localRotation, _target, _strength, Time.deltaTime);
        if (Quaternion.Angle(transform_.localRotation, _target) < ARRIVED_ANGLE)
        {
            transform_.localRotation = _target;
            RWUpateFuncitons.RWStopUpdating(this);
        }
    }

    void OnDisable()
    {
        RWUpateFuncitons.RWStopUpdating(this);
    }

    void OnDestroy()
    {
        RWUpateFuncitons.RWStopUpdating(this);
    }
}
