/*
 * Exposes in-game card and match-history prefabs through a static Instance that each component
 * sets in its Awake.
 */
using UnityEngine;

public class StorageGame : MonoBehaviour {
	public GameObject prefab_gameCard;
	public GameObject prefab_abilityEffectHistoryTicket;
	public GameObject prefab_matchHistoryPiece;
	public GameObject prefab_matchHistoryInfluencePresentorCard;
	public static StorageGame Instance;
	void Awake()
	{
		Instance = this;
	}
}
