/*
 * Small scene components that each register themselves by player owner in a static dictionary
 * during Awake, so other code can find them through static lookups. Looking up an owner that has
 * not registered logs an error and returns null or does nothing. The board affiliation marker
 * swaps meshes, respawns effects and sets the matching lane glow. The pass effect starts or stops
 * a particle effect and deactivates it later. VFXSequence steps through a serialized list of
 * objects on timed intervals.
 */
using ZalteNia;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace ZalteNia
{
	public class UserCardFromDeckToHandAnimationDestination : UserSceneObject
	{
		#region STATICS
		/// <summary>
		/// One entry per owner; a later Awake for the same owner overwrites the earlier one.
		/// </summary>
		private static Dictionary<UserObject.Owner, UserCardFromDeckToHandAnimationDestination> _dictionary = new Dictionary<UserObject.Owner, UserCardFromDeckToHandAnimationDestination>();
		public static UserCardFromDeckToHandAnimationDestination Get (UserObject.Owner player_)
		{
			if (!_dictionary.ContainsKey (player_))
			{
				RWDebug.LogError ("CardFromDeckToHandAnimationDestination.Get: " + player_ + " doesn't exist in the dictionary");
				return null;
			}
			return _dictionary[player_];
		}
		#endregion



		#region INIT
		protected override void Awake ()
		{
			base.Awake ();
			_dictionary[Player] = this;
		}
		#endregion
	}
	public class UserOnGameBoardAffiliation : UserSceneObject
	{
		[SerializeField] private MeshRenderer _mesh_disabled;
		[SerializeField] private MeshRenderer _mesh_enabled;
		[SerializeField] private GameObject effect_container;
		[SerializeField] private GameObject effect_Object;
		[SerializeField] private GameObject burst_effect_Object;
		[SerializeField] private Card.Affiliation _affiliation;
		private List<GameObject> _effectsInstances = new List<GameObject>();

		#region STATICS
		/// <summary>
		/// Two-level table, first by owner and then by affiliation, so each player's board holds
		/// one marker per affiliation. The inner table is created the first time an owner
		/// registers.
		/// </summary>
		private static Dictionary<UserObject.Owner, Dictionary<Card.Affiliation, UserOnGameBoardAffiliation>> _dictionary = new Dictionary<UserObject.Owner, Dictionary<Card.Affiliation, UserOnGameBoardAffiliation>>();
		#endregion


		#region INIT
		protected override void Awake ()
		{
			base.Awake ();
			
			if (!_dictionary.ContainsKey (Player))
			{
				_dictionary.Add (Player, new Dictionary<Card.Affiliation, UserOnGameBoardAffiliation>());
			}

			_dictionary[Player][_affiliation] = this;
		}

		public static UserOnGameBoardAffiliation Get (UserObject.Owner player_, Card.Affiliation affiliation_)
		{
			if (!_dictionary.ContainsKey (player_))
			{
				RWDebug.LogError ("UserOnGameBoardAffiliation.Get: " + player_ + " is not in the dictionary!");
				return null;
			}
			if (!_dictionary[player_].ContainsKey (affiliation_))
			{
				RWDebug.LogError ("UserOnGameBoardAffiliation.Get: " + affiliation_ + " is not in the dictionary!");
				return null;
			}

			return _dictionary[player_][affiliation_];
		}
		#endregion


		/// <summary>
		/// bOn_ swaps between the enabled and disabled meshes, and bIcon_ and bBurst_ each spawn a
		/// fresh effect after all previous effects are destroyed. bLane_ sets the glow on this
		/// owner's battlefield section for the same affiliation.
		/// </summary>
		public void SetAppearance (bool bOn_, bool bIcon_, bool bBurst_, bool bLane_)
		{
			RWUtils.SetEnabled (_mesh_enabled, bOn_, "1");
			RWUtils.SetEnabled (_mesh_disabled, !bOn_, "2");

			DestroyAllEffects ();
			if (bIcon_)
			{
				_effectsInstances.Add (RWUtils.Spawn (effect_Object, effect_container.transform));
			}
			if (bBurst_)
			{
				_effectsInstances.Add (RWUtils.Spawn (burst_effect_Object, effect_container.transform));
			}

			// The lane glow is left untouched while the opponent AI is simulating or on another
			// thread, and while the targeting arrow is enabled.
			if (!OpponentAI.InSimulatingModeOrOtherThread && !ChoosingTargetArrow.Enabled)
			{
				BattleFieldSection section = UserBattleFieldFunctions.GetSectionMB (OwnerTools.GetBattleField (Player), _affiliation);
				RWUtils.Do (section, new System.Action<BattleFieldSection>(delegate(BattleFieldSection x) {
					x.ShowGlow (bLane_);
				}));
			}
		}

		private void DestroyAllEffects ()
		{
			// Iterates over a copy because the callback removes items from _effectsInstances.
			// Entries already destroyed elsewhere are still removed from the list.
			List<GameObject> list = new List<GameObject> ();
			list.AddRange (_effectsInstances);
			list.ForEach (delegate(GameObject dObject_) {
				if (dObject_)
				{
					Destroy(dObject_);
				}
				_effectsInstances.Remove (dObject_);
			});
		}
	}
	public class UserPassEffectOnHand : UserSceneObject
	{
		[SerializeField] private GameObject _effect;

		#region STATICS
		private static Dictionary<UserObject.Owner, UserPassEffectOnHand> _dictionary = new Dictionary<UserObject.Owner, UserPassEffectOnHand>();
		#endregion


		#region INIT
		protected override void Awake ()
		{
			base.Awake ();
			_dictionary[Player] = this;
		}
		#endregion


		#region SHOW
		public static void Show (UserObject.Owner player_, bool bShow_)
		{
			if (!_dictionary.ContainsKey (player_))
			{
				RWDebug.LogError ("UserPassEffectOnHand.Show: key not exist in dictionary: " + player_);
				return;
			}

			_dictionary[player_].SetActive (bShow_);
		}
		
		private void SetActive (bool bActive_)
		{
			if (_effect == null)
			{
				RWDebug.LogError ("UserPassEffectOnHand.SetActive: _effect is null!");
				return;
			}
			
			// Emission is switched right away, and the active state follows below.
			RWUtils.Emit (_effect, bActive_);	

			if (bActive_)
			{
				_effect.SetActive (true);
			}
			else
			{
				// On hide, the object is deactivated only through a GameManager timer with
				// argument 3, after emission has already been stopped.
				GameManager.GMSetTimer (()=> {_effect.SetActive (false);}, 3);
			}
		}
		#endregion
	}
}

