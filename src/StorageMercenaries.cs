/*
 * Holds the mercenary avatar atlases and hands them out statically through the instance recorded
 * in Awake. If several instances awaken, the last one wins, and a lookup before any Awake
 * dereferences a null Instance.
 */
using UnityEngine;

public class StorageMercenaries : MonoBehaviour
{
    public UIAtlas avatars_mercenaries_units_atlas;
    public UIAtlas avatars_mercenaries_spells_atlas;

    public static StorageMercenaries Instance;
    void Awake()
    {
        Instance = this;
    }

    public static UIAtlas GetAvatarsAtlas(Card.Affiliation affiliation_)
    {
        UIAtlas atlas_ = null;

        switch (affiliation_)
        {
            case Card.Affiliation.Intelligence:
            case Card.Affiliation.Agility:
            case Card.Affiliation.Strength:
                atlas_ = Instance.avatars_mercenaries_units_atlas;
                break;

            case Card.Affiliation.Spell:
                atlas_ = Instance.avatars_mercenaries_spells_atlas;
                break;

            // Heroes, and any affiliation not listed, get a null atlas.
            case Card.Affiliation.Hero:
                break;
        }

        return atlas_;
    }
    void OnDestroy()
    {
    }
}
