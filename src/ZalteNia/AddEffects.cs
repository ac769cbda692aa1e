/*
 * Builds the visual-effect descriptor for the dust puff when a card is dropped on the battlefield,
 * one case for each faction's dust type. The prefab for the type is fetched first; if it is
 * missing, the method logs and returns null. Any type other than the four dust types also gives
 * null. The four descriptors differ only in their type and share every other argument, so a change
 * meant for all factions must be made in all four cases.
 */
namespace ZalteNia
{
	using UnityEngine;

	public static class AddEffects
	{
		public static VisualEffectsManager.VisualEffect GetAddVisualEffectParams( VisualEffectsManager.VisualEffectType type, GameCard card, UserObject.Owner player, GameCard targetCard, BattleFieldSection targetSection )
		{
			// The prefab's transform supplies the local position, rotation and scale that are
			// copied into the descriptor.
			GameObject prefab_ = GameVFXStorageManager.GetVFX( type );
			if( prefab_ == null )
			{
				RWDebug.LogError( "Game.AddEffects.GetAddVisualEffectParams: prefab_ is null for type " + type );
				return null;
			}

			switch( type )
			{
				case VisualEffectsManager.VisualEffectType.DustMonsters:
				{
					// Moves the drop offset back along z by the card's dragging height above the
					// floor. For example, a distance of 0.5 lowers the offset's z by 0.5.
					Vector3 position_ = Constants.VISUAL_EFFECTS.BATTLEFIELD.DROP_CARD_POSITION_OFFSET - Vector3.forward*Constants.CARD_DRAGGING.GetDistanceFromFloor();
					// Tagged with the dropped card's unique ID and the DropppedOnBattleField
					// timing. It uses the prefab's world rotation but its local position and
					// scale.
					return new VisualEffectsManager.VisualEffect(
						type, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						position_, 5f, false, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false
					);
				}
				case VisualEffectsManager.VisualEffectType.DustNature:
				{
					Vector3 position_ = Constants.VISUAL_EFFECTS.BATTLEFIELD.DROP_CARD_POSITION_OFFSET - Vector3.forward*Constants.CARD_DRAGGING.GetDistanceFromFloor();
					return new VisualEffectsManager.VisualEffect(
						type, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						position_, 5f, false, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false
					);
				}
				case VisualEffectsManager.VisualEffectType.DustHumans:
				{
					Vector3 position_ = Constants.VISUAL_EFFECTS.BATTLEFIELD.DROP_CARD_POSITION_OFFSET - Vector3.forward*Constants.CARD_DRAGGING.GetDistanceFromFloor();
					return new VisualEffectsManager.VisualEffect(
						type, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						position_, 5f, false, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false
					);
				}
				case VisualEffectsManager.VisualEffectType.DustMercenaries:
				{
					Vector3 position_ = Constants.VISUAL_EFFECTS.BATTLEFIELD.DROP_CARD_POSITION_OFFSET - Vector3.forward*Constants.CARD_DRAGGING.GetDistanceFromFloor();
					return new VisualEffectsManager.VisualEffect(
						type, VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField,
						GameCardFunctions.GetUniqueID( card ), false,
						prefab_.transform.localPosition, prefab_.transform.rotation, prefab_.transform.localScale,
						position_, 5f, false, 0f,
						false, 0f, Card.Affiliation.None, UserObject.Owner.None, 0f, 0,
						true, false
					);
				}
			}

			// Reached by every type that is not one of the four dust types.
			return null;
		}
	}
}
