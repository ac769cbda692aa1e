/*
 * Static singleton that drives four rarity effect objects for fusion, one each for Basic, Rare,
 * Unique and Mythical. SetEmittng turns emission on for the matching rarity's effect and off for
 * the others. SetEffectsActive first stops all emission, then activates or deactivates every
 * effect object. Both log an error and do nothing if no instance has run Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class FusionRaritiesIndicators : MonoBehaviour
{
	[SerializeField]
	private GameObject _basicEffect;
	[SerializeField]
	private GameObject _rareEffect;
	[SerializeField]
	private GameObject _uniqueEffect;
	[SerializeField]
	private GameObject _mythicalEffect;

	/// <summary>
	/// Filled in Awake from the serialized fields, so it always holds exactly the four rarities.
	/// </summary>
	private Dictionary<Card.Rarity, GameObject> _effects = new Dictionary<Card.Rarity, GameObject> ();

	private static FusionRaritiesIndicators instance;

	void Awake ()
	{
		instance = this;

		_effects [Card.Rarity.Mythical] = _mythicalEffect;
		_effects [Card.Rarity.Unique] = _uniqueEffect;
		_effects [Card.Rarity.Rare] = _rareEffect;
		_effects [Card.Rarity.Basic] = _basicEffect;
	}

	public static void SetEmittng (Card.Rarity rarity_)
	{
		if (instance == null) {
			RWDebug.LogError ("FusionRaritiesIndicators.SetEmittng: instance is null!");
			return;
		}

		instance.SetEmittingInternal (rarity_);
	}

	public static void SetEffectsActive (bool bActive_)
	{
		if (instance == null) {
			RWDebug.LogError ("FusionRaritiesIndicators.SetEffectsActive: instance is null!");
			return;
		}

		instance.SetEffectsActiveInternal (bActive_);
	}

	private void SetEmittingInternal (Card.Rarity rarity_)
	{
		foreach (var item in _effects) {
			// Only the entry whose key equals the requested rarity emits. Passing None, or any
			// rarity without an entry, turns every effect off.
			RWUtils.Emit (item.Value, item.Key == rarity_);
		}
	}

	private void SetEffectsActiveInternal (bool bActive_)
	{
		// Emission is stopped before the objects are toggled, so reactivated effects don't resume
		// their old emission.
		SetEmittingInternal (Card.Rarity.None);

		foreach (var item in _effects) {
			RWUtils.SetActiveSafe (item.Value, bActive_);
		}
	}
}
