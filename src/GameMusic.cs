/*
 * Keeps one music player alive across scene loads: the first instance claims the static slot and
 * persists, and later copies destroy themselves. While active, it is registered for RWUpdate,
 * which picks a new random clip whenever playback stops in game, multiplayer or tutorial scenes
 * and deactivates the object elsewhere. Fade, Activate and Deactivate are the static controls.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameMusic : MonoBehaviour, IRWUpdate
{

  [SerializeField]
	List<AudioClip> audioClips_ = new List<AudioClip>();

	private Coroutine _fadeMusicCoroutine;
	private AudioSource _audioSource;
	private SoundElement _soundElement;

	private static GameMusic instance;

  public bool IsUpdating { get; set; }

  void Awake()
	{
		if (instance == null)
		{
			instance = this;

			_audioSource = this.GetComponent<AudioSource>();
			_soundElement = this.GetComponent<SoundElement>();
			
			DontDestroyOnLoad(gameObject);

			RWSceneEventsManager.OnSceneLoadedAction += OnSceneLoaded;

			// The volume is forced to 0 while the multiplayer search panel is visible; otherwise
			// it passes through unchanged.
			_soundElement.ManipulateVolume = (float dVolume_ ) =>
			{
        return Multiplayer.SearchingForGamePanel.IsVisible == true ? 0f : dVolume_;
			};

      RWUpateFuncitons.RWStartUpdating(this);
    }
		else
    {
			Destroy(gameObject);
    }
	}

	void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene_)
  {
		// Only an inactive player reacts to a scene load. It turns on for the game scene and stays
		// off elsewhere, and an already active player is left to RWUpdate.
		if (gameObject.activeSelf == false)
    {
			if (scene_.name == Constants.GetGameSceneName())
			{
				Activate();
      }
      else
      {
				Deactivate();
			}
		}		
	}

	void OnDestroy()
	{
    RWUpateFuncitons.RWStopUpdating(this);
  }

  public void RWUpdate()
  {
    if (instance != this) return;

    if (_audioSource == null)
    {
      RWDebug.LogError("GameMusic.Update: _audioSource is null!");
      return;
    }

    if (_audioSource.isPlaying == false)
    {
      if (SceneInfo.InGame == true
        || SceneInfo.InMultiplayer == true
        || SceneInfo.InTutorial == true)
      {
        Play();
      }
      else
      {
        Deactivate();
      }
    }
  }

  static void SetActive(bool bActive_)
	{
    if (instance == null)
    {
      RWDebug.LogError("GameMusic.SetActive: instance is null!");
      return;
    }

    // Skipping an unchanged state keeps update registration from being started or stopped twice.
    if (instance.gameObject.activeSelf == bActive_)
    {
      return;
    }

    instance.gameObject.SetActive(bActive_);

    if (bActive_ == true)
    {
      RWUpateFuncitons.RWStartUpdating(instance);
    }
    else
    {
      RWUpateFuncitons.RWStopUpdating(instance);
    }
  }

	public static void Fade(bool bFadeIn_)
	{
    if (instance == null)
    {
      RWDebug.LogError("GameMusic.Fade: instance is null!");
      return;
    }

    instance.FadeInternal(bFadeIn_);
	}

	void FadeInternal(bool bFadeIn_)
	{
		if (_audioSource == null)
		{
			Debug.LogError("GameMusic.FadeInternal: _audioSource is null!");
			return;
		}

		Activate();

		RWUtils.Stop(_fadeMusicCoroutine, this);

		// Fading in restarts from silence with a freshly picked clip. Fading out starts from the
		// current clip and volume.
		if(bFadeIn_ == true)
		{
			_audioSource.volume = 0;
			Play();
		}

		_fadeMusicCoroutine =
			_audioSource.Fade(this, bFadeIn_, 1f, null, VolumeSlider.Type.Music);
	}

	void Play()
	{
		if (_audioSource == null)
		{
			Debug.LogError("GameMusic.Play: _audioSource is null!");
			return;
		}

		// Integer Random.Range excludes the maximum, so with 3 clips the index is 0, 1 or 2. A
		// null slot logs an error and leaves the previous clip in place.
		var iRandom = Random.Range(0, audioClips_.Count);

		if(audioClips_[iRandom] == null)
		{
			Debug.LogError("GameMusic.Play: index: " + iRandom + " is empty!");
			return;
		}

		_audioSource.clip = instance.audioClips_[iRandom];
		_audioSource.Play();
	}

	public static void Activate()
	{
			SetActive(true);
	}

	public static void Deactivate()
	{
		SetActive(false);
	}

}
