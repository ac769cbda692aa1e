/*
 * Builds a new list of the hand's cards that GetCanBePlacedOnTheBattleField accepts, kept in hand
 * order; an empty hand yields an empty list, never null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
	public static class UserHandFunctions // Start of UserHandFunctions
    {
        public static List<IGameCard> GetPlayableCards(this IUserHand this_)
        {
            List<IGameCard> playableCards_ = new List<IGameCard>();
            if(this_.Cards.Count == 0) { return playableCards_; }

            foreach(IGameCard iCard_ in this_.Cards)
            {
                if(iCard_.GetCanBePlacedOnTheBattleField()) { playableCards_.Add(iCard_); }
            }
            return playableCards_;
        }
    } // End of UserHandFunctions
} // End of namespace
