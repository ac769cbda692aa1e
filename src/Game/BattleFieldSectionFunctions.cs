/*
 * Extension methods for battlefield sections. They route a click to the game manager, decide
 * whether a card's click permissions allow this section, reset the per-round flags, copy those
 * flags to and from a BattleFieldSectionImage, and check whether a card can be placed on the
 * section.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Card;

namespace Game
{
	static public class BattleFieldSectionFunctions
	{
		public static void ActivateClickAbility (this IBattleFieldSection this_)
		{
			GameManagerFunctions.ActivateOwnerClickAbility (GameManager.GetInterfaceInstance (), this_);
		}

		/// <summary>
		/// A card without an ability cannot click any section.
		/// </summary>
		public static bool GetCanBeClickedByCard (this IBattleFieldSection this_, IGameCard byCard_)
		{
			if (byCard_.MyAbility == null) 
			{
				return false;
			}

			return this_.GetCanBeClicked (byCard_.MyAbility.MyClickPermissions);
		}

		public static bool GetCanBeClicked (this IBattleFieldSection this_, Ability.ClickPermissions clickPermissions_)
		{
			// The permissions map true to the affiliations allowed on the acting side's own
			// sections and false to those on the other side, so both keys must be present. The
			// optional extra condition can veto the click first.
			Dictionary<bool, List<Card.Affiliation>> sections_ = clickPermissions_.allowed_battleField_sections;

			if (clickPermissions_.extraSectionCondition != null) 
			{
				if (!clickPermissions_.extraSectionCondition (this_) ) 
				{
					return false;
				}
			}

			// On the AI's turn ownership is inverted, so the acting side's own sections are the
			// ones GetIsMine reports as not mine.
			bool bIsMineOrTheOpponent_ = GameManagerFunctions.GetIsAITurn (GameManager.GetInterfaceInstance ()) ? !UserObjectFunctions.GetIsMine (this_) : UserObjectFunctions.GetIsMine (this_);
			if (bIsMineOrTheOpponent_)
			{
				if (sections_ [true].Contains (this_.MyAffiliation))
				{
					return true;
				}
			}
			else
			{
				if (sections_ [false].Contains (this_.MyAffiliation))
				{
					return true;
				}
			}

			return false;
		}

		public static void ResetForNewRound (this IBattleFieldSection this_)
		{
			this_.BHaveUnhallowedGroundOnMe = false;

			this_.BHaveWeatherAbilityOnMe = false;
		}

		public static void ApplyImage (this IBattleFieldSection this_, BattleFieldSectionImage image_)
		{
			this_.Player = image_.Player;
			this_.BHaveUnhallowedGroundOnMe = image_.BHaveUnhallowedGroundOnMe;
			this_.BHaveWeatherAbilityOnMe = image_.BHaveWeatherAbilityOnMe;
		}

		/// <summary>
		/// The image holds the owner and the two flags; GetImage and ApplyImage round-trip them.
		/// </summary>
		public static BattleFieldSectionImage GetImage (this IBattleFieldSection this_)
		{
			BattleFieldSectionImage image_ = new BattleFieldSectionImage (this_.Player);
			image_.BHaveUnhallowedGroundOnMe = this_.BHaveUnhallowedGroundOnMe;
			image_.BHaveWeatherAbilityOnMe = this_.BHaveWeatherAbilityOnMe;
			return image_;
		}

		/// <summary>
		/// Placement needs a section that is not full under GetIsFull and has no unhallowed ground.
		/// </summary>
		public static bool GetCanBePlacedOn (this IBattleFieldSection this_)
		{
			return !this_.GetIsFull () && !this_.BHaveUnhallowedGroundOnMe;
		}
	}
}
