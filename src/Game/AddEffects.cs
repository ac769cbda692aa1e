/*
 * Builds a VisualEffect for an effect type on the add path by looking up the type's prefab in
 * GameVFXStorageManager and copying that prefab's transform into a new VisualEffect with fixed
 * per-type arguments. A missing prefab is logged and returns null before the type is checked.
 * Twelve types get a VisualEffect here. Every other type returns null, whether it is listed with
 * break or not listed at all, so callers must handle null. Each effect built here takes its id
 * from the card through GameCardFunctions.GetUniqueID.
 */
using System;
using UnityEngine;
using static VisualEffectsManager;

namespace Game
{
    /// <summary>
    /// Stateless holder: its one method reads only the shared prefab store and its arguments.
    /// </summary>
    public static class AddEffects
    {
        /// <summary>
        /// The result depends only on type and card. Type selects the prefab and the switch case,
        /// and card supplies the effect id.
        /// </summary>
        public static VisualEffect GetAddVisualEffectParams(
          VisualEffectType type,
          GameCard card,
          UserObject.Owner player,
          GameCard targetCard,
          BattleFieldSection targetSection)
        {
            // The lookup runs for every type before the switch, so a type with no stored prefab
            // logs an error even when its case would return null anyway.
            GameObject prefab_ = GameVFXStorageManager.GetVFX(type);
            // Casting to UnityEngine.Object uses Unity's overloaded equality, which also treats a
            // destroyed object as null.
            if ((UnityEngine.Object)prefab_ == (UnityEngine.Object)null)
            {
                RWDebug.LogError("Game.AddEffects.GetAddVisualEffectParams: prefab_ is null for type " + (object)type);
                return (VisualEffect)null;
            }
            // In every built case, position, rotation and scale come from the prefab's transform.
            // Vector3 and Quaternion are structs, so the effect keeps copies that later prefab
            // changes do not touch.
            switch (type)
            {
                // Types that break here skip construction and reach the final return null, the
                // same outcome as an unlisted type.
                case VisualEffectType.CardSmashEffect:
                case VisualEffectType.Ability_CoveringFire:
                case VisualEffectType.Ability_BattleMarch:
                case VisualEffectType.Ability_Dispel:
                case VisualEffectType.SpellActivatedAfterDrag:
                case VisualEffectType.UnitActivated:
                case VisualEffectType.CardBurning:
                case VisualEffectType.Ability_EvilEye:
                    break;
                case VisualEffectType.Dust:
                    // Dust is the only case in this method whose eighth argument is not
                    // Vector3.zero: it is the drop offset pulled back along z by the dragging
                    // distance from the floor. For example, an offset of (0, 0, 3) and a distance
                    // of 1 give (0, 0, 2), because Vector3.forward is (0, 0, 1).
                    Vector3 unitTrueScale = Constants.VISUAL_EFFECTS.BATTLEFIELD.DROP_CARD_POSITION_OFFSET - Vector3.forward * Constants.CARD_DRAGGING.GetDistanceFromFloor();
                    // Dust uses 5 as its ninth argument, as do HuracanLane, Patriarch and both
                    // Ganglionor cases.
                    return new VisualEffect(VisualEffectType.Dust, VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, unitTrueScale, 5f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.HuracanLane:
                    // HuracanLane is the only type built here with AfterClickSelection. The other
                    // built cases use DropppedOnBattleField or BeforeDroppedOnBattleField.
                    return new VisualEffect(VisualEffectType.HuracanLane, VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Patriarch:
                    return new VisualEffect(VisualEffectType.Patriarch, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Immune:
                    // Immune passes 0 as the ninth argument and true as the tenth. Baduna is the
                    // only other case here with true in the tenth position.
                    return new VisualEffect(VisualEffectType.Immune, VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Immune_To_spells:
                case VisualEffectType.Paralyzed:
                case VisualEffectType.Typhus_Target:
                case VisualEffectType.Transcendence:
                case VisualEffectType.Banishment:
                case VisualEffectType.Reincarnate:
                case VisualEffectType.Reincarnate_hero:
                case VisualEffectType.Oblivion:
                case VisualEffectType.FarSight:
                case VisualEffectType.TheProphetessAbility:
                case VisualEffectType.Blizzard:
                case VisualEffectType.Firewall:
                case VisualEffectType.Thunderstorm:
                case VisualEffectType.Tremor:
                case VisualEffectType.Resurrection:
                case VisualEffectType.Necromancer_Summon:
                case VisualEffectType.Necromancer_Destroy:
                case VisualEffectType.SimulatiAppear:
                case VisualEffectType.SimulatiVanish:
                    break;
                case VisualEffectType.Huracan:
                    // Huracan and GalrinIronfist share 7 as the ninth argument.
                    return new VisualEffect(VisualEffectType.Huracan, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.NaturesCallingTrigger:
                case VisualEffectType.NaturesCallingAfterFX:
                case VisualEffectType.Coercion:
                case VisualEffectType.Mortician:
                case VisualEffectType.TaurenWarrior:
                case VisualEffectType.CycleofDeath:
                    break;
                case VisualEffectType.GalrinIronfist:
                    return new VisualEffect(VisualEffectType.GalrinIronfist, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.ManaLeechLaunch:
                case VisualEffectType.ManaLeechCardGlow:
                case VisualEffectType.ManaLeechReturn:
                    break;
                case VisualEffectType.Ganglionor:
                    return new VisualEffect(VisualEffectType.Ganglionor, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.GanglionorReturnedCard:
                    return new VisualEffect(VisualEffectType.GanglionorReturnedCard, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.ManaShield:
                case VisualEffectType.NegationRitual:
                case VisualEffectType.TouchofImmortalityspawn:
                case VisualEffectType.TouchofImmortalitytrigger:
                    break;
                case VisualEffectType.RhangertheArchon:
                    // RhangertheArchon and BlacksmithEffect use 11 as the ninth argument, and
                    // TheCountess uses 15, the largest value in this method.
                    return new VisualEffect(VisualEffectType.RhangertheArchon, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 11f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.BlacksmithEffect:
                    return new VisualEffect(VisualEffectType.BlacksmithEffect, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 11f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.WaveofMight:
                    break;
                case VisualEffectType.TheCountess:
                    return new VisualEffect(VisualEffectType.TheCountess, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 15f, false, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.MortarTeamTarget:
                case VisualEffectType.Assassin:
                case VisualEffectType.TerrorKnightHero:
                case VisualEffectType.TerrorKnightCard:
                case VisualEffectType.Nephilim:
                case VisualEffectType.EnervationCard:
                case VisualEffectType.EnervationTarget:
                case VisualEffectType.WitchQueenMain:
                case VisualEffectType.Weakness:
                case VisualEffectType.ArchmageLeshar:
                case VisualEffectType.DominationHero:
                case VisualEffectType.PrimordialWatcherHero:
                case VisualEffectType.PrimordialWatcherCard:
                case VisualEffectType.LazarusTheArchlich:
                case VisualEffectType.HauntingLadyEffect:
                    break;
                case VisualEffectType.Baduna:
                    // Baduna is built with exactly the same arguments by DestroyEffects, so both
                    // paths yield the same effect for it.
                    return new VisualEffect(VisualEffectType.Baduna, VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f, true, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                // Any type not named in the switch returns null here without logging, unlike the
                // missing-prefab path.
                default:
                    return (VisualEffect)null;
            }
            // Reached only by types that break out of the switch; callers cannot tell this null
            // apart from the default one.
            return (VisualEffect)null;
        }
    }
}
