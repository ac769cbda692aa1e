/*
 * Payload classes exchanged between the two players in a friendly challenge, one for each Type
 * value except None. Each is converted to GSData and sent with its Type number by
 * FCManager.SendDataToOpponent. The receiving panel reads it back into the matching class to
 * update the opponent's side.
 */
using System;
using UnityEngine;

namespace FriendlyChallenge
{
    public class FCOpponentData
    {
        public Type type;
        public enum Type
        {
            None,
            Base,
            Deck,
            Ready,
            HideDeck
        }

        [Serializable]
        public class Base
        {
            public Type type = Type.Base;
            public long rating;
            public bool bFinishedPlacemenetMatches;
        }
        [Serializable]
        public class Deck
        {
            public Type type = Type.Deck;
            public long heroId;

            public long level;
            public long xp;
            public long xpToNextLevel;
            public long xpToLastLevel;
        }
        [Serializable]
        public class Ready
        {
            public Type type = Type.Ready;
            public bool bReady;
        }
        [Serializable]
        public class HideDeck
        {
            public Type type = Type.HideDeck;
            public bool bHide;
        }
    }
}
