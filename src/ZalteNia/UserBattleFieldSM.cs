/*
 * Holds one player's battlefield as three sections, one per card affiliation, each created for the
 * same owner and reachable both through its named property and through Sections by affiliation.
 */
using System.Collections.Generic;
using ZalteNia;

namespace ZalteNia
{
    public class UserBattleFieldSM : UserObjectSM, IUserBattleField
    {
        private Dictionary<Card.Affiliation, IBattleFieldSection> _sections = new Dictionary<Card.Affiliation, IBattleFieldSection>();
        public UserBattleFieldSM(UserObject.Owner player_) : base(player_)
        {
            StrengthSection = new BattleFieldSectionSM(Card.Affiliation.Strength, player_);
            AgilitySection = new BattleFieldSectionSM(Card.Affiliation.Agility, player_);
            IntellegenceSection = new BattleFieldSectionSM(Card.Affiliation.Intelligence, player_);

            // Registering the same objects makes a Sections lookup by affiliation return the
            // instance behind the matching property; reassigning a property later does not update
            // the dictionary.
            Sections[Card.Affiliation.Strength] = StrengthSection;
            Sections[Card.Affiliation.Agility] = AgilitySection;
            Sections[Card.Affiliation.Intelligence] = IntellegenceSection;
        }
        public IBattleFieldSection StrengthSection { get; set; }
        public IBattleFieldSection AgilitySection { get; set; }
        public IBattleFieldSection IntellegenceSection { get; set; }
        public Dictionary<Card.Affiliation, IBattleFieldSection> Sections { get => _sections; }
    }
}
