using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Game
{
    /// <summary>
    /// Keeps a queue of pending effects, keyed by when they should fire, and a registry of spawned
    /// effects that must be removed explicitly later. Spawn is static but needs an instance in the
    /// scene, because it reads Instance.playEffects and parents effects under instance.transform.
    /// </summary>
    public class VisualEffectsManager : MonoBehaviour
    {
        [SerializeField]
        private static VisualEffectsManager instance;

        // If playEffects is false, visual effects will never be instantiated. It should (most likely) be true in any match that is not a tutorial (Should be true by default).
        public bool playEffects;

        /// <summary>
        /// Only compared for equality by RunAllEffectsInTimeOccurance; no value, including
        /// Immediately, is handled specially here.
        /// </summary>
        public enum VisualEffectTimeOccurance
        {
            BeforeDroppedOnBattleField,
            DropppedOnBattleField,
            BeforeClickSelection,
            AfterClickSelection,
            Immediately
        }
        public enum AbilityBoardVisualEffects
        {
            GalrinIronFistCardsPack,
        }

        public enum VisualEffectType
        {
            CardBurning,
            CardSmashEffect,
            Ability_CoveringFire,
            Ability_BattleMarch,
            Ability_Dispel,
            SpellActivatedAfterDrag,
            SpellActivatedInShowBeforeGo,
            HeroActivated,
            UnitActivated,
            UnitActivatedMythical,
            UnitRisingFromBattleFieldMythical,
            UnitRisingFromBattleFieldNormal,
            UnitRisingFrombattlefieldSecondaryEffect,
            Ability_EvilEye,
            Dust,
            Patriarch,
            DragonWarrior,
            Immune,
            Immune_To_spells,
            Paralyzed,
            Typhus_Target,
            Transcendence,
            Banishment,
            Reincarnate,
            Reincarnate_hero,
            Oblivion,
            FarSight,
            TheProphetessAbility,
            Blizzard,
            Firewall,
            Thunderstorm,
            Tremor,
            Resurrection,
            Necromancer_Summon,
            Necromancer_Destroy,
            SimulatiAppear,
            SimulatiVanish,
            Huracan,
            HuracanLane,
            NaturesCallingTrigger,
            NaturesCallingAfterFX,
            Coercion,
            Mortician,
            TaurenWarrior,
            CycleofDeath,
            GalrinIronfist,
            ManaLeechLaunch,
            ManaLeechCardGlow,
            ManaLeechReturn,
            Ganglionor,
            GanglionorReturnedCard,
            ManaShield,
            NegationRitual,
            NegationRitualCardEffect,
            TouchofImmortalityspawn,
            TouchofImmortalitytrigger,
            RhangertheArchon,
            WaveofMight,
            TheCountess,
            Assassin,
            TerrorKnightHero,
            TerrorKnightCard,
            Nephilim,
            EnervationCard,
            EnervationTarget,
            UnrelentingRiderCard,
            UnrelentingRiderTarget,
            GyroplaneEffect,
            WitchQueenMain,
            Weakness,
            ArchmageLeshar,
            KalzaerimEffect,
            CrusaderEffect,
            PrimordialWatcherHero,
            PrimordialWatcherCard,
            LazarusTheArchlich,
            HauntingLadyEffect,
            FireElementalEffect,
            Paralysis,
            TheAlchemist,
            Teleport,
            DominationHero,
            QueenofSpidersWeb,
            QueenofSpidersTarget,
            SpiderlingEffect,
            TheElderSisters,
            TheElderSistersHeroEffect,
            TheElderSistersCardEffect,
            MortarTeamTrigger,
            MortarTeamTarget,
            TheMajordomo,
            TheMajordomoUnits,
            KelazarTheWitchHunter,
            TheGoblinKing,
            UnhallowedGround,
            SpiritoftheForest,
            SymbiosisTrigger,
            SymbiosisTarget,
            MedusaCardEffect,
            MedusaTargetEffect,
            Dreaddon,
            DiscipleofBurarumEffect,
            SianitNightkeeperEffect,
            Powerlust,
            DarkRangerCard,
            DarkRangerTarget,
            IllusionistEffect,
            IllusionistOnCardEffect,
            IllusionistOnDeckSlotEffect,
            Harpies,
            BlacksmithEffect,
            DeadlyArcherEffect,
            NoCardsLeftEffect,
            OverwhelmingForceEffect,
            MirrorImageEffect,
            MarksmanEffect,
            QuartermasterEffect,
            WizardEffect,
            DoppelgangerEffect,
            PaleskinEffect,
            SoothsayerEffect,
            AshenwalkerEffect,
            AshenwalkerAreaEffect,
            DarkWandererEffect,
            FrostmageEffect,
            CaptainScourgeEffect,
            BloodShamanEffect,
            BloodShamanCardEffect,
            InnkeeperEffect,
            GolemZayaEffect,
            GolemZayaCardEffect,
            PrismaticWyrmEffect,
            PrismaticWyrmDeckCardEffect,
            PheonixEffect,
            PheonixCardEffect,
            MetamorphosisTargetEffect,
            MetamorphosisCardEffect,
            KrakenEffect,
            GeneralJandorEffect,
            GoblinosaurusEffect,
            WendigoEffect,
            OverseerOnCardEffect,
            OverseerOnSelfEffect,
            BeastlordEffect,
            BattleFormationEffect,
            BattleFormationOnClickEffect,
            DruidEffect,
            GalrinIronfistCardPackEffect,
            CampaignIllusionAppearEffect,
            CampaignIllusionDisappearEffect,
            CampaignWarmarchEffect,
            TheAlchemistCampaignEffect,
            TheCountessCampaignEffect,
            TheCountessHeroCampaignEffect,
            CampaignReplicateTargetEffect,
            CampaignReplicateEffect,
            CampaignNightcrawlerHero,
            CampaignNightcrawlerCard,
            CampaignYaggrasilEffect,
            CampaignReaperHeroEffect,
            CampaignReaperEffect,
            ReaperEffect,
            ReaperCardEffect,
            CampaignTheButcherEffect,
            CampaignTheButcherPreEffect,
            PegasusEffect,
            CampaignCaptainBarnesEffect,
            Baduna,
        }

        /// <summary>
        /// Everything but InstanceReference is fixed at construction. Spawn overwrites
        /// InstanceReference each time, so spawning the same instance twice keeps only the newest
        /// clone.
        /// </summary>
        public class VisualEffect
        {
            VisualEffectType effectType;
            VisualEffectTimeOccurance occurance;
            int parentId;
            bool isWorldPositionAndRotation;
            Vector3 position;
            Quaternion rotation;
            Vector3 scale;
            Vector3 offset;
            float destroyAfterSeconds;
            bool addedToTerminationList;
            float stopEmittingBeforeDestroyDuration;
            bool rotateOnOtherPlayer;
            float rotateDegreesOnOtherPlayer;
            Card.Affiliation affiliation;
            UserObject.Owner player;
            float detachFromParentAfterDuration;
            int targetUniqueID;
            bool bAddToCardAppliedEffectList;
            bool bZoneEffect;
            Transform overrideParent;

            /// <summary>
            /// Leaves every field at its default: scale (0,0,0), effect type CardBurning, occurance
            /// BeforeDroppedOnBattleField. Spawned as is, the clone gets a zero local scale.
            /// </summary>
            public VisualEffect()
            {
            }

            /// <summary>
            /// This is the visual effect trigger information, used by the VisualEffectsManager to spawn visual effects.
            /// </summary>
            /// <param name="effectType">The visual effect type, used to look up the effect prefab that will be instantiated.</param>
            /// <param name="occurance">Visual effect occurance, this repserents the section of the code that this effect will be called, for example, no effects except the one with (VisualEffectTimeOccurance.DropppedOnBattleField) will ever be executed after a card is dropped on the battlefield.</param>
            /// <param name="parentId">If provided, the effect prefab will spawn as a child to the card with the same UniqueId.</param>
            /// <param name="isWorldPosition">Should the effect's prefab be spawned considering the position and rotation as world based?</param>
            /// <param name="position">The positon of the new instantiated effect prefab.</param>
            /// <param name="rotation">The rotation of the new instantiated effect prefab.</param>
            /// <param name="scale">The scale of the new instantiated effect prefab. [IMPORTANT NOTE: this scale will be considered even if a parentId has been provided].</param>
            /// <param name="offset">This will offset the spawned effect prefab's position, can be used if you want the effect to be above the card.</param>
            /// <param name="destroyAfterSeconds">After the duration (read as seconds) provided, the instantiated gameobject stops emitting and gets destroyed.</param>
            /// <param name="addedToTerminationList">This is for effects that are supposed to remain on screen until the effect's parent card is removed from battlefield. (Example: If you have faerie, ideally you want its glow to remian on screen until it leaves the battlefield)</param>
            /// <param name="stopEmittingBeforeDestroyDuration">Stops any particle effects before dealing with the actual destruction, to be used in conjunction with addedToTerminationList, to remove the gameobject after it faded out of view.</param>
            /// <param name="rotateOnOtherPlayer">Used to rotate the spawned effect graphic on the other player, in case we had a one sided only effect game object, example: (Faerie's leader bonus on enemy player)</param>
            /// <param name="rotateDegreesOnOtherPlayer">If rotateOnOtherPlayer is true, this will be the degree of rotation that will be used.</param>
            /// <param name="affiliation">Used to classify the effect with a certian zone, to be used when we need to handle effects removal by the zone they are supposed to be applied to, for example: (SwampWitch's effect will spawn in close and ranged zone, but we want to kee the effect on the close zone alone while leaving ranged untouched).</param>
            /// <param name="player">Which player's effect is this part of [IMPORTANT NOTE: This is not used in conjunction with position to adjust the spawn parent, or anything of that, so do not expect the UserObject to be active before using this as a parameter]</param>
            /// <param name="detachFromParentAfterDuration">Just like destroyAfterseconds, this will detach the spawned effect prefab object from its parent after the specified durations.</param>
            /// <param name="targetUniqueID">This id is used when we need an effect that acts like a projectile moving from a starting postion to an end position, it does not rotate the effect object, this is left for you to decide on how you want the effect's graphic to work, but you can use the TargetVisualEffect component if needed.</param>
            /// <param name="bAddToCardAppliedEffectList">Sometimes effects don't need to be always dependant on their parents, and this bool manages whether the instantiated effect object is to be added to the card appliedEffects list, any card that has items in appliedEffects always gets removed and destroyed when the card is MoveToGraveYard.</param>
            /// <param name="bZoneEffect">This basically handles whether the spawned effect prefab, is to be parented to the UserObject zone, it will override any other parent parameter as it always depends on parsing a unique (Zone) section to allow the effect gameobject instantiation.</param>
            /// <param name="overrideParent">Used when you don't want the effect prefab to be a child of the card it will be spawned on, for example (Ethereal riders), when they summon a doppelganger, the effect prefab should be a child to the riders object not the doppelganger it summonsed</param>
            public VisualEffect(VisualEffectType effectType, VisualEffectTimeOccurance occurance, int parentId, bool isWorldPosition, Vector3 position, Quaternion rotation, Vector3 scale, Vector3 offset, float destroyAfterSeconds = 0, bool addedToTerminationList = false, float stopEmittingBeforeDestroyDuration = 0, bool rotateOnOtherPlayer = false, float rotateDegreesOnOtherPlayer = 0, Card.Affiliation affiliation = Card.Affiliation.None, UserObject.Owner player = UserObject.Owner.None, float detachFromParentAfterDuration = 0, int targetUniqueID = 0, bool bAddToCardAppliedEffectList = true, bool bZoneEffect = false, Transform overrideParent = null)
            {
                this.effectType = effectType;
                this.occurance = occurance;
                this.parentId = parentId;
                this.isWorldPositionAndRotation = isWorldPosition;
                this.position = position;
                this.rotation = rotation;
                this.scale = scale;
                this.offset = offset;
                this.destroyAfterSeconds = destroyAfterSeconds;
                this.addedToTerminationList = addedToTerminationList;
                this.stopEmittingBeforeDestroyDuration = stopEmittingBeforeDestroyDuration;

                this.rotateOnOtherPlayer = rotateOnOtherPlayer;
                this.rotateDegreesOnOtherPlayer = rotateDegreesOnOtherPlayer;

                this.affiliation = affiliation;
                this.player = player;

                this.detachFromParentAfterDuration = detachFromParentAfterDuration;

                this.targetUniqueID = targetUniqueID;

                this.bAddToCardAppliedEffectList = bAddToCardAppliedEffectList;
                this.bZoneEffect = bZoneEffect;
                this.overrideParent = overrideParent;
            }

            public int ParentId
            {
                get { return parentId; }
            }
            public Vector3 Offset
            {
                get { return offset; }
            }
            public VisualEffectTimeOccurance Occurance
            {
                get { return occurance; }
            }
            public float DestroyAfterSeconds
            {
                get { return destroyAfterSeconds; }
            }
            public Vector3 Position
            {
                get { return position; }
            }
            public Quaternion Rotation
            {
                get { return rotation; }
            }
            public Vector3 Scale
            {
                get { return scale; }
            }
            public bool IsWorldPosition
            {
                get { return isWorldPositionAndRotation; }
            }
            public bool IsLocalPosition
            {
                get { return !isWorldPositionAndRotation; }
            }
            public VisualEffectType EffectType
            {
                get { return effectType; }
            }
            public bool AddedToTerminationList
            {
                get { return addedToTerminationList; }
            }
            public float StopEmittingBeforeDestroyDuration
            {
                get { return stopEmittingBeforeDestroyDuration; }
            }
            // To be used on lame red apprentice visual effect, which is supposed to have two mirrored effect prefabs but one instance only
            public bool RotateOnOtherPlayer
            {
                get { return rotateOnOtherPlayer; }
            }
            public float RotateDegreesOnOtherPlayer
            {
                get { return rotateDegreesOnOtherPlayer; }
            }
            public UserObject.Owner Player
            {
                get { return player; }
            }
            public Card.Affiliation Affiliation
            {
                get { return affiliation; }
            }
            public float DetachFromParentAfterDuration
            {
                get { return detachFromParentAfterDuration; }
            }
            public int TargetUniqueID
            {
                get { return targetUniqueID; }
            }
            public bool BAddToCardAppliedEffectList
            {
                get { return bAddToCardAppliedEffectList; }
            }
            public bool BZoneEffect
            {
                get { return bZoneEffect; }
            }
            public Transform OverrideParent
            {
                get { return overrideParent; }
            }
            /// <summary>
            /// Set by Spawn before activation; DestroyEffect reads it to look for a VFXSequence.
            /// </summary>
            public UnityEngine.GameObject InstanceReference
            {
                get; set;
            }
        }
        /// <summary>
        /// Caches the first VisualEffectsManager found in the scene. Under Unity's null comparison
        /// a destroyed instance counts as null, so it is looked up again. Returns null when the
        /// scene has none.
        /// </summary>
        public static VisualEffectsManager Instance
        {
            get
            {
                if (instance != null)
                {
                    return instance;
                }
                instance = FindObjectOfType<VisualEffectsManager>();
                if (instance != null)
                {
                    return instance;
                }
                return null;
            }
        }

        List<VisualEffect> visualEffects;
        Dictionary<VisualEffect, GameObject> effectsToDestroy;

        /// <summary>
        /// Both collections are created here, so calling AddVisualEffect or the Destroy methods on
        /// this object before Awake throws NullReferenceException.
        /// </summary>
        public void Awake()
        {
            visualEffects = new List<VisualEffect>();
            effectsToDestroy = new Dictionary<VisualEffect, GameObject>();
        }

        /// <summary>
        /// Only queued; nothing spawns until RunAllEffectsInTimeOccurance or RunAllEffectsRemaining
        /// runs.
        /// </summary>
        public void AddVisualEffect(VisualEffect visualEffect)
        {
            visualEffects.Add(visualEffect);
        }

        /// <summary>
        /// Searches only the registry, so effects spawned without addedToTerminationList are never
        /// reported. An entry stays until DestroyEffect or DestroyEffectZone removes it, even after
        /// a destroy timer has removed its object, so this can return true for an effect no longer
        /// on screen.
        /// </summary>
        public bool GetIsEffectAppliedToZone(VisualEffectType effectType, Card.Affiliation effectAffiliation, UserObject.Owner player)
        {
            foreach (KeyValuePair<VisualEffect, GameObject> effect in effectsToDestroy)
            {
                VisualEffect visualEf = effect.Key;
                if (visualEf.EffectType == effectType && visualEf.Affiliation == effectAffiliation && visualEf.Player == player)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when visualEffect is null, when playEffects is false, or when no zone
        /// section is found. Returns an empty new GameObject when no prefab is registered for the
        /// type. Parent priority is zone section, then the card with ParentId, then this manager.
        /// </summary>
        public static GameObject Spawn(VisualEffect visualEffect)
        {
            if(visualEffect == null)
            {
                RWDebug.LogError("VisualEffectsManager.Spawn: visualEffect is null!");
                return null;
            }
            else if (!Instance.playEffects)
            {
                return null;
            }

            GameObject prefabVFXTriggerType = GameVFXStorageManager.GetVFX(visualEffect.EffectType);
            if(prefabVFXTriggerType == null)
            {
                RWDebug.LogError("VisualEffectsManager.Spawn: prefab_ is null for type " + visualEffect.EffectType + " !");
                return new GameObject();
            }
            GameObject visualEffectClone = null;

            // Offset is added before any use, so it applies in world and local space alike.
            // Example: Position (0,0,0) with Offset (0,1.5,0) gives (0,1.5,0).
            Vector3 effectPosition = visualEffect.Position + visualEffect.Offset;
            // bZoneEffect takes precedence over ParentId and OverrideParent; the section is chosen
            // by Player and Affiliation.
            if (visualEffect.BZoneEffect)
            {
                Transform visualEffectParent = null;
                BattleFieldSection sectionMB = UserBattleFieldFunctions.GetSectionMB(OwnerTools.GetBattleField(visualEffect.Player), visualEffect.Affiliation);
                if(RWUtils.IsValid(sectionMB, "230 section_"))
                {
                    visualEffectParent = sectionMB.transform;

                    visualEffectClone = (GameObject)Instantiate(prefabVFXTriggerType, effectPosition, visualEffect.Rotation, visualEffectParent);
                }
            }
            else if (visualEffect.ParentId != 0)
            {
                IGameCard parentCard = GameCard.GetByUniqueID(visualEffect.ParentId);
                if (parentCard != null && GameCardFunctions.IsMB(parentCard))
                {
                    GameCard parentCardMB = (GameCard)parentCard;
                    // With an Affiliation set, a card-spawned effect goes under this manager
                    // instead and is never added to the card's appliedEffects.
                    if (visualEffect.Affiliation == Card.Affiliation.None)
                    {
                        Transform visualEffectParent = null;
                        if(visualEffect.OverrideParent != null)
                        {
                            visualEffectParent = visualEffect.OverrideParent;
                        }
                        else
                        {
                            visualEffectParent = parentCardMB.AnimationGameObject.transform;
                        }
                        visualEffectClone = (GameObject)Instantiate(prefabVFXTriggerType, effectPosition, visualEffect.Rotation, visualEffectParent);

                        // Effects that will detach are kept out of appliedEffects, so the card's
                        // cleanup does not destroy them after they have left the card.
                        if(visualEffect.BAddToCardAppliedEffectList && visualEffect.DetachFromParentAfterDuration == 0)
                        {
                            parentCardMB.appliedEffects.Add(visualEffectClone);
                        }
                    }
                    else
                    {
                        visualEffectClone = (GameObject)Instantiate(prefabVFXTriggerType, effectPosition, visualEffect.Rotation, instance.transform);
                    }
                }
                else
                {
                    // Also reached when no card has ParentId or it is not a MonoBehaviour card;
                    // the effect then sits under this manager.
                    visualEffectClone = (GameObject)Instantiate(prefabVFXTriggerType, effectPosition, visualEffect.Rotation, instance.transform);
                }
            }
            else
            {
                visualEffectClone = (GameObject)Instantiate(prefabVFXTriggerType, effectPosition, visualEffect.Rotation, instance.transform);
            }

            if(visualEffectClone == null)
            {
                RWDebug.LogError("VisualEffectsManager.Spawn: visualEffectClone is null for type " + visualEffect.EffectType + " !");
                return null;
            }

            // Scale is always applied as local scale, relative to whichever parent was chosen,
            // including a card.
            if (visualEffectClone.transform.localScale != visualEffect.Scale)
            {
                visualEffectClone.transform.localScale = visualEffect.Scale;
            }

            // Instantiate placed the clone in world space, so for local effects the same values
            // are applied again relative to the parent. Example: under an unrotated, unscaled card
            // at (2,0,0), effectPosition (0,1,0) ends at world (2,1,0) rather than (0,1,0).
            if (visualEffect.IsLocalPosition)
            {
                if (visualEffectClone.transform.localPosition != effectPosition)
                {
                    visualEffectClone.transform.localPosition = effectPosition;
                }

                if (visualEffectClone.transform.localRotation != visualEffect.Rotation)
                {
                    visualEffectClone.transform.localRotation = visualEffect.Rotation;
                }
            }

            visualEffect.InstanceReference = visualEffectClone;

            // Activated only after scale, position and rotation are final.
            RWUtils.SetActiveSafe(visualEffectClone, true);

            // The target position is read once, in world space, at spawn; later moves of the
            // target card are not followed. TargetUniqueID must resolve to a GameCard for the
            // cast.
            if (visualEffect.TargetUniqueID != 0)
            {
                GameCard targetCard = (GameCard)GameCard.GetByUniqueID(visualEffect.TargetUniqueID);
                if (targetCard == null)
                {
                    RWDebug.LogError("VisualEffectsManager.Spawn: targetCard_ is null!");
                }
                else
                {
                    TargetVisualEffect TargetVFX = visualEffectClone.GetComponent<TargetVisualEffect>();

                    if (TargetVFX != null)
                        TargetVFX.SetTargetPosition(targetCard.transform.position);
                }
            }

            // Example: DestroyAfterSeconds 2 and StopEmittingBeforeDestroyDuration 1 stop emission
            // at 2 s and destroy the object at 3 s. The registry entry is not removed by this
            // timer.
            if (visualEffect.DestroyAfterSeconds > 0)
            {
                GameManager.GMSetTimer(() => {
                    visualEffectClone.Emit(false);
                    if (visualEffect.StopEmittingBeforeDestroyDuration > 0)
                    {
                        GameObject.Destroy(visualEffectClone, visualEffect.StopEmittingBeforeDestroyDuration);
                    }
                    else
                    {
                        GameObject.Destroy(visualEffectClone);
                    }
                }, visualEffect.DestroyAfterSeconds);
            }

            // SetParent(null) keeps the current world position, so the effect stays where it was
            // instead of following its parent.
            if (visualEffect.DetachFromParentAfterDuration > 0)
            {
                GameManager.GMSetTimer(() => {
                    visualEffectClone.transform.SetParent(null);
                }, visualEffect.DetachFromParentAfterDuration);
            }

            // With DestroyAfterSeconds 0 nothing in this method destroys the clone. These warnings
            // cover the cases where the card's appliedEffects will not destroy it either.
            if (visualEffect.DestroyAfterSeconds == 0)
            {
                if (visualEffect.DetachFromParentAfterDuration > 0)
                {
                    RWDebug.LogWarning(visualEffect.EffectType + " : (DetachFromParentAfterDuration > 0 && DestroyAfterSeconds == 0) Please remember to destroy the effect manually!");
                }
                if (!visualEffect.BAddToCardAppliedEffectList)
                {
                    RWDebug.LogWarning(visualEffect.EffectType + " : (BAddToCardAppliedEffectList == false && DestroyAfterSeconds == 0) Please remember to destroy the effect manually!");
                }
            }

            // Keys compare by reference. Registering the same VisualEffect instance while its
            // earlier entry is still present throws ArgumentException from Dictionary.Add.
            if (visualEffect.AddedToTerminationList)
            {
                instance.effectsToDestroy.Add(visualEffect, visualEffectClone);
            }

            return visualEffectClone;
        }

        /// <summary>
        /// Spawns in list order and discards the returned objects.
        /// </summary>
        static void SpawnMany(List<VisualEffect> visualEffects)
        {
            foreach(VisualEffect visualEffect in visualEffects)
            {
                VisualEffectsManager.Spawn(visualEffect);
            }
        }

        /// <summary>
        /// Only zone effects in the registry are touched. An entry matches if its zone equals
        /// affiliation, or if affiliation is None (every zone), or if player is set and equal.
        /// Naming a zone and a player therefore also removes that player's effects in every other
        /// zone, plus other players' effects in that zone.
        /// </summary>
        public void DestroyEffectZone(Card.Affiliation affiliation, UserObject.Owner player)
        {
            List<VisualEffect> effectsToRemove = new List<VisualEffect>();

            // Matches are collected and removed after the loop, because removing from a Dictionary
            // while enumerating it throws InvalidOperationException.
            foreach (KeyValuePair<VisualEffect, GameObject> effect in effectsToDestroy)
            {
                if(effect.Key.BZoneEffect)
                {
                    if (effect.Key.Affiliation == affiliation || affiliation == Card.Affiliation.None || (player != UserObject.Owner.None && effect.Key.Player == player))
                    {
                        VisualEffect effectKey = effect.Key;
                        GameObject effectObject = effect.Value;
                        // The object may already be gone through a destroy timer; the entry is
                        // removed either way.
                        if (effectObject != null)
                        {
                            DestroyEffect(effectObject, effectKey);
                        }

                        effectsToRemove.Add(effectKey);

                    }
                }
            }

            foreach (VisualEffect item in effectsToRemove)
            {
                effectsToDestroy.Remove(item);
            }
        }

        /// <summary>
        /// Removes every registry entry of the same type. None for Affiliation or Player, and 0 or
        /// Ability.NO_CARD for ParentId, act as wildcards, so one call can end several effects.
        /// </summary>
        public void DestroyEffect(VisualEffect effectData)
        {
            List<VisualEffect> effectsToRemove = new List<VisualEffect>();

            foreach (KeyValuePair<VisualEffect, GameObject> effect in effectsToDestroy)
            {
                if (effect.Key.EffectType == effectData.EffectType)
                {
                    if (effectData.Affiliation == Card.Affiliation.None || (effectData.Affiliation != Card.Affiliation.None && effectData.Affiliation == effect.Key.Affiliation))
                    {
                        if (effectData.Player == UserObject.Owner.None || (effectData.Player != UserObject.Owner.None && effect.Key.Player == effectData.Player))
                        {
                            if (effect.Key.ParentId == effectData.ParentId || effectData.ParentId == 0 || effectData.ParentId == Ability.NO_CARD)
                            {
                                VisualEffect effectKey = effect.Key;
                                GameObject effectObject = effect.Value;

                                if (effectObject != null)
                                {
                                    // Same object as effectObject, since Spawn sets
                                    // InstanceReference before registering.
                                    VFXSequence seq_script = effectKey.InstanceReference.GetComponent<VFXSequence>();
                                    if (seq_script)
                                    {
                                        // If there's a Sequence script, we need to wait until it's done to remove the effect
                                        seq_script.Execute(() => DestroyEffect(effectObject, effectKey));
                                    }
                                    else
                                    {
                                        DestroyEffect(effectObject, effectKey);    
                                    }
                                }

                                // The entry leaves the registry at once even when a sequence
                                // delays the actual destroy, so GetIsEffectAppliedToZone reports
                                // false while the sequence runs.
                                effectsToRemove.Add(effectKey);
                            }
                        }
                    }
                }
            }

            foreach (VisualEffect item in effectsToRemove)
            {
                effectsToDestroy.Remove(item);
            }
        }

        /// <summary>
        /// Stops emission now and destroys after StopEmittingBeforeDestroyDuration so particles can
        /// fade. With 0, the object goes at the end of the current frame.
        /// </summary>
        void DestroyEffect(GameObject effectObject, VisualEffect effect)
        {
            effectObject.FadeEffectsOut();
            effectObject.Emit(false);
            Destroy(effectObject, effect.StopEmittingBeforeDestroyDuration);
        }

        /// <summary>
        /// Effects queued for this occurance are removed even if Spawn skipped them, so they are
        /// not retried later. Effects for other occurances stay queued in order.
        /// </summary>
        public void RunAllEffectsInTimeOccurance(VisualEffectTimeOccurance occurance)
        {
            List<int> indexesToRemove = new List<int>();
            for(int i = 0; i < visualEffects.Count; i++)
            {
                VisualEffect visualEffect = visualEffects[i];
                if (visualEffect.Occurance == occurance)
                {
                    VisualEffectsManager.Spawn(visualEffect);
                    indexesToRemove.Add(i);
                }
            }

            // Walks backwards so RemoveAt does not shift indices still to be visited.
            for (int i = visualEffects.Count - 1; i >= 0; i--)
            {
                VisualEffect visualEffect = visualEffects[i];
                if (visualEffect.Occurance == occurance)
                {
                    visualEffects.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Spawns every queued effect whatever its occurance, skipping null entries, then empties
        /// the queue.
        /// </summary>
        public void RunAllEffectsRemaining()
        {
            for (int i = 0; i < visualEffects.Count; i++)
            {
                VisualEffect visualEffect = visualEffects[i];
                if (visualEffect != null)
                {
                    VisualEffectsManager.Spawn(visualEffect);
                }
            }

            visualEffects.Clear();
        }
    }
}
