using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the volume of the AudioSources of its object at the player's volume setting (sound
/// effects or music) times each source's own volume, and takes part in the fade-out of all sounds
/// before a scene change. While sounds must not play (BShouldPlay false) the volume is 0.
/// </summary>
public class SoundElement : MonoBehaviour
{
    #region Static

    static readonly List<SoundElement> _all = new List<SoundElement>();
    static bool _bShouldPlay = true;

    /// <summary>
    /// False while the game must be silent (for example in the background without "run in
    /// background"); setting it refreshes every element.
    /// </summary>
    public static bool BShouldPlay
    {
        get { return _bShouldPlay; }
        set
        {
            _bShouldPlay = value;
            RefreshAll();
        }
    }

    public static void RefreshAll()
    {
        foreach (SoundElement element_ in _all.ToArray())
        {
            if (element_ != null)
            {
                element_.RefreshVolumeValue();
            }
        }
    }

    /// <summary>
    /// Fades every element's sources to silence at the given speed (volume per second).
    /// </summary>
    public static void FadeOutAllSounds(float speed_)
    {
        foreach (SoundElement element_ in _all.ToArray())
        {
            if (element_ != null && element_.isActiveAndEnabled)
            {
                element_.FadeOut(speed_);
            }
        }
    }

    #endregion


    #region Properties

    [SerializeField] VolumeSlider.Type _volumeType = VolumeSlider.Type.SFX;

    readonly List<AudioSource> _audioSources = new List<AudioSource>();
    readonly Dictionary<AudioSource, float> _baseVolumes = new Dictionary<AudioSource, float>();
    Coroutine _fadeCoroutine;

    /// <summary>
    /// Lets the owner change the volume computed for this element (e.g. silence the music while
    /// searching for a game).
    /// </summary>
    public Func<float, float> ManipulateVolume;

    #endregion


    #region Methods

    void Awake()
    {
        GetAudioSources();
    }

    void OnEnable()
    {
        if (!_all.Contains(this))
        {
            _all.Add(this);
        }
        RefreshVolumeValue();
    }

    void OnDisable()
    {
        _all.Remove(this);
    }

    /// <summary>
    /// Collects the object's AudioSources again (after one was added), keeping each one's own
    /// volume as its base.
    /// </summary>
    public void GetAudioSources()
    {
        foreach (AudioSource source_ in GetComponents<AudioSource>())
        {
            if (source_ != null && !_audioSources.Contains(source_))
            {
                _audioSources.Add(source_);
                _baseVolumes[source_] = source_.volume > 0 ? source_.volume : 1f;
            }
        }
    }

    public void RefreshVolumeValue()
    {
        float volume_ = _bShouldPlay ? VolumeSlider.GetValue(_volumeType) : 0f;
        if (ManipulateVolume != null)
        {
            volume_ = ManipulateVolume(volume_);
        }

        foreach (AudioSource source_ in _audioSources)
        {
            if (source_ != null)
            {
                source_.volume = volume_ * _baseVolumes[source_];
            }
        }
    }

    void FadeOut(float speed_)
    {
        RWUtils.Stop(_fadeCoroutine, this);
        _fadeCoroutine = StartCoroutine(FadeOutCoroutine(speed_));
    }

    System.Collections.IEnumerator FadeOutCoroutine(float speed_)
    {
        bool bAnyAudible_ = true;
        while (bAnyAudible_)
        {
            bAnyAudible_ = false;
            foreach (AudioSource source_ in _audioSources)
            {
                if (source_ == null || source_.volume <= 0f)
                {
                    continue;
                }
                source_.volume = Mathf.Max(0f, source_.volume - speed_ * Time.unscaledDeltaTime);
                bAnyAudible_ |= source_.volume > 0f;
            }
            yield return null;
        }
    }

    #endregion
}
