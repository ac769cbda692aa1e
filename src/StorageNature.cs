/*
 * Holds the nature avatar atlases and hands them out statically through the instance recorded in
 * Awake. The last instance to awaken wins, and a lookup before any Awake dereferences a null
 * Instance.
 */
using UnityEngine;

public class StorageNature : MonoBehaviour
{
    public UIAtlas avatars_nature_units_atlas;
    public UIAtlas avatars_nature_spells_atlas;
    public UIAtlas avatars_nature_heroes_atlas;

    public static StorageNature Instance;
    void Awake()
    {
        Instance = this;
    }

    public static UIAtlas GetAvatarsAtlas(Card.Affiliation affiliation_)
    {
        UIAtlas atlas_ = null;

        // The three unit affiliations share one atlas; an affiliation outside the listed cases
        // returns null.
        switch (affiliation_)
        {
            case Card.Affiliation.Intelligence:
            case Card.Affiliation.Agility:
            case Card.Affiliation.Strength:
                atlas_ = Instance.avatars_nature_units_atlas;
                break;

            case Card.Affiliation.Spell:
                atlas_ = Instance.avatars_nature_spells_atlas;
                break;

            case Card.Affiliation.Hero:
                atlas_ = Instance.avatars_nature_heroes_atlas;
                break;
        }

        return atlas_;
    }
    void OnDestroy()
    {
    }
}
