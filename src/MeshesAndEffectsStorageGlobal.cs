/*
 * Holds the shared card-back mesh, card atlas material and one ribbon-shadow sprite per card
 * rarity, all assigned in the Unity inspector. Awake copies the five rarity sprites into a lookup
 * map so other code can fetch a shadow by rarity.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeshesAndEffectsStorageGlobal : MonoBehaviour
{		
	public Mesh Card_Back;

	[SerializeField] private Sprite Card_RibbonShadow_Basic;
	[SerializeField] private Sprite Card_RibbonShadow_Mythical;
	[SerializeField] private Sprite Card_RibbonShadow_Rare;
	[SerializeField] private Sprite Card_RibbonShadow_Unique;
	[SerializeField] private Sprite Card_RibbonShadow_Hero;
	public Sprite SpellRibbonShadow;

	public Material CardsAtlas;

	/// <summary>
	/// Filled by InitiateMeshes. It holds only the five rarities assigned there, so
	/// SpellRibbonShadow is read directly from its field and never through this map.
	/// </summary>
	Dictionary<Card.Rarity, Sprite> ribbonShadows = new Dictionary<Card.Rarity, Sprite> ();

	void Awake ()
	{
		InitiateMeshes ();
	}

	/// <summary>
	/// Assigning by indexer overwrites existing keys, so calling this again after Awake refreshes
	/// the map rather than throwing on duplicates.
	/// </summary>
	public void InitiateMeshes ()
	{
		ribbonShadows [Card.Rarity.Basic] = Card_RibbonShadow_Basic ;
		ribbonShadows [Card.Rarity.Mythical] = Card_RibbonShadow_Mythical ;
		ribbonShadows [Card.Rarity.Rare] = Card_RibbonShadow_Rare ;
		ribbonShadows [Card.Rarity.Unique] = Card_RibbonShadow_Unique ;
		ribbonShadows [Card.Rarity.Hero] = Card_RibbonShadow_Hero ;
	}

	/// <summary>
	/// Returns null for any rarity not among the five keys.
	/// </summary>
	public Sprite GetRibbonShadow(Card.Rarity rarity_)
	{
		Sprite result = null;

		if (ribbonShadows.ContainsKey (rarity_)) {
			result = ribbonShadows [rarity_];
		}

		return result;
	}
}
