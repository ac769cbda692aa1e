/*
 * Moves a transform to a per-language local position, falling back to the position it had at Awake
 * when no entry matches the current language. Each instance adds itself to a static list in Awake
 * and removes itself in OnDestroy, so RefreshAllPositions can reapply positions across all live
 * instances. Two context menu commands record the current position for the language chosen in the
 * inspector, or load the stored position back onto the transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class RWSetPositionForLanguage : MonoBehaviour {
	
	/////
	[System.Serializable]
	public class Params {
		public UserProfile.LanguageType type ;
		public Vector3 position ;
	}
	
	////////
	[SerializeField] private List<Params> _params = new List<Params>();

	[SerializeField] private UserProfile.LanguageType _typeToModify ;

	private Vector3 _defaultPosition ;
	
	/////////
	private void Awake() {
		_defaultPosition = transform.localPosition ;
		_list.Add(this) ;
	}
	private void OnDestroy() {
		_list.Remove(this);
	}
	
	private static List<RWSetPositionForLanguage> _list = new List<RWSetPositionForLanguage>();
	public static void RefreshAllPositions() {
		foreach (RWSetPositionForLanguage info_ in _list) {
			if (RWUtils.IsNull(info_)) continue ;
			info_.RefreshPosition();
		}
	}
	public void RefreshPosition() {
		// List.Find returns the first match, so only the first entry for a language is used if
		// there are duplicates.
		Params par_ = _params.Find(x => x.type == UserProfile.CurrentLanguage);
		
		if (par_ != null) {
			transform.localPosition = par_.position ;
		}
		else {
			transform.localPosition = _defaultPosition;
		}
	}
	
	/////
	private void OnEnable() {
		RefreshPosition();
	}
	
	[ContextMenu("Set For Type")]
	private void Editor_SetForType() {
		Params par_ = _params.Find(x => x.type == _typeToModify);
		
		if (par_ == null) {
			par_ = new Params() {
				type = _typeToModify,
			};
			
			_params.Add(par_);
		}
		
		par_.position = transform.localPosition ;
	}
	
	[ContextMenu("Load For Type")]
	private void Editor_LoadForType() {
		Params par_ = _params.Find(x => x.type == _typeToModify);
		
		if (par_ != null) {
			transform.localPosition = par_.position ;
		}
	}
}
