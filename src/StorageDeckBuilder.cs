/*
 * Exposes deck-builder prefabs through a static Instance that each component sets in its Awake.
 */
using UnityEngine;

public class StorageDeckBuilder :MonoBehaviour {
	public GameObject prefab_deckBuilderCard;
	public GameObject prefab_deckBuilder_cardInDeck;
	public GameObject prefab_deckBuilder_cardToTransmute;
	public GameObject prefab_deckBuilder_deck;
	public GameObject prefab_earnedCard;
	
	/// <summary>
	/// The most recently awakened component wins, and the field is never cleared on destroy.
	/// </summary>
	public static StorageDeckBuilder Instance;
	void Awake()
	{
		Instance = this;
	}
}
