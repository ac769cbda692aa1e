/*
 * Holds the state of one match: start time, id, match type, two players, turn and round counters,
 * begun and ended flags, winner and loser, minutes played and a dictionary of result data. Every
 * member is a plain get/set property with no checks or side effects, so keeping the values
 * consistent is up to the callers. Match type starts as None, each player starts as a new
 * GamePlayer, and the result dictionary starts empty; the rest start at zero, null or false.
 */
using System.Collections.Generic;

namespace Ixvenex
{
    public class Match
    {
        private long startTime;
        private string matchId;
        private Constants.MatchType matchType = Constants.MatchType.None;
        /// <summary>
        /// Each Match creates its own two players, so Player1 and Player2 are only null if a caller
        /// assigns null.
        /// </summary>
        private GamePlayer player1 = new GamePlayer();
        private GamePlayer player2 = new GamePlayer();
        private int currentTurn;
        private int currentRound;
        private bool gameHasBegan;
        /// <summary>
        /// The begun and ended flags are set independently; nothing here stops a match from being
        /// ended without having begun.
        /// </summary>
        private bool gameHasEnded;
        /// <summary>
        /// Winner and loser are null until assigned, and nothing here checks that they differ.
        /// </summary>
        private string winner;
        private string loser;
        /// <summary>
        /// The getter hands back this same dictionary, so callers can add entries to it directly;
        /// the setter replaces it outright.
        /// </summary>
        private Dictionary<string, object> matchResultData = new Dictionary<string, object>();
        private int minutesplayed;


        public long StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
            }
        }
        public string MatchId
        {
            get
            {
                return matchId;
            }
            set
            {
                matchId = value;
            }
        }
        public GamePlayer Player1
        {
            get
            {
                return player1;
            }
            set
            {
                player1 = value;
            }
        }
        public GamePlayer Player2
        {
            get
            {
                return player2;
            }
            set
            {
                player2 = value;
            }
        }
        public Constants.MatchType MatchType
        {
            get
            {
                return matchType;
            }
            set
            {
                matchType = value;
            }
        }
        public int CurrentTurn
        {
            get
            {
                return currentTurn;
            }
            set
            {
                currentTurn = value;
            }
        }
        public int CurrentRound
        {
            get
            {
                return currentRound;
            }
            set
            {
                currentRound = value;
            }
        }
        public bool GameHasBegan
        {
            get
            {
                return gameHasBegan;
            }
            set
            {
                gameHasBegan = value;
            }
        }
        public bool GameHasEnded
        {
            get
            {
                return gameHasEnded;
            }
            set
            {
                gameHasEnded = value;
            }
        }
        public string Winner
        {
            get
            {
                return winner;
            }
            set
            {
                winner = value;
            }
        }
        public string Loser
        {
            get
            {
                return loser;
            }
            set
            {
                loser = value;
            }
        }
        public int Minutesplayed
        {
            get
            {
                return minutesplayed;
            }
            set
            {
                minutesplayed = value;
            }
        }
        public Dictionary<string, object> MatchResultData
        {
            get
            {
                return matchResultData;
            }
            set
            {
                matchResultData = value;
            }
        }
    }
}
