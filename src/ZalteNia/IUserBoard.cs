/*
 * Gathers one player's side of the match: hand, deck, graveyard, battlefield, active hero, middle
 * grid and active spells section. It also holds turn counters, turn timing, wins, power points
 * split by cards and by abilities, and flags for spells and passing.
 */
namespace ZalteNia {
    public interface IUserBoard : IUserObject {
        /// <summary>
        /// Three separate turn counters, with UnPassableTurnsCounter paired with a cached copy.
        /// </summary>
        int ForcedTurnsCounter { get; set; }

        int CachedUnPassableTurnsCounter { get; set; }

        int UnPassableTurnsCounter { get; set; }

        int PowerPointsByAbilities { get; set; }

        bool BForcePlaySpellCard { get; set; }

        bool BCantPlaySpells { get; set; }

        bool BPlayerPressedPass { get; set; }

        IUserHand MyHand { get; set; }

        IUserGraveyard MyGraveyard { get; set; }

        IUserDeck MyDeck { get; set; }

        IUserBattleField MyBattleField { get; set; }

        IUserActiveHero MyActiveHero { get; set; }

        IUserMiddleGrid MyMiddleGrid { get; set; }

        IUserActiveSpellsSection MyActiveSpellsSection { get; set; }

        int PlayerMissedTurnsCount { get; set; }

        int CurrentTurnTimeLeft { get; set; }

        int TurnTime { get; set; }

        int Wins { get; set; }

        int PowerPointsByCards { get ; set ; }
    }
}
