/*
 * Maps a visual-effect type to the descriptor VisualEffectsManager needs, or to null when this
 * method gives no descriptor for that type. The prefab lookup comes before the switch, so a
 * missing prefab logs and returns null for every type, even types that would end in null anyway.
 * Each case group ending in break falls through to the final null, and so does any type that is
 * not listed. The returned descriptors differ in timing (dropped, after click selection, or before
 * drop), in the ID they carry (the card's unique ID, a fixed number, or Ability.NO_CARD), and, for
 * the area spells, in affiliation and owner.
 */
namespace ZalteNia
{
	using UnityEngine;

	public static class DestroyEffects
	{
		public static VisualEffectsManager.VisualEffect GetDestroyVisualEffectParams( VisualEffectsManager.VisualEffectType type, GameCard card, UserObject.Owner player, GameCard targetCard, BattleFieldSection targetSection )
		{
			GameObject prefab_ = GameVFXStorageManager.GetVFX( type );
			// Checked before the switch, so this error is logged even for types that would return
			// null below.
			if( prefab_ == null )
			{
				RWDebug.LogError( "Game.DestroyEffects.GetDestroyVisualEffectParams: prefab_ is null for type " + type );
				return null;
			}

			switch( type )
			{
				// Dust and these unit types get no descriptor here; break leads to the null at the
				// end.
				case VisualEffectsManager.VisualEffectType.Ability_EvilEye:
				case VisualEffectsManager.VisualEffectType.DustMonsters:
				case VisualEffectsManager.VisualEffectType.DustNature:
				case VisualEffectsManager.VisualEffectType.DustHumans:
				case VisualEffectsManager.VisualEffectType.DustMercenaries:
				case VisualEffectsManager.VisualEffectType.Patriarch:
				case VisualEffectsManager.VisualEffectType.DragonWarrior:
				{
					break;
				}
				// Tied to the card's unique ID with zero position. It passes true and 5 in the two
				// slots where the dust effects pass false and 0, and ends with an explicit null
				// argument.
				case VisualEffectsManager.VisualEffectType.Immune:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.Immune, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 5f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false,null
					);
				}
				// Same arguments as Immune, except the timing is AfterClickSelection and it uses
				// the prefab's local rotation rather than its world rotation.
				case VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect:
				{
					return new VisualEffectsManager.VisualEffect( 
						VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 5f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false,null
					);
				
				}
				// Builds its descriptor with the SuperImmuned type. It passes
				// 0 where Immune passes 5.
				case VisualEffectsManager.VisualEffectType.SuperImmuned:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.SuperImmuned, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false,null
					);
				
				}
				// Status and spell effects in this group give null.
				case VisualEffectsManager.VisualEffectType.Paralyzed:
				case VisualEffectsManager.VisualEffectType.Paralysis:
				case VisualEffectsManager.VisualEffectType.Typhus_Target:
				case VisualEffectsManager.VisualEffectType.Transcendence:
				case VisualEffectsManager.VisualEffectType.Banishment:
				case VisualEffectsManager.VisualEffectType.Reincarnate:
				{
					break;
				}
				// Uses zero for the local position instead of the prefab's, plus the local
				// rotation. Unlike Immune, it passes no trailing null.
				case VisualEffectsManager.VisualEffectType.Reincarnate_hero:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.Reincarnate_hero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						GameCardFunctions.GetUniqueID( card ), false,
						Vector3.zero, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 5f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false
					);
				}
				// These types give null.
				case VisualEffectsManager.VisualEffectType.Oblivion:
				case VisualEffectsManager.VisualEffectType.FarSight:
				case VisualEffectsManager.VisualEffectType.TheProphetessAbility:
				{
					break;
				}
				// An area spell: ID 0 instead of a card ID, 10 in the slot where dust uses 5,
				// Agility affiliation, and owned by the player argument.
				case VisualEffectsManager.VisualEffectType.Blizzard:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.Blizzard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						0, false,
						prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 10f, false, 0f,
						false, 0f, Card.Affiliation.Agility, player, 0f, 0, true, false
					);
				}
				// Identical to Blizzard except for the type and the Strength affiliation.
				case VisualEffectsManager.VisualEffectType.Firewall:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.Firewall, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						0, false,
						prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 10f, false, 0f,
						false, 0f, Card.Affiliation.Strength, player, 0f, 0, true, false
					);
				}
				// Identical to Blizzard except for the type and the Intelligence affiliation.
				case VisualEffectsManager.VisualEffectType.Thunderstorm:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.Thunderstorm, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						0, false,
						prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 10f, false, 0f,
						false, 0f, Card.Affiliation.Intelligence, player,
						0f, 0, true, false
					);
				}
				// Reads targetSection.MyAffiliation, so targetSection must be non-null for this
				// type. It uses the fixed ID 1, and it is the only descriptor here whose last flag
				// is true.
				case VisualEffectsManager.VisualEffectType.UnhallowedGround:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.UnhallowedGround, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						1, false,
						prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 3f,
						false, 0f, targetSection.MyAffiliation, player, 0f, 0, true, true
					);
				}
				// Summon, vanish and trigger effects in this group give null.
				case VisualEffectsManager.VisualEffectType.Tremor:
				case VisualEffectsManager.VisualEffectType.Resurrection:
				case VisualEffectsManager.VisualEffectType.Necromancer_Summon:
				case VisualEffectsManager.VisualEffectType.Necromancer_Destroy:
				case VisualEffectsManager.VisualEffectType.SimulatiAppear:
				case VisualEffectsManager.VisualEffectType.SimulatiVanish:
				case VisualEffectsManager.VisualEffectType.Huracan:
				case VisualEffectsManager.VisualEffectType.HuracanLane:
				case VisualEffectsManager.VisualEffectType.NaturesCallingTrigger:
				case VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX:
				case VisualEffectsManager.VisualEffectType.Coercion:
				case VisualEffectsManager.VisualEffectType.Mortician:
				case VisualEffectsManager.VisualEffectType.TaurenWarrior:
				case VisualEffectsManager.VisualEffectType.CycleofDeath:
				case VisualEffectsManager.VisualEffectType.GalrinIronfist:
				{
					break;
				}
				// Of the three mana leech types, only CardGlow gets a descriptor; Launch and
				// Return give null.
				case VisualEffectsManager.VisualEffectType.ManaLeechLaunch:
				{
					break;
				}
				// Carries Ability.NO_CARD instead of a card ID, zero position, and 10 in the slot
				// Immune sets to 5.
				case VisualEffectsManager.VisualEffectType.ManaLeechCardGlow:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.ManaLeechCardGlow, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection,
						Ability.NO_CARD, false,
						Vector3.zero, prefab_.transform.localRotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 10f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false
					);
				}
				// Gives null, like ManaLeechLaunch.
				case VisualEffectsManager.VisualEffectType.ManaLeechReturn:
				{
					break;
				}
				// The largest group: hero and card effects that all end in null.
				case VisualEffectsManager.VisualEffectType.Ganglionor:
				case VisualEffectsManager.VisualEffectType.GanglionorReturnedCard:
				case VisualEffectsManager.VisualEffectType.ManaShield:
				case VisualEffectsManager.VisualEffectType.NegationRitual:
				case VisualEffectsManager.VisualEffectType.NegationRitualCardEffect:
				case VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn:
				case VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger:
				case VisualEffectsManager.VisualEffectType.RhangertheArchon:
				case VisualEffectsManager.VisualEffectType.RhangertheArchonEffectOnCard:
				case VisualEffectsManager.VisualEffectType.WaveofMight:
				case VisualEffectsManager.VisualEffectType.TheCountess:
				case VisualEffectsManager.VisualEffectType.Assassin:
				case VisualEffectsManager.VisualEffectType.TerrorKnightHero:
				case VisualEffectsManager.VisualEffectType.TerrorKnightCard:
				case VisualEffectsManager.VisualEffectType.Nephilim:
				case VisualEffectsManager.VisualEffectType.EnervationCard:
				case VisualEffectsManager.VisualEffectType.EnervationTarget:
				case VisualEffectsManager.VisualEffectType.UnrelentingRiderCard:
				case VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget:
				case VisualEffectsManager.VisualEffectType.GyroplaneEffect:
				case VisualEffectsManager.VisualEffectType.WitchQueenMain:
				case VisualEffectsManager.VisualEffectType.Weakness_Enemy:
				case VisualEffectsManager.VisualEffectType.Weakness_Ally:
				case VisualEffectsManager.VisualEffectType.ArchmageLeshar:
				case VisualEffectsManager.VisualEffectType.KalzaerimEffect:
				case VisualEffectsManager.VisualEffectType.CrusaderEffect:
				case VisualEffectsManager.VisualEffectType.PrimordialWatcherHero:
				case VisualEffectsManager.VisualEffectType.PrimordialWatcherCard:
				case VisualEffectsManager.VisualEffectType.PrimordialWatcherCampaignUnit:
				case VisualEffectsManager.VisualEffectType.LazarusTheArchlich:
				case VisualEffectsManager.VisualEffectType.HauntingLadyEffect:
				case VisualEffectsManager.VisualEffectType.LadyOfTheLakeOnCardEffect:
				case VisualEffectsManager.VisualEffectType.LadyOfTheLakeHeroEffect:
				case VisualEffectsManager.VisualEffectType.TheAlchemist:
				case VisualEffectsManager.VisualEffectType.Teleport:
				case VisualEffectsManager.VisualEffectType.DominationHero:
				case VisualEffectsManager.VisualEffectType.QueenofSpidersWeb:
				case VisualEffectsManager.VisualEffectType.QueenofSpidersTarget:
				case VisualEffectsManager.VisualEffectType.SpiderlingEffect:
				case VisualEffectsManager.VisualEffectType.TheElderSisters:
				case VisualEffectsManager.VisualEffectType.TheElderSistersCardEffect:
				case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLenoraEffect:
				case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLeyanaEffect:
				case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLaurielEffect:
				case VisualEffectsManager.VisualEffectType.MortarTeamTrigger:
				case VisualEffectsManager.VisualEffectType.MortarTeamTarget:
				case VisualEffectsManager.VisualEffectType.TheMajordomo:
				case VisualEffectsManager.VisualEffectType.TheMajordomoUnits:
				case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterEntrance:
				case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterActivate:
				case VisualEffectsManager.VisualEffectType.RoguePowerBonusEffect:
				case VisualEffectsManager.VisualEffectType.RoguePowerReduceEffect:
				case VisualEffectsManager.VisualEffectType.TombMummyEffect:
				case VisualEffectsManager.VisualEffectType.TheGoblinKing:
				{
					break;
				}
				// Generic card, ability and unit-activation effects that give null.
				case VisualEffectsManager.VisualEffectType.CardSmashEffect:
				case VisualEffectsManager.VisualEffectType.Ability_CoveringFire:
				case VisualEffectsManager.VisualEffectType.Ability_BattleMarch:
				case VisualEffectsManager.VisualEffectType.Ability_Dispel:
				case VisualEffectsManager.VisualEffectType.SpellActivatedAfterDrag:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Monsters:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Nature:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Humans:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Mercenaries:
				case VisualEffectsManager.VisualEffectType.CardBurning:
				{
					break;
				}
				// The only case with BeforeDroppedOnBattleField timing. Otherwise it matches
				// SuperImmuned's argument values.
				case VisualEffectsManager.VisualEffectType.BloodShamanEffect:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.BloodShamanEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						Vector3.zero, 0f, true, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false
					);
				}
				// Gives null.
				case VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect:
				{
					break;
				}
				// Uses the drop timing and the card ID with 3 in the slot where dust uses 5, and
				// true, 0 in the next two slots.
				case VisualEffectsManager.VisualEffectType.Baduna:
				{
					return new VisualEffectsManager.VisualEffect(
						VisualEffectsManager.VisualEffectType.Baduna, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						Vector3.zero, 3f, true, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false
					);
				}
			}

			// Reached by every break above and by any type not listed.
			return null;
		}
	}
}
