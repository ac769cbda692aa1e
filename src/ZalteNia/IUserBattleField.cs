/*
 * A player's battlefield made of StrengthSection, AgilitySection and IntellegenceSection, plus a
 * read-only dictionary of sections keyed by affiliation.
 */
using System.Collections.Generic;

namespace ZalteNia {
    public interface IUserBattleField : IUserObject {
        IBattleFieldSection StrengthSection { get; set; }

        IBattleFieldSection AgilitySection { get; set; }

        IBattleFieldSection IntellegenceSection { get; set; }

        Dictionary<Card.Affiliation, IBattleFieldSection> Sections { get; }
    }
}
