using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The card effects shared by every scene (rarity, affiliation and power frames, the spell frame)
/// and the gray avatar material, loaded from the effects bundles by name and cached until
/// ClearEffectsReferences. Sibling of ZalteNia.GameVFXStorageManager.
/// </summary>
public static class GlobalVFXStorageManager
{
    public enum EffectType
    {
        CardRarityBasic,
        CardRarityRare,
        CardRarityUnique,
        CardRarityMythical,
        CardAffiliationIntelligence,
        CardAffiliationAgility,
        CardAffiliationStrength,
        CardPowerValueHuman,
        CardPowerValueNature,
        CardPowerValueMonster,
        CardPowerValueMerceneries,
        CardSpellCardFrameEffect,
    }

    const string AVATAR_GRAY_MATERIAL_NAME = "AvatarSpriteRenderer_Gray";

    static Dictionary<EffectType, GameObject> _loadedEffects = new Dictionary<EffectType, GameObject>();
    static Material _avatarGrayMaterial;

    /// <summary>
    /// The effect's prefab ("vfx_" and its type name), or null (logged) when neither effects
    /// bundle has it.
    /// </summary>
    public static GameObject GetVFX(EffectType type_)
    {
        GameObject vfx_;
        if (_loadedEffects.TryGetValue(type_, out vfx_) && vfx_ != null)
        {
            return vfx_;
        }

        string name_ = "vfx_" + type_;
        vfx_ = LoadAsset<GameObject>(RWAssetBundle.Type.GlobalVfx, name_) ?? LoadAsset<GameObject>(RWAssetBundle.Type.vfx_1, name_);

        if (vfx_ == null)
        {
            RWDebug.LogError("GlobalVFXStorageManager.GetVFX: no effect found for type " + type_ + "!");
        }
        else
        {
            _loadedEffects[type_] = vfx_;
        }
        return vfx_;
    }

    /// <summary>
    /// The material that shows a card's avatar in gray (cards the player cannot use).
    /// </summary>
    public static Material GetAvatarSpriteRendererMaterialGray()
    {
        if (_avatarGrayMaterial == null)
        {
            _avatarGrayMaterial = LoadAsset<Material>(RWAssetBundle.Type.GlobalVfx, AVATAR_GRAY_MATERIAL_NAME)
                ?? LoadAsset<Material>(RWAssetBundle.Type.GlobalShaders, AVATAR_GRAY_MATERIAL_NAME);
        }
        return _avatarGrayMaterial;
    }

    public static void ClearEffectsReferences()
    {
        _loadedEffects = new Dictionary<EffectType, GameObject>();
        _avatarGrayMaterial = null;
    }

    static T LoadAsset<T>(RWAssetBundle.Type bundleType_, string name_) where T : Object
    {
        AssetBundle bundle_ = RWAssetBundlesManager.GetAssetBundle(bundleType_);
        if (bundle_ == null)
        {
            return null;
        }
        return bundle_.RWLoadAsset<T>(name_);
    }
}
