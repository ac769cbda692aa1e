/*
 * Finds the deck builder's effect prefabs by type. GetVFX maps the type to an asset name, tries
 * the GlobalVfx bundle and then vfx_1, and caches a found prefab under its type. Misses are logged
 * and not cached, so every later call searches both bundles again. ClearEffectsReferences replaces
 * the cache with an empty one, so the next call for any type loads again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// The deck builder's visual effects, loaded from the effects bundles by name and cached until
    /// ClearEffectsReferences. Sibling of ZalteNia.GameVFXStorageManager.
    /// </summary>
    public static class DeckBuilderVFXStorageManager
    {
        public enum EffectType
        {
            ChosenCardAddedToListAfterCreation,
            ChosenCardAddedToListWhenAlreadyInTheList,
            ChosenCardRemovedFromList,
            CardCrafted,
            CardSalvaged,
        }

        /// <summary>
        /// Holds only prefabs that were found. An entry whose object was destroyed compares equal
        /// to null and is reloaded.
        /// </summary>
        static Dictionary<EffectType, GameObject> _loadedEffects = new Dictionary<EffectType, GameObject>();

        /// <summary>
        /// The effect's prefab, or null (logged) when neither effects bundle has it.
        /// </summary>
        public static GameObject GetVFX(EffectType type_)
        {
            GameObject vfx_;
            if (_loadedEffects.TryGetValue(type_, out vfx_) && vfx_ != null)
            {
                return vfx_;
            }

            string name_ = GetAssetName(type_);
            vfx_ = LoadEffectAsset(RWAssetBundle.Type.GlobalVfx, name_);
            // vfx_1 is searched only when GlobalVfx is not loaded or lacks the asset.
            if (vfx_ == null)
            {
                vfx_ = LoadEffectAsset(RWAssetBundle.Type.vfx_1, name_);
            }

            if (vfx_ == null)
            {
                RWDebug.LogError("DeckBuilderVFXStorageManager.GetVFX: no effect found for type " + type_ + "!");
            }
            else
            {
                _loadedEffects[type_] = vfx_;
            }
            return vfx_;
        }

        public static void ClearEffectsReferences()
        {
            // A new dictionary replaces the old one; the prefabs themselves are not destroyed
            // here.
            _loadedEffects = new Dictionary<EffectType, GameObject>();
        }

        static string GetAssetName(EffectType type_)
        {
            switch (type_)
            {
                case EffectType.ChosenCardAddedToListAfterCreation: return "vfx_ChosenCardAddedToList";
                case EffectType.ChosenCardAddedToListWhenAlreadyInTheList: return "vfx_ChosenCardAddedToListAgain";
                case EffectType.ChosenCardRemovedFromList: return "vfx_ChosenCardRemovedFromList";
                case EffectType.CardCrafted: return "vfx_CardCrafted";
                case EffectType.CardSalvaged: return "vfx_CardSalvaged";
            }
            // A type with no case falls back to its enum name as the asset name.
            return type_.ToString();
        }

        static GameObject LoadEffectAsset(RWAssetBundle.Type bundleType_, string name_)
        {
            AssetBundle bundle_ = RWAssetBundlesManager.GetAssetBundle(bundleType_);
            if (bundle_ == null)
            {
                // A bundle that is not loaded counts as a miss, so GetVFX goes on to the next
                // bundle.
                return null;
            }
            return bundle_.RWLoadAsset<GameObject>(name_);
        }
    }
}
