/*
 * Sets a transform's local rotation from a per-language table of Euler angles each time the object
 * is enabled. When the current language has no entry, it uses the angles captured in Awake. The
 * rotation is not reapplied while the object stays enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class RWSetRotationForLanguage : MonoBehaviour {
	
	/////
	[System.Serializable]
	public class Params {
		public UserProfile.LanguageType type ;
		public Vector3 rotation ;
	}
	
	////////
	[SerializeField] private List<Params> _params = new List<Params>();
	private Vector3 _defaultRotation ;
	
	/////////
	private void Awake() {
		_defaultRotation = transform.localEulerAngles ;
	}
	
	private void OnEnable() {
		Params par_ = _params.Find(x => x.type == UserProfile.CurrentLanguage);
		
		if (par_ != null) {
			transform.localRotation = Quaternion.Euler(par_.rotation);
		}
		else {
			transform.localRotation = Quaternion.Euler(_defaultRotation);
		}
	}
}
