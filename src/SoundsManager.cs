using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays one-shot sound effects from a pool of AudioSources on its object, at the player's sound
/// effects volume, and holds the shared game sounds (dragging a card over the battlefield, cards
/// flying from the deck to the hand, a hero moving to its socket). One instance lives for the
/// whole run.
/// </summary>
public class SoundsManager : MonoBehaviour
{
    #region Static

    public static SoundsManager Instance { get; private set; }

    /// <summary>
    /// Plays the clip once at volume_ times the sound effects volume. With bVaryPitch_ the pitch
    /// varies a little, so repeated sounds do not sound identical.
    /// </summary>
    public static void Play(AudioClip clip_, float volume_ = 1f, string logIfError_ = "", bool bVaryPitch_ = true)
    {
        if (clip_ == null)
        {
            if (!string.IsNullOrEmpty(logIfError_))
            {
                RWDebug.LogWarning("SoundsManager.Play: clip is null! " + logIfError_);
            }
            return;
        }

        if (Instance == null)
        {
            RWDebug.LogWarning("SoundsManager.Play: no SoundsManager instance for " + clip_.name);
            return;
        }

        Instance.PlayInternal(clip_, volume_, bVaryPitch_);
    }

    public static void PlayCardsFromDeckToHandWithAnimation()
    {
        if (Instance != null)
        {
            Play(Instance.cardsFromDeckToHand, Instance.cardsFromDeckToHandVolume);
        }
    }

    public static void PlayMovingToSocketAnimationSound()
    {
        if (Instance != null)
        {
            Play(Instance.movingToSocket, Instance.movingToSocketVolume);
        }
    }

    #endregion


    #region Properties

    const int POOL_SIZE = 8;
    const float PITCH_VARIATION = 0.05f;

    public AudioClip cardDraggingAboveBattleField;
    public float cardDraggingAboveBattleFieldVolume = 1f;
    public AudioClip cardsFromDeckToHand;
    public float cardsFromDeckToHandVolume = 1f;
    public AudioClip movingToSocket;
    public float movingToSocketVolume = 1f;

    readonly List<AudioSource> _pool = new List<AudioSource>();

    #endregion


    #region Methods

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void PlayInternal(AudioClip clip_, float volume_, bool bVaryPitch_)
    {
        AudioSource source_ = GetFreeSource();
        source_.clip = clip_;
        source_.volume = SoundElement.BShouldPlay ? VolumeSlider.GetValue(VolumeSlider.Type.SFX) * volume_ : 0f;
        source_.pitch = bVaryPitch_ ? Random.Range(1f - PITCH_VARIATION, 1f + PITCH_VARIATION) : 1f;
        source_.Play();
    }

    /// <summary>
    /// A source that is not playing, or (with all busy) the oldest one.
    /// </summary>
    AudioSource GetFreeSource()
    {
        foreach (AudioSource source_ in _pool)
        {
            if (source_ != null && !source_.isPlaying)
            {
                return source_;
            }
        }

        if (_pool.Count < POOL_SIZE)
        {
            AudioSource source_ = gameObject.AddComponent<AudioSource>();
            source_.playOnAwake = false;
            _pool.Add(source_);
            return source_;
        }

        AudioSource oldest_ = _pool[0];
        _pool.RemoveAt(0);
        _pool.Add(oldest_);
        oldest_.Stop();
        return oldest_;
    }

    #endregion
}
