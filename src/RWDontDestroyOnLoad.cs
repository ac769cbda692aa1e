/*
 * Keeps the attached GameObject alive across scene loads.
 */
using UnityEngine;

public class RWDontDestroyOnLoad : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

}
