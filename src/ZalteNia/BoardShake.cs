/*
 * Shakes the board's transform in pulses from a fixed-update loop after a delay, then snaps it
 * back to a stored rest pose. Shake starts a coroutine on the single instance that waits, copies
 * the parameters into fields and registers for RWFixedUpdate. Each tick either counts down the
 * pulse interval or jitters the position inside a sphere scaled by the remaining intensity and
 * adds a random x/y rotation, lowering the intensity by the decay. Once the intensity is zero or
 * below, the pose is restored and updating stops.
 */
using UnityEngine;
using System.Collections;

namespace ZalteNia {

public class BoardShake : MonoBehaviour, IRWFixedUpdate
{
    /// <summary>
    /// Subtracted per pulse: intensity 0.3 with decay 0.1 gives pulses at 0.3, 0.2 and 0.1, then a
    /// reset (float rounding can add one tiny pulse).
    /// </summary>
    float shake_decay;
    float _position_intensity;
    float _rotation_intensity;
    float _rotation_range;
    /// <summary>
    /// Rest position until SetCurrentPositionAsDefault replaces it.
    /// </summary>
    Vector3 originPosition = new Vector3(0,-0.05f,41.8f); // From BoardCode
    Quaternion startingRotation = Quaternion.identity;  
    
    Transform _transform;

    /// <summary>
    /// Counted in fixed-update ticks, not seconds: with an interval of 2, a pulse happens every
    /// third tick.
    /// </summary>
    float _interval_between_pulses;
    float _interval_between_pulses_timer;

    private static BoardShake instance;

    void Awake()
    {
        instance = this;
        _transform = transform;
    }

    void Start()
    {
        if(GameManager.BOfflineMode)
            SetCurrentPositionAsDefault();
    }
    
    public static void SetCurrentPositionAsDefault()
    {
        if (instance == null)
        {
            RWDebug.LogError("BoardShake.SetCurrentPositionAsDefault: instance is null!");
            return;
        }
        
        // World position and local rotation, matching how RWFixedUpdate restores them.
        instance.originPosition = instance._transform.position;
        instance.startingRotation = instance._transform.localRotation;
    }

    void OnDestroy()
    {
        // Unregisters so the fixed-update loop doesn't keep calling a destroyed object.
        RWFixedUpdateFuncitons.RWStopFixedUpdating(this);
    }

    public bool IsFixedUpdating { get; set; }

    public void RWFixedUpdate()
    {
        // Unity's overloaded equality reports a destroyed object as null.
        if(this == null)
        {
            return;
        }       

        if (_position_intensity > 0)
        {
            if(_interval_between_pulses_timer > 0)
            {
                _interval_between_pulses_timer--;
                return;
            }
            
            _interval_between_pulses_timer = _interval_between_pulses;

            // We try to exactly restore the rotation and come back at 0 position
            _transform.localRotation = startingRotation;  
            _transform.position = originPosition + Random.insideUnitSphere * _position_intensity; 

            // Random 0..range degrees on x and y, scaled by rotation intensity, applied on top of
            // the rotation just reset; rotation intensity does not decay.
            _transform.Rotate(new Vector3(Random.Range(0f, _rotation_range),
                                          Random.Range(0f, _rotation_range),
                                          0f) * _rotation_intensity);
                        
            _position_intensity -= shake_decay;
        }
        else
        {
            _transform.localRotation = startingRotation;
            _transform.position = originPosition;
            RWFixedUpdateFuncitons.RWStopFixedUpdating(this);
        }
    }

    public static void Shake(float position_intensity_,
                             float rotation_intensity_,
                             float rotation_range_,
                             float decay,
                             // this is needed, because we also have a shake when the board is expanded
                             float delay,
                             float interval_between_pulses_)
    {  
        if (instance == null)
        {
            RWDebug.LogError("BoardShake.Shake: instance is null!");
            return;
        }
        
        // A later call overwrites the fields of a running shake once its own delay ends.
        instance.StartCoroutine(instance.ShakeCoroutine(position_intensity_,
                                                        rotation_intensity_, 
                                                        rotation_range_, 
                                                        decay, 
                                                        delay, 
                                                        interval_between_pulses_));
    }

    IEnumerator ShakeCoroutine(float position_intensity_,
                                float rotation_intensity_,
                                float rotation_range_,
                                float decay,
                                float delay,
                                float interval_between_pulses_)
    {
        yield return CoroutinesYieldsCollection.GetForDuration(delay);

        _interval_between_pulses = interval_between_pulses_;
        _interval_between_pulses_timer = instance._interval_between_pulses;
        _position_intensity = position_intensity_;
        _rotation_intensity = rotation_intensity_;
        _rotation_range = rotation_range_;
        shake_decay = decay;

        RWFixedUpdateFuncitons.RWStartFixedUpdating(this);
    }   
}
}
