/*
 * Plays a looping hover sound that fades in while the pointer is over the object and fades out,
 * then stops, when it leaves.
 */
using UnityEngine;

public class RWOnHover : MonoBehaviour 
{
    [SerializeField] AudioClip _hoverSound;
    [SerializeField] float _inSpeed,_outSpeed;

    AudioSource _audioSource;
    Coroutine _coroutine;
    bool _isMouseOverMe;

    void Awake()
    {
    	// The source is created muted and looping, so its volume only changes through the fades
    	// started in OnHover.
    	_audioSource = gameObject.AddComponent<AudioSource>();
    	_audioSource.volume = 0;
    	_audioSource.loop = true;
    	_audioSource.clip = _hoverSound;

	    GetComponent<SoundElement>().GetAudioSources();
    }

    void OnHover(bool isOver)
    {
    	// Repeated reports of the same state are ignored, so a running fade is not restarted.
    	if (_isMouseOverMe == isOver)
    		return;
    	
    	_isMouseOverMe = isOver;
    	
    	// Stops the opposite fade first so the two never change the volume at once.
    	if (_coroutine != null)
    		StopCoroutine(_coroutine);

    	if (isOver)
    	{
    		_audioSource.volume = 0;
            if (!_audioSource.isPlaying)
    		  _audioSource.Play();
    		
            _coroutine = RWUtils.Fade(_audioSource, this, true, _inSpeed);
    	}
    	else
    		_coroutine = RWUtils.Fade(_audioSource, this, false, _outSpeed, ()=> {_audioSource.Stop();});
    }
}
