/*
 * Queues, spawns and tears down visual effect prefabs for cards, battlefield sections and the
 * manager itself. A VisualEffect describes one spawn and is read-only apart from
 * InstanceReference. Descriptions either wait in a queue until RunAllEffectsInTimeOccurance or
 * RunAllEffectsRemaining spawns them, or are passed straight to the static Spawn. Spawn parents
 * each clone to a zone section, a card's animation object or the manager, then may schedule its
 * destruction or detachment on timers. Descriptions flagged for termination are kept with their
 * clone in effectsToDestroy, which GetIsEffectAppliedToZone reads and DestroyEffect and
 * DestroyEffectZone drain. Spawn relies on the static Instance, which Awake sets, for the
 * playEffects switch and the fallback parent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public class VisualEffectsManager : MonoBehaviour
	{
		/// <summary>
		/// Holds the manager whose Awake ran last; Spawn reads it for playEffects, as the fallback
		/// parent and to register tracked clones.
		/// </summary>
		private static VisualEffectsManager instance;
		/// <summary>
		/// When false, Spawn returns null for every non-null description, so callers receive no
		/// object at all.
		/// </summary>
		public bool playEffects;
		/// <summary>
		/// Pending descriptions in the order they were added; only the two RunAll methods spawn and
		/// remove them.
		/// </summary>
		private List<VisualEffect> visualEffects = new List<VisualEffect>();
		/// <summary>
		/// Maps each description spawned with AddedToTerminationList to its clone, keyed by
		/// reference because VisualEffect does not override equality; an entry stays until
		/// DestroyEffect or DestroyEffectZone removes it, even after a timer has destroyed its
		/// clone.
		/// </summary>
		private Dictionary<VisualEffect, GameObject> effectsToDestroy = new Dictionary<VisualEffect, GameObject>();

		/// <summary>
		/// The moment a queued effect is meant to spawn; RunAllEffectsInTimeOccurance compares it
		/// by equality only.
		/// </summary>
		public enum VisualEffectTimeOccurance
		{
			BeforeDroppedOnBattleField,
			DropppedOnBattleField,
			BeforeClickSelection,
			AfterClickSelection,
			Immediately
		}

		/// <summary>
		/// Key for GameVFXStorageManager.GetVFX and the match field in DestroyEffect and
		/// GetIsEffectAppliedToZone; values are implicit and positional, so inserting a member
		/// renumbers every later one.
		/// </summary>
		public enum VisualEffectType
		{
			None,
			CardBurning,
			CardSmashEffect,
			Ability_CoveringFire,
			Ability_BattleMarch,
			Ability_Dispel,
			SpellActivatedAfterDrag,
			SpellActivatedInShowBeforeGo,
			HeroActivated,
			UnitActivated_Monsters,
			UnitActivated_Nature,
			UnitActivated_Humans,
			UnitActivated_Mercenaries,
			UnitActivatedMythical_Monsters,
			UnitActivatedMythical_Nature,
			UnitActivatedMythical_Humans,
			UnitActivatedMythical_Mercenaries,
			UnitRisingFromBattleField_Monsters,
			UnitRisingFromBattleField_Nature,
			UnitRisingFromBattleField_Humans,
			UnitRisingFromBattleField_Mercenaries,
			UnitRisingFrombattlefieldSecondaryEffect_Monsters,
			UnitRisingFrombattlefieldSecondaryEffect_Nature,
			UnitRisingFrombattlefieldSecondaryEffect_Humans,
			UnitRisingFrombattlefieldSecondaryEffect_Mercenaries,
			UnitRisingFromBattleFieldMythical,
			Ability_EvilEye,
			DustMonsters,
			DustNature,
			DustHumans,
			DustMercenaries,
			Patriarch,
			DragonWarrior,
			Immune,
			SuperImmuned,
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
			RhangertheArchonEffectOnCard,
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
			Weakness_Enemy,
			Weakness_Ally,
			ArchmageLeshar,
			KalzaerimEffect,
			CrusaderEffect,
			PrimordialWatcherHero,
			PrimordialWatcherCard,
			PrimordialWatcherCampaignUnit,
			LazarusTheArchlich,
			HauntingLadyEffect,
			LadyOfTheLakeOnCardEffect,
			LadyOfTheLakeHeroEffect,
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
			TheElderSistersCampaignLenoraEffect,
			TheElderSistersCampaignLeyanaEffect,
			TheElderSistersCampaignLaurielEffect,
			MortarTeamTrigger,
			MortarTeamTarget,
			TheMajordomo,
			TheMajordomoUnits,
			KelazarTheWitchHunterEntrance,
			KelazarTheWitchHunterActivate,
			RoguePowerBonusEffect,
			RoguePowerReduceEffect,
			TombMummyEffect,
			TheGoblinKing,
			UnhallowedGround,
			SpiritoftheForest,
			EmeraldViperEffect,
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
			AlanisTheElfCasterEffect,
			TheKeystoneEffect,
			BlacksmithEffect,
			DeadlyArcherEffect,
			NoCardsLeftEffect,
			OverwhelmingForceEffect,
			MirrorImageEffect,
			MarksmanEffect,
			QuartermasterEffect,
			KingOfTheJungleEffect,
			WizardEffect,
			NaturesmithEffect,
			SilvermaneEffect,
			AncientManticoreEffect,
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
			InnkeeperTutorialEffect,
			GolemZayaEffect,
			GolemZayaCardEffect,
			PrismaticWyrmEffect,
			PrismaticWyrmStronger,
			PrismaticWyrmNormal,
			PrismaticWyrmDeckCardEffect,
			PheonixEffect,
			PheonixCardEffect,
			MetamorphosisTargetEffect,
			MetamorphosisCardEffect,
			KrakenEffect,
			DireBoarEffect,
			GeneralJandorEffect,
			GeneralJandorEffectOpponent,
			GoblinosaurusEffect,
			WendigoEffect,
			OverseerOnCardEffect,
			OverseerOnSelfEffect,
			BeastlordEffect,
			DornEarthdwellerEffect,
			LoneBearEffect,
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
			WanderingSwordmasterEffect,
			MirrorToHand,
			GryphonRider,
			Burglar,
			Spellslinger,
			Corsair,
			RhinomerNormal,
			RhinomerStronger,
			FacelessKnight,
			FacelessKnightIntelligence,
			SandRaider,
			Butcher,
			AirElemental,
			AirElementalTarget,
			AirElementalPassiveOne,
			AirElementalPassiveTwo,
			ElementalSpirits,
			MarksmanPassive,
			LadyStormborn,
			Stormcaller,
			ArmyOfDead,
			Tormentor,
			JakkarBarbarian,
			JakkarBarbarianSpell,
			DwarvenKing,
			Firemancer,
			Felcaster,
			FelcasterOpponent,
			FelcasterEntrance,
			Succubus,
			SuccubusTarget,
			LadyElana,
			LadyElanaPassive,
			Benarath,
			BenarathPassive,
			FireElemental,
			WaterElemental,
			BroodMother,
			BroodMotherTarget,
			Mazekeeper,
			Guildmaster,
			WaterNaga,
			BloodElf,
			NazirWarlord,
			NazirWarlordTarget,
			Sorceress,
			HowlingCall,
			SinetraWyrmage,
			SinetraWyrmageTarget,
			BlackMarshesLizard,
			Venom,
			OverwhelmingForcePassive,
			AmazonWarrior,
			AmazonWarriorPassive,
			Scavenger,
			ScavengerTarget,
			LightningBolt,
			Scoundrel,
			ExiledGuard,
			DreamCatcher,
			DreamCatcherPassive,
			NightOfDead,
			BaeronEarthbreakerPassive,
			ElvenAristrocat,
			Goblinim,
			StreetMage,
			LoreMaster,
			ScholarOfKingdom,
			Ambassador,
			DrYankul,
			BishbashCopperfist,
			PrincessOfTheForest,
			SkeletonSquad,
			SkeletonSquadReborn,
			PlagueBringer,
			AssassinEntrance,
			PaleskinEntrance,
			PaleskinTarget,
			DoppelgangerEntrance,
			DoppelgangerTarget,
			WizardPassive,
			PatriarchEntrance,
			SilvermaneSecondPassive,
			ArchDevilEntrance,
			ClericEntrance,
			Vignette,
			GorgaChieftan,
			SwampLurker,
			WitchsCurse,
			WitchsCurseTarget,
			FistOfBurarum,
			FistOfBurarumDiscard,
			MageOfTheRubyOrder,
			RedSeer,
			Lionhart,
			LionhartTarget,
			DarkHatred,
			NephilimOfficer,
			SneakAttack,
			Scouting,
			WardenValinor,
			WardenValinorTarget,
			DarkPact,
			TaurChampion,
			VyramarEntrance,
			VyramarReplay,
			VyramarDouble,
			VyramarSwitchCards,
			BackToTheRootsEffect,
			Wisp01,
			Wisp02,
			Atromantic,
			AtromanticGrave,
			SkinChanger,
			BloodElfSecrifice,
			VoodooMagicTintin,
			VoodooMagic,
			ForestHeartEffect
		}

		public enum AbilityBoardVisualEffects
		{
			GalrinIronFistCardsPack
		}

		/// <summary>
		/// Description of one effect spawn; all values come from the constructor, and only
		/// InstanceReference is written afterwards, by Spawn.
		/// </summary>
		public class VisualEffect
		{
			private VisualEffectType effectType;
			private VisualEffectTimeOccurance occurance;
			/// <summary>
			/// Unique ID of the card to attach to; 0 means no card, and DestroyEffect treats 0 in a
			/// filter as matching any parent.
			/// </summary>
			private int parentId;
			private bool isWorldPosition;
			private Vector3 position;
			private Quaternion rotation;
			private Vector3 scale;
			private Vector3 offset;
			/// <summary>
			/// Seconds until Spawn's timer stops emission and destroys the clone; 0 schedules
			/// nothing and triggers the manual-destroy warnings.
			/// </summary>
			private float destroyAfterSeconds;
			private bool addedToTerminationList;
			/// <summary>
			/// Delay handed to GameObject.Destroy after emission stops, letting live particles
			/// finish; 0 destroys at the end of the frame.
			/// </summary>
			private float stopEmittingBeforeDestroyDuration;
			private bool rotateOnOtherPlayer;
			private float rotateDegreesOnOtherPlayer;
			private Card.Affiliation affiliation;
			private UserObject.Owner player = UserObject.Owner.None;
			/// <summary>
			/// Seconds after spawn at which the clone is unparented; any non-zero value also keeps
			/// it out of the card's appliedEffects.
			/// </summary>
			private float detachFromParentAfterDuration;
			/// <summary>
			/// Unique ID of a card whose world position, read once at spawn, is passed to a
			/// TargetVisualEffect on the clone; 0 skips this.
			/// </summary>
			private int targetUniqueID;
			private bool bAddToCardAppliedEffectList;
			/// <summary>
			/// Parents the clone to the battlefield section found from Player and Affiliation
			/// instead of a card; DestroyEffectZone only touches these.
			/// </summary>
			private bool bZoneEffect;
			/// <summary>
			/// When set, replaces the card's animation object as parent in the card branch of
			/// Spawn.
			/// </summary>
			private Transform overrideParent;
			private bool bUpdateTo;

			/// <summary>
			/// Leaves every field at its type default; player is None through its initializer.
			/// </summary>
			public VisualEffect()
			{

			}

			/// <summary>
			/// With only the required arguments the effect has no offset, is never destroyed
			/// automatically, is not tracked in effectsToDestroy, and is added to the card's
			/// appliedEffects.
			/// </summary>
			public VisualEffect(
				VisualEffectType effectType,
				VisualEffectTimeOccurance occurance,
				int parentId,
				bool isWorldPosition,
				Vector3 position,
				Quaternion rotation,
				Vector3 scale,
				Vector3 offset = default(Vector3),
				float destroyAfterSeconds = 0f,
				bool bAddedToTerminationList = false,
				float stopEmittingBeforeDestroyDuration = 0f,
				bool bRotateOnOtherPlayer = false,
				float rotateDegreesOnOtherPlayer = 0f,
				Card.Affiliation affiliation = Card.Affiliation.None,
				UserObject.Owner player = UserObject.Owner.None,
				float detachFromParentAfterDuration = 0f,
				int targetUniqueID = 0,
				bool bAddToCardAppliedEffectList = true,
				bool bZoneEffect = false,
				Transform overrideParent = null,
				bool updateTo = false
			)
			{
				this.effectType = effectType;
				this.occurance = occurance;
				this.parentId = parentId;
				this.isWorldPosition = isWorldPosition;
				this.position = position;
				this.rotation = rotation;
				this.scale = scale;
				this.offset = offset;
				this.destroyAfterSeconds = destroyAfterSeconds;
				this.addedToTerminationList = bAddedToTerminationList;
				this.stopEmittingBeforeDestroyDuration = stopEmittingBeforeDestroyDuration;
				this.rotateOnOtherPlayer = bRotateOnOtherPlayer;
				this.rotateDegreesOnOtherPlayer = rotateDegreesOnOtherPlayer;
				this.affiliation = affiliation;
				this.player = player;
				this.detachFromParentAfterDuration = detachFromParentAfterDuration;
				this.targetUniqueID = targetUniqueID;
				this.bAddToCardAppliedEffectList = bAddToCardAppliedEffectList;
				this.bZoneEffect = bZoneEffect;
				this.overrideParent = overrideParent;
				this.bUpdateTo = updateTo;
			}

			public int ParentId { get { return parentId; } }
			public Vector3 Offset { get { return offset; } }
			public VisualEffectTimeOccurance Occurance { get { return occurance; } }
			public float DestroyAfterSeconds { get { return destroyAfterSeconds; } }
			public Vector3 Position { get { return position; } }
			public Quaternion Rotation { get { return rotation; } }
			public Vector3 Scale { get { return scale; } }
			public bool IsWorldPosition { get { return isWorldPosition; } }
			/// <summary>
			/// Spawn reapplies Position + Offset and Rotation as local values only when this is
			/// true.
			/// </summary>
			public bool IsLocalPosition { get { return !isWorldPosition; } }
			/// <summary>
			/// Set by Spawn to the clone; DestroyEffect reads it to find a VFXSequence on that
			/// object.
			/// </summary>
			public GameObject InstanceReference { get; set; }
			public VisualEffectType EffectType { get { return effectType; } }
			public bool AddedToTerminationList { get { return addedToTerminationList; } }
			public float StopEmittingBeforeDestroyDuration { get { return stopEmittingBeforeDestroyDuration; } }
			public bool RotateOnOtherPlayer { get { return rotateOnOtherPlayer; } }
			public float RotateDegreesOnOtherPlayer { get { return rotateDegreesOnOtherPlayer; } }
			public UserObject.Owner Player { get { return player; } }
			public Card.Affiliation Affiliation { get { return affiliation; } }
			public float DetachFromParentAfterDuration { get { return detachFromParentAfterDuration; } }
			public int TargetUniqueID { get { return targetUniqueID; } }
			public bool BAddToCardAppliedEffectList { get { return bAddToCardAppliedEffectList; } }
			public bool BZoneEffect { get { return bZoneEffect; } }
			/// <summary>
			/// The effect flies on to a destination its script is given after Spawn, leaving its
			/// card, so it is kept out of the card's appliedEffects.
			/// </summary>
			public bool BUpdateTo { get { return bUpdateTo; } }
			public Transform OverrideParent { get { return overrideParent; } }
		}

		public static VisualEffectsManager Instance { get { return instance; } }

		/// <summary>
		/// A second manager overwrites the registration, and OnDestroy on any manager clears it,
		/// whichever one is registered.
		/// </summary>
		public void Awake()
		{
			instance = this;
		}

		private void OnDestroy()
		{
			instance = null;
		}

		/// <summary>
		/// Queues without spawning and accepts duplicates; nothing appears until a RunAll method
		/// runs.
		/// </summary>
		public void AddVisualEffect(VisualEffect visualEffect)
		{
			visualEffects.Add(visualEffect);
		}

		/// <summary>
		/// Only tracked effects count, and all three values must match exactly: unlike
		/// DestroyEffect, a None affiliation or player is not a wildcard here.
		/// </summary>
		public bool GetIsEffectAppliedToZone(VisualEffectType effectType, Card.Affiliation effectAffiliation, UserObject.Owner player)
		{
			foreach (KeyValuePair<VisualEffect, GameObject> pair in effectsToDestroy)
			{
				VisualEffect visualEffect = pair.Key;

				if (visualEffect.EffectType == effectType &&
					visualEffect.Affiliation == effectAffiliation &&
					visualEffect.Player == player)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a new empty GameObject for a null description, a missing prefab or a failed
		/// instantiation, null when playEffects is false, and otherwise the active clone.
		/// </summary>
		public static GameObject Spawn(VisualEffect visualEffect)
		{
			// An empty object rather than null lets callers keep using the result without their
			// own check.
			if (RWUtils.IsNull(visualEffect, "1"))
			{
				return new GameObject();
			}

			if (!RWUtils.Get(Instance, "382", x => x.playEffects))
			{
				return null;
			}

			GameObject prefab = GameVFXStorageManager.GetVFX(visualEffect.EffectType);

			if (RWUtils.IsNull(prefab, $"prefab_ type {visualEffect.EffectType} !"))
			{
				return new GameObject();
			}

			GameObject visualEffectClone = null;
			// Used as the Instantiate position and, for local effects, reapplied below; e.g.
			// Position (0,1,0) plus Offset (0,0.5,0) gives (0,1.5,0).
			Vector3 localPosition = (visualEffect.Position + visualEffect.Offset);

			// Parent choice goes zone section first, then card by ParentId, then the manager's
			// transform.
			if (visualEffect.BZoneEffect)
			{
				// battlefield transform

				Transform parent = null;

				// If no valid section is found the clone stays null, and the null check after the
				// branches returns an empty GameObject.
				BattleFieldSection section = UserBattleFieldFunctions.GetSectionMB(
					OwnerTools.GetBattleField(visualEffect.Player),
					visualEffect.Affiliation
				);

				if (RWUtils.IsValid(section, $"230 section_ visualEffect.EffectType {visualEffect.EffectType}"))
				{
					parent = section.transform;
					visualEffectClone = GameObject.Instantiate(
						prefab
						, localPosition
						, visualEffect.Rotation
						, parent
					);
				}
			}
			else if (visualEffect.ParentId != 0)
			{
				IGameCard parentCard = GameCard.GetByUniqueID(visualEffect.ParentId);

				// A missing card, or one where IsMB is false, falls through to parenting under the
				// manager.
				if (parentCard != null &&
					parentCard.IsMB())
				{
					GameCard gc = (GameCard)parentCard;

					// Only effects without an affiliation attach to the card; with an affiliation
					// the card still exists but the clone goes under the manager.
					if (visualEffect.Affiliation == Card.Affiliation.None)
					{
						Transform parent = null;

						if (visualEffect.OverrideParent != null)
						{
							parent = visualEffect.OverrideParent;
						}
						else
						{
							parent = gc.AnimationGameObject.transform;
						}

						visualEffectClone = GameObject.Instantiate(
							prefab
							, localPosition
							, visualEffect.Rotation
							, parent
						);

						// Effects that later detach or fly elsewhere must not sit in the card's
						// list, and BAddToCardAppliedEffectList can opt any other effect out.
						if (visualEffect.BAddToCardAppliedEffectList &&
							visualEffect.DetachFromParentAfterDuration == 0 &&
							!visualEffect.BUpdateTo)
						{
							gc.appliedEffects.Add(visualEffectClone);
						}
					}
					else
					{
						visualEffectClone = GameObject.Instantiate(
							prefab
							, localPosition
							, visualEffect.Rotation
							, instance.transform
						);
					}
				}
				else
				{
					visualEffectClone = GameObject.Instantiate(
						prefab
						, localPosition
						, visualEffect.Rotation
						, instance.transform
					);

				}
			}
			else
			{
				visualEffectClone = GameObject.Instantiate(
					prefab
					, localPosition
					, visualEffect.Rotation
					, instance.transform
				);
			}

			if (RWUtils.IsNull(visualEffectClone, $"visualEffectClone is null for type {visualEffect.EffectType} !"))
			{
				return new GameObject();
			}

			// Scale is applied as localScale, so it is relative to the parent's scale.
			if (visualEffectClone.transform.localScale != visualEffect.Scale)
			{
				visualEffectClone.transform.localScale = visualEffect.Scale;
			}

			// Instantiate with a parent treats position and rotation as world values; e.g. with an
			// unrotated, unscaled parent at (5,0,0) and localPosition (0,1,0), the clone first
			// lands at world (0,1,0) and is moved here to world (5,1,0).
			if (visualEffect.IsLocalPosition)
			{
				if (visualEffectClone.transform.localPosition != localPosition)
				{
					visualEffectClone.transform.localPosition = localPosition;
				}

				if (visualEffectClone.transform.localRotation != visualEffect.Rotation)
				{
					visualEffectClone.transform.localRotation = visualEffect.Rotation;
				}
			}

			// Stored before any timer runs so DestroyEffect can later reach the clone's
			// VFXSequence.
			visualEffect.InstanceReference = visualEffectClone;

			RWUtils.SetActiveSafe(visualEffectClone, true);

			// The target position is sampled once here; the clone is not told if the card moves
			// afterwards.
			if (visualEffect.TargetUniqueID != 0)
			{
				// targeted card object
				GameCard targetCard = RWUtils.Cast<GameCard>(GameCard.GetByUniqueID(visualEffect.TargetUniqueID), "372");

				if (RWUtils.IsValid(targetCard, $"targetCard_ visualEffect.EffectType {visualEffect.EffectType}"))
				{
					TargetVisualEffect temp = visualEffectClone.GetComponent<TargetVisualEffect>();

					if (temp != null)
					{
						temp.SetTargetPosition(targetCard.transform.position);
					}
				}
			}

			// Lifetime is DestroyAfterSeconds plus the stop-emitting delay, e.g. 2 + 1.5 gives 3.5
			// seconds; the lambda captures this clone and description.
			if (visualEffect.DestroyAfterSeconds > 0)
			{
				GameManager.GMSetTimer(() =>
				{
					RWUtils.Emit(visualEffectClone, false);
					// Destroy the game object after we stop all the horses ;)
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

			// SetParent(null) keeps the clone's world position, so it stays where it was while the
			// card moves on.
			if (visualEffect.DetachFromParentAfterDuration > 0)
			{
				GameManager.GMSetTimer(() =>
				{
					visualEffectClone.transform.SetParent(null);
				}, visualEffect.DetachFromParentAfterDuration);
			}

			// With no destroy timer, a detached or untracked clone has nothing in this code path
			// that destroys it, hence the warnings.
			if (visualEffect.DestroyAfterSeconds == 0)
			{
				if (visualEffect.DetachFromParentAfterDuration > 0)
				{
					RWDebug.LogWarning($"{visualEffect.EffectType} : (DetachFromParentAfterDuration > 0 && DestroyAfterSeconds == 0) Please remember to destroy the effect manually!");
				}

				if (visualEffect.BAddToCardAppliedEffectList == false)
				{
					RWDebug.LogWarning($"{visualEffect.EffectType} : (BAddToCardAppliedEffectList == false && DestroyAfterSeconds == 0) Please remember to destroy the effect manually!");
				}
			}

			// Dictionary.Add throws if the same description object is spawned again while still
			// tracked; clones skipped by playEffects are never tracked.
			if (visualEffect.AddedToTerminationList)
			{
				instance.effectsToDestroy.Add(visualEffect, visualEffectClone);
			}

			return visualEffectClone;
		}

		/// <summary>
		/// Spawns each description in order and discards the returned clones.
		/// </summary>
		static void SpawnMany(List<VisualEffect> visualEffects)
		{
			foreach (VisualEffect visualEffect in visualEffects)
			{
				Spawn(visualEffect);
			}
		}

		/// <summary>
		/// Only zone effects are considered; a None affiliation or a None player acts as a
		/// wildcard, so (None, None) clears every tracked zone effect.
		/// </summary>
		public void DestroyEffectZone(Card.Affiliation affiliation, UserObject.Owner player)
		{
			// Keys are collected and removed after the loop because removing from a Dictionary
			// during foreach throws.
			List<VisualEffect> temp = new List<VisualEffect> { };

			foreach (KeyValuePair<VisualEffect, GameObject> pair in effectsToDestroy)
			{
				if (pair.Key.BZoneEffect)
				{
					if (pair.Key.Affiliation == affiliation ||
						affiliation == Card.Affiliation.None)
					{
						if (pair.Key.Player == player ||
							player == UserObject.Owner.None)
						{

							VisualEffect effect = pair.Key;
							GameObject effectObject = pair.Value;

							// An entry whose clone is already destroyed is still removed from
							// tracking.
							if (effectObject != null)
							{
								DestroyEffect(effectObject, effect);
							}

							temp.Add(effect);
						}
					}
				}
			}

			foreach (VisualEffect visualEffect in temp)
			{
				effectsToDestroy.Remove(visualEffect);
			}
		}

		/// <summary>
		/// Matches tracked effects by EffectType, with a None affiliation, a None player or a
		/// ParentId of 0 or Ability.NO_CARD in effectData acting as wildcards; e.g. (type X, None,
		/// player A, 0) removes every X of player A on any parent. effectData can be a fresh
		/// description used only as a filter.
		/// </summary>
		public void DestroyEffect(VisualEffect effectData)
		{
			List<VisualEffect> temp = new List<VisualEffect> { };

			foreach (KeyValuePair<VisualEffect, GameObject> pair in effectsToDestroy)
			{
				if (pair.Key.EffectType == effectData.EffectType)
				{
					if (effectData.Affiliation == Card.Affiliation.None ||

						(effectData.Affiliation != Card.Affiliation.None &&
							effectData.Affiliation == pair.Key.Affiliation)
					)
					{
						if (effectData.Player == UserObject.Owner.None ||

							(effectData.Player != UserObject.Owner.None &&
								pair.Key.Player == effectData.Player)
						)
						{
							if (pair.Key.ParentId == effectData.ParentId ||
								effectData.ParentId == 0    // issue with card rotation, hand effects were being removed when a card was played from the hand
								|| effectData.ParentId == Ability.NO_CARD // Destroying effects for multi ability effects (activated from lane)
							)
							{
								VisualEffect effect = pair.Key;
								GameObject effectObject = pair.Value;

								if (effectObject != null)
								{
									// A clone with a VFXSequence is destroyed only when the
									// sequence calls back, yet its entry is removed from tracking
									// right away.
									VFXSequence sequence = effect.InstanceReference.GetComponent<VFXSequence>();

									if (sequence)
									{
										sequence.Execute(() =>
										{
											DestroyEffect(effectObject, effect);
										});
									}
									else
									{
										DestroyEffect(effectObject, effect);
									}
								}

								temp.Add(effect);
							}
						}
					}
				}
			}

			foreach (VisualEffect visualEffect in temp)
			{
				effectsToDestroy.Remove(visualEffect);
			}
		}

		/// <summary>
		/// Fades and stops emission first so particles die out, then destroys after
		/// StopEmittingBeforeDestroyDuration seconds.
		/// </summary>
		private void DestroyEffect(GameObject effectObject, VisualEffect effect)
		{
			RWUtils.FadeEffectsOut(effectObject);

			RWUtils.Emit(effectObject, false);

			GameObject.Destroy(effectObject, effect.StopEmittingBeforeDestroyDuration);
		}

		/// <summary>
		/// Spawns matching queued effects in queue order, then removes them; spawning never changes
		/// visualEffects, so the removal pass finds the same set.
		/// </summary>
		public void RunAllEffectsInTimeOccurance(VisualEffectTimeOccurance occurance)
		{
			List<int> indexes = new List<int>();

			for (int i = 0; i < visualEffects.Count; ++i)
			{
				VisualEffect visualEffect = visualEffects[i];

				if (visualEffect.Occurance == occurance)
				{
					GameObject visualEffectClone = Spawn(visualEffect);

					indexes.Add(i);
				}
			}

			// Walking backwards keeps the indices still to be visited valid as RemoveAt shifts
			// later items.
			for (int i = visualEffects.Count - 1; i >= 0; --i)
			{
				if (visualEffects[i].Occurance == occurance)
				{
					visualEffects.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Spawns every non-null queued effect regardless of occurrence, then clears the queue,
		/// null entries included.
		/// </summary>
		public void RunAllEffectsRemaining()
		{
			for (int i = 0; i < visualEffects.Count; ++i)
			{
				VisualEffect visualEffect = visualEffects[i];

				if (visualEffect != null)
				{
					GameObject visualEffectClone = Spawn(visualEffect);
				}
			}

			visualEffects.Clear();
		}
	}
}
