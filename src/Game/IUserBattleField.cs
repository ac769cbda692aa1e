/*
 * Owned battlefield with three named sections and a lookup of sections by affiliation.
 */
using System.Collections.Generic;

namespace Game
{
	public interface IUserBattleField : IUserObject
	{
		IBattleFieldSection StrengthSection {get; set;}
		IBattleFieldSection AgilitySection {get; set;}
		IBattleFieldSection IntellegenceSection {get; set;}
		Dictionary<Card.Affiliation, IBattleFieldSection> Sections { get; }
	}
}
