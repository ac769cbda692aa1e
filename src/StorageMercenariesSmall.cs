/*
 * Exposes the small mercenary avatar atlas statically through the instance recorded in Awake,
 * which must run before any lookup.
 */
using UnityEngine;

public class StorageMercenariesSmall : MonoBehaviour
{
    public UIAtlas avatars_mercenaries_atlas_small;

    public static StorageMercenariesSmall Instance;
    void Awake()
    {
        Instance = this;
    }

    public static UIAtlas GetAvatarsAtlas()
    {
        return Instance.avatars_mercenaries_atlas_small;
    }

    void OnDestroy()
    {
    }
}
