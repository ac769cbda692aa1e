/*
 * Builds a VisualEffect for an effect type on the destroy path, using the same steps as
 * AddEffects: look up the prefab, log and return null if it is missing, then return either a
 * configured VisualEffect or null. Ten types get a VisualEffect here. Several of them use values
 * other than the card id, such as a fixed id, the player or the target section's affiliation.
 * Requested types and returned types can differ: Immune_To_spells yields an effect typed Immune.
 */
using System;
using UnityEngine;
using static VisualEffectsManager;

namespace Game
{
    /// <summary>
    /// Stateless holder: its one method reads only the shared prefab store and its arguments.
    /// </summary>
    public static class DestroyEffects
    {
        /// <summary>
        /// Besides type and card, four cases read player, and only UnhallowedGround reads
        /// targetSection.
        /// </summary>
        public static VisualEffect GetDestroyVisualEffectParams(
          VisualEffectType type,
          GameCard card,
          UserObject.Owner player,
          GameCard targetCard,
          BattleFieldSection targetSection)
        {
            // The prefab is fetched before the switch, so a missing prefab logs an error even for
            // types that return null anyway.
            GameObject prefab_ = GameVFXStorageManager.GetVFX(type);
            if ((UnityEngine.Object)prefab_ == (UnityEngine.Object)null)
            {
                RWDebug.LogError("Game.DestroyEffects.GetDestroyVisualEffectParams: prefab_ is null for type " + (object)type);
                return (VisualEffect)null;
            }
            VisualEffectType visualEffectType = type;
            switch (visualEffectType)
            {
                // Types that break skip construction and reach the final return null;
                // DragonWarrior appears only in this switch.
                case VisualEffectType.CardSmashEffect:
                case VisualEffectType.Ability_CoveringFire:
                case VisualEffectType.Ability_BattleMarch:
                case VisualEffectType.Ability_Dispel:
                case VisualEffectType.SpellActivatedAfterDrag:
                case VisualEffectType.UnitActivated:
                case VisualEffectType.CardBurning:
                case VisualEffectType.Ability_EvilEye:
                case VisualEffectType.Dust:
                case VisualEffectType.Patriarch:
                case VisualEffectType.DragonWarrior:
                    break;
                case VisualEffectType.Immune:
                    // Immune passes 5 as its eleventh argument, which the UnhallowedGround case
                    // names the interval. AddEffects passes 0 there for the same type.
                    return new VisualEffect(VisualEffectType.Immune, VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 5f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.TheElderSistersHeroEffect:
                    // This case uses the prefab's localRotation, as does every AfterClickSelection
                    // case here; the other cases use world rotation. The two are equal when the
                    // prefab's transform has no parent.
                    return new VisualEffect(VisualEffectType.TheElderSistersHeroEffect, VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 5f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Immune_To_spells:
                    // The returned effect is typed Immune, not Immune_To_spells, and its interval
                    // is 0 rather than the 5 of the Immune case above.
                    return new VisualEffect(VisualEffectType.Immune, VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.BloodShamanEffect:
                    // These arguments match the Immune_To_spells case except for the effect's own
                    // type and the BeforeDroppedOnBattleField occurrence.
                    return new VisualEffect(VisualEffectType.BloodShamanEffect, VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Paralyzed:
                case VisualEffectType.Paralysis:
                case VisualEffectType.Typhus_Target:
                case VisualEffectType.Transcendence:
                case VisualEffectType.Banishment:
                case VisualEffectType.Reincarnate:
                    break;
                case VisualEffectType.Reincarnate_hero:
                    // The position is Vector3.zero rather than the prefab's localPosition, so the
                    // prefab's own offset is ignored.
                    return new VisualEffect(VisualEffectType.Reincarnate_hero, VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, Vector3.zero, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 5f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Oblivion:
                case VisualEffectType.FarSight:
                case VisualEffectType.TheProphetessAbility:
                    break;
                case VisualEffectType.Blizzard:
                    // Blizzard, Firewall and Thunderstorm pass 0 as the id instead of a card id
                    // and player as the revealing player. Each has a fixed affiliation (Agility,
                    // Strength and Intelligence in turn), and all three use 10 as the ninth
                    // argument.
                    return new VisualEffect(VisualEffectType.Blizzard, VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0.0f, false, 0.0f, Card.Affiliation.Agility, player, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Firewall:
                    return new VisualEffect(VisualEffectType.Firewall, VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0.0f, false, 0.0f, Card.Affiliation.Strength, player, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.Thunderstorm:
                    return new VisualEffect(VisualEffectType.Thunderstorm, VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0.0f, false, 0.0f, Card.Affiliation.Intelligence, player, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.UnhallowedGround:
                    // The named locals show the argument order: third is the id, fourth the resist
                    // flag, eleventh the interval and fifteenth the revealing player.
                    VisualEffectType type1 = VisualEffectType.UnhallowedGround;
                    VisualEffectTimeOccurance cycleType1 = VisualEffectTimeOccurance.AfterClickSelection;
                    // The id is the constant 1, so card is not read for this type.
                    int id_ = 1;
                    bool successfullResist_ = false;
                    Vector3 localPosition1 = prefab_.transform.localPosition;
                    Quaternion localRotation1 = prefab_.transform.localRotation;
                    Vector3 localScale1 = prefab_.transform.localScale;
                    Vector3 zero1 = Vector3.zero;
                    // Held as a double and cast to float at the call, so 3.0 becomes exactly 3f.
                    double interval_ = 3.0;
                    UserObject.Owner RevealingPlayer_1 = player;
                    // The affiliation comes from targetSection, so a null targetSection throws
                    // NullReferenceException for this type only. This is also the only case in
                    // either file that passes true as the nineteenth argument.
                    return new VisualEffect(type1, cycleType1, id_, successfullResist_, localPosition1, localRotation1, localScale1, zero1, 0.0f, true, (float)interval_, false, 0.0f, targetSection.MyAffiliation, RevealingPlayer_1, 0.0f, 0, true, true, (Transform)null);
                case VisualEffectType.Tremor:
                case VisualEffectType.Resurrection:
                case VisualEffectType.Necromancer_Summon:
                case VisualEffectType.Necromancer_Destroy:
                case VisualEffectType.SimulatiAppear:
                case VisualEffectType.SimulatiVanish:
                // Huracan and GalrinIronfist are built by AddEffects but return null on this path.
                case VisualEffectType.Huracan:
                case VisualEffectType.NaturesCallingTrigger:
                case VisualEffectType.NaturesCallingAfterFX:
                case VisualEffectType.Coercion:
                case VisualEffectType.Mortician:
                case VisualEffectType.TaurenWarrior:
                case VisualEffectType.CycleofDeath:
                case VisualEffectType.GalrinIronfist:
                case VisualEffectType.ManaLeechLaunch:
                    break;
                case VisualEffectType.ManaLeechCardGlow:
                    // The id is Ability.NO_CARD rather than a card id, and, as with
                    // Reincarnate_hero, the position is zero instead of the prefab's.
                    return new VisualEffect(VisualEffectType.ManaLeechCardGlow, VisualEffectTimeOccurance.AfterClickSelection, Ability.NO_CARD, false, Vector3.zero, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0.0f, true, 10f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                case VisualEffectType.ManaLeechReturn:
                case VisualEffectType.Ganglionor:
                case VisualEffectType.GanglionorReturnedCard:
                case VisualEffectType.ManaShield:
                case VisualEffectType.NegationRitual:
                case VisualEffectType.TouchofImmortalityspawn:
                case VisualEffectType.TouchofImmortalitytrigger:
                case VisualEffectType.RhangertheArchon:
                case VisualEffectType.WaveofMight:
                case VisualEffectType.TheCountess:
                case VisualEffectType.Assassin:
                case VisualEffectType.TerrorKnightHero:
                case VisualEffectType.TerrorKnightCard:
                case VisualEffectType.Nephilim:
                case VisualEffectType.EnervationCard:
                case VisualEffectType.EnervationTarget:
                case VisualEffectType.WitchQueenMain:
                case VisualEffectType.Weakness:
                case VisualEffectType.ArchmageLeshar:
                case VisualEffectType.PrimordialWatcherHero:
                case VisualEffectType.PrimordialWatcherCard:
                case VisualEffectType.LazarusTheArchlich:
                case VisualEffectType.HauntingLadyEffect:
                    break;
                case VisualEffectType.Baduna:
                    // These arguments are identical to the Baduna case in AddEffects.
                    return new VisualEffect(VisualEffectType.Baduna, VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f, true, 0.0f, false, 0.0f, Card.Affiliation.None, UserObject.Owner.None, 0.0f, 0, true, false, (Transform)null);
                default:
                    return (VisualEffect)null;
            }
            // Reached only by types that break out of the switch, with the same null result as
            // default.
            return (VisualEffect)null;
        }
    }
}
