/*
 * Holds one player's board state: turn and pass counters, power point totals, time values, win
 * count, play restriction flags, and references to the hand, graveyard, deck, battlefield, hero,
 * middle grid and active spells section.
 */
using ZalteNia;

namespace ZalteNia
{
    public class UserBoardSM : UserObjectSM, IUserBoard
    {
        /// <summary>
        /// Records only the owner; every reference property stays null and every counter zero until
        /// something assigns them.
        /// </summary>
        public UserBoardSM(UserObject.Owner player_) : base(player_)
        {
        }
        public int ForcedTurnsCounter { get; set; }
        public int CachedUnPassableTurnsCounter { get; set; }
        public int UnPassableTurnsCounter { get; set; }
        public int PowerPointsByAbilities { get; set; }
        public bool BForcePlaySpellCard { get; set; }
        public bool BCantPlaySpells { get; set; }
        public bool BPlayerPressedPass { get; set; }
        public IUserHand MyHand { get; set; }
        public IUserGraveyard MyGraveyard { get; set; }
        public IUserDeck MyDeck { get; set; }
        public IUserBattleField MyBattleField { get; set; }
        public IUserActiveHero MyActiveHero { get; set; }
        public IUserMiddleGrid MyMiddleGrid { get; set; }
        public IUserActiveSpellsSection MyActiveSpellsSection { get; set; }
        public int PlayerMissedTurnsCount { get; set; }
        public int CurrentTurnTimeLeft { get; set; }
        public int CurrentOtherTime { get; set; }
        public int TurnTime { get; set; }
        public int Wins { get; set; }
        public int PowerPointsByCards { get; set; }
        public bool BForceLose { get; set; }
    }
}
