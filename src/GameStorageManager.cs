/*
 * Scene-held asset store reached through the static Instance set in Awake. It exposes one prefab
 * through a null-checked static getter, plus match history sprites in pairs, one ally and one
 * opponent sprite per zone (empty, battlefield, deck, hand, graveyard).
 */
using UnityEngine;

public class GameStorageManager : MonoBehaviour
{
    public static GameStorageManager Instance { get; private set; }

    [SerializeField]
    private GameObject _gameEnlargedCardExtraInfoPrefab;
    public static GameObject GetGameEnlargedCardExtraInfoPrefab()
    {
        // Returns null when called before any instance has awoken.
        if (RWUtils.IsNull(Instance, "18 instance"))
            return null;
        return Instance._gameEnlargedCardExtraInfoPrefab;
    }

    public Sprite MatchHistory_Empty_Ally;
    public Sprite MatchHistory_Empty_Opponent;

    public Sprite MatchHistory_Battlefield_Ally;
    public Sprite MatchHistory_Battlefield_Opponent;

    public Sprite MatchHistory_Deck_Ally;
    public Sprite MatchHistory_Deck_Opponent;

    public Sprite MatchHistory_Hand_Ally;
    public Sprite MatchHistory_Hand_Opponent;

    public Sprite MatchHistory_Graveyard_Ally;
    public Sprite MatchHistory_Graveyard_Opponent;
    private void Awake()
    {
        Instance = this;
    }
}
