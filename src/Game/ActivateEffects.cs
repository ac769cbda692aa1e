/*
 * Builds the VisualEffectsManager.VisualEffect settings that go with a card or ability effect
 * type, or returns null when that type has none. The single static method first looks up the
 * type's prefab in GameVFXStorageManager and logs an error and stops if nothing is stored. If a
 * prefab is found, a switch on the type either returns null or makes one constructor call. Most
 * calls copy the prefab's authored position, rotation and scale and add constants for that type.
 * Cases that draw differently for the two sides compare the given owner with
 * RWNetworkManager.GetMyPlayer(): the local player keeps the prefab transform, while the other
 * side gets fixed coordinates, some also chosen by RWUtils.IsMobile.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Static and without fields, so the class itself keeps nothing between calls. Each result
    /// depends only on the arguments and on what the global lookups it queries return at that
    /// moment: GameVFXStorageManager, RWNetworkManager, RWUtils, OwnerTools and
    /// GameBoardDeckSocket.
    /// </summary>
    public static class ActivateEffects
    {
        /// <summary>
        /// Returns a new VisualEffect for type, or null when no prefab is stored, when the type's
        /// case returns null outright, for TheCountess, and for any type without a case. card
        /// becomes an id through GameCardFunctions.GetUniqueID in most cases. targetCard is read
        /// only by SpiritoftheForest. targetAffiliation is read only by UnhallowedGround and the
        /// two CampaignTheButcher cases. player either picks the local-versus-other placement or is
        /// passed straight into the constructor.
        /// </summary>
        public static VisualEffectsManager.VisualEffect GetActivateVisualEffectParams(VisualEffectsManager.VisualEffectType type, GameCard card, UserObject.Owner player, GameCard targetCard, Card.Affiliation targetAffiliation)
        {
            // The lookup runs before the switch, so even types whose case returns null must have a
            // stored prefab, or an error is logged for them first. Every building case reads this
            // prefab's transform for its default position, rotation and scale.
            GameObject prefab_ = GameVFXStorageManager.GetVFX(type);
            // UnityEngine.Object overloads ==, so a prefab that has been destroyed also compares
            // equal to null here. Returning early keeps every case below from dereferencing
            // prefab_.transform and throwing a NullReferenceException.
            if (prefab_ == null)
            {
                // The enum is appended through its ToString, so the log shows the member name,
                // e.g. "ActivateEffects.GetActivateVisualEffectParams: prefab_ is null! for type:
                // Harpies".
                RWDebug.LogError("ActivateEffects.GetActivateVisualEffectParams: prefab_ is null! for type: " + type);
                return null;
            }
            // Each building case uses the same positional layout: type, time value, an id
            // (GetUniqueID(card), or a literal 0 or 1), false, position, rotation, scale, an extra
            // Vector3, a float, a bool, a number, false, 0, an affiliation, an owner, a float, a
            // second id and two bools. The comments below refer to arguments by these positions,
            // e.g. "ninth argument" for the float after the extra Vector3.
            switch (type)
            {
                case VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect:
                    {
                        // OverwhelmingForceEffect passes a literal 0 as the third argument instead
                        // of GetUniqueID(card), so card is not read at all here. It also takes the
                        // prefab's localRotation and passes 6 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 6, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SpiritoftheForest:
                    {
                        // SpiritoftheForest is the only case that reads targetCard: its unique id
                        // fills the seventeenth argument, while card's id fills the third. It also
                        // passes 10f as the ninth argument and 1.5f as the sixteenth, where most
                        // cases pass 0.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SpiritoftheForest, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 1.5f, GameCardFunctions.GetUniqueID(targetCard), true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheElderSisters:
                    {
                        // This case uses transform.rotation, the prefab's world rotation, rather
                        // than localRotation. The two can differ only when the prefab object has a
                        // parent with a rotation of its own. The eighth argument (0, 0, -2) is the
                        // same z shift that many later cases pass, such as Reincarnate and
                        // Resurrection.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSisters, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 9, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect:
                    {
                        // TheElderSistersHeroEffect departs from most cases: the ninth argument is
                        // 0f, the tenth is true and the eleventh is 5. The combination of a zero
                        // ninth argument with tenth true recurs for Immune, Reincarnate_hero,
                        // TheProphetessAbility, Blizzard and the other hero cases further down.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 5, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheElderSistersCardEffect:
                    {
                        // TheElderSistersCardEffect uses DropppedOnBattleField as its time value,
                        // unlike the two AfterClickSelection Elder Sisters cases above. It has no
                        // z shift and passes 5 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect:
                    {
                        // BattleFormationOnClickEffect passes 0.1f as the sixteenth argument, the
                        // smallest non-zero value any case gives there.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.1f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.QueenofSpidersWeb:
                    {
                        // QueenofSpidersWeb passes 0 in place of the card id, while its companion
                        // QueenofSpidersTarget below passes GetUniqueID(card). Both use the
                        // prefab's world rotation and AfterClickSelection.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.QueenofSpidersWeb, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.QueenofSpidersTarget:
                    {
                        // QueenofSpidersTarget, SpiderlingEffect, FireElementalEffect,
                        // KalzaerimEffect, CrusaderEffect and GyroplaneEffect build identical
                        // argument lists apart from the type: card id, world rotation, no extra
                        // shift, ninth argument 5, AfterClickSelection. A change to one of these
                        // does not carry over to the others.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.QueenofSpidersTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SpiderlingEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SpiderlingEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.FireElementalEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.FireElementalEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.KalzaerimEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KalzaerimEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CrusaderEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CrusaderEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GyroplaneEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GyroplaneEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Harpies:
                    {
                        // Harpies matches the block above except that its ninth argument is 10
                        // instead of 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Harpies, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CardSmashEffect:
                    {
                        // CardSmashEffect is scheduled with BeforeDroppedOnBattleField rather than
                        // after a click. Otherwise it matches Harpies, including the ninth
                        // argument of 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CardSmashEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Ability_CoveringFire:
                    {
                        // Ability_CoveringFire, like Ability_BattleMarch, Ability_Dispel and
                        // Ability_EvilEye further down, passes 0 rather than a card id and uses
                        // the prefab's localRotation. Its ninth argument is 7.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_CoveringFire, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Paralysis:
                    {
                        // Paralysis builds a card-bound effect with localRotation and 4 as the
                        // ninth argument. The separate Paralyzed type further down returns null
                        // instead.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Paralysis, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 4, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect:
                    {
                        // PrismaticWyrmEffect follows the common card-id pattern with
                        // localRotation and a ninth argument of 5. Its deck-card companion below
                        // differs in time value, id, ninth and sixteenth arguments.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect:
                    {
                        // PrismaticWyrmDeckCardEffect uses DropppedOnBattleField and passes 0
                        // instead of a card id. Its ninth argument is 15f and its sixteenth is
                        // 0.5f.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 15f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.5f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PheonixCardEffect:
                    {
                        // The three locals are assigned on both branches below, which C# definite
                        // assignment requires before they can be passed to the constructor.
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // player is compared with the local player reported by RWNetworkManager.
                        // Any value not equal to GetMyPlayer() takes the else branch.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            // The local player keeps the prefab's authored local position,
                            // rotation and scale unchanged.
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // For the other side the effect is placed at the origin with Euler (0,
                            // 0, 0), which is Quaternion.identity. Only the scale still comes from
                            // the prefab.
                            offset_ = new Vector3(0, 0, 0);
                            orit = Quaternion.Euler(0f, 0f, 0f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // The chosen transform replaces the prefab values in the constructor. The
                        // card id, AfterClickSelection and a ninth argument of 8 are the same for
                        // both sides.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PheonixCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, offset_, orit, scale_, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PheonixEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // PheonixEffect uses the same side test as PheonixCardEffect but handles
                        // the other side differently, as shown below.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // Unlike PheonixCardEffect, the other side keeps the prefab's local
                            // position here, and only the rotation is replaced.
                            offset_ = prefab_.transform.localPosition;
                            // Euler (0, 0, 180) is a half turn about the z axis, so a point at (1,
                            // 0, 0) in the effect's space ends up at (-1, 0, 0). The effect is
                            // turned around in place rather than moved.
                            orit = Quaternion.Euler(0f, 0f, 180f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // Apart from the type, the argument list matches PheonixCardEffect: card
                        // id, ninth argument 8, AfterClickSelection.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PheonixEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, offset_, orit, scale_, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DarkRangerCard:
                    {
                        // DarkRangerCard, DruidEffect, DarkRangerTarget and DeadlyArcherEffect
                        // share one argument list: card id, localRotation, no extra shift, ninth
                        // argument 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DruidEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DruidEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DarkRangerTarget:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DeadlyArcherEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DeadlyArcherEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MedusaCardEffect:
                    {
                        // MedusaCardEffect and MedusaTargetEffect below are identical apart from
                        // the type, both with a ninth argument of 8 and the prefab's
                        // localRotation.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MedusaCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MedusaTargetEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MedusaTargetEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Ability_BattleMarch:
                    {
                        // Ability_BattleMarch passes 0 as the id and 4.5f as the ninth argument,
                        // one of the few fractional values used there.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 4.5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect:
                    {
                        // CampaignWarmarchEffect has the same shape as Ability_BattleMarch, with
                        // 2.6f as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 2.6f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheAlchemist:
                    {
                        // TheAlchemist uses DropppedOnBattleField with the card id, world rotation
                        // and a ninth argument of 10. Its campaign variant below differs in time
                        // value, id and rotation source.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemist, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect:
                    {
                        // TheAlchemistCampaignEffect passes 0 instead of the card id, uses
                        // localRotation and AfterClickSelection, and keeps the ninth argument of
                        // 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GoblinosaurusEffect:
                    {
                        // GoblinosaurusEffect uses DropppedOnBattleField with the card id, world
                        // rotation and 6 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GoblinosaurusEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 6, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Ability_Dispel:
                    {
                        // Ability_Dispel passes 0 as the id and localRotation, with 10 as the
                        // ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_Dispel, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.NoCardsLeftEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // NoCardsLeftEffect picks its placement by side. The local player keeps
                        // the prefab transform, and the other side gets fixed coordinates that
                        // also depend on the platform.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // On mobile the other side's effect goes to (-9.82, 5.04, 1.08),
                            // elsewhere to (-7.61, 5.37, 1.98), each with its own Euler rotation.
                            // The two positions differ by 2.21 in x, 0.33 in y and 0.9 in z.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(-9.82f, 5.04f, 1.08f);
                                orit = Quaternion.Euler(23.42985f, 22.0864f, 51.63876f);
                            }
                            else
                            {
                                offset_ = new Vector3(-7.61f, 5.37f, 1.98f);
                                orit = Quaternion.Euler(17.72737f, 27.24607f, 51.92119f);
                            }
                            // Scale does not depend on the platform and still comes from the
                            // prefab.
                            scale_ = prefab_.transform.localScale;
                        }
                        // The id is 0, so card is not read for this type. Both sides share the
                        // ninth argument of 10 and AfterClickSelection.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                // SpellActivatedAfterDrag, UnitActivated and CardBurning produce no effect here
                // and return null. This happens only after the prefab lookup above succeeded, so a
                // missing prefab still logs an error for these types.
                case VisualEffectsManager.VisualEffectType.SpellActivatedAfterDrag:
                    return null;
                case VisualEffectsManager.VisualEffectType.UnitActivated:
                    return null;
                case VisualEffectsManager.VisualEffectType.CardBurning:
                    return null;
                case VisualEffectsManager.VisualEffectType.Ability_EvilEye:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_EvilEye, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                // Dust and Patriarch also return null once the prefab lookup has passed.
                case VisualEffectsManager.VisualEffectType.Dust:
                    return null;
                case VisualEffectsManager.VisualEffectType.Patriarch:
                    return null;
                case VisualEffectsManager.VisualEffectType.Immune:
                    {
                        // Immune uses DropppedOnBattleField with the card id and world rotation.
                        // Its ninth argument is 0, the tenth is true and the eleventh is 0.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Immune, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0, true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Immune_To_spells:
                    {
                        // Immune_To_spells builds the same argument list as the Immune case above,
                        // using the prefab stored for Immune_To_spells.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Immune, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0, true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                // Paralyzed returns null once the prefab lookup has passed.
                case VisualEffectsManager.VisualEffectType.Paralyzed:
                    return null;
                case VisualEffectsManager.VisualEffectType.Typhus_Target:
                    {
                        // Typhus_Target passes Vector3.zero instead of the prefab's local position
                        // and keeps only its world rotation and scale. It adds the (0, 0, -2)
                        // shift as the eighth argument and 10 as the ninth.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Typhus_Target, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, Vector3.zero, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Dreaddon:
                    {
                        // Dreaddon uses the card id with world rotation and 7 as the ninth
                        // argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Dreaddon, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GolemZayaEffect:
                    {
                        // GolemZayaEffect passes 10 as the ninth argument and 1.5f as the
                        // sixteenth. Its card variant below keeps the 10 but passes 0.5f as the
                        // sixteenth.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 1.5f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GolemZayaCardEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.5f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Transcendence:
                    {
                        // Transcendence and CampaignCaptainBarnesEffect below are scheduled
                        // BeforeDroppedOnBattleField, with ninth arguments of 7 and 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Transcendence, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignCaptainBarnesEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignCaptainBarnesEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Powerlust:
                    {
                        // Powerlust uses the card id with world rotation and 10 as the ninth
                        // argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Powerlust, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Banishment:
                    {
                        // Banishment passes 0 as the id and uses localRotation, with 10 as the
                        // ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Banishment, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Reincarnate:
                    {
                        // Reincarnate combines the (0, 0, -2) shift with 15 as the ninth argument
                        // and 0.3f as the sixteenth.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MetamorphosisCardEffect:
                    {
                        // MetamorphosisCardEffect and MetamorphosisTargetEffect below are
                        // identical apart from the type: (0, 0, -2) shift, ninth argument 10,
                        // sixteenth 0.3f.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MetamorphosisCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MetamorphosisTargetEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MetamorphosisTargetEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SymbiosisTrigger:
                    {
                        // SymbiosisTrigger and SymbiosisTarget, the latter a few cases below,
                        // share the (0, 0, -2) shift and a ninth argument of 7.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTrigger, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.HuracanLane:
                    {
                        // HuracanLane fires after a click with a ninth argument of 5, while
                        // Huracan below uses BeforeDroppedOnBattleField and 7.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Huracan:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Huracan, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SymbiosisTarget:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect:
                    {
                        // CampaignReplicateTargetEffect and CampaignReplicateEffect below build
                        // the same list as the Symbiosis pair apart from the type.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignReplicateEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Reincarnate_hero:
                    {
                        // Reincarnate_hero passes Vector3.zero as its position with the prefab's
                        // localRotation and scale. It uses the hero-style combination of ninth
                        // argument 0, tenth true and eleventh 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, Vector3.zero, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Oblivion:
                    {
                        // Oblivion is scheduled BeforeDroppedOnBattleField with the card id, world
                        // rotation and 7 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Oblivion, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.FarSight:
                    {
                        // FarSight passes 0 as the id and localRotation, with a ninth argument of
                        // 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.FarSight, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheProphetessAbility:
                    {
                        // TheProphetessAbility passes 0f as the ninth argument, true as the tenth
                        // and 10 as the eleventh.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheProphetessAbility, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 10, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Blizzard:
                    {
                        // Blizzard passes a literal 1 as the id, Card.Affiliation.Agility as the
                        // fourteenth argument, the given player as the fifteenth, and true as the
                        // final bool. The ninth argument is 0, the tenth true and the eleventh 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Blizzard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5, false, 0, Card.Affiliation.Agility, player, 0, 0, true, true);
                    }
                case VisualEffectsManager.VisualEffectType.Firewall:
                    {
                        // Firewall matches Blizzard except that the affiliation is
                        // Card.Affiliation.Strength.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Firewall, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5, false, 0, Card.Affiliation.Strength, player, 0, 0, true, true);
                    }
                case VisualEffectsManager.VisualEffectType.Thunderstorm:
                    {
                        // Thunderstorm matches Blizzard except that the affiliation is
                        // Card.Affiliation.Intelligence.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Thunderstorm, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5, false, 0, Card.Affiliation.Intelligence, player, 0, 0, true, true);
                    }
                case VisualEffectsManager.VisualEffectType.UnhallowedGround:
                    {
                        // UnhallowedGround takes its affiliation from the targetAffiliation
                        // argument instead of a fixed value and passes 3f as the eleventh
                        // argument. Otherwise it keeps Blizzard's id of 1, player and final true.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.UnhallowedGround, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 3f, false, 0, targetAffiliation, player, 0, 0, true, true);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect:
                    {
                        // CampaignTheButcherEffect and CampaignTheButcherPreEffect below repeat
                        // the UnhallowedGround list apart from the type, so they too depend on
                        // targetAffiliation and player.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 3f, false, 0, targetAffiliation, player, 0, 0, true, true);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 3f, false, 0, targetAffiliation, player, 0, 0, true, true);
                    }
                case VisualEffectsManager.VisualEffectType.Tremor:
                    {
                        // Tremor passes 0 as the id and localRotation, with 10 as the ninth
                        // argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Tremor, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Resurrection:
                    {
                        // Resurrection, Necromancer_Summon and Necromancer_Destroy share the (0,
                        // 0, -2) shift, with ninth arguments of 7, 4 and 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Resurrection, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Necromancer_Summon:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Necromancer_Summon, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 4, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Necromancer_Destroy:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Necromancer_Destroy, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Teleport:
                    {
                        // Teleport and HauntingLadyEffect below both pass 10 as the ninth argument
                        // and 0.3f as the sixteenth, with the (0, 0, -2) shift.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Teleport, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.HauntingLadyEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.HauntingLadyEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MirrorImageEffect:
                    {
                        // MirrorImageEffect pairs a ninth argument of 7 with 0.5f as the
                        // sixteenth.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MirrorImageEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.5f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SimulatiAppear:
                    {
                        // SimulatiAppear and SimulatiVanish below use ninth arguments of 7 and 6.
                        // The CampaignIllusionAppearEffect and CampaignIllusionDisappearEffect
                        // cases that follow repeat the same numbers.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SimulatiAppear, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SimulatiVanish:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SimulatiVanish, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 6, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 6, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.NaturesCallingTrigger:
                    {
                        // NaturesCallingTrigger, NaturesCallingAfterFX, SianitNightkeeperEffect
                        // and DiscipleofBurarumEffect share one list: card id, world rotation, (0,
                        // 0, -2) shift, ninth argument 15.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingTrigger, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Coercion:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // Coercion follows the side test used by NoCardsLeftEffect: the local
                        // player keeps the prefab transform.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // For the other side, mobile and other platforms share y 4.59, z 1.63
                            // and the rotation Euler (0, -180, 0), a half turn about y. Only x
                            // differs, 8.77 against 7, a gap of 1.77.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(8.77f, 4.59f, 1.63f);
                                orit = Quaternion.Euler(0f, -180f, 0f);
                            }
                            else
                            {
                                offset_ = new Vector3(7f, 4.59f, 1.63f);
                                orit = Quaternion.Euler(0f, -180f, 0f);
                            }
                            scale_ = prefab_.transform.localScale;
                        }
                        // Coercion passes 0 as the id, so card is not read. It sets both a ninth
                        // argument of 10 and the tenth to true, with 3 as the eleventh.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Coercion, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 10, true, 3, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Mortician:
                    {
                        // Mortician uses the (0, 0, -2) shift with a ninth argument of 15.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Mortician, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TaurenWarrior:
                    {
                        // TaurenWarrior is scheduled BeforeDroppedOnBattleField but passes 0 as
                        // the id and localRotation, with 10 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TaurenWarrior, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect:
                    {
                        // CampaignYaggrasilEffect is scheduled BeforeDroppedOnBattleField with the
                        // card id, localRotation and 8 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CycleofDeath:
                    {
                        // CycleofDeath is scheduled BeforeDroppedOnBattleField with the card id,
                        // world rotation and 7 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CycleofDeath, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // This starts as null and stays null if the socket check below fails. In
                        // that case the constructor receives null as its trailing Transform.
                        Transform placeholdercardtransform_ = null;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                            // On the local branch the socket is looked up for GetMyPlayer(), which
                            // on this branch equals player.
                            GameBoardDeckSocket _GameBoardDeckSocket = GameBoardDeckSocket.Get(RWNetworkManager.GetMyPlayer());
                            // RWUtils.IsValid receives the socket and a string tag. The socket's
                            // transform is taken only when the call returns true.
                            if (RWUtils.IsValid(_GameBoardDeckSocket, "1282"))
                            {
                                placeholdercardtransform_ = _GameBoardDeckSocket.transform;
                            }
                        }
                        else
                        {
                            // On the other side both platforms share the rotation Euler
                            // (-7.106506, -175.7186, 0.575). Only the position changes: mobile x
                            // is -9.62 against -7.36 elsewhere, a gap of 2.26.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(-9.62f, 4.85f, 0.57f);
                                orit = Quaternion.Euler(-7.106506f, -175.7186f, 0.575f);
                            }
                            else
                            {
                                offset_ = new Vector3(-7.36f, 5.1f, 0.64f);
                                orit = Quaternion.Euler(-7.106506f, -175.7186f, 0.575f);
                            }
                            scale_ = prefab_.transform.localScale;
                            // The other side's socket is found through OwnerTools.GetOpponent of
                            // the local player, not through player itself. Any player value that
                            // is not the local one therefore resolves to this same socket.
                            GameBoardDeckSocket _GameBoardDeckSocket = GameBoardDeckSocket.Get(OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer()));
                            if (RWUtils.IsValid(_GameBoardDeckSocket, "1304"))
                            {
                                placeholdercardtransform_ = _GameBoardDeckSocket.transform;
                            }
                        }
                        // Only IllusionistOnDeckSlotEffect calls the constructor with a trailing
                        // Transform argument. It passes 0 as the id, a ninth argument of 6, tenth
                        // true and an eleventh of 8.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 6, true, 8, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false, placeholdercardtransform_);
                    }
                case VisualEffectsManager.VisualEffectType.WizardEffect:
                    {
                        // WizardEffect and DoppelgangerEffect below are scheduled
                        // BeforeDroppedOnBattleField with world rotation and 8 as the ninth
                        // argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DoppelgangerEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DoppelgangerEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheMajordomo:
                    {
                        // TheMajordomo and TheMajordomoUnits below both use localRotation and 7 as
                        // the ninth argument, scheduled BeforeDroppedOnBattleField.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheMajordomo, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheMajordomoUnits:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheMajordomoUnits, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunter:
                    {
                        // KelazarTheWitchHunter and GalrinIronfist below are identical apart from
                        // the type: BeforeDroppedOnBattleField, world rotation, ninth argument 7.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KelazarTheWitchHunter, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GalrinIronfist:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfist, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // For the local player both platform branches assign the prefab's own
                        // transform, so the platform makes no difference on this side.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            if (RWUtils.IsMobile)
                            {
                                offset_ = prefab_.transform.localPosition;
                                orit = prefab_.transform.localRotation;
                                scale_ = prefab_.transform.localScale;
                            }
                            else
                            {
                                offset_ = prefab_.transform.localPosition;
                                orit = prefab_.transform.localRotation;
                                scale_ = prefab_.transform.localScale;
                            }
                        }
                        else
                        {
                            // For the other side, mobile uses (-9.58, 4.55, 0.705) and other
                            // platforms (-7.38, 5.3, 0.72), each with its own Euler rotation. The
                            // x coordinates differ by 2.2.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(-9.58f, 4.55f, 0.705f);
                                orit = Quaternion.Euler(34.15192f, 40.62114f, -168.1266f);
                            }
                            else
                            {
                                offset_ = new Vector3(-7.38f, 5.3f, 0.72f);
                                orit = Quaternion.Euler(28.25139f, 36.51152f, -173.6753f);
                            }
                            scale_ = prefab_.transform.localScale;
                        }
                        // GalrinIronfistCardPackEffect passes 0 as the id, a ninth argument of 6,
                        // tenth true and an eleventh of 2.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 6, true, 2, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PaleskinEffect:
                    {
                        // PaleskinEffect, DragonWarrior, DarkWandererEffect, InnkeeperEffect and
                        // BeastlordEffect are all scheduled BeforeDroppedOnBattleField with world
                        // rotation. Their ninth arguments are 8, 7, 3.5f, 8 and 8.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DragonWarrior:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DragonWarrior, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DarkWandererEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DarkWandererEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3.5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.InnkeeperEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.InnkeeperEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.BeastlordEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BeastlordEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard:
                    {
                        // CampaignNightcrawlerCard is scheduled BeforeDroppedOnBattleField with 3
                        // as the ninth argument. The hero variant below uses AfterClickSelection
                        // with 0, true and 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignNightcrawlerHero:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignNightcrawlerHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 10, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.ReaperEffect:
                    {
                        // ReaperEffect and ReaperCardEffect below are identical apart from the
                        // type: BeforeDroppedOnBattleField, world rotation, ninth argument 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ReaperEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.ReaperCardEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ReaperCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignReaperHeroEffect:
                    {
                        // CampaignReaperHeroEffect uses localRotation with a ninth argument of 0,
                        // tenth true and eleventh 6.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReaperHeroEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 6, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CampaignReaperEffect:
                    {
                        // CampaignReaperEffect passes 2 as the sixteenth argument, the largest
                        // value any case gives there, with a ninth argument of 7.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReaperEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 2, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.OverseerOnCardEffect:
                    {
                        // OverseerOnCardEffect is scheduled BeforeDroppedOnBattleField with world
                        // rotation and 8 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverseerOnCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.OverseerOnSelfEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // OverseerOnSelfEffect gives the other side both the origin position used
                        // by PheonixCardEffect and the half turn about z used by PheonixEffect.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            offset_ = new Vector3(0f, 0f, 0f);
                            orit = Quaternion.Euler(0f, 0f, 180f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // The card id is passed on both sides, with a ninth argument of 8 and
                        // AfterClickSelection.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverseerOnSelfEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, offset_, orit, scale_, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.KrakenEffect:
                    {
                        // KrakenEffect and CaptainScourgeEffect below are identical apart from the
                        // type: BeforeDroppedOnBattleField, world rotation, ninth argument 8.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KrakenEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.CaptainScourgeEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CaptainScourgeEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.BloodShamanEffect:
                    {
                        // BloodShamanEffect is the only case that passes false as the eighteenth
                        // argument; all others pass true. It also pairs a ninth argument of 0f and
                        // tenth true with 1.5f as the sixteenth.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 1.5f, 0, false, false);
                    }
                case VisualEffectsManager.VisualEffectType.BloodShamanCardEffect:
                    {
                        // BloodShamanCardEffect uses DropppedOnBattleField with a ninth argument
                        // of 0f, tenth true and eleventh 0.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.IllusionistEffect:
                    {
                        // IllusionistEffect and IllusionistOnCardEffect below are identical apart
                        // from the type: BeforeDroppedOnBattleField, world rotation, ninth
                        // argument 8.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.IllusionistEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.ManaLeechLaunch:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // On the other side, mobile uses (8.793, 4.591, 0.66) with no
                            // rotation, while other platforms use (7.09, 4.43, 0.85) turned 68.92
                            // degrees about z.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(8.793f, 4.591f, 0.66f);
                                orit = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else
                            {
                                offset_ = new Vector3(7.09f, 4.43f, 0.85f);
                                orit = Quaternion.Euler(0f, 0f, 68.92f);
                            }
                            scale_ = prefab_.transform.localScale;
                        }
                        // ManaLeechLaunch passes 0 as the id, so card is not read, and 5 as the
                        // ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechLaunch, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.ManaLeechCardGlow:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            // For the local player both platform branches take the prefab
                            // transform, so only the other side depends on RWUtils.IsMobile.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = prefab_.transform.localPosition;
                                orit = prefab_.transform.localRotation;
                                scale_ = prefab_.transform.localScale;
                            }
                            else
                            {
                                offset_ = prefab_.transform.localPosition;
                                orit = prefab_.transform.localRotation;
                                scale_ = prefab_.transform.localScale;
                            }
                        }
                        else
                        {
                            // The other side's positions have negative y on both platforms: -5.147
                            // on mobile and -5.3 elsewhere. The x coordinates -9.655 and -7.46
                            // differ by 2.195.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(-9.655f, -5.147f, 0.664f);
                                orit = Quaternion.Euler(-17.53439f, 10.82374f, 138.3434f);
                            }
                            else
                            {
                                offset_ = new Vector3(-7.46f, -5.3f, 0.6899986f);
                                orit = Quaternion.Euler(-13.7516f, 27.5899f, 139.3171f);
                            }
                            scale_ = prefab_.transform.localScale;
                        }
                        // ManaLeechCardGlow passes 0 as the id with a ninth argument of 0, tenth
                        // true and eleventh 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechCardGlow, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 0, true, 5, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.ManaLeechReturn:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            if (RWUtils.IsMobile)
                            {
                                offset_ = prefab_.transform.localPosition;
                                orit = prefab_.transform.localRotation;
                                scale_ = prefab_.transform.localScale;
                            }
                            else
                            {
                                offset_ = prefab_.transform.localPosition;
                                orit = prefab_.transform.localRotation;
                                scale_ = prefab_.transform.localScale;
                            }
                        }
                        else
                        {
                            // On mobile the other side's return goes to (7, -5, 0) with no
                            // rotation. Elsewhere it reuses the exact position and 68.92-degree z
                            // rotation that ManaLeechLaunch gives on non-mobile platforms.
                            if (RWUtils.IsMobile)
                            {
                                offset_ = new Vector3(7f, -5f, 0f);
                                orit = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else
                            {
                                offset_ = new Vector3(7.09f, 4.43f, 0.85f);
                                orit = Quaternion.Euler(0f, 0f, 68.92f);
                            }
                            scale_ = prefab_.transform.localScale;
                        }
                        // Apart from the type, ManaLeechReturn passes the same list as
                        // ManaLeechLaunch: id 0, ninth argument 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechReturn, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Ganglionor:
                    {
                        // Ganglionor is scheduled BeforeDroppedOnBattleField with the card id and
                        // 5 as the ninth argument. GanglionorReturnedCard below returns null.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ganglionor, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GanglionorReturnedCard:
                    return null;
                case VisualEffectsManager.VisualEffectType.ManaShield:
                    {
                        // ManaShield and NegationRitual below are identical apart from the type:
                        // id 0, localRotation, ninth argument 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaShield, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.NegationRitual:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NegationRitual, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.NegationRitualCardEffect:
                    {
                        // NegationRitualCardEffect is bound to the card id, unlike NegationRitual,
                        // and passes 8 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NegationRitualCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn:
                    {
                        // TouchofImmortalityspawn and TouchofImmortalitytrigger below are
                        // identical apart from the type: (0, 0, -2) shift, ninth argument 15.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.RhangertheArchon:
                    {
                        // RhangertheArchon passes 11 as the ninth argument and is scheduled
                        // BeforeDroppedOnBattleField.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.RhangertheArchon, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 11, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.WaveofMight:
                    {
                        // WaveofMight passes 0 as the id and localRotation, with 10 as the ninth
                        // argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WaveofMight, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheCountess:
                    // TheCountess leaves the switch with break instead of returning. It reaches
                    // the final return null, so no effect is built for it.
                    break;
                case VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect:
                    {
                        // TheCountessCampaignEffect and TheCountessHeroCampaignEffect below are
                        // identical apart from the type: BeforeDroppedOnBattleField, ninth
                        // argument 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Assassin:
                    {
                        // Assassin is scheduled BeforeDroppedOnBattleField with world rotation and
                        // 7 as the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Assassin, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TerrorKnightHero:
                    {
                        // new Vector3(0, 0, 0) equals Vector3.zero, so TerrorKnightHero adds no
                        // extra shift. It uses the hero combination of ninth argument 0, tenth
                        // true and eleventh 6.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TerrorKnightHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, new Vector3(0, 0, 0), 0, true, 6, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TerrorKnightCard:
                    {
                        // TerrorKnightCard uses the (0, 0, -2) shift with a ninth argument of 15.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TerrorKnightCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, -2f), 15, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.GeneralJandorEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        // GeneralJandorEffect places the other side exactly like
                        // PheonixCardEffect, at the origin with identity rotation, but passes 0
                        // instead of the card id.
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            offset_ = new Vector3(0, 0, 0);
                            orit = Quaternion.Euler(0f, 0f, 0f);
                            scale_ = prefab_.transform.localScale;
                        }
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GeneralJandorEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Nephilim:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // Nephilim moves the other side's effect to (0, 338, -80) and turns it
                            // half a turn about z, while the local side keeps the prefab's local
                            // position.
                            offset_ = new Vector3(0, 338, -80f);
                            orit = Quaternion.Euler(0f, 0f, 180f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // The card id and a ninth argument of 5 are shared by both sides.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Nephilim, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, offset_, orit, scale_, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.FrostmageEffect:
                    {
                        // FrostmageEffect, WendigoEffect, EnervationCard, EnervationTarget,
                        // UnrelentingRiderCard, UnrelentingRiderTarget, MarksmanEffect,
                        // PegasusEffect, SoothsayerEffect and QuartermasterEffect all share one
                        // list: card id, localRotation, no extra shift, ninth argument 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.FrostmageEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.WendigoEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WendigoEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.EnervationCard:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.EnervationCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.EnervationTarget:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.EnervationTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.UnrelentingRiderCard:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MarksmanEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MarksmanEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PegasusEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PegasusEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.SoothsayerEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SoothsayerEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.QuartermasterEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.WitchQueenMain:
                    {
                        // WitchQueenMain and TheGoblinKing below differ only in type and ninth
                        // argument, 8 against 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WitchQueenMain, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.TheGoblinKing:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheGoblinKing, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Weakness:
                    {
                        // This case builds the common card-bound list with localRotation and a
                        // ninth argument of 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Weakness, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.ArchmageLeshar:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // The other side's effect goes to (-176, 45, 0) and is turned
                            // -89.98022 degrees about x, with no turn about y or z.
                            offset_ = new Vector3(-176, 45f, 0f);
                            orit = Quaternion.Euler(-89.98022f, 0f, 0f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // ArchmageLeshar passes the card id and 8 as the ninth argument on both
                        // sides.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ArchmageLeshar, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, offset_, orit, scale_, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.DominationHero:
                    {
                        // DominationHero uses the hero combination of ninth argument 0, tenth true
                        // and eleventh 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DominationHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 10, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PrimordialWatcherHero:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // The other side's hero effect is placed at (-154.0001, -175, -1118)
                            // with its own Euler rotation. Only scale still comes from the prefab.
                            offset_ = new Vector3(-154.0001f, -175f, -1118f);
                            orit = Quaternion.Euler(24.0339f, -169.7111f, 3.425727f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // Both sides share the card id and a ninth argument of 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, offset_, orit, scale_, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.PrimordialWatcherCard:
                    {
                        // PrimordialWatcherCard is the only case whose eighth argument has a
                        // positive z, (0, 0, 0.5). It also passes 0.3f as the sixteenth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0, 0, 0.5f), 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.LazarusTheArchlich:
                    {
                        // LazarusTheArchlich and AshenwalkerEffect below share the card id,
                        // localRotation and a ninth argument of 5.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.LazarusTheArchlich, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.AshenwalkerEffect:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect:
                    {
                        Vector3 offset_;
                        Quaternion orit;
                        Vector3 scale_;
                        if (player == RWNetworkManager.GetMyPlayer())
                        {
                            offset_ = prefab_.transform.localPosition;
                            orit = prefab_.transform.localRotation;
                            scale_ = prefab_.transform.localScale;
                        }
                        else
                        {
                            // For the other side the area effect is placed at (-2.66, 2.42,
                            // 0.02000046) with its own Euler rotation, whatever the platform.
                            offset_ = new Vector3(-2.66f, 2.42f, 0.02000046f);
                            orit = Quaternion.Euler(84.55022f, -90.03354f, -88.88971f);
                            scale_ = prefab_.transform.localScale;
                        }
                        // AshenwalkerAreaEffect passes 0 as the id, so card is not read, and 8 as
                        // the ninth argument.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, offset_, orit, scale_, Vector3.zero, 8, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MortarTeamTrigger:
                    {
                        // MortarTeamTrigger and MortarTeamTarget below both use
                        // DropppedOnBattleField and world rotation, with ninth arguments of 5 and
                        // 10.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTrigger, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.MortarTeamTarget:
                    {
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTarget, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                case VisualEffectsManager.VisualEffectType.Baduna:
                    {
                        // Baduna uses DropppedOnBattleField and sets a ninth argument of 3, tenth
                        // true and an eleventh of 2.
                        return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Baduna, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, GameCardFunctions.GetUniqueID(card), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3, true, 2, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
                    }
                // Any type without a case of its own ends here and gets null, but only after its
                // prefab was found.
                default:
                    return null;
            }
            // Every case above returns except TheCountess, whose break is the only way to reach
            // this return.
            return null;
        }
    }
}
