/*
 * Exposes the small monster avatar atlas statically through the instance recorded in Awake, which
 * must run before any lookup.
 */
using UnityEngine;

public class StorageMonstersSmall : MonoBehaviour
{
    public UIAtlas avatars_monsters_atlas_small;

    public static StorageMonstersSmall Instance;
    void Awake()
    {
        Instance = this;
    }

    public static UIAtlas GetAvatarsAtlas()
    {
        return Instance.avatars_monsters_atlas_small;
    }

    void OnDestroy()
    {
    }
}