public class VFXSequence : MonoBehaviour
{
	/// <summary>
	/// Step i hides object i, shows object i+1 and waits interval i, so N objects use at most N-1
	/// intervals. An interval without a following object is skipped with no wait. For example, with
	/// 3 objects and intervals {0.5, 1}: 0 to 1 then wait 0.5, 1 to 2 then wait 1, then onFinish.
	/// </summary>
	[SerializeField] private List<GameObject> _objects = new List<GameObject> ();
	[SerializeField] private List<float> _intervals = new List<float> ();

	#region SHOW
	public void Execute (Action onFinish_)
	{
		// Unity cannot start a coroutine on an inactive or disabled component. In that case
		// nothing runs, and onFinish_ is never called.
		if (isActiveAndEnabled)
		{
			StartCoroutine (ExecuteCoroutine (onFinish_));
		}
	}
	#endregion


	#region EXECUTE
	private System.Collections.IEnumerator ExecuteCoroutine (Action onFinish_)
	{
		for (int i = 0; i < _intervals.Count; i++)
		{
			if (_objects.Count > i+1)
			{
				_objects[i].SetActive (false);
				_objects[i+1].SetActive (true);
				yield return CoroutinesYieldsCollection.GetForDuration (_intervals[i]);
			}
		}

		if (onFinish_ != null)
		{
			onFinish_ ();
		}
	}
	#endregion
}
