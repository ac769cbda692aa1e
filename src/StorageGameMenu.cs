/*
 * Exposes the multiplayer deck prefab through a static Instance set in Awake.
 */
using UnityEngine;

public class StorageGameMenu : MonoBehaviour {
	public GameObject prefab_multiPlayer_deck;

	public static StorageGameMenu Instance;
	void Awake()
	{
		Instance = this;
	}
}
