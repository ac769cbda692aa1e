using UnityEngine;

/// <summary>
/// A volume slider of the settings menu, one for the sound effects and one for the music. The two
/// volumes are static (0 to 1), read by every sound as it plays, and kept in the local prefs.
/// Dragging along the slider's width moves its thumb (a child named "Thumb") and the value.
/// </summary>
public class VolumeSlider : MonoBehaviour
{
    public enum Type
    {
        SFX,
        Music,
    }

    #region static

    private static float _sfx = 1f;
    private static float _music = 1f;

    public static float GetValue(Type type_)
    {
        return type_ == Type.Music ? _music : _sfx;
    }

    /// <summary>
    /// Sets both volumes from the saved prefs at start.
    /// </summary>
    public static void InitiateValues(float sfx_, float music_)
    {
        _sfx = Mathf.Clamp01(sfx_);
        _music = Mathf.Clamp01(music_);
    }

    /// <summary>
    /// Sets a volume and saves it; the sounds read it as they play.
    /// </summary>
    public static void SetValue(Type type_, float value_)
    {
        value_ = Mathf.Clamp01(value_);
        if (type_ == Type.Music)
        {
            _music = value_;
            // Read back with RWPlayerPrefs.GetFloat, whose key is the type's name.
            PlayerPrefs.SetFloat(RWPlayerPrefs.Type.VolumeMusic.ToString(), value_);
        }
        else
        {
            _sfx = value_;
            PlayerPrefs.SetFloat(RWPlayerPrefs.Type.VolumeSFX.ToString(), value_);
        }
    }

    #endregion

    [SerializeField]
    private Type _type;

    /// <summary>
    /// The length of the slider's track in local units.
    /// </summary>
    [SerializeField]
    private float _width = 1f;

    [SerializeField]
    private Transform _thumb;

    private void Awake()
    {
        if (_thumb == null)
        {
            _thumb = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Thumb");
        }
        RefreshThumb();
    }

    /// <summary>
    /// Sets this slider's volume.
    /// </summary>
    public void SetValue(float value_)
    {
        SetValue(_type, value_);
        RefreshThumb();
    }

    /// <summary>
    /// The value follows the pointer along the track (UICamera.lastWorldPosition, where the drag is
    /// now), as NGUI's sliders do.
    /// </summary>
    private void OnDrag(Vector2 delta_)
    {
        if (_width <= 0f)
        {
            return;
        }
        SetValue(transform.InverseTransformPoint(UICamera.lastWorldPosition).x / _width + 0.5f);
    }

    private void RefreshThumb()
    {
        if (_thumb == null)
        {
            return;
        }
        Vector3 position_ = _thumb.localPosition;
        position_.x = (GetValue(_type) - 0.5f) * _width;
        _thumb.localPosition = position_;
    }
}
