using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The effects of the salvage-all screen: one effect per card rarity (index 1 Basic, 2 Rare,
/// 3 Unique, 4 Mythical; index 0 unused), played again for each card salvaged. Static access goes
/// to the instance that woke last; without one nothing plays.
/// </summary>
public class SalvageAllVFXScript : MonoBehaviour
{
    [SerializeField] private List<GameObject> _cardVFX = new List<GameObject>();
    [SerializeField] private float _destroyAfter = 3f;

    private static SalvageAllVFXScript instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Plays a copy of the effect at index_, at the effect's place, removed after a while.
    /// </summary>
    public static void ActivateCardVFX(int index_)
    {
        if (RWUtils.IsNull(instance, "SalvageAllVFXScript.ActivateCardVFX"))
        {
            return;
        }

        if (index_ < 0 || index_ >= instance._cardVFX.Count || instance._cardVFX[index_] == null)
        {
            RWDebug.LogError("SalvageAllVFXScript.ActivateCardVFX: no effect at index " + index_);
            return;
        }

        GameObject effect_ = instance._cardVFX[index_];
        GameObject copy_ = RWUtils.Spawn(effect_, effect_.transform.parent, instance._destroyAfter, effect_.GetLayer());
        if (copy_ == null)
        {
            return;
        }

        copy_.transform.localPosition = effect_.transform.localPosition;
        copy_.SetActive(true);
    }
}
