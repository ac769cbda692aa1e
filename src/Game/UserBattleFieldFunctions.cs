/*
 * Extension methods for reading a player's battlefield. They look up a section by affiliation,
 * gather the cards of all three sections into one list, and filter the sections a given card may
 * click. Each method reads the Sections dictionary or the three section properties directly.
 */
using System.Collections.Generic;
using Card;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Game
{
	public static class UserBattleFieldFunctions
	{
		public static Dictionary<Affiliation, IBattleFieldSection> GetSections(this IUserBattleField this_) {

			return this_.Sections;

		}

		public static IBattleFieldSection GetSection(this IUserBattleField this_, Affiliation type_) {

			// A missing affiliation is logged and yields null instead of throwing, so callers must
			// null-check.
			if(!this_.Sections.ContainsKey(type_)) {

				RWDebug.LogError("No section of type " + type_ + " were found!");
				return null;

			}

			return this_.Sections[type_];

		}

		public static BattleFieldSection GetSectionMB(this IUserBattleField this_, Affiliation type_) {
			// A direct cast: a section that is not a BattleFieldSection throws
			// InvalidCastException.
			return (BattleFieldSection)GetSection(this_,type_);
		}

		/// <summary>
		/// A new list is built on each call, in agility, strength, intelligence order.
		/// </summary>
		public static List<IGameCard> GetCards(this IUserBattleField this_) {

			List<IGameCard> list = new List<IGameCard>();
			list.AddRange(this_.AgilitySection.Cards);
			list.AddRange(this_.StrengthSection.Cards);
			list.AddRange(this_.IntellegenceSection.Cards);
			return list;

		}

		public static List<IBattleFieldSection> GetClickableSectionsByCard(this IUserBattleField this_, IGameCard card_)
		{
		
			// find battle field sections (out of 3) that can be clicked by the card_
			return RWUtils.ToList<Affiliation, IBattleFieldSection>(this_.Sections).FindAll(delegate(IBattleFieldSection dSection_)
			{
				// A section is kept only when the card reports it can click it; the result may be
				// empty.
				return dSection_.GetCanBeClickedByCard(card_);
			});

		}
	}
}
