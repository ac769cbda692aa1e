/*
 * Plays the assigned clip through SoundsManager each time this component is enabled.
 */
using UnityEngine;

public class RWAudioSourceOnEnabled : MonoBehaviour {
	
	[SerializeField] private AudioClip _audioClip;
	
	void OnEnable()
	{
		if (_audioClip == null) {
			return;
		}
		SoundsManager.Play(_audioClip, 1f, string.Empty, false);
	}
}
