/*
 * Resolves a VisualEffectsManager.VisualEffectType to a GameObject effect prefab and keeps it in a
 * static dictionary so each type is loaded from asset bundles once. GetVFX is the entry point. It
 * first checks the cache through FindLoadedEffectForEffectType. On a miss, a large switch maps the
 * type to one asset name, and many types pick a mobile or PC name through RWUtils.IsMobile. It
 * then calls LoadEffectAsset, which tries the GlobalVfx bundle and then the vfx_1 bundle, each
 * through GetEffectAssetBundle. Only non-null results are cached, and ClearEffectsReferences drops
 * the whole cache so that later calls load again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public static class GameVFXStorageManager
    {
        /// <summary>
        /// Cache shared by every caller of this static class. It lasts until ClearEffectsReferences
        /// swaps in a new empty dictionary. Keys are effect types, not asset names, so two types
        /// that request the same name get separate entries and separate loads. Only GetVFX writes
        /// to it, and it writes only after a null check, so a stored value is never null at the
        /// time it is stored.
        /// </summary>
        private static Dictionary<VisualEffectsManager.VisualEffectType, GameObject> _loadedEffects = new Dictionary<VisualEffectsManager.VisualEffectType, GameObject>();

        /// <summary>
        /// Returns the cached prefab for the type, or null on a miss. The value is a
        /// UnityEngine.Object, so the == null test in GetVFX also treats a cached prefab that Unity
        /// has since destroyed as missing. In that case GetVFX loads the asset again and overwrites
        /// the stale entry.
        /// </summary>
        private static GameObject FindLoadedEffectForEffectType(VisualEffectsManager.VisualEffectType effect_)
        {
            // ContainsKey guards the indexer because the indexer alone throws KeyNotFoundException
            // on a missing key. The guard is what turns a miss into a null result, at the cost of
            // a second hash lookup on a hit.
            return _loadedEffects.ContainsKey(effect_)
                ? _loadedEffects[effect_]
                : null;
        }

        /// <summary>
        /// Searches two bundles in a fixed order and returns the first non-null result, or null
        /// when neither yields the name. If a name exists in both bundles, the copy from GlobalVfx
        /// wins and vfx_1 is never queried for it. Swapping the two calls would change which copy
        /// every such name resolves to.
        /// </summary>
        private static GameObject LoadEffectAsset(string name_)
        {
            // The GlobalVfx bundle is tried first for every name the switch produces, including
            // the platform-specific ones.
            GameObject effect = GetEffectAssetBundle(RWAssetBundle.Type.GlobalVfx, name_);
            // Unity's overloaded == counts a destroyed object as null too, so the fallback runs in
            // that case as well as on a plain miss or an absent bundle.
            if (effect == null)
            {
                // This is the second and last place searched. Its result goes back to GetVFX
                // unchanged, so a null here means neither bundle produced the name.
                effect = GetEffectAssetBundle(RWAssetBundle.Type.vfx_1, name_);
            }

            // The result is not cached at this level. Caching by effect type happens only in
            // GetVFX, so calling LoadEffectAsset directly with the same name would load again each
            // time.
            return effect;
        }

        /// <summary>
        /// Fetches one bundle by its type and loads the named GameObject from it. An absent bundle
        /// is reported as null instead of being dereferenced, so LoadEffectAsset can move on to the
        /// next bundle type rather than failing.
        /// </summary>
        private static GameObject GetEffectAssetBundle(RWAssetBundle.Type type_, string name_)
        {
            // The bundle is requested from RWAssetBundlesManager on every call. Nothing here holds
            // the bundle reference between loads, so a bundle that becomes available later is
            // picked up on the next miss.
            AssetBundle bundleGlobalVFX = RWAssetBundlesManager.GetAssetBundle(type_);
            // When RWUtils.IsNull judges the bundle absent, no load is attempted and null returns
            // to the caller. This is how a missing GlobalVfx bundle leads directly to the vfx_1
            // attempt.
            if (RWUtils.IsNull(bundleGlobalVFX))
            {
                return null;
            }
            
            GameObject tmp;
            // The name arrives unchanged from the switch in GetVFX. No platform suffix is added
            // here, so the mobile or PC choice is made only by the switch.
            tmp = bundleGlobalVFX.RWLoadAsset<GameObject>(name_);
            return tmp;
        }

        /// <summary>
        /// Returns the prefab for an effect type, or null when the type has no case in the switch
        /// or neither bundle holds the chosen name. For example, take DustMonsters on a mobile
        /// device. The cache misses, the switch picks vfx_card_dropDust_A_Mobile, and
        /// LoadEffectAsset tries GlobalVfx, then vfx_1. A non-null result is stored under
        /// DustMonsters, and the next call returns it at the cache check without evaluating
        /// RWUtils.IsMobile again.
        /// </summary>
        public static GameObject GetVFX(VisualEffectsManager.VisualEffectType effectType_)
        {
            // The cache check comes before the switch, so the platform test and the bundle loads
            // run at most once per type. That holds while the prefab stays alive and the cache is
            // not cleared.
            GameObject vfx = FindLoadedEffectForEffectType(effectType_);
            // A hit returns early and skips the switch, the error log and the cache write below.
            if (vfx != null) return vfx;

            #region ZalteNia Assets

            // Maps each handled type to exactly one asset name. A type without a case leaves vfx
            // null, which reaches the error log below. Every case calls LoadEffectAsset once and
            // then breaks, so one call never loads more than one asset.
            switch (effectType_)
            {
                // Battle System
                case VisualEffectsManager.VisualEffectType.CardBurning:
                    // This name is the same on every platform, so there is no RWUtils.IsMobile
                    // branch and a mobile device receives the same asset as a PC.
                    vfx = LoadEffectAsset("vfx_card_burning_darjo");
                    break;
                // The platform test picks only which name is requested. The result is cached under
                // DustMonsters alone, so whichever variant loads first is returned from then on,
                // even if RWUtils.IsMobile would later answer differently, until
                // ClearEffectsReferences runs.
                case VisualEffectsManager.VisualEffectType.DustMonsters:
                    // The two names differ by more than a suffix (dropDust_A_Mobile against
                    // dropDustMonster). The mobile asset cannot be derived by appending _Mobile to
                    // the PC name, so each string has to be kept in step with its own asset.
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_card_dropDust_A_Mobile")
                        : LoadEffectAsset("vfx_card_dropDustMonster");
                    break;
                // The Nature, Humans and Mercenaries dust types each load one plain name with no
                // platform branch, unlike DustMonsters above. Each one still has its own cache
                // entry.
                case VisualEffectsManager.VisualEffectType.DustNature:
                    vfx = LoadEffectAsset("vfx_card_dropDustNature");
                    break;
                case VisualEffectsManager.VisualEffectType.DustHumans:
                    vfx = LoadEffectAsset("vfx_card_dropDustHuman");
                    break;
                case VisualEffectsManager.VisualEffectType.DustMercenaries:
                    vfx = LoadEffectAsset("vfx_card_dropDustMercenaries");
                    break;
                // Here the PC name ends in _PC and the mobile one in _Mobile. In other cases the
                // PC name has no suffix and only the mobile name carries a platform tag. Both
                // spellings appear throughout the switch, so a new pair must use whatever the
                // bundle contains.
                case VisualEffectsManager.VisualEffectType.BattleFormationEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_cover_card_blue_battleformation_Mobile")
                        : LoadEffectAsset("vfx_cover_card_blue_battleformation_PC");
                    break;
                // This is a separate type from BattleFormationEffect, with its own cache entry and
                // its own pair of finishfast names. Loading one of the two never loads or caches
                // the other.
                case VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_cover_card_blue_battleformation_finishfast_Mobile")
                        : LoadEffectAsset("vfx_cover_card_blue_battleformation_finishfast_PC");
                    break;
                // Only the mobile name carries a suffix; the PC branch asks for the bare name
                // vfx_NoCardsLeft.
                case VisualEffectsManager.VisualEffectType.NoCardsLeftEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_NoCardsLeft_Mobile")
                        : LoadEffectAsset("vfx_NoCardsLeft");
                    break;
                case VisualEffectsManager.VisualEffectType.CardSmashEffect:
                    vfx = LoadEffectAsset("vfx_CardSmash");
                    break;
                // Ability_BattleMarch and CampaignWarmarchEffect below load different names. Each
                // has no platform branch, so both platforms share the same asset for each type.
                case VisualEffectsManager.VisualEffectType.Ability_BattleMarch:
                    vfx = LoadEffectAsset("vfx_Battlemarch");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect:
                    vfx = LoadEffectAsset("vfx_Warmarch");
                    break;
                // The four Secondary rising types and the four plain rising types below differ
                // only in the faction word ending the name. The cache is keyed by type, so all
                // eight can be cached at the same time without colliding.
                case VisualEffectsManager.VisualEffectType.UnitRisingFrombattlefieldSecondaryEffect_Monsters:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleFieldSecondary_Monsters");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitRisingFrombattlefieldSecondaryEffect_Nature:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleFieldSecondary_Nature");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitRisingFrombattlefieldSecondaryEffect_Humans:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleFieldSecondary_Humans");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitRisingFrombattlefieldSecondaryEffect_Mercenaries:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleFieldSecondary_Mercenaries");
                    break;
                // The plain rising names keep the capitalised BattleField spelling of the
                // Secondary names but drop the Secondary word. Renaming the enum members does not
                // affect them, because only these strings reach the bundle.
                case VisualEffectsManager.VisualEffectType.UnitRisingFromBattleField_Monsters:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleField_Monsters");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitRisingFromBattleField_Nature:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleField_Nature");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitRisingFromBattleField_Humans:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleField_Humans");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitRisingFromBattleField_Mercenaries:
                    vfx = LoadEffectAsset("vfx_CardRisingFromBattleField_Mercenaries");
                    break;
                // The four faction activation types load V4 names, while the four Mythical types
                // that follow load V3 MythicalSpecialDrop names. Faction and rarity are chosen by
                // enum member alone; no other input is consulted.
                case VisualEffectsManager.VisualEffectType.UnitActivated_Monsters:
                    vfx = LoadEffectAsset("UnitActivateV4_Monsters");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitActivated_Nature:
                    vfx = LoadEffectAsset("UnitActivateV4_Nature");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitActivated_Humans:
                    vfx = LoadEffectAsset("UnitActivateV4_Humans");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitActivated_Mercenaries:
                    vfx = LoadEffectAsset("UnitActivateV4_Mercenaries");
                    break;
                // The Mythical activation entries are cached separately from the ordinary faction
                // entries above, so a unit type can have both its V4 and its V3 asset loaded at
                // once.
                case VisualEffectsManager.VisualEffectType.UnitActivatedMythical_Monsters:
                    vfx = LoadEffectAsset("UnitActivateV3_MythicalSpecialDrop_Monsters");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitActivatedMythical_Nature:
                    vfx = LoadEffectAsset("UnitActivateV3_MythicalSpecialDrop_Nature");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitActivatedMythical_Humans:
                    vfx = LoadEffectAsset("UnitActivateV3_MythicalSpecialDrop_Humans");
                    break;
                case VisualEffectsManager.VisualEffectType.UnitActivatedMythical_Mercenaries:
                    vfx = LoadEffectAsset("UnitActivateV3_MythicalSpecialDrop_Mercenaries");
                    break;
                    
                // Some names, like this one, lack the vfx_ prefix that most cases use; the switch
                // forwards every string exactly as written.
                case VisualEffectsManager.VisualEffectType.SpellActivatedInShowBeforeGo:
                    vfx = LoadEffectAsset("ShowBeforeGoCardIn");
                    break;
                // SpellActivatedAfterDrag and HeroActivated, the next case, both request
                // vfx_SpellActive.
                case VisualEffectsManager.VisualEffectType.SpellActivatedAfterDrag:
                    vfx = LoadEffectAsset("vfx_SpellActive");
                    break;
                // Because the cache key is the effect type, the vfx_SpellActive load runs once for
                // SpellActivatedAfterDrag and once more for HeroActivated. The second call for
                // either type is then a cache hit.
                case VisualEffectsManager.VisualEffectType.HeroActivated:
                    vfx = LoadEffectAsset("vfx_SpellActive");
                    break;
                case VisualEffectsManager.VisualEffectType.Ability_CoveringFire:
                    // A platform pair with the unsuffixed name on PC. Like every such pair, the
                    // choice is fixed for this type once it has been cached.
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Covering_fire_Mobile")
                        : LoadEffectAsset("vfx_Covering_fire");
                    break;
                // Banishment has no platform branch, so both platforms load vfx_Banishment.
                case VisualEffectsManager.VisualEffectType.Banishment:
                    vfx = LoadEffectAsset("vfx_Banishment");
                    break;
                case VisualEffectsManager.VisualEffectType.Coercion:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Coercion_Mobile")
                        : LoadEffectAsset("vfx_Coercion");
                    break;
                // CycleofDeath follows the same pattern as Coercion above: the mobile name is the
                // PC name plus _Mobile.
                case VisualEffectsManager.VisualEffectType.CycleofDeath:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_CycleofDeath_Mobile")
                        : LoadEffectAsset("vfx_CycleofDeath");
                    break;
                case VisualEffectsManager.VisualEffectType.FarSight:
                    vfx = LoadEffectAsset("vfx_Far_Sight");
                    break;
                // The three ManaLeech stages (Launch, CardGlow, Return) are three separate types,
                // each with its own mobile and PC pair. On one device all three resolve to the
                // same platform family on their first loads, because RWUtils.IsMobile is read
                // separately in each case.
                case VisualEffectsManager.VisualEffectType.ManaLeechLaunch:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ManaLeech_heroframe_A_Going_Mobile")
                        : LoadEffectAsset("vfx_ManaLeech_heroframe_A_Going_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.ManaLeechCardGlow:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ManaLeech_heroframe_A_CardStackGlow_Mobile")
                        : LoadEffectAsset("vfx_ManaLeech_heroframe_A_CardStackGlow_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.ManaLeechReturn:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ManaLeech_heroframe_A_Returning_Mobile")
                        : LoadEffectAsset("vfx_ManaLeech_heroframe_A_Returning_PC");
                    break;
                // NaturesCallingAfterFX and NaturesCallingTrigger each branch on platform and are
                // cached independently. Loading the trigger therefore does not preload the after
                // effect.
                case VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Nature_Calling_afterFX_Mobile")
                        : LoadEffectAsset("vfx_Nature_Calling_afterFX");
                    break;
                case VisualEffectsManager.VisualEffectType.NaturesCallingTrigger:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Nature_Calling_trigger_Mobile")
                        : LoadEffectAsset("vfx_Nature_Calling_trigger");
                    break;
                // The versioned suffix in names such as vfx_Oblivionv2 is part of the asset name
                // itself. Loading a newer revision means changing the string.
                case VisualEffectsManager.VisualEffectType.Oblivion:
                    vfx = LoadEffectAsset("vfx_Oblivionv2");
                    break;
                case VisualEffectsManager.VisualEffectType.Reincarnate:
                    vfx = LoadEffectAsset("vfx_Reincarnate");
                    break;
                // Reincarnate_hero is its own type with its own name, separate from Reincarnate
                // above, so the two never share a cache entry.
                case VisualEffectsManager.VisualEffectType.Reincarnate_hero:
                    vfx = LoadEffectAsset("vfx_Reincarnate_hero");
                    break;
                case VisualEffectsManager.VisualEffectType.Resurrection:
                    vfx = LoadEffectAsset("vfx_Resurrection");
                    break;
                // TouchofImmortalityspawn branches on platform, but TouchofImmortalitytrigger
                // below does not. The spawn and trigger effects differ in whether a mobile asset
                // exists for them.
                case VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_touch_of_immortality_spawn_Mobile")
                        : LoadEffectAsset("vfx_touch_of_immortality_spawn");
                    break;
                case VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger:
                    vfx = LoadEffectAsset("vfx_TouchofImmortalityTrigger2");
                    break;
                case VisualEffectsManager.VisualEffectType.Transcendence:
                    vfx = LoadEffectAsset("vfx_Transcendence");
                    break;
                case VisualEffectsManager.VisualEffectType.Tremor:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Tremor_Mobile")
                        : LoadEffectAsset("vfx_Tremor");
                    break;
                // The mobile and PC names here differ beyond the suffix: the mobile name adds an
                // extra word and the PC name carries v3. These are two unrelated asset names that
                // must each exist in a searched bundle.
                case VisualEffectsManager.VisualEffectType.Blizzard:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Blizzard_Nolan_Mobile")
                        : LoadEffectAsset("vfx_Blizzardv3");
                    break;
                // The Metamorphosis card and target types load names with different version tags
                // (v2 for the card, v3 for the target). Each type is loaded and cached on its own.
                case VisualEffectsManager.VisualEffectType.MetamorphosisCardEffect:
                    vfx = LoadEffectAsset("vfx_MetamorphosisCardv2");
                    break;
                case VisualEffectsManager.VisualEffectType.MetamorphosisTargetEffect:
                    vfx = LoadEffectAsset("vfx_MetamorphosisTargetv3");
                    break;
                case VisualEffectsManager.VisualEffectType.Ability_Dispel:
                    // This name starts with Vfx_ rather than vfx_. Like every other string, it is
                    // passed to the bundle unchanged.
                    vfx = LoadEffectAsset("Vfx_Dispel");
                    break;
                case VisualEffectsManager.VisualEffectType.DominationHero:
                    vfx = LoadEffectAsset("vfx_DominationHero");
                    break;
                // EnervationCard branches on platform, but EnervationTarget below uses one name
                // for both platforms. UnrelentingRiderCard and UnrelentingRiderTarget further down
                // follow the same split.
                case VisualEffectsManager.VisualEffectType.EnervationCard:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("Vfx_Enervation_Card_Mobile")
                        : LoadEffectAsset("Vfx_Enervation_Card");
                    break;
                case VisualEffectsManager.VisualEffectType.EnervationTarget:
                    vfx = LoadEffectAsset("Vfx_Enervation_Target");
                    break;
                case VisualEffectsManager.VisualEffectType.UnrelentingRiderCard:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("Vfx_UnrelentingRider_Card_Mobile")
                        : LoadEffectAsset("Vfx_UnrelentingRider_Card");
                    break;
                case VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget:
                    vfx = LoadEffectAsset("Vfx_UnrelentingRider_Target");
                    break;
                // The EvilEye name carries a V2 tag and has no platform branch.
                case VisualEffectsManager.VisualEffectType.Ability_EvilEye:
                    vfx = LoadEffectAsset("vfx_EvilEyeV2");
                    break;
                // The mobile name is not the PC name with a suffix: the casing and the extra word
                // differ, so vfx_firewall and its mobile counterpart are maintained as separate
                // strings.
                case VisualEffectsManager.VisualEffectType.Firewall:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Firewall_Nolan_Mobile")
                        : LoadEffectAsset("vfx_firewall");
                    break;
                // Immune and SuperImmuned, the next case, are separate types. Their names share
                // the _v2 tag, but only SuperImmuned uses the _PC suffix on its PC name.
                case VisualEffectsManager.VisualEffectType.Immune:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Immune_v2_Mobile")
                        : LoadEffectAsset("vfx_Immune_v2");
                    break;
                case VisualEffectsManager.VisualEffectType.SuperImmuned:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_SuperImmune_v2_Mobile")
                        : LoadEffectAsset("vfx_SuperImmune_v2_PC");
                    break;
                // ManaShield, MirrorImageEffect, MirrorToHand and the two NegationRitual types
                // below all use one name on both platforms.
                case VisualEffectsManager.VisualEffectType.ManaShield:
                    vfx = LoadEffectAsset("vfx_mana_shield");
                    break;
                case VisualEffectsManager.VisualEffectType.MirrorImageEffect:
                    vfx = LoadEffectAsset("vfx_Mirror_image");
                    break;
                case VisualEffectsManager.VisualEffectType.MirrorToHand:
                    vfx = LoadEffectAsset("vfx_MirrorToHand");
                    break;
                case VisualEffectsManager.VisualEffectType.NegationRitual:
                    vfx = LoadEffectAsset("vfx_negation_ritual");
                    break;
                case VisualEffectsManager.VisualEffectType.NegationRitualCardEffect:
                    vfx = LoadEffectAsset("vfx_negationritual_card");
                    break;
                case VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect:
                    vfx = LoadEffectAsset("vfx_overwhelmingForce");
                    break;
                // Paralysis uses the unsuffixed PC name pattern.
                case VisualEffectsManager.VisualEffectType.Paralysis:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_paralysis_Mobile")
                        : LoadEffectAsset("vfx_paralysis");
                    break;
                // SimulatiAppear has no platform branch, while SimulatiVanish below does. An
                // appear and vanish pair can therefore mix one shared asset with one
                // platform-specific asset.
                case VisualEffectsManager.VisualEffectType.SimulatiAppear:
                    vfx = LoadEffectAsset("vfx_simulati_appear");
                    break;
                case VisualEffectsManager.VisualEffectType.SimulatiVanish:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_simulati_vanish_Mobile")
                        : LoadEffectAsset("vfx_simulati_vanish");
                    break;
                // The campaign illusion pair follows the same appear and vanish split, except that
                // its vanish branch puts _PC on the PC name.
                case VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect:
                    vfx = LoadEffectAsset("vfx_campaign_illusion_appear");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_campaign_illusion_vanish_Mobile")
                        : LoadEffectAsset("vfx_campaign_illusion_vanish_PC");
                    break;
                // SymbiosisTarget branches on platform and SymbiosisTrigger does not. The
                // replicate target and trigger cases below use the same arrangement.
                case VisualEffectsManager.VisualEffectType.SymbiosisTarget:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_symbiosis_target_Mobile")
                        : LoadEffectAsset("vfx_symbiosis_target");
                    break;
                case VisualEffectsManager.VisualEffectType.SymbiosisTrigger:
                    vfx = LoadEffectAsset("vfx_symbiosis_trigger");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_replicate_target_Mobile")
                        : LoadEffectAsset("vfx_replicate_target");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignReplicateEffect:
                    vfx = LoadEffectAsset("vfx_replicate_trigger");
                    break;
                // Teleport branches on platform, with a _PC suffix on the PC name.
                case VisualEffectsManager.VisualEffectType.Teleport:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Teleport_Mobile")
                        : LoadEffectAsset("vfx_Teleport_PC");
                    break;
                // The mobile and PC Thunderstorm names differ by an extra word as well as by the
                // suffix, the same way as the Blizzard pair.
                case VisualEffectsManager.VisualEffectType.Thunderstorm:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ThunderStorm_Nolan_Mobile")
                        : LoadEffectAsset("vfx_ThunderStorm");
                    break;
                // The Typhus target name carries a v2 tag and starts with Vfx_.
                case VisualEffectsManager.VisualEffectType.Typhus_Target:
                    vfx = LoadEffectAsset("Vfx_Typhusv2");
                    break;
                // Weakness_Enemy and Weakness_Ally are separate types, each with its own mobile
                // and PC pair, so the enemy and ally visuals are loaded and cached independently.
                case VisualEffectsManager.VisualEffectType.Weakness_Enemy:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Weakness_Enemy_Mobile")
                        : LoadEffectAsset("vfx_Weakness_Enemy_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.Weakness_Ally:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Weakness_Ally_Mobile")
                        : LoadEffectAsset("vfx_Weakness_Ally_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.WaveofMight:
                    vfx = LoadEffectAsset("vfx_WaveofMight");
                    break;
                // The Rogue power bonus and power reduce types map to two distinct names with no
                // platform branch.
                case VisualEffectsManager.VisualEffectType.RoguePowerBonusEffect:
                    vfx = LoadEffectAsset("vfx_Rogue_PowerBonus");
                    break;
                case VisualEffectsManager.VisualEffectType.RoguePowerReduceEffect:
                    vfx = LoadEffectAsset("vfx_Rogue_PowerReduce");
                    break;
                case VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Disciple_of_Burarum_Mobile")
                        : LoadEffectAsset("vfx_Disciple_of_Burarum");
                    break;
                case VisualEffectsManager.VisualEffectType.Harpies:
                    vfx = LoadEffectAsset("vfx_HarpiesV3");
                    break;
                case VisualEffectsManager.VisualEffectType.Mortician:
                    vfx = LoadEffectAsset("vfx_Mortician");
                    break;
                // The Rhanger entrance branches on platform, while RhangertheArchonEffectOnCard
                // below uses one name everywhere.
                case VisualEffectsManager.VisualEffectType.RhangertheArchon:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_RhangerTheArchon_Entrance_Mobile")
                        : LoadEffectAsset("vfx_RhangerTheArchon_Entrance_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.RhangertheArchonEffectOnCard:
                    vfx = LoadEffectAsset("vfx_Rhanger_the_Archon_OnCard");
                    break;
                // The Nightcrawler card and hero types both branch on platform and are cached
                // under separate keys.
                case VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_nightcrawler_Mobile")
                        : LoadEffectAsset("vfx_nightcrawler");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignNightcrawlerHero:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_nightcrawlerhero_Mobile")
                        : LoadEffectAsset("vfx_nightcrawlerhero");
                    break;
                // ReaperEffect, ReaperCardEffect, CampaignReaperHeroEffect and
                // CampaignReaperEffect are four types with four mobile and PC pairs. Loading one
                // never loads the others.
                case VisualEffectsManager.VisualEffectType.ReaperEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheReaperEffect_Mobile")
                        : LoadEffectAsset("vfx_TheReaperEffect");
                    break;
                case VisualEffectsManager.VisualEffectType.ReaperCardEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ReaperCardEffect_Mobile")
                        : LoadEffectAsset("vfx_ReaperCardEffect");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignReaperHeroEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_CampaignReaperHeroEffect_Mobile")
                        : LoadEffectAsset("vfx_CampaignReaperHeroEffect");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignReaperEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_CampaignTheReaperEffect_Mobile")
                        : LoadEffectAsset("vfx_CampaignTheReaperEffect");
                    break;
                // CampaignTheButcherEffect and CampaignTheButcherPreEffect are distinct from the
                // plain Butcher type further down, which loads vfx_Butcher. All three keep
                // separate cache entries.
                case VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_CampaigntheButcher_Mobile")
                        : LoadEffectAsset("vfx_CampaigntheButcher");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_CampaigntheButcherPreEffect_Mobile")
                        : LoadEffectAsset("vfx_CampaigntheButcherPreEffect");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignCaptainBarnesEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_captainBarnes_Mobile")
                        : LoadEffectAsset("vfx_captainBarnes");
                    break;
                case VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Sianit_Nightkeeper_Mobile")
                        : LoadEffectAsset("vfx_Sianit_Nightkeeper");
                    break;
                // TaurenWarrior, CampaignYaggrasilEffect and TheCountess below load single names
                // with no platform branch.
                case VisualEffectsManager.VisualEffectType.TaurenWarrior:
                    vfx = LoadEffectAsset("vfx_TaurenWarrior");
                    break;
                case VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect:
                    vfx = LoadEffectAsset("vfx_CampaignYaggrasil");
                    break;
                case VisualEffectsManager.VisualEffectType.TheCountess:
                    vfx = LoadEffectAsset("vfx_CountessEntrance");
                    break;
                // The two Countess campaign types each have their own mobile and PC pair, with _PC
                // on the PC name.
                case VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheCountessCampaign_Mobile")
                        : LoadEffectAsset("vfx_TheCountessCampaign_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheCountessHeroCampaign_Mobile")
                        : LoadEffectAsset("vfx_TheCountessHeroCampaign_PC");
                    break;
                // AshenwalkerEffect and AshenwalkerAreaEffect, two cases below, are separate
                // platform pairs, with DruidEffect listed between them.
                case VisualEffectsManager.VisualEffectType.AshenwalkerEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ashenwalker_target_Mobile")
                        : LoadEffectAsset("vfx_ashenwalker_target");
                    break;
                case VisualEffectsManager.VisualEffectType.DruidEffect:
                    vfx = LoadEffectAsset("vfx_theDruid");
                    break;
                case VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ashenwalkerareaeffect_Mobile")
                        : LoadEffectAsset("vfx_ashenwalkerareaeffect");
                    break;
                case VisualEffectsManager.VisualEffectType.Assassin:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_assassin_Mobile")
                        : LoadEffectAsset("vfx_assassin");
                    break;
                case VisualEffectsManager.VisualEffectType.BloodShamanEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("Vfx_BloodShamanv2_Mobile")
                        : LoadEffectAsset("Vfx_BloodShamanv2");
                    break;
                case VisualEffectsManager.VisualEffectType.CaptainScourgeEffect:
                    vfx = LoadEffectAsset("vfx_captain_Scourge");
                    break;
                // The DarkRanger card and target types both load plain names, unlike the card and
                // target pairs above that branch on at least one side.
                case VisualEffectsManager.VisualEffectType.DarkRangerCard:
                    vfx = LoadEffectAsset("vfx_dark_ranger_card");
                    break;
                case VisualEffectsManager.VisualEffectType.DarkRangerTarget:
                    vfx = LoadEffectAsset("vfx_dark_ranger_target");
                    break;
                case VisualEffectsManager.VisualEffectType.DarkWandererEffect:
                    vfx = LoadEffectAsset("vfx_darkWanderer");
                    break;
                case VisualEffectsManager.VisualEffectType.DeadlyArcherEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_deadly_archer_target_Mobile")
                        : LoadEffectAsset("vfx_deadly_archer_target");
                    break;
                // DoppelgangerEffect loads vfx_doppelganger_target. DoppelgangerTarget, further
                // down, loads the differently spelled vfx_DoppelgangerTarget, so these are two
                // different assets under two keys.
                case VisualEffectsManager.VisualEffectType.DoppelgangerEffect:
                    vfx = LoadEffectAsset("vfx_doppelganger_target");
                    break;
                case VisualEffectsManager.VisualEffectType.DragonWarrior:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("Vfx_Dragon_Warrior_Mobile")
                        : LoadEffectAsset("Vfx_Dragon_Warrior");
                    break;
                case VisualEffectsManager.VisualEffectType.Dreaddon:
                    vfx = LoadEffectAsset("vfx_dreaddon");
                    break;
                case VisualEffectsManager.VisualEffectType.FrostmageEffect:
                    vfx = LoadEffectAsset("vfx_FrostMage");
                    break;
                // GalrinIronfist has no platform branch, while its card pack type below has one
                // with a _PC suffix.
                case VisualEffectsManager.VisualEffectType.GalrinIronfist:
                    vfx = LoadEffectAsset("vfx_GalrinIronfist");
                    break;
                case VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_GalrinIronfist_cardPack_Mobile")
                        : LoadEffectAsset("vfx_GalrinIronfist_cardPack_PC");
                    break;
                // Ganglionor and GanglionorReturnedCard load two distinct names without a platform
                // branch.
                case VisualEffectsManager.VisualEffectType.Ganglionor:
                    vfx = LoadEffectAsset("vfx_Ganglionor_v2");
                    break;
                case VisualEffectsManager.VisualEffectType.GanglionorReturnedCard:
                    vfx = LoadEffectAsset("vfx_Ganglionor_ReturnedCardEffect");
                    break;
                case VisualEffectsManager.VisualEffectType.TheGoblinKing:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_GoblinKing_Mobile")
                        : LoadEffectAsset("vfx_GoblinKing");
                    break;
                case VisualEffectsManager.VisualEffectType.GoblinosaurusEffect:
                    vfx = LoadEffectAsset("Vfx_Goblinosaurusv2");
                    break;
                case VisualEffectsManager.VisualEffectType.GolemZayaEffect:
                    vfx = LoadEffectAsset("vfx_GolemZaya");
                    break;
                case VisualEffectsManager.VisualEffectType.GolemZayaCardEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_golemZaya_card_Mobile")
                        : LoadEffectAsset("vfx_golemZaya_card");
                    break;
                // Both Huracan types branch on platform, and both names carry a V2 tag on both
                // sides of the pair.
                case VisualEffectsManager.VisualEffectType.Huracan:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_HuracanV2_Mobile")
                        : LoadEffectAsset("vfx_HuracanV2_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.HuracanLane:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Huracan_targetV2_Mobile")
                        : LoadEffectAsset("vfx_Huracan_targetV2_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.InnkeeperEffect:
                    vfx = LoadEffectAsset("vfx_innkeepereffect");
                    break;
                // The tutorial Innkeeper effect is its own type and name, separate from
                // InnkeeperEffect above.
                case VisualEffectsManager.VisualEffectType.InnkeeperTutorialEffect:
                    vfx = LoadEffectAsset("vfx_innkeeperTutorialEffect");
                    break;
                // The Kelazar entrance and activate types share a name stem but end differently,
                // so they are loaded and cached separately.
                case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterEntrance:
                    vfx = LoadEffectAsset("vfx_Kelazarthewitchunter_entrance");
                    break;
                case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterActivate:
                    vfx = LoadEffectAsset("vfx_Kelazarthewitchunter_activate");
                    break;
                // MarksmanEffect and MarksmanPassive, further down, are separate types with
                // separate names.
                case VisualEffectsManager.VisualEffectType.MarksmanEffect:
                    vfx = LoadEffectAsset("vfx_marksman");
                    break;
                // MedusaCardEffect uses one name, while MedusaTargetEffect below branches on
                // platform, the reverse of the Enervation and UnrelentingRider pairs.
                case VisualEffectsManager.VisualEffectType.MedusaCardEffect:
                    vfx = LoadEffectAsset("vfx_medusa_card");
                    break;
                case VisualEffectsManager.VisualEffectType.MedusaTargetEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_medusa_target_Mobile")
                        : LoadEffectAsset("vfx_medusa_target");
                    break;
                // MortarTeamTarget branches on platform with a _PC suffix, while MortarTeamTrigger
                // below does not branch.
                case VisualEffectsManager.VisualEffectType.MortarTeamTarget:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_mortarTeam_Target_Mobile")
                        : LoadEffectAsset("vfx_mortarTeam_Target_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.MortarTeamTrigger:
                    vfx = LoadEffectAsset("vfx_mortarTeam_Trigger");
                    break;
                // The two branches carry different version tags (v3 on mobile, v2 on PC), so the
                // two platforms request differently versioned assets for this type.
                case VisualEffectsManager.VisualEffectType.PaleskinEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_paleskinv3_Mobile")
                        : LoadEffectAsset("vfx_paleskinv2_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.Patriarch:
                    vfx = LoadEffectAsset("vfx_patriarch");
                    break;
                // The two Pheonix types map to names spelled Phoenix. Only the strings reach the
                // bundle, so the enum spelling does not affect the lookup.
                case VisualEffectsManager.VisualEffectType.PheonixEffect:
                    vfx = LoadEffectAsset("vfx_PhoenixEffect");
                    break;
                case VisualEffectsManager.VisualEffectType.PheonixCardEffect:
                    vfx = LoadEffectAsset("vfx_PhoenixCard");
                    break;
                // PrismaticWyrmEffect, PrismaticWyrmStronger, PrismaticWyrmNormal and
                // PrismaticWyrmDeckCardEffect are four types. Only the deck card type branches on
                // platform.
                case VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect:
                    vfx = LoadEffectAsset("vfx_PrismaticWyrmV2");
                    break;
                case VisualEffectsManager.VisualEffectType.PrismaticWyrmStronger:
                    vfx = LoadEffectAsset("vfx_PrismaticWyrmStrongerEnd");
                    break;
                case VisualEffectsManager.VisualEffectType.PrismaticWyrmNormal:
                    vfx = LoadEffectAsset("vfx_PrismaticWyrmNormalEnd");
                    break;
                case VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_PrismaticWyrmDeckEffect_Mobile")
                        : LoadEffectAsset("vfx_PrismaticWyrmDeckEffect_PC");
                    break;
                // SpiderlingEffect, KalzaerimEffect, CrusaderEffect and GyroplaneEffect each use
                // the _Mobile and _PC naming.
                case VisualEffectsManager.VisualEffectType.SpiderlingEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_SpiderlingsEffect_Mobile")
                        : LoadEffectAsset("vfx_SpiderlingsEffect_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.KalzaerimEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_KalzaerimEffect_Mobile")
                        : LoadEffectAsset("vfx_KalzaerimEffect_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.CrusaderEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_CrusaderEffect_Mobile")
                        : LoadEffectAsset("vfx_CrusaderEffect_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.WanderingSwordmasterEffect:
                    vfx = LoadEffectAsset("vfx_WanderingSwordmaster");
                    break;
                case VisualEffectsManager.VisualEffectType.GyroplaneEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_GyroplaneEffect_Mobile")
                        : LoadEffectAsset("vfx_GyroplaneEffect_PC");
                    break;
                // QueenofSpidersTarget and QueenofSpidersWeb are separate platform pairs, so a
                // device caches both of its variants independently.
                case VisualEffectsManager.VisualEffectType.QueenofSpidersTarget:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_QueenofSpidersTarget_Mobile")
                        : LoadEffectAsset("vfx_QueenofSpidersTarget_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.QueenofSpidersWeb:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_QueenofSpidersWeb_Mobile")
                        : LoadEffectAsset("vfx_QueenofSpidersWeb_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.SoothsayerEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Soothsayer_Mobile")
                        : LoadEffectAsset("vfx_Soothsayer_PC");
                    break;
                // TheAlchemist and TheAlchemistCampaignEffect have different name stems, each with
                // its own platform pair.
                case VisualEffectsManager.VisualEffectType.TheAlchemist:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_The_Alchemist_Mobile")
                        : LoadEffectAsset("vfx_The_Alchemist_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Alchemist_CampaignHandEffect_Mobile")
                        : LoadEffectAsset("vfx_Alchemist_CampaignHandEffect_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.BlacksmithEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheBlacksmithRevealCard_Mobile")
                        : LoadEffectAsset("vfx_TheBlacksmithRevealCard_PC");
                    break;
                // IllusionistEffect and IllusionistOnCardEffect use single names, while
                // IllusionistOnDeckSlotEffect branches on platform.
                case VisualEffectsManager.VisualEffectType.IllusionistEffect:
                    vfx = LoadEffectAsset("vfx_TheIllusionist");
                    break;
                case VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect:
                    vfx = LoadEffectAsset("vfx_TheIllusionist_OnCard");
                    break;
                case VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheIllusionist_OnDeckSlot_Mobile")
                        : LoadEffectAsset("vfx_TheIllusionist_OnDeckSlot_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.KrakenEffect:
                    vfx = LoadEffectAsset("vfx_TheKraken");
                    break;
                case VisualEffectsManager.VisualEffectType.DireBoarEffect:
                    vfx = LoadEffectAsset("vfx_Dire_Boar");
                    break;
                case VisualEffectsManager.VisualEffectType.QuartermasterEffect:
                    vfx = LoadEffectAsset("vfx_TheQuartermaster");
                    break;
                case VisualEffectsManager.VisualEffectType.KingOfTheJungleEffect:
                    vfx = LoadEffectAsset("vfx_KingOfTheJungle_Hero");
                    break;
                // This is another name with the Vfx_ prefix, forwarded as written.
                case VisualEffectsManager.VisualEffectType.WitchQueenMain:
                    vfx = LoadEffectAsset("Vfx_Witch_Queen");
                    break;
                case VisualEffectsManager.VisualEffectType.WizardEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("Vfx_Wizardv2_Mobile")
                        : LoadEffectAsset("Vfx_Wizardv2_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.NaturesmithEffect:
                    vfx = LoadEffectAsset("vfx_Naturesmith");
                    break;
                case VisualEffectsManager.VisualEffectType.SilvermaneEffect:
                    vfx = LoadEffectAsset("vfx_Silvermane");
                    break;
                case VisualEffectsManager.VisualEffectType.AncientManticoreEffect:
                    vfx = LoadEffectAsset("vfx_Ancient_Manticore");
                    break;
                // TheMajordomo and TheMajordomoUnits are separate platform pairs under separate
                // keys.
                case VisualEffectsManager.VisualEffectType.TheMajordomo:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheMajordomo_Mobile")
                        : LoadEffectAsset("vfx_TheMajordomo_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.TheMajordomoUnits:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheMajordomoUnits_Mobile")
                        : LoadEffectAsset("vfx_TheMajordomoUnits_PC");
                    break;
                // TheElderSisters branches on platform. The hero effect and the Lenora and Leyana
                // campaign types below do not.
                case VisualEffectsManager.VisualEffectType.TheElderSisters:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ElderSisters_Mobile")
                        : LoadEffectAsset("vfx_ElderSisters_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect:
                    vfx = LoadEffectAsset("vfx_Elder_Sisters_HeroGlowv2");
                    break;
                case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLenoraEffect:
                    vfx = LoadEffectAsset("vfx_TheElderSisters_Campaign_Lenora");
                    break;
                case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLeyanaEffect:
                    vfx = LoadEffectAsset("vfx_TheElderSisters_Campaign_Leyana");
                    break;
                // Necromancer_Destroy and Necromancer_Summon are separate platform pairs.
                case VisualEffectsManager.VisualEffectType.Necromancer_Destroy:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheNecromancer_Destroying_Mobile")
                        : LoadEffectAsset("vfx_TheNecromancer_Destroying_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.Necromancer_Summon:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_TheNecromancer_Summoning_Mobile")
                        : LoadEffectAsset("vfx_TheNecromancer_Summoning_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.TheProphetessAbility:
                    vfx = LoadEffectAsset("vfx_TheProphetessAbility");
                    break;
                case VisualEffectsManager.VisualEffectType.ArchmageLeshar:
                    vfx = LoadEffectAsset("Vfx_Archmage_Leshar");
                    break;
                // GeneralJandorEffect and GeneralJandorEffectOpponent load separate names. Any
                // choice between the player's and the opponent's version is made by whoever picks
                // the enum value, not here.
                case VisualEffectsManager.VisualEffectType.GeneralJandorEffect:
                    vfx = LoadEffectAsset("vfx_GeneralJandor");
                    break;
                case VisualEffectsManager.VisualEffectType.GeneralJandorEffectOpponent:
                    vfx = LoadEffectAsset("vfx_GeneralJandorOpponent");
                    break;
                case VisualEffectsManager.VisualEffectType.LazarusTheArchlich:
                    vfx = LoadEffectAsset("vfx_Lazarus_ArchLich");
                    break;
                case VisualEffectsManager.VisualEffectType.Nephilim:
                    vfx = LoadEffectAsset("Vfx_Nephilim");
                    break;
                // The PrimordialWatcher card type branches on platform, while the hero and
                // campaign unit types below use single names.
                case VisualEffectsManager.VisualEffectType.PrimordialWatcherCard:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_primordial_watcher_Card_Mobile")
                        : LoadEffectAsset("vfx_primordial_watcher_Card_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.PrimordialWatcherHero:
                    vfx = LoadEffectAsset("vfx_primordial_watcher_Hero");
                    break;
                case VisualEffectsManager.VisualEffectType.PrimordialWatcherCampaignUnit:
                    vfx = LoadEffectAsset("vfx_Primordial_Watcher_Campaign");
                    break;
                case VisualEffectsManager.VisualEffectType.SpiritoftheForest:
                    vfx = LoadEffectAsset("vfx_Spirit_of_the_Forest");
                    break;
                case VisualEffectsManager.VisualEffectType.EmeraldViperEffect:
                    vfx = LoadEffectAsset("vfx_Emerald_Viper");
                    break;
                // TerrorKnightCard and TerrorKnightHero are separate platform pairs with the _PC
                // suffix.
                case VisualEffectsManager.VisualEffectType.TerrorKnightCard:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_terrorKnight_CardGlyph_Mobile")
                        : LoadEffectAsset("vfx_terrorKnight_CardGlyph_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.TerrorKnightHero:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_terrorKnight_HeroGlyph_Mobile")
                        : LoadEffectAsset("vfx_terrorKnight_HeroGlyph_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.HauntingLadyEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_the_haunting_lady_v2_Mobile")
                        : LoadEffectAsset("vfx_the_haunting_lady_v2_PC");
                    break;
                // LadyOfTheLakeOnCardEffect branches on platform, while LadyOfTheLakeHeroEffect
                // below does not.
                case VisualEffectsManager.VisualEffectType.LadyOfTheLakeOnCardEffect:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_Lady_of_the_Lake_OnCard_Mobile")
                        : LoadEffectAsset("vfx_Lady_of_the_Lake_OnCard_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.LadyOfTheLakeHeroEffect:
                    vfx = LoadEffectAsset("vfx_Lady_of_the_Lake_Hero");
                    break;
                case VisualEffectsManager.VisualEffectType.WendigoEffect:
                    vfx = LoadEffectAsset("vfx_Wendigo");
                    break;
                case VisualEffectsManager.VisualEffectType.PegasusEffect:
                    vfx = LoadEffectAsset("vfx_pegasus");
                    break;
                // OverseerOnCardEffect and OverseerOnSelfEffect are two single-name types.
                case VisualEffectsManager.VisualEffectType.OverseerOnCardEffect:
                    vfx = LoadEffectAsset("vfx_Overseer_OnCard");
                    break;
                case VisualEffectsManager.VisualEffectType.OverseerOnSelfEffect:
                    vfx = LoadEffectAsset("vfx_Overseer_OnSelf");
                    break;
                // The mobile name has no version tag, while the PC name carries v2 and _PC, so the
                // two branches are not a simple suffix swap.
                case VisualEffectsManager.VisualEffectType.Powerlust:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_powerlust_Mobile")
                        : LoadEffectAsset("vfx_powerlust_v2_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.BeastlordEffect:
                    vfx = LoadEffectAsset("vfx_theBeastLord");
                    break;
                case VisualEffectsManager.VisualEffectType.DornEarthdwellerEffect:
                    vfx = LoadEffectAsset("vfx_DornEarthdweller");
                    break;
                case VisualEffectsManager.VisualEffectType.LoneBearEffect:
                    vfx = LoadEffectAsset("vfx_LoneBear_brown");
                    break;
                case VisualEffectsManager.VisualEffectType.Baduna:
                    vfx = LoadEffectAsset("vfx_Baduna_v2");
                    break;
                case VisualEffectsManager.VisualEffectType.TombMummyEffect:
                    vfx = LoadEffectAsset("vfx_TombMummy");
                    break;
                // GryphonRider branches on platform with a _PC suffix.
                case VisualEffectsManager.VisualEffectType.GryphonRider:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_GryphonRider_Mobile")
                        : LoadEffectAsset("vfx_GryphonRider_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.Burglar:
                    vfx = LoadEffectAsset("vfx_Burglar");
                    break;
                case VisualEffectsManager.VisualEffectType.Spellslinger:
                    vfx = LoadEffectAsset("vfx_Spellslinger");
                    break;
                // This Elder Sisters campaign type loads vfx_Lauriel, a name outside the
                // TheElderSisters_Campaign pattern of its Lenora and Leyana counterparts above.
                case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLaurielEffect:
                    vfx = LoadEffectAsset("vfx_Lauriel");
                    break;
                case VisualEffectsManager.VisualEffectType.Corsair:
                    vfx = LoadEffectAsset("vfx_Corsair");
                    break;
                // RhinomerNormal and RhinomerStronger load two separate names, like the Normal and
                // Stronger PrismaticWyrm types.
                case VisualEffectsManager.VisualEffectType.RhinomerNormal:
                    vfx = LoadEffectAsset("vfx_RhinomerNormal");
                    break;
                case VisualEffectsManager.VisualEffectType.RhinomerStronger:
                    vfx = LoadEffectAsset("vfx_RhinomerStronger");
                    break;
                case VisualEffectsManager.VisualEffectType.FacelessKnight:
                    vfx = LoadEffectAsset("vfx_FacelessKnight");
                    break;
                case VisualEffectsManager.VisualEffectType.FacelessKnightIntelligence:
                    vfx = LoadEffectAsset("vfx_FacelessKnightIntelligence");
                    break;
                case VisualEffectsManager.VisualEffectType.SandRaider:
                    vfx = LoadEffectAsset("vfx_SandRaider");
                    break;
                case VisualEffectsManager.VisualEffectType.Butcher:
                    vfx = LoadEffectAsset("vfx_Butcher");
                    break;
                // AirElemental, its target and its two passive types are four keys with four
                // names, none with a platform branch.
                case VisualEffectsManager.VisualEffectType.AirElemental:
                    vfx = LoadEffectAsset("vfx_AirElemental");
                    break;
                case VisualEffectsManager.VisualEffectType.AirElementalTarget:
                    vfx = LoadEffectAsset("vfx_AirElementalTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.AirElementalPassiveOne:
                    vfx = LoadEffectAsset("vfx_AirElementalPassiveOne");
                    break;
                case VisualEffectsManager.VisualEffectType.AirElementalPassiveTwo:
                    vfx = LoadEffectAsset("vfx_AirElementalPassiveTwo");
                    break;
                case VisualEffectsManager.VisualEffectType.ElementalSpirits:
                    vfx = LoadEffectAsset("vfx_ElementalSpirits");
                    break;
                case VisualEffectsManager.VisualEffectType.MarksmanPassive:
                    vfx = LoadEffectAsset("vfx_MarksmanPassive");
                    break;
                case VisualEffectsManager.VisualEffectType.LadyStormborn:
                    vfx = LoadEffectAsset("vfx_LadyStormborn");
                    break;
                case VisualEffectsManager.VisualEffectType.Stormcaller:
                    vfx = LoadEffectAsset("vfx_Stormcaller");
                    break;
                // ArmyOfDead branches on platform with a _PC suffix.
                case VisualEffectsManager.VisualEffectType.ArmyOfDead:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_ArmyOfDead_Mobile")
                        : LoadEffectAsset("vfx_ArmyOfDead_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.Tormentor:
                    vfx = LoadEffectAsset("vfx_Tormentor");
                    break;
                case VisualEffectsManager.VisualEffectType.JakkarBarbarian:
                    vfx = LoadEffectAsset("vfx_JakkarBarbarian");
                    break;
                case VisualEffectsManager.VisualEffectType.JakkarBarbarianSpell:
                    vfx = LoadEffectAsset("vfx_JakkarBarbarianSpell");
                    break;
                case VisualEffectsManager.VisualEffectType.DwarvenKing:
                    vfx = LoadEffectAsset("vfx_DwarvenKing");
                    break;
                case VisualEffectsManager.VisualEffectType.Firemancer:
                    vfx = LoadEffectAsset("vfx_Firemancer");
                    break;
                // FelcasterEntrance, Felcaster and FelcasterOpponent are three types with three
                // names and no platform branch.
                case VisualEffectsManager.VisualEffectType.FelcasterEntrance:
                    vfx = LoadEffectAsset("vfx_FelcasterEntrance");
                    break;
                case VisualEffectsManager.VisualEffectType.Felcaster:
                    vfx = LoadEffectAsset("vfx_Felcaster");
                    break;
                case VisualEffectsManager.VisualEffectType.FelcasterOpponent:
                    vfx = LoadEffectAsset("vfx_FelcasterOpponent");
                    break;
                case VisualEffectsManager.VisualEffectType.Succubus:
                    vfx = LoadEffectAsset("vfx_Succubus");
                    break;
                case VisualEffectsManager.VisualEffectType.SuccubusTarget:
                    vfx = LoadEffectAsset("vfx_SuccubusTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.LadyElana:
                    vfx = LoadEffectAsset("vfx_LadyElana");
                    break;
                case VisualEffectsManager.VisualEffectType.LadyElanaPassive:
                    vfx = LoadEffectAsset("vfx_LadyElanaPassive");
                    break;
                // Benarath uses one name, while BenarathPassive below branches on platform.
                case VisualEffectsManager.VisualEffectType.Benarath:
                    vfx = LoadEffectAsset("vfx_Benarath");
                    break;
                case VisualEffectsManager.VisualEffectType.BenarathPassive:
                    vfx = RWUtils.IsMobile
                        ? LoadEffectAsset("vfx_BenarathPassive_Mobile")
                        : LoadEffectAsset("vfx_BenarathPassive_PC");
                    break;
                case VisualEffectsManager.VisualEffectType.AlanisTheElfCasterEffect:
                    vfx = LoadEffectAsset("vfx_AlanisElfCaster");
                    break;
                case VisualEffectsManager.VisualEffectType.TheKeystoneEffect:
                    vfx = LoadEffectAsset("vfx_KeyStone");
                    break;
                case VisualEffectsManager.VisualEffectType.FireElemental:
                    vfx = LoadEffectAsset("vfx_FireElemental");
                    break;
                case VisualEffectsManager.VisualEffectType.WaterElemental:
                    vfx = LoadEffectAsset("vfx_WaterElemental");
                    break;
                // BroodMother and BroodMotherTarget are separate single-name types.
                case VisualEffectsManager.VisualEffectType.BroodMother:
                    vfx = LoadEffectAsset("vfx_BroodMother");
                    break;
                case VisualEffectsManager.VisualEffectType.BroodMotherTarget:
                    vfx = LoadEffectAsset("vfx_BroodMotherTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.Mazekeeper:
                    vfx = LoadEffectAsset("vfx_Mazekeeper");
                    break;
                case VisualEffectsManager.VisualEffectType.Guildmaster:
                    vfx = LoadEffectAsset("vfx_Guildmaster");
                    break;
                case VisualEffectsManager.VisualEffectType.WaterNaga:
                    vfx = LoadEffectAsset("vfx_WaterNaga");
                    break;
                case VisualEffectsManager.VisualEffectType.BloodElf:
                    vfx = LoadEffectAsset("vfx_BloodElf");
                    break;
                case VisualEffectsManager.VisualEffectType.NazirWarlord:
                    vfx = LoadEffectAsset("vfx_NazirWarlord");
                    break;
                case VisualEffectsManager.VisualEffectType.NazirWarlordTarget:
                    vfx = LoadEffectAsset("vfx_NazirWarlordTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.Sorceress:
                    vfx = LoadEffectAsset("vfx_Sorceress");
                    break;
                case VisualEffectsManager.VisualEffectType.HowlingCall:
                    vfx = LoadEffectAsset("vfx_HowlingCall");
                    break;
                case VisualEffectsManager.VisualEffectType.SinetraWyrmage:
                    vfx = LoadEffectAsset("vfx_SinetraWyrmage");
                    break;
                case VisualEffectsManager.VisualEffectType.SinetraWyrmageTarget:
                    vfx = LoadEffectAsset("vfx_SinetraWyrmageTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.BlackMarshesLizard:
                    vfx = LoadEffectAsset("vfx_BlackMarshesLizard");
                    break;
                case VisualEffectsManager.VisualEffectType.Venom:
                    vfx = LoadEffectAsset("vfx_Venom");
                    break;
                case VisualEffectsManager.VisualEffectType.OverwhelmingForcePassive:
                    vfx = LoadEffectAsset("vfx_OverwhelmingForcePassive");
                    break;
                case VisualEffectsManager.VisualEffectType.AmazonWarrior:
                    vfx = LoadEffectAsset("vfx_AmazonWarrior");
                    break;
                case VisualEffectsManager.VisualEffectType.AmazonWarriorPassive:
                    vfx = LoadEffectAsset("vfx_AmazonWarriorPassive");
                    break;
                case VisualEffectsManager.VisualEffectType.Scavenger:
                    vfx = LoadEffectAsset("vfx_Scavenger");
                    break;
                case VisualEffectsManager.VisualEffectType.ScavengerTarget:
                    vfx = LoadEffectAsset("vfx_ScavengerTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.LightningBolt:
                    vfx = LoadEffectAsset("vfx_LightningBolt");
                    break;
                case VisualEffectsManager.VisualEffectType.Scoundrel:
                    vfx = LoadEffectAsset("vfx_Scoundrel");
                    break;
                // From here to the end of the switch, each case loads one plain name with no
                // platform branch.
                case VisualEffectsManager.VisualEffectType.ExiledGuard:
                    vfx = LoadEffectAsset("vfx_ExiledGuard");
                    break;
                case VisualEffectsManager.VisualEffectType.DreamCatcher:
                    vfx = LoadEffectAsset("vfx_DreamCatcher");
                    break;
                case VisualEffectsManager.VisualEffectType.DreamCatcherPassive:
                    vfx = LoadEffectAsset("vfx_DreamCatcherPassive");
                    break;
                case VisualEffectsManager.VisualEffectType.NightOfDead:
                    vfx = LoadEffectAsset("vfx_NightOfDead");
                    break;
                case VisualEffectsManager.VisualEffectType.ElvenAristrocat:
                    vfx = LoadEffectAsset("vfx_ElvenAristrocat");
                    break;
                case VisualEffectsManager.VisualEffectType.Goblinim:
                    vfx = LoadEffectAsset("vfx_Goblinim");
                    break;
                // Only a passive type appears for this name stem.
                case VisualEffectsManager.VisualEffectType.BaeronEarthbreakerPassive:
                    vfx = LoadEffectAsset("vfx_BaeronEarthbreakerPassive");
                    break;
                case VisualEffectsManager.VisualEffectType.StreetMage:
                    vfx = LoadEffectAsset("vfx_StreetMage");
                    break;
                case VisualEffectsManager.VisualEffectType.LoreMaster:
                    vfx = LoadEffectAsset("vfx_LoreMaster");
                    break;
                case VisualEffectsManager.VisualEffectType.ScholarOfKingdom:
                    vfx = LoadEffectAsset("vfx_ScholarOfKingdom");
                    break;
                case VisualEffectsManager.VisualEffectType.Ambassador:
                    vfx = LoadEffectAsset("vfx_Ambassador");
                    break;
                case VisualEffectsManager.VisualEffectType.DrYankul:
                    vfx = LoadEffectAsset("vfx_DrYankul");
                    break;
                case VisualEffectsManager.VisualEffectType.BishbashCopperfist:
                    vfx = LoadEffectAsset("vfx_BishbashCopperfist");
                    break;
                case VisualEffectsManager.VisualEffectType.PrincessOfTheForest:
                    vfx = LoadEffectAsset("vfx_PrincessOfTheForest");
                    break;
                // SkeletonSquad and SkeletonSquadReborn are separate types and names.
                case VisualEffectsManager.VisualEffectType.SkeletonSquad:
                    vfx = LoadEffectAsset("vfx_SkeletonSquad");
                    break;
                case VisualEffectsManager.VisualEffectType.SkeletonSquadReborn:
                    vfx = LoadEffectAsset("vfx_SkeletonSquadReborn");
                    break;
                case VisualEffectsManager.VisualEffectType.PlagueBringer:
                    vfx = LoadEffectAsset("vfx_PlagueBringer");
                    break;
                case VisualEffectsManager.VisualEffectType.AssassinEntrance:
                    vfx = LoadEffectAsset("vfx_AssassinEntrance");
                    break;
                // PaleskinEffect, PaleskinEntrance and PaleskinTarget are three types with three
                // cache entries, and only PaleskinEffect branches on platform.
                case VisualEffectsManager.VisualEffectType.PaleskinEntrance:
                    vfx = LoadEffectAsset("vfx_PaleskinEntrance");
                    break;
                case VisualEffectsManager.VisualEffectType.PaleskinTarget:
                    vfx = LoadEffectAsset("vfx_PaleskinTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.DoppelgangerEntrance:
                    vfx = LoadEffectAsset("vfx_DoppelgangerEntrance");
                    break;
                case VisualEffectsManager.VisualEffectType.DoppelgangerTarget:
                    vfx = LoadEffectAsset("vfx_DoppelgangerTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.WizardPassive:
                    vfx = LoadEffectAsset("vfx_WizardPassive");
                    break;
                // PatriarchEntrance is separate from Patriarch above and is cached under its own
                // key.
                case VisualEffectsManager.VisualEffectType.PatriarchEntrance:
                    vfx = LoadEffectAsset("vfx_PatriarchEntrance");
                    break;
                case VisualEffectsManager.VisualEffectType.SilvermaneSecondPassive:
                    vfx = LoadEffectAsset("vfx_SilvermaneSecondPassive");
                    break;
                case VisualEffectsManager.VisualEffectType.ArchDevilEntrance:
                    vfx = LoadEffectAsset("vfx_ArchDevilEntrance");
                    break;
                case VisualEffectsManager.VisualEffectType.ClericEntrance:
                    vfx = LoadEffectAsset("vfx_ClericEntrance");
                    break;
                // Vignette goes through the same path as every other case: the bundle lookup
                // order, then caching.
                case VisualEffectsManager.VisualEffectType.Vignette:
                    vfx = LoadEffectAsset("vfx_Vignette");
                    break;
                case VisualEffectsManager.VisualEffectType.GorgaChieftan:
                    vfx = LoadEffectAsset("vfx_GorgaChieftan");
                    break;
                case VisualEffectsManager.VisualEffectType.SwampLurker:
                    vfx = LoadEffectAsset("vfx_SwampLurker");
                    break;
                case VisualEffectsManager.VisualEffectType.TaurChampion:
                    vfx = LoadEffectAsset("vfx_TaurChampion");
                    break;
                case VisualEffectsManager.VisualEffectType.WitchsCurse:
                    vfx = LoadEffectAsset("vfx_WitchsCurse");
                    break;
                // WitchsCurse and WitchsCurseTarget are separate entries. The Lionhart and
                // WardenValinor target types below follow the same base and Target naming.
                case VisualEffectsManager.VisualEffectType.WitchsCurseTarget:
                    vfx = LoadEffectAsset("vfx_WitchsCurseTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.FistOfBurarum:
                    vfx = LoadEffectAsset("vfx_FistOfBurarum");
                    break;
                // FistOfBurarumDiscard is its own type beside FistOfBurarum.
                case VisualEffectsManager.VisualEffectType.FistOfBurarumDiscard:
                    vfx = LoadEffectAsset("vfx_FistOfBurarumDiscard");
                    break;
                case VisualEffectsManager.VisualEffectType.MageOfTheRubyOrder:
                    vfx = LoadEffectAsset("vfx_MageOfTheRubyOrder");
                    break;
                case VisualEffectsManager.VisualEffectType.RedSeer:
                    vfx = LoadEffectAsset("vfx_RedSeer");
                    break;
                case VisualEffectsManager.VisualEffectType.Lionhart:
                    vfx = LoadEffectAsset("vfx_Lionhart");
                    break;
                case VisualEffectsManager.VisualEffectType.LionhartTarget:
                    vfx = LoadEffectAsset("vfx_LionhartTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.DarkHatred:
                    vfx = LoadEffectAsset("vfx_DarkHatred");
                    break;
                case VisualEffectsManager.VisualEffectType.NephilimOfficer:
                    vfx = LoadEffectAsset("vfx_NephilimOfficer");
                    break;
                case VisualEffectsManager.VisualEffectType.SneakAttack:
                    vfx = LoadEffectAsset("vfx_SneakAttack");
                    break;
                case VisualEffectsManager.VisualEffectType.Scouting:
                    vfx = LoadEffectAsset("vfx_Scouting");
                    break;
                case VisualEffectsManager.VisualEffectType.WardenValinor:
                    vfx = LoadEffectAsset("vfx_WardenValinor");
                    break;
                case VisualEffectsManager.VisualEffectType.WardenValinorTarget:
                    vfx = LoadEffectAsset("vfx_WardenValinorTarget");
                    break;
                case VisualEffectsManager.VisualEffectType.DarkPact:
                    vfx = LoadEffectAsset("vfx_DarkPact");
                    break;
                // The four Vyramar types each load a distinct name with no platform branch.
                case VisualEffectsManager.VisualEffectType.VyramarEntrance:
                    vfx = LoadEffectAsset("vfx_VyramarEntrance");
                    break;
                case VisualEffectsManager.VisualEffectType.VyramarReplay:
                    vfx = LoadEffectAsset("vfx_VyramarReplay");
                    break;
                case VisualEffectsManager.VisualEffectType.VyramarDouble:
                    vfx = LoadEffectAsset("vfx_VyramarDouble");
                    break;
                // This is the last case. After it, control reaches the null check with vfx set by
                // a case or still null.
                case VisualEffectsManager.VisualEffectType.VyramarSwitchCards:
                    vfx = LoadEffectAsset("vfx_VyramarSwitchCards");
                    break;
            }

            #endregion

            // Null here means either the type had no case or neither GlobalVfx nor vfx_1 yielded
            // the name, and the log does not tell the two apart. Null is not stored, so every
            // later call for such a type repeats the switch, both bundle lookups and this log.
            if (vfx == null)
            {
                // The message includes the enum value's name through string concatenation, which
                // is enough to find the matching case, or the absence of one, in the switch.
                RWDebug.LogError("GameVFXStorageManager.GetVFX: no effect found for type " + effectType_ + "!");
            }
            else
            {
                // Indexer assignment adds or overwrites. A stale entry whose prefab Unity
                // destroyed is replaced, whereas Add would throw for the existing key.
                _loadedEffects[effectType_] = vfx;
            }

            // The same object is returned whether it was just loaded or already cached. Callers
            // receive null on failure, never an exception from this method.
            return vfx;
        }

        /// <summary>
        /// Drops every cached reference so that later GetVFX calls reload from the bundles and read
        /// RWUtils.IsMobile again. Apart from a cached prefab being destroyed, this is the only way
        /// a type's cached asset is replaced.
        /// </summary>
        public static void ClearEffectsReferences()
        {
            // A fresh dictionary is assigned instead of calling Clear. Anyone still holding the
            // old dictionary keeps its contents, and the assignment leaves the old dictionary
            // unchanged.
            _loadedEffects = new Dictionary<VisualEffectsManager.VisualEffectType, GameObject>();
        }
    }
}
