/*
 * Exposes the small nature avatar atlas statically through the instance recorded in Awake, which
 * must run before any lookup.
 */
using UnityEngine;

public class StorageNatureSmall : MonoBehaviour
{
    public UIAtlas avatars_nature_atlas_small;

    public static StorageNatureSmall Instance;
    void Awake()
    {
        Instance = this;
    }

    public static UIAtlas GetAvatarsAtlas()
    {
        return Instance.avatars_nature_atlas_small;
    }

    void OnDestroy()
    {
    }
}
