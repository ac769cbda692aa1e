/*
 * Shows or hides a ward object, optionally with a delayed visibility change, a spawned effect, a
 * sound and an animation clip. TurnWardOn and TurnWardOff both increment a shared switch counter,
 * and a delayed callback acts only if no later switch has happened, so rapid toggling ends in the
 * last requested state. FinishWardEffects destroys any spawned effect instances left in both
 * containers.
 */
using UnityEngine;
using ZalteNia;


public class WardController : MonoBehaviour {
	[SerializeField] private GameObject wardOnFull;
	[SerializeField] private GameObject wardOnEffectContainer;
	[SerializeField] private GameObject wardOffEffectContainer;
	[SerializeField] private GameObject wardOnEffectPrefab;
	[SerializeField] private GameObject wardOffEffectPrefab;
	[SerializeField] public float timeWhenEffectHidesOn = 0.5f;
	[SerializeField] public float timeWhenEffectHidesOff = 0.5f;
	[SerializeField] public float timeAfterEffectOn = 1f;
	[SerializeField] public float timeAfterEffectOff = 1f;
	[SerializeField] private AudioClip wardOnSound;
	[SerializeField] private AudioClip wardOffSound;

	private AudioSource audioSource;
	private Animation _animation;
	private int wardSwitchId;

	private void Awake() {
		// The AudioSource is used without a check whenever a sound plays with effect, while the
		// Animation is tested before use and may be absent.
		audioSource = GetComponent<AudioSource>();
		_animation = GetComponent<Animation>();
	}

	public void FinishWardEffects() {
		foreach (Transform child in wardOnEffectContainer.transform) {
			Destroy(child.gameObject);
		}

		foreach (Transform child in wardOffEffectContainer.transform) {
			Destroy(child.gameObject);
		}
	}

	public void TurnWardOn(bool withEffect) {
		// Captures this call's id, so a later switch cancels this timer; for example, on gets id 1
		// and off gets id 2, and when the on timer fires it sees 1 != 2 and does nothing.
		int switchId = ++wardSwitchId;
		if (withEffect) {
			RWUtils.SetTimer(this, () => { if (switchId == wardSwitchId) wardOnFull.SetActive(true); }, timeWhenEffectHidesOn);
		} else {
			wardOnFull.SetActive(true);
		}

		if (withEffect && wardOnEffectContainer != null && wardOnEffectPrefab != null) {
			RWUtils.Spawn(wardOnEffectPrefab, wardOnEffectContainer.transform, 2, string.Empty);
		}

		if (withEffect && wardOnSound != null) {
			audioSource.clip = wardOnSound;
			audioSource.Play();
		}
		
		if (withEffect && _animation) {
			_animation.Play("MedalFill");
		}
	}

	public void TurnWardOff(bool withEffect) {
		int switchId = ++wardSwitchId;
		if (withEffect) {
			RWUtils.SetTimer(this, () => { if (switchId == wardSwitchId) wardOnFull.SetActive(false); }, timeWhenEffectHidesOff);
		} else {
			wardOnFull.SetActive(false);
		}

		if (withEffect && wardOffEffectContainer != null && wardOffEffectPrefab != null) {
			RWUtils.Spawn(wardOffEffectPrefab, wardOffEffectContainer.transform, 2, string.Empty);
		}

		if (withEffect && wardOffSound != null) {
			audioSource.clip = wardOffSound;
			audioSource.Play();
		}
		
		if (withEffect && _animation) {
			_animation.Play("MedalLose");
		}
	}
}
