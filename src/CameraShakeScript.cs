using UnityEngine;

/// <summary>
/// Shakes the camera it sits on: each frame of a shake moves it a random step around its place,
/// the step shrinking to nothing by the end, then puts it back.
/// </summary>
public class CameraShakeScript : MonoBehaviour
{
    /// <summary>
    /// World units of the largest step per unit of strength.
    /// </summary>
    [SerializeField]
    private float _unitsPerStrength = 0.02f;

    private Vector3 _restLocalPosition;
    private float _strength;
    private float _duration;
    private float _timeLeft;

    /// <summary>
    /// Starts a shake of strength_ for duration_ seconds; a shake in progress is replaced.
    /// </summary>
    public void ShakeCamera(float strength_, float duration_)
    {
        if (_timeLeft <= 0f)
        {
            _restLocalPosition = transform.localPosition;
        }
        _strength = strength_;
        _duration = Mathf.Max(duration_, 0.0001f);
        _timeLeft = duration_;
    }

    void Update()
    {
        if (_timeLeft <= 0f)
        {
            return;
        }

        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0f)
        {
            transform.localPosition = _restLocalPosition;
            return;
        }

        float step_ = _strength * _unitsPerStrength * (_timeLeft / _duration);
        transform.localPosition = _restLocalPosition + Random.insideUnitSphere * step_;
    }
}
