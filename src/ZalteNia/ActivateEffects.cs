/*
 * Builds the parameter object that describes how one visual effect for a card, ability or board
 * event is spawned. The single static method fetches the effect's prefab through
 * GameVFXStorageManager. A large switch on the effect type then picks a fixed set of constructor
 * arguments for VisualEffectsManager.VisualEffect: a timing value, an id taken from the acting
 * card or a constant, the prefab's position, rotation and scale, an offset vector and several
 * numeric and boolean settings. A handful of cases replace the prefab transform with hard-coded
 * placements when the effect belongs to a player other than the local one, with separate values
 * for mobile and other builds. Types without a usable case fall into a generic default or yield
 * null, and no state is kept between calls.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Random = UnityEngine.Random;

namespace ZalteNia {
	/// <summary>
	/// Stateless holder for the lookup. It has no fields, so every call depends only on its
	/// arguments, the prefab store, and the platform and player state queried at call time.
	/// </summary>
	public static class ActivateEffects {

		/// <summary>
		/// Returns a new VisualEffect for type, or null in three situations: no prefab exists, the
		/// type ends in a case that breaks out of the switch, or the default case meets a null
		/// card. Most cases dereference card to read its unique id, so it must be non-null for
		/// them; cases that pass a constant id never touch it. Only SpiritoftheForest and
		/// EmeraldViperEffect read targetCard, and only UnhallowedGround and the two
		/// CampaignTheButcher cases read targetAffiliation. player picks the placement in the
		/// branching cases and is forwarded by six area cases.
		/// </summary>
		public static VisualEffectsManager.VisualEffect GetActivateVisualEffectParams (VisualEffectsManager.VisualEffectType type, GameCard card, UserObject.Owner player, GameCard targetCard, Card.Affiliation targetAffiliation) {
			// The prefab is fetched before the switch, so every type needs a registered prefab,
			// even the ones that only break and return null. Its transform supplies the default
			// position, rotation and scale that the cases copy into the returned parameters.
			var prefab_ = GameVFXStorageManager.GetVFX(type);
			// A missing prefab ends the call here with an error log and null. This early exit is
			// what lets every case below read prefab_.transform without its own null check.
			if (prefab_ == null) {
				RWDebug.LogError("ActivateEffects.GetActivateVisualEffectParams: prefab_ is null! for type: " + type);
				return null;
			}
			// Every case passes the same positional layout to the VisualEffect constructor: type,
			// timing, an id, a flag, position, rotation, scale, an offset vector, a float, then
			// two flag-and-float pairs. After those come an affiliation, an owner, a further
			// float, an int, two flags and finally a parent transform. Calls stop at 16, 17, 19 or
			// 20 arguments, so whatever the constructor does for omitted trailing arguments
			// applies to the shorter ones.
			switch (type) {
				// Passes 0 as the id instead of card's id, so this case works even with a null
				// card. It uses the prefab's localRotation and a Vector3.zero offset, and it
				// spells out all 19 arguments.
				case VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale,  Vector3.zero, 6f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// This case and the next are the only 17-argument calls, and their final argument
				// is targetCard's unique id. Both card and targetCard must therefore be non-null,
				// or the call throws a NullReferenceException. The sixteenth argument is 1.5 here,
				// while most cases use 0.
				case VisualEffectsManager.VisualEffectType.SpiritoftheForest:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SpiritoftheForest, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 1.5f, targetCard.GetUniqueID());
				// Matches SpiritoftheForest in every argument except the type. A change to one of
				// these two effects therefore has to be made in both places to keep them alike.
				case VisualEffectsManager.VisualEffectType.EmeraldViperEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.EmeraldViperEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 1.5f, targetCard.GetUniqueID());
				// Unlike most AfterClickSelection cases, this one uses the prefab's world rotation
				// (transform.rotation) and an offset of (0, 0, -2). In Unity the world rotation
				// equals localRotation only when no ancestor of the prefab object is rotated.
				// Re-parenting the prefab can therefore change this case but not the cases that
				// read localRotation.
				case VisualEffectsManager.VisualEffectType.TheElderSisters:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSisters, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 9f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Passes 0 for the float after the offset, then true with 5 for the next
				// flag-and-float pair. This 0/true/value pattern recurs below, for example
				// TheProphetessAbility and DominationHero with 10 and CampaignReaperHeroEffect
				// with 6.
				case VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 5f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Carries the DropppedOnBattleField timing instead of AfterClickSelection and
				// pairs it with the world rotation. So this sibling of the other Elder Sisters
				// effects differs in both timing and rotation source.
				case VisualEffectsManager.VisualEffectType.TheElderSistersCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// A 16-argument call: it stops at the sixteenth float, here 0.1. It leaves out the
				// trailing int and flags that the 19-argument calls pass explicitly.
				case VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0.1f);
				// Uses the constant id 0, while the QueenofSpidersTarget case right after uses
				// card's id. The web parameters can therefore be built with a null card, but the
				// target parameters cannot.
				case VisualEffectsManager.VisualEffectType.QueenofSpidersWeb:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.QueenofSpidersWeb, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);
				// Reads card's id, unlike the web case above, so card must be non-null here. Its
				// timing, world rotation and 5 after the offset match the group that follows.
				case VisualEffectsManager.VisualEffectType.QueenofSpidersTarget:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.QueenofSpidersTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);

				// SpiderlingEffect, KalzaerimEffect, CrusaderEffect, WanderingSwordmasterEffect
				// and GyroplaneEffect share one 16-argument shape. Each uses card's id, world
				// rotation, a zero offset, 5 after the offset and 0 as the sixteenth float; only
				// the type differs.
				case VisualEffectsManager.VisualEffectType.SpiderlingEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SpiderlingEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);

				case VisualEffectsManager.VisualEffectType.KalzaerimEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KalzaerimEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);

				case VisualEffectsManager.VisualEffectType.CrusaderEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CrusaderEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);

				case VisualEffectsManager.VisualEffectType.WanderingSwordmasterEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WanderingSwordmasterEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);

				case VisualEffectsManager.VisualEffectType.GyroplaneEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GyroplaneEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);
				
				// Same 16-argument shape as the group above, except that the value after the
				// offset is 10 instead of 5.
				case VisualEffectsManager.VisualEffectType.Harpies:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Harpies, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0f, false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f);
				
				// Differs from the group above by using localRotation and 4 after the offset. The
				// separate Paralyzed case further down yields no parameters at all, so the two
				// similar type names behave very differently here.
				case VisualEffectsManager.VisualEffectType.Paralysis:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Paralysis, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 4f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f);
				
				// Takes card's id and localRotation with 7 after the offset. The deck-card variant
				// below instead uses id 0, a different timing and 0.5 for the sixteenth argument.
				case VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f);

				// Does not read card, so it can be requested with a null card. It uses 15 after
				// the offset and 0.5 as the sixteenth float, and it ends at 16 arguments.
				case VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 15f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.5f);
				
				// The three locals start from the prefab transform. The branch keeps them for the
				// local player; for any other player it resets position to the origin and rotation
				// to identity, and scale stays the prefab's. Example: with player different from
				// GetMyPlayer(), the effect gets position (0, 0, 0) and Quaternion.Euler(0, 0, 0),
				// which is the identity rotation.
				case VisualEffectsManager.VisualEffectType.PheonixCardEffect:
					var position = prefab_.transform.localPosition;
					var rotation = prefab_.transform.localRotation;
					var scale = prefab_.transform.localScale;
					// player is compared with whatever RWNetworkManager.GetMyPlayer() returns at
					// call time. The same player argument can therefore take either branch,
					// depending on which player the running client reports as its own.
					if (player == RWNetworkManager.GetMyPlayer()) {
						position = prefab_.transform.localPosition;
						rotation = prefab_.transform.localRotation;
						scale = prefab_.transform.localScale;
					}
					else {
						// These fixed values replace the prefab's position and rotation outright
						// rather than adjusting them. Editing the prefab transform therefore
						// changes only the local player's placement for this effect.
						position = new Vector3(0, 0, 0);
						rotation = Quaternion.Euler(0, 0, 0);
						scale = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PheonixCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, position, rotation, scale, Vector3.zero, 8f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f);
				
				// For a non-local player only the rotation changes. Quaternion.Euler(0, 0, 180f),
				// a half turn about the z axis, replaces the prefab rotation, while position and
				// scale stay the prefab's.
				case VisualEffectsManager.VisualEffectType.PheonixEffect:
					var position2 = prefab_.transform.localPosition;
					var rotation2 = prefab_.transform.localRotation;
					var scale2 = prefab_.transform.localScale;
					
					// Same side test as the card variant above, but here a non-local player keeps
					// the prefab position, and only the rotation branch does any real work.
					if (player == RWNetworkManager.GetMyPlayer()) {
						position2 = prefab_.transform.localPosition;
						rotation2 = prefab_.transform.localRotation;
						scale2 = prefab_.transform.localScale;
					}
					else {
						position2 = prefab_.transform.localPosition;
						rotation2 = Quaternion.Euler(0, 0, 180f);
						scale2 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PheonixEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, position2, rotation2, scale2, Vector3.zero, 8f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f);

				// DarkRangerCard, DruidEffect, DarkRangerTarget, DeadlyArcherEffect and
				// MedusaCardEffect share one 19-argument shape: card's id, localRotation, a zero
				// offset and 5 after the offset. MedusaTargetEffect below differs only in using 8.
				case VisualEffectsManager.VisualEffectType.DarkRangerCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.DruidEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DruidEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.DarkRangerTarget:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.DeadlyArcherEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DeadlyArcherEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.MedusaCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MedusaCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.MedusaTargetEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MedusaTargetEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses id 0 and the non-integer 2.6 after the offset. Because card is not read,
				// this effect can be built without a card.
				case VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 2.6f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// TheAlchemist reads card and the world rotation under the DropppedOnBattleField
				// timing. Its campaign variant below reads neither, using id 0, localRotation and
				// AfterClickSelection, so the two need different caller inputs.
				case VisualEffectsManager.VisualEffectType.TheAlchemist:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemist, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemistCampaignEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);

				// Another DropppedOnBattleField case with card's id and the world rotation, using
				// 6 after the offset.
				case VisualEffectsManager.VisualEffectType.GoblinosaurusEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GoblinosaurusEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 6f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);

				// Picks a placement by side and platform. The local player keeps the prefab
				// transform; any other player gets one of two fixed position-and-rotation pairs
				// depending on RWUtils.IsMobile. Scale always comes from the prefab, and the id is
				// 0, so card may be null.
				case VisualEffectsManager.VisualEffectType.NoCardsLeftEffect:
					var position12 = prefab_.transform.localPosition;
					var rotation12 = prefab_.transform.localRotation;
					var scale12 = prefab_.transform.localScale;
					
					// A player equal to GetMyPlayer() selects the prefab values. Any other value,
					// including UserObject.Owner.None unless GetMyPlayer() itself returns that,
					// takes the fixed branch.
					if (player == RWNetworkManager.GetMyPlayer()) {
						position12 = prefab_.transform.localPosition;
						rotation12 = prefab_.transform.localRotation;
						scale12 = prefab_.transform.localScale;
					}
					else {
						// Worked case: for a non-local player on a mobile build, position becomes
						// (-9.82, 5.04, 1.08) and rotation Quaternion.Euler(23.42985, 22.0864,
						// 51.63876); other builds use the second pair below. These are absolute
						// values, not offsets from the prefab, so moving the prefab does not move
						// the non-local placement.
						if (RWUtils.IsMobile) {
							position12 = new Vector3(-9.82f, 5.04f, 1.08f);
							rotation12 = Quaternion.Euler(23.42985f, 22.0864f, 51.63876f);
						}
						else {
							position12 = new Vector3(-7.61f, 5.37f, 1.98f);
							rotation12 = Quaternion.Euler(17.72737f, 27.24607f, 51.92119f);
						}
						// Scale is copied from the prefab on both branches. A scale change on the
						// prefab therefore affects both sides, while position and rotation changes
						// affect only the local side.
						scale12 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position12, rotation12, scale12, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);

				// Uses id 0 and localRotation. Like the other Ability_ cases below, it never reads
				// card.
				case VisualEffectsManager.VisualEffectType.Ability_EvilEye:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_EvilEye, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// The four Dust types break out of the switch, so the method returns null for them
				// after the prefab lookup. Unlike the default case, no warning is logged. Callers
				// receive null and must not dereference it.
				case VisualEffectsManager.VisualEffectType.DustMonsters:
				case VisualEffectsManager.VisualEffectType.DustNature:
				case VisualEffectsManager.VisualEffectType.DustHumans:
				case VisualEffectsManager.VisualEffectType.DustMercenaries:
					break;

				// The UnitActivated types and CardBurning also break to the final null, just like
				// the Dust group. A prefab is still looked up for them but never copied into
				// parameters here.
				case VisualEffectsManager.VisualEffectType.UnitActivated_Monsters:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Nature:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Humans:
				case VisualEffectsManager.VisualEffectType.UnitActivated_Mercenaries:
				case VisualEffectsManager.VisualEffectType.CardBurning:
					break;

				// Uses the BeforeDroppedOnBattleField timing with card's id and the world
				// rotation, so card must be non-null.
				case VisualEffectsManager.VisualEffectType.CardSmashEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CardSmashEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Uses constant id 0, localRotation and 5 after the offset, so card is not read.
				case VisualEffectsManager.VisualEffectType.SpellActivatedAfterDrag:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SpellActivatedAfterDrag, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Ability_CoveringFire, Ability_BattleMarch and Ability_Dispel differ only in the
				// float after the offset: 7, 4.5 and 10 respectively.
				case VisualEffectsManager.VisualEffectType.Ability_CoveringFire:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_CoveringFire, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.Ability_BattleMarch:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 4.5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.Ability_Dispel:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ability_Dispel, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Immune and SuperImmuned are identical apart from the type. Both use
				// DropppedOnBattleField timing, card's id, the world rotation, 0 after the offset,
				// and true with 0 for the first flag-and-float pair.
				case VisualEffectsManager.VisualEffectType.Immune:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Immune, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0, true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.SuperImmuned:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SuperImmuned, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0, true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Breaks to the final null without logging, unlike the Paralysis case above, which
				// builds parameters.
				case VisualEffectsManager.VisualEffectType.Paralyzed:
					break;

				// Passes Vector3.zero as the position instead of the prefab's localPosition, so
				// only rotation and scale come from the prefab. The (0, 0, -2) offset is passed
				// separately in its usual slot.
				case VisualEffectsManager.VisualEffectType.Typhus_Target:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Typhus_Target, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, Vector3.zero, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Uses card's id, the world rotation, a zero offset and 7.
				case VisualEffectsManager.VisualEffectType.Dreaddon:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Dreaddon, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// GolemZayaEffect and GolemZayaCardEffect match in everything except the sixteenth
				// float: 1.5 and 0.5 respectively.
				case VisualEffectsManager.VisualEffectType.GolemZayaEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 1.5f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.GolemZayaCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.5f, 0, true, false);

				// Uses BeforeDroppedOnBattleField timing with card's id, the world rotation and 7
				// after the offset. CampaignCaptainBarnesEffect below has the same shape with 5.
				case VisualEffectsManager.VisualEffectType.Transcendence:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Transcendence, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.CampaignCaptainBarnesEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignCaptainBarnesEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Uses AfterClickSelection with card's id, the world rotation and 10.
				case VisualEffectsManager.VisualEffectType.Powerlust:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Powerlust, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Uses id 0 with localRotation, so card may be null, and 10 after the offset.
				case VisualEffectsManager.VisualEffectType.Banishment:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Banishment, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Uses offset (0, 0, -2), 15 after it and 0.3 for the sixteenth float. Teleport
				// and HauntingLadyEffect below use the same offset and 0.3, but with 10.
				case VisualEffectsManager.VisualEffectType.Reincarnate:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);

				// MetamorphosisCardEffect and MetamorphosisTargetEffect are identical apart from
				// the type: card's id, world rotation, offset (0, 0, -2), 10 and 0.3.
				case VisualEffectsManager.VisualEffectType.MetamorphosisCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MetamorphosisCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.MetamorphosisTargetEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MetamorphosisTargetEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);

				// SymbiosisTrigger and SymbiosisTarget share offset (0, 0, -2) and 7. The
				// HuracanLane and Huracan cases between them use a zero offset.
				case VisualEffectsManager.VisualEffectType.SymbiosisTrigger:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTrigger, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// HuracanLane uses AfterClickSelection with 5, while Huracan uses
				// BeforeDroppedOnBattleField with 7. Both read card's id.
				case VisualEffectsManager.VisualEffectType.HuracanLane:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.Huracan:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Huracan, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.SymbiosisTarget:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// The two CampaignReplicate cases match SymbiosisTarget argument for argument,
				// except for the type.
				case VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.CampaignReplicateEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Like Typhus_Target, replaces the prefab position with Vector3.zero. Rotation is
				// the prefab's localRotation, and it follows the 0/true/5 pattern of
				// TheElderSistersHeroEffect.
				case VisualEffectsManager.VisualEffectType.Reincarnate_hero:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, Vector3.zero, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 5f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Uses BeforeDroppedOnBattleField with 7 and 0.3 for the sixteenth float.
				case VisualEffectsManager.VisualEffectType.Oblivion:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Oblivion, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
				// Uses id 0, localRotation and 5, so card is not read.
				case VisualEffectsManager.VisualEffectType.FarSight:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.FarSight, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Reads card's id and follows the 0/true/10 pattern, which DominationHero and
				// CampaignNightcrawlerHero share.
				case VisualEffectsManager.VisualEffectType.TheProphetessAbility:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheProphetessAbility, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f, true, 10f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Blizzard, Firewall and Thunderstorm pass the constant id 1 and a fixed
				// affiliation each: Agility, Strength and Intelligence. They also forward the
				// caller's player as the owner and set the final flag to true; every call outside
				// this group of six that passes that flag uses false. card is not read, so these
				// three work with a null card.
				case VisualEffectsManager.VisualEffectType.Blizzard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Blizzard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5f, false, 0, Card.Affiliation.Agility, player, 0f, 0, true, true);
									
				case VisualEffectsManager.VisualEffectType.Firewall:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Firewall, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5f, false, 0, Card.Affiliation.Strength, player, 0f, 0, true, true);
									
				case VisualEffectsManager.VisualEffectType.Thunderstorm:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Thunderstorm, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0, true, 5f, false, 0, Card.Affiliation.Intelligence, player, 0f, 0, true, true);
				
				// Forwards targetAffiliation from the caller instead of a fixed affiliation, and
				// uses 3 rather than 5 in the flag-and-float pair. The two CampaignTheButcher
				// cases below repeat these arguments exactly, apart from the type.
				case VisualEffectsManager.VisualEffectType.UnhallowedGround:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.UnhallowedGround, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, 	Vector3.zero, 0, true, 3f, false, 0, targetAffiliation, player, 0f, 0, true, true);

				case VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, 	Vector3.zero, 0, true, 3f, false, 0, targetAffiliation, player, 0f, 0, true, true);
				case VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 1, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, 	Vector3.zero, 0, true, 3f, false, 0, targetAffiliation, player, 0f, 0, true, true);
				
				// Uses id 0, localRotation and 10, so card may be null.
				case VisualEffectsManager.VisualEffectType.Tremor:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Tremor, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses card's id, the world rotation, offset (0, 0, -2) and 7. Necromancer_Summon
				// and Necromancer_Destroy below share this layout with 4 and 10.
				case VisualEffectsManager.VisualEffectType.Resurrection:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Resurrection, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.Necromancer_Summon:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Necromancer_Summon, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 4f , false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.Necromancer_Destroy:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Necromancer_Destroy, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 10f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.Teleport:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Teleport, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.HauntingLadyEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.HauntingLadyEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);
				
				// The only case whose rotation and scale do not come from the prefab. Both are
				// read from card through the Get helper, using selectors that pick the card's
				// transform and then its localRotation or localScale; position is still the
				// prefab's. The tag strings are passed as given, and card is read three times, so
				// it must be non-null.
				case VisualEffectsManager.VisualEffectType.MirrorToHand:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MirrorToHand, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, card.Get<GameCard, Transform>("1115", x => x.transform).Get<Transform, Quaternion>("1", x => x.localRotation), card.Get<GameCard, Transform>("1116", x => x.transform).Get<Transform, Vector3>("2", x => x.localScale), new Vector3(0f, 0f, -2f), 7f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses offset (0, 0, -2), 7, and 0.5 for the sixteenth float.
				case VisualEffectsManager.VisualEffectType.MirrorImageEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MirrorImageEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.5f, 0, true, false);
				
				// SimulatiAppear and SimulatiVanish differ only in the value after the offset: 7
				// versus 6. The CampaignIllusion appear and disappear pair below uses the same two
				// values in the same order.
				case VisualEffectsManager.VisualEffectType.SimulatiAppear:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SimulatiAppear, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
				case VisualEffectsManager.VisualEffectType.SimulatiVanish:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SimulatiVanish, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 6f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 7f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
				case VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 6f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
								
				// NaturesCallingTrigger, NaturesCallingAfterFX, SianitNightkeeperEffect and
				// DiscipleofBurarumEffect share one shape: card's id, world rotation, offset (0,
				// 0, -2) and 15.
				case VisualEffectsManager.VisualEffectType.NaturesCallingTrigger:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingTrigger, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
			
				case VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
			
				case VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
			
				case VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
			
				// Follows the side-dependent pattern: prefab values for the local player, and
				// fixed values for any other player with separate mobile and non-mobile positions.
				// Both non-local rotations are Quaternion.Euler(0, -180, 0), a half turn about the
				// y axis, so only the position depends on the platform.
				case VisualEffectsManager.VisualEffectType.Coercion:
					Vector3 position1 = prefab_.transform.localPosition;
					Quaternion rotation1 = prefab_.transform.localRotation;
					Vector3 scale1 = prefab_.transform.localScale;
					
					if (player == RWNetworkManager.GetMyPlayer()) {
						position1 = prefab_.transform.localPosition;
						rotation1 = prefab_.transform.localRotation;
						scale1 = prefab_.transform.localScale;
					}
					else {
						// RWUtils.IsMobile is consulted only inside the non-local branch. On the
						// local side, mobile and other builds share the prefab placement.
						if (RWUtils.IsMobile) {
							position1 = new Vector3(8.77f, 4.59f, 1.63f);
							rotation1 = Quaternion.Euler(0f, -180, 0f);
						}
						else {
							position1 = new Vector3(7, 4.59f, 1.63f);
							rotation1 = Quaternion.Euler(0f, -180, 0f);
						}
						scale1 = prefab_.transform.localScale;
					}
			
					// Uses id 0, so card may be null. It combines 10 after the offset with true
					// and 3 in the next pair, unlike the 0/true/value cases, which put 0 before
					// the true flag.
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Coercion, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position1, rotation1, scale1, Vector3.zero, 10f ,true, 3f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
							
				// Same shape as the NaturesCalling group above: card's id, world rotation, offset
				// (0, 0, -2) and 15.
				case VisualEffectsManager.VisualEffectType.Mortician:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Mortician, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
			
				// A BeforeDroppedOnBattleField case that passes id 0 and localRotation, so unlike
				// its neighbours it does not read card.
				case VisualEffectsManager.VisualEffectType.TaurenWarrior:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TaurenWarrior, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses BeforeDroppedOnBattleField with card's id and localRotation, and 8 after
				// the offset.
				case VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// SilvermaneEffect, NaturesmithEffect and AncientManticoreEffect use
				// BeforeDroppedOnBattleField, card's id, the world rotation and 2.
				// TheKeystoneEffect, among them, uses 5, and CycleofDeath uses 7.
				case VisualEffectsManager.VisualEffectType.SilvermaneEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SilvermaneEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 2f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.NaturesmithEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NaturesmithEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 2f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.TheKeystoneEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheKeystoneEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.AncientManticoreEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.AncientManticoreEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 2f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.CycleofDeath:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CycleofDeath, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
	
				
				// The only 20-argument call. Besides the side-dependent placement, it resolves a
				// parent transform from the GameBoardDeckSocket of the relevant side and passes it
				// last. effectParent starts null and stays null when the socket fails validation,
				// so the returned parameters then carry no parent.
				case VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect:
					Vector3 position11;
					Quaternion rotation11;
					Vector3 scale11;
					Transform effectParent = null;

					// position11, rotation11 and scale11 are declared without initial values, so
					// both branches must assign all three before the return, and they do. The
					// local branch also looks up the socket for GetMyPlayer().
					if (player == RWNetworkManager.GetMyPlayer()) {
						position11 = prefab_.transform.localPosition;
						rotation11 = prefab_.transform.localRotation;
						scale11 = prefab_.transform.localScale;
						var socket = SideMonoBehaviour<GameBoardDeckSocket>.Get(RWNetworkManager.GetMyPlayer());
						// IsValid is given a tag string and LogType.Error. socket.transform is
						// read and stored only when IsValid returns true.
						if (socket.IsValid("1282", LogType.Error)) {
							effectParent = socket.transform;
						}
					}
					else {
						// Both non-local rotations use the same Euler angles. Only the position
						// differs: (-9.62, 4.85, 0.57) on mobile and (-7.36, 5.1, 0.64) on other
						// builds.
						if (RWUtils.IsMobile) {
							position11 = new Vector3(-9.62f, 4.85f, 0.57f);
							rotation11 = Quaternion.Euler(-7.106506f, -175.7186f, 0.575f);
						}
						else {
							position11 = new Vector3(-7.36f, 5.1f, 0.64f);
							rotation11 = Quaternion.Euler(-7.106506f, -175.7186f, 0.575f);
						}
						scale11 = prefab_.transform.localScale;
						// GetOpponent() is called on the value from GetMyPlayer(), not on the
						// player argument. The socket chosen here is therefore the one opposite
						// the running client's own player.
						var socket = SideMonoBehaviour<GameBoardDeckSocket>.Get(RWNetworkManager.GetMyPlayer().GetOpponent());
						if (socket.IsValid("1304", LogType.Error)) {
							effectParent = socket.transform;
						}
					}
			
					// Uses id 0, so card is not read. It pairs 6 after the offset with true and 8
					// in the next pair.
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnDeckSlotEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position11, rotation11, scale11, Vector3.zero, 6f,true, 8f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false, effectParent);

				// WizardEffect, KingOfTheJungleEffect and DireBoarEffect use
				// BeforeDroppedOnBattleField with card's id and the world rotation, with 2, 3 and
				// 2 after the offset.
				case VisualEffectsManager.VisualEffectType.WizardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 2f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.KingOfTheJungleEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KingOfTheJungleEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.DireBoarEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DireBoarEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 2f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// The on-card and hero variants of LadyOfTheLake are identical apart from the
				// type, both using 5 under BeforeDroppedOnBattleField.
				case VisualEffectsManager.VisualEffectType.LadyOfTheLakeOnCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.LadyOfTheLakeOnCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.LadyOfTheLakeHeroEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.LadyOfTheLakeHeroEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// This case and the two TheElderSistersCampaign cases below share
				// BeforeDroppedOnBattleField, card's id, the world rotation and 3.
				case VisualEffectsManager.VisualEffectType.PrimordialWatcherCampaignUnit:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherCampaignUnit, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLenoraEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLenoraEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLeyanaEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersCampaignLeyanaEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses 8 after the offset under BeforeDroppedOnBattleField, with card's id and the
				// world rotation.
				case VisualEffectsManager.VisualEffectType.DoppelgangerEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DoppelgangerEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// TheMajordomo and TheMajordomoUnits use localRotation, where most
				// BeforeDroppedOnBattleField cases use the world rotation. Both use 7.
				case VisualEffectsManager.VisualEffectType.TheMajordomo:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheMajordomo, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TheMajordomoUnits:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheMajordomoUnits, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// The Kelazar entrance and activate effects match in everything except the value
				// after the offset: 7 and 3.
				case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterEntrance:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterEntrance, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterActivate:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterActivate, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses card's id, the world rotation and 7 under BeforeDroppedOnBattleField.
				case VisualEffectsManager.VisualEffectType.GalrinIronfist:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfist, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// The local player always gets the prefab transform. A non-local player gets fixed
				// values that differ between mobile and other builds in both position and
				// rotation.
				case VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect:
					Vector3 position6;
					Quaternion rotation6;
					Vector3 scale6;
					if (player == RWNetworkManager.GetMyPlayer()) {
						if (RWUtils.IsMobile) {
							position6 = prefab_.transform.localPosition;
							rotation6 = prefab_.transform.localRotation;
							scale6 = prefab_.transform.localScale;
						}
						else {
							position6 = prefab_.transform.localPosition;
							rotation6 = prefab_.transform.localRotation;
							scale6 = prefab_.transform.localScale;
						}
					}
					else {
						// Worked case: a non-local player on a mobile build gets position (-9.58,
						// 4.55, 0.705) and Quaternion.Euler(34.15192, 40.62114, -168.1266). Other
						// builds get (-7.38, 5.3, 0.72) with their own Euler angles. Scale is the
						// prefab's on every path.
						if (RWUtils.IsMobile) {
							position6 = new Vector3(-9.58f, 4.55f, 0.705f);
							rotation6 = Quaternion.Euler(34.15192f, 40.62114f, -168.1266f);
						}
						else {
							position6 = new Vector3(-7.38f, 5.3f, 0.72f);
							rotation6 = Quaternion.Euler(28.25139f, 36.51152f, -173.6753f);
						}
						scale6 = prefab_.transform.localScale;
					}
					// Uses id 0 rather than card's id, so card may be null, with 6 after the
					// offset and true with 2 in the next pair.
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position6, rotation6, scale6, Vector3.zero, 6f,true, 2f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);

				// PaleskinEffect through DornEarthdwellerEffect share BeforeDroppedOnBattleField,
				// card's id and the world rotation. They differ only in the value after the
				// offset: 4, 7, 3.5, 8, 4, 2 and 3 in order.
				case VisualEffectsManager.VisualEffectType.PaleskinEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 4f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.DragonWarrior:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DragonWarrior, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.DarkWandererEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DarkWandererEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3.5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.InnkeeperEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.InnkeeperEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.BeastlordEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BeastlordEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 4f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.LoneBearEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.LoneBearEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 2f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.DornEarthdwellerEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DornEarthdwellerEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// The card variant follows the BeforeDroppedOnBattleField shape with 3. The hero
				// variant below switches to AfterClickSelection, localRotation and the 0/true/10
				// pattern.
				case VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.CampaignNightcrawlerHero:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignNightcrawlerHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f,true, 10f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
	
				// RoguePowerBonusEffect and RoguePowerReduceEffect are identical apart from the
				// type, both with 3 after the offset.
				case VisualEffectsManager.VisualEffectType.RoguePowerBonusEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.RoguePowerBonusEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.RoguePowerReduceEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.RoguePowerReduceEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// ReaperEffect and ReaperCardEffect are identical apart from the type, both with
				// 5.
				case VisualEffectsManager.VisualEffectType.ReaperEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ReaperEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.ReaperCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ReaperCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Follows the 0/true/6 pattern under AfterClickSelection. CampaignReaperEffect
				// below instead uses BeforeDroppedOnBattleField, 7, and 2 for the sixteenth float,
				// the largest value in that position in this method.
				case VisualEffectsManager.VisualEffectType.CampaignReaperHeroEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReaperHeroEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f,true, 6f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.CampaignReaperEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CampaignReaperEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 2f, 0, true, false);
				
				// Uses 8 after the offset under BeforeDroppedOnBattleField, with card's id and the
				// world rotation.
				case VisualEffectsManager.VisualEffectType.OverseerOnCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverseerOnCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// A non-local player gets position (0, 0, 0), because the two-argument Vector3
				// constructor leaves z at 0, and a half turn about z, Quaternion.Euler(0, 0, 180).
				// The local player keeps the prefab transform. Like the Pheonix, Nephilim,
				// ArchmageLeshar and PrimordialWatcherHero cases, it passes card's id, so card
				// must be non-null.
				case VisualEffectsManager.VisualEffectType.OverseerOnSelfEffect:
					Vector3 position3;
					Quaternion rotation3;
					Vector3 scale3;
					if (player == RWNetworkManager.GetMyPlayer()) {
						position3 = prefab_.transform.localPosition;
						rotation3 = prefab_.transform.localRotation;
						scale3 = prefab_.transform.localScale;
					}
					else {
						position3 = new Vector3(0f, 0f);
						rotation3 = Quaternion.Euler(0f, 0f, 180f);
						scale3 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.OverseerOnSelfEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, position3, rotation3, scale3, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// KrakenEffect and CaptainScourgeEffect use the same BeforeDroppedOnBattleField
				// shape with 8.
				case VisualEffectsManager.VisualEffectType.KrakenEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.KrakenEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.CaptainScourgeEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.CaptainScourgeEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// The only call that passes false as the eighteenth argument; every other call
				// that reaches it passes true. It also uses 0, then true with 0 in the first pair,
				// and 1.5 for the sixteenth float.
				case VisualEffectsManager.VisualEffectType.BloodShamanEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0,true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 1.5f, 0, false, false);

				// A 16-argument DropppedOnBattleField call that ends at the sixteenth float, so
				// its trailing values are left to the constructor. It shares the 0, true, 0 values
				// with BloodShamanEffect.
				case VisualEffectsManager.VisualEffectType.BloodShamanCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 0,true, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f);
				
				// IllusionistEffect and IllusionistOnCardEffect are identical apart from the type,
				// both with 8. The deck-slot variant above is built quite differently.
				case VisualEffectsManager.VisualEffectType.IllusionistEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.IllusionistEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.IllusionistOnCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// On a non-local mobile build the rotation is identity, Quaternion.Euler(0, 0, 0).
				// Other builds rotate 68.92 degrees about z, so the two platforms differ in both
				// position and rotation.
				case VisualEffectsManager.VisualEffectType.ManaLeechLaunch:
					Vector3 position4;
					Quaternion rotation4;
					Vector3 scale4;
					if (player == RWNetworkManager.GetMyPlayer()) {
						position4 = prefab_.transform.localPosition;
						rotation4 = prefab_.transform.localRotation;
						scale4 = prefab_.transform.localScale;
					}
					else {
						if (RWUtils.IsMobile) {
							position4 = new Vector3(8.793f, 4.591f, 0.66f);
							rotation4 = Quaternion.Euler(0f, 0f, 0f);
						}
						else {
							position4 = new Vector3(7.09f, 4.43f, 0.85f);
							rotation4 = Quaternion.Euler(0f, 0f, 68.92f);
						}
						scale4 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechLaunch, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position4, rotation4, scale4, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// The local player gets the prefab transform on either platform. A non-local
				// player gets fixed positions with negative y, unlike the positive y used by
				// ManaLeechLaunch above.
				case VisualEffectsManager.VisualEffectType.ManaLeechCardGlow:
					Vector3 position5;
					Quaternion rotation5;
					Vector3 scale5;
					if (player == RWNetworkManager.GetMyPlayer()) {
						if (RWUtils.IsMobile) {
							position5 = prefab_.transform.localPosition;
							rotation5 = prefab_.transform.localRotation;
							scale5 = prefab_.transform.localScale;
						}
						else {
							position5 = prefab_.transform.localPosition;
							rotation5 = prefab_.transform.localRotation;
							scale5 = prefab_.transform.localScale;
						}
					}
					else {
						// Worked case: a non-local player on mobile gets (-9.655, -5.147, 0.664)
						// with Quaternion.Euler(-17.53439, 10.82374, 138.3434). Other builds get
						// (-7.46, -5.3, 0.6899986) with their own angles.
						if (RWUtils.IsMobile) {
							position5 = new Vector3(-9.655f, -5.147f, 0.664f);
							rotation5 = Quaternion.Euler(-17.53439f, 10.82374f, 138.3434f);
						}
						else {
							position5 = new Vector3(-7.46f, -5.3f, 0.6899986f);
							rotation5 = Quaternion.Euler(-13.7516f, 27.5899f, 139.3171f);
						}
						scale5 = prefab_.transform.localScale;
					}
					// Uses 0 after the offset with true and 5 in the next pair, the same
					// 0/true/value pattern as the hero-named cases, but with id 0, so card is not
					// read.
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechCardGlow, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position5, rotation5, scale5, Vector3.zero, 0,true, 5f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// The non-local desktop values repeat ManaLeechLaunch's desktop position (7.09,
				// 4.43, 0.85) and its 68.92-degree z rotation. Editing one of these cases
				// therefore does not update the other.
				case VisualEffectsManager.VisualEffectType.ManaLeechReturn:
					Vector3 position18;
					Quaternion rotation18;
					Vector3 scale18;
					if (player == RWNetworkManager.GetMyPlayer()) {
						if (RWUtils.IsMobile) {
							position18 = prefab_.transform.localPosition;
							rotation18 = prefab_.transform.localRotation;
							scale18 = prefab_.transform.localScale;
						}
						else {
							position18 = prefab_.transform.localPosition;
							rotation18 = prefab_.transform.localRotation;
							scale18 = prefab_.transform.localScale;
						}
					}
					else {
						// Mobile non-local placement is (7, -5, 0) with identity rotation, which
						// differs from ManaLeechLaunch's mobile values.
						if (RWUtils.IsMobile) {
							position18 = new Vector3(7, -5f, 0f);
							rotation18 = Quaternion.Euler(0f, 0f, 0f);
						}
						else {
							position18 = new Vector3(7.09f, 4.43f, 0.85f);
							rotation18 = Quaternion.Euler(0f, 0f, 68.92f);
						}
						scale18 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechReturn, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position18, rotation18, scale18, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses BeforeDroppedOnBattleField with card's id and 5. Its GanglionorReturnedCard
				// companion below yields null.
				case VisualEffectsManager.VisualEffectType.Ganglionor:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ganglionor, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Breaks to the final null without logging, although its prefab was looked up
				// above.
				case VisualEffectsManager.VisualEffectType.GanglionorReturnedCard:
					break;
				
				// ManaShield and NegationRitual pass id 0 with localRotation and 10.
				// NegationRitualCardEffect instead reads card's id and uses 8.
				case VisualEffectsManager.VisualEffectType.ManaShield:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ManaShield, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.NegationRitual:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NegationRitual, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.NegationRitualCardEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.NegationRitualCardEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
				// The spawn and trigger cases share card's id, the world rotation, offset (0, 0,
				// -2) and 15.
				case VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalityspawn, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0, 0, true, false);
								
				case VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// RhangertheArchon uses 11 and its on-card variant uses 3. Both are
				// BeforeDroppedOnBattleField with card's id and the world rotation.
				case VisualEffectsManager.VisualEffectType.RhangertheArchon:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.RhangertheArchon, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 11f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
					case VisualEffectsManager.VisualEffectType.RhangertheArchonEffectOnCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.RhangertheArchonEffectOnCard, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses id 0, localRotation and 10, so card is not read.
				case VisualEffectsManager.VisualEffectType.WaveofMight:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WaveofMight, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// The base Countess uses 15, while both campaign variants below use 5. All three
				// are BeforeDroppedOnBattleField with card's id and the world rotation.
				case VisualEffectsManager.VisualEffectType.TheCountess:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheCountess, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 15f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheCountessCampaignEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheCountessHeroCampaignEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses 7 after the offset under BeforeDroppedOnBattleField.
				case VisualEffectsManager.VisualEffectType.Assassin:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Assassin, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 7f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Follows the 0/true/6 pattern with an explicit zero offset. TerrorKnightCard
				// below uses the world rotation, offset (0, 0, -2) and 15.
				case VisualEffectsManager.VisualEffectType.TerrorKnightHero:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TerrorKnightHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, new Vector3(0f, 0f, 0f), 0f,true, 6f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TerrorKnightCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TerrorKnightCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, -2f), 15f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Only the platform matters here, not the player. Mobile builds replace the prefab
				// position with (-9.11, -4.74, 0.35), while rotation and scale stay the prefab's.
				case VisualEffectsManager.VisualEffectType.GeneralJandorEffect:
					Vector3 position10 = prefab_.transform.localPosition;
					// player is not consulted, so effects of this type get the same placement for
					// either side on a given platform. The opponent-named variant below uses a
					// positive y of 4.66 instead.
					if (RWUtils.IsMobile) {
						position10 = new Vector3(-9.11f, -4.74f, 0.35f);
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GeneralJandorEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position10, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.GeneralJandorEffectOpponent:
					Vector3 position9 = prefab_.transform.localPosition;
					if (RWUtils.IsMobile) {
						position9 = new Vector3(-9.11f, 4.66f, 0.35f);
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GeneralJandorEffectOpponent, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position9, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// A non-local player gets position (0, 338, -80) and a half turn about z, with no
				// platform split. The local player keeps the prefab transform, and card's id is
				// passed, so card must be non-null.
				case VisualEffectsManager.VisualEffectType.Nephilim:
					Vector3 position8;
					Quaternion rotation8;
					Vector3 scale8;
					if (player == RWNetworkManager.GetMyPlayer()) {
						position8 = prefab_.transform.localPosition;
						rotation8 = prefab_.transform.localRotation;
						scale8 = prefab_.transform.localScale;
					}
					else {
						position8 = new Vector3(0, 338f, -80);
						rotation8 = Quaternion.Euler(0, 0, 180);
						scale8 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Nephilim, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, position8, rotation8, scale8, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// FrostmageEffect, WendigoEffect, the Enervation and UnrelentingRider pairs,
				// MarksmanEffect, PegasusEffect, SoothsayerEffect and QuartermasterEffect share
				// one shape. All use AfterClickSelection, card's id, localRotation, a zero offset
				// and 5.
				case VisualEffectsManager.VisualEffectType.FrostmageEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.FrostmageEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.WendigoEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WendigoEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.EnervationCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.EnervationCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.EnervationTarget:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.EnervationTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.UnrelentingRiderCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.MarksmanEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MarksmanEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.PegasusEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PegasusEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.SoothsayerEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.SoothsayerEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				case VisualEffectsManager.VisualEffectType.QuartermasterEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Uses 8 after the offset; TheGoblinKing below shares the shape with 10.
				case VisualEffectsManager.VisualEffectType.WitchQueenMain:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.WitchQueenMain, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				case VisualEffectsManager.VisualEffectType.TheGoblinKing:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TheGoblinKing, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Weakness_Enemy and Weakness_Ally are identical apart from the type.
				case VisualEffectsManager.VisualEffectType.Weakness_Enemy:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Weakness_Enemy, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.Weakness_Ally:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Weakness_Ally, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// A non-local player gets position (-176, 45, 0) and Quaternion.Euler(-89.98022,
				// 0, 0), close to a quarter turn about x. There is no platform split in this case.
				case VisualEffectsManager.VisualEffectType.ArchmageLeshar:
					Vector3 position17;
					Quaternion rotation17;
					Vector3 scale17;
					if (player == RWNetworkManager.GetMyPlayer()) {
						position17 = prefab_.transform.localPosition;
						rotation17 = prefab_.transform.localRotation;
						scale17 = prefab_.transform.localScale;
					}
					else {
						position17 = new Vector3(-176f, 45f, 0);
						rotation17 = Quaternion.Euler(-89.98022f, 0f, 0f);
						scale17 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ArchmageLeshar, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, position17, rotation17, scale17, Vector3.zero, 8f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// Follows the 0/true/10 pattern with card's id and localRotation.
				case VisualEffectsManager.VisualEffectType.DominationHero:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.DominationHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 0f,true, 10f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// The non-local position (-154.0001, -175, -1118) and its rotation are used on
				// every platform. The local player keeps the prefab transform.
				case VisualEffectsManager.VisualEffectType.PrimordialWatcherHero:
					Vector3 position7;
					Quaternion rotation7;
					Vector3 scale7;
					if (player == RWNetworkManager.GetMyPlayer()) {
						position7 = prefab_.transform.localPosition;
						rotation7 = prefab_.transform.localRotation;
						scale7 = prefab_.transform.localScale;
					}
					else {
						position7 = new Vector3(-154.0001f, -175f, -1118f);
						rotation7 = Quaternion.Euler(24.0339f, -169.7111f, 3.425727f);
						scale7 = prefab_.transform.localScale;
					}
					
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherHero, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, position7, rotation7, scale7, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// The only offset here with a positive z, (0, 0, 0.5), combined with 0.3 for the
				// sixteenth float.
				case VisualEffectsManager.VisualEffectType.PrimordialWatcherCard:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherCard, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, new Vector3(0f, 0f, 0.5f), 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0.3f, 0, true, false);

				// Uses AfterClickSelection, card's id, localRotation and 5.
				case VisualEffectsManager.VisualEffectType.LazarusTheArchlich:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.LazarusTheArchlich, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// AshenwalkerEffect reads card. The area effect below uses id 0 and a
				// side-dependent placement with no platform split.
				case VisualEffectsManager.VisualEffectType.AshenwalkerEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.localRotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect:
					Vector3 position13;
					Quaternion rotation13;
					Vector3 scale13;
					if (player == RWNetworkManager.GetMyPlayer()) {
						position13 = prefab_.transform.localPosition;
						rotation13 = prefab_.transform.localRotation;
						scale13 = prefab_.transform.localScale;
					}
					else {
						position13 = new Vector3(-2.66f, 2.42f, 0.02000046f);
						rotation13 = Quaternion.Euler(84.55022f, -90.03354f, -88.88971f);
						scale13 = prefab_.transform.localScale;
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, position13, rotation13, scale13, Vector3.zero, 8f ,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				
				// MortarTeamTrigger and MortarTeamTarget use DropppedOnBattleField and differ only
				// in 5 versus 10.
				case VisualEffectsManager.VisualEffectType.MortarTeamTrigger:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTrigger, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.MortarTeamTarget:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTarget, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 10f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Baduna and TombMummyEffect both combine 3 after the offset with true and 2 in
				// the next pair.
				case VisualEffectsManager.VisualEffectType.Baduna:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Baduna, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f ,true, 2f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.TombMummyEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.TombMummyEffect, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 3f ,true, 2f, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Uses DropppedOnBattleField with 6 and the world rotation.
				case VisualEffectsManager.VisualEffectType.GryphonRider:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.GryphonRider, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 6f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Uses the Immediately timing, id 0 and the world rotation. On mobile the position
				// becomes (-9.65, 5.30, 0.85). Ambassador below follows the same pattern with
				// (-9.55, 5.35, 0.85).
				case VisualEffectsManager.VisualEffectType.ScholarOfKingdom:
					Vector3 position14 = prefab_.transform.localPosition;
					if (RWUtils.IsMobile) {
						position14 = new Vector3(-9.65f, 5.30f, 0.85f);
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.ScholarOfKingdom, VisualEffectsManager.VisualEffectTimeOccurance.Immediately, 0, false, position14, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.Ambassador:
					Vector3 position15 = prefab_.transform.localPosition;
					if (RWUtils.IsMobile) {
						position15 = new Vector3(-9.55f, 5.35f, 0.85f);
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Ambassador, VisualEffectsManager.VisualEffectTimeOccurance.Immediately, 0, false, position15, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Compares player with RWUtils.Me rather than RWNetworkManager.GetMyPlayer().
				// Every branch assigns position16. Example: a non-local player on a non-mobile
				// build gets (-7.27, 5.05, 0.85), while the local player on mobile gets (-9.65,
				// -5.05, 0.85), the same x and z with y negated.
				case VisualEffectsManager.VisualEffectType.Scouting:
					Vector3 position16;
					if (player == RWUtils.Me) {
						if (RWUtils.IsMobile) {
							position16 = new Vector3(-9.65f, -5.05f, 0.85f);
						}
						else {
							position16 = prefab_.transform.localPosition;
						}
					}
					else {
						if (RWUtils.IsMobile) {
							position16 = new Vector3(-9.65f, 5.05f, 0.85f);
						}
						else {
							position16 = new Vector3(-7.27f, 5.05f, 0.85f);
						}
					}
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Scouting, VisualEffectsManager.VisualEffectTimeOccurance.Immediately, 0, false, position16, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Patriarch uses 5 and BlacksmithEffect uses 11. Both are
				// BeforeDroppedOnBattleField with card's id and the world rotation.
				case VisualEffectsManager.VisualEffectType.Patriarch:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Patriarch, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f, false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				case VisualEffectsManager.VisualEffectType.BlacksmithEffect:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.BlacksmithEffect, VisualEffectsManager.VisualEffectTimeOccurance.BeforeDroppedOnBattleField, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 11f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
				// Uses id 0 with the world rotation and 6 under AfterClickSelection, so card may
				// be null.
				case VisualEffectsManager.VisualEffectType.Vignette:
					return new VisualEffectsManager.VisualEffect(VisualEffectsManager.VisualEffectType.Vignette, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 6f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);

				// Any type without its own case lands here. With a card, it returns generic
				// parameters (Immediately timing, card's id, the prefab transform with world
				// rotation, a zero offset and 5) and logs a warning, so unhandled types show up in
				// the log. With a null card it breaks to the final null without logging.
				default:
					if (card != null) {
						RWDebug.LogWarning("NO CASE FOUND! USING DEFAULT ONE.");
						return new VisualEffectsManager.VisualEffect(type, VisualEffectsManager.VisualEffectTimeOccurance.Immediately, card.GetUniqueID(), false, prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale, Vector3.zero, 5f,false, 0, false, 0, Card.Affiliation.None, UserObject.Owner.None, 0f, 0, true, false);
					}
					break;
			}
			// Reached by the break cases and by the default case with a null card. A null result
			// therefore does not by itself mean the prefab was missing; only that path logs an
			// error.
			return null;
		}
	}
}
