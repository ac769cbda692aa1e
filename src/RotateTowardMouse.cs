/*
 * Tilts a transform to follow mouse movement. Begin adds or reuses the component on the target,
 * records the mouse position and registers it for fixed updates. Each fixed step turns the mouse
 * movement since the last step into a clamped target rotation and springs toward it. Stop
 * unregisters it and stops any rotation tween on the target.
 */
using UnityEngine;

public class RotateTowardMouse : MonoBehaviour, IRWFixedUpdate
{
    Transform _target;
    Vector3 _lastMousePosition;

    public static void Begin( Transform target_ )
    {
        RotateTowardMouse rotateTowardMouse_ = target_.GetComponent<RotateTowardMouse>();
        
        if ( rotateTowardMouse_ == null )
            rotateTowardMouse_ = target_.gameObject.AddComponent<RotateTowardMouse>();

        rotateTowardMouse_._target = target_;
        // Seeding the last position stops the first step from reading a large false delta.
        rotateTowardMouse_._lastMousePosition = Input.mousePosition;
        RWFixedUpdateFuncitons.RWStartFixedUpdating( rotateTowardMouse_ );
    }

    public static void Stop( Transform target_ )
    {
        RotateTowardMouse rotateTowardMouse_ = target_.GetComponent<RotateTowardMouse>();
        
        if ( rotateTowardMouse_ != null )
        {
            RWFixedUpdateFuncitons.RWStopFixedUpdating( rotateTowardMouse_ );
        }

         if ( rotateTowardMouse_ != null )
            CustomTweenRotation.Stop( target_ );
    }

    void OnDestroy()
    {
        RWFixedUpdateFuncitons.RWStopFixedUpdating( this );
    }

    public bool IsFixedUpdating { get; set; }
    public void RWFixedUpdate()
    {
        const float factor_ = 1.5f;
        const float limit_ = 70.0f;

        // The delta is the previous position minus the current one, so moving the mouse up 10
        // pixels gives delta.y = -10.
        Vector3 delta_ = _lastMousePosition - Input.mousePosition;

        // Continuing that case: -10 × 1.5 = -15, which lies within ±70, and negating it tilts by
        // +15 degrees on x. When the mouse is still, both angles are 0 and the target springs back
        // toward no rotation.
        float x_ = Mathf.Clamp( delta_.y * factor_, -limit_, limit_ ) * -1.0f;
        float y_ = Mathf.Clamp( delta_.x * factor_, -limit_, limit_ );

        Quaternion targetRot_ = Quaternion.Euler( x_, y_, 0.0f );

        Quaternion newRot_ = NGUIMath.SpringLerp( _target.rotation, targetRot_, 10.0f, Time.fixedDeltaTime );

        _target.rotation = newRot_;

        // Updating every step keeps the delta per step rather than measured from Begin.
        _lastMousePosition = Input.mousePosition;
    }
}
