/*
 * Plays the assigned clip once through SoundsManager on Awake, if set.
 */
using UnityEngine;

public class RWAudioSource : MonoBehaviour {
	
	[SerializeField] private AudioClip _audioClip;
	
	void Awake()
	{
		if (_audioClip == null) {
			return;
		}
		SoundsManager.Play(_audioClip, 1f, string.Empty, false);
	}
}
