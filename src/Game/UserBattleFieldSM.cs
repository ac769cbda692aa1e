/*
 * Battlefield for one player, split into three sections, one per affiliation (Strength, Agility,
 * Intelligence), reachable both through named properties and through the Sections dictionary keyed
 * by affiliation.
 */
namespace Game {

	using System.Collections.Generic;

	public class UserBattleFieldSM : UserObjectSM, IUserBattleField {

		Dictionary<Card.Affiliation, IBattleFieldSection> _sections = new Dictionary<Card.Affiliation, IBattleFieldSection>();
		
		/// <summary>
		/// Builds each section with the same owner and registers it in Sections. The dictionary
		/// keeps these references, so later assignments to the section properties leave Sections
		/// unchanged.
		/// </summary>
		public UserBattleFieldSM(UserObject.Owner player_) : base(player_) {
			StrengthSection = new BattleFieldSectionSM(Card.Affiliation.Strength, player_);
			AgilitySection = new BattleFieldSectionSM(Card.Affiliation.Agility, player_);
			IntellegenceSection = new BattleFieldSectionSM(Card.Affiliation.Intelligence, player_);
			Sections[Card.Affiliation.Strength] = StrengthSection;
			Sections[Card.Affiliation.Agility] = AgilitySection;
			Sections[Card.Affiliation.Intelligence] = IntellegenceSection;
		}

		public IBattleFieldSection StrengthSection {
			get;
			set;
		}
		
		public IBattleFieldSection AgilitySection {
			get;
			set;
		}

		public IBattleFieldSection IntellegenceSection {
			get;
			set;
		}

		public Dictionary<Card.Affiliation, IBattleFieldSection> Sections {
			get {
				return _sections;
			}
		}
	}
}
