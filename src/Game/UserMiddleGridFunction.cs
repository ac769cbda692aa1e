/*
 * Extension methods for adding cards to and removing cards from an IUserMiddleGrid, either one at
 * a time or from a list.
 */
using System;
using System.Collections.Generic;

namespace Game
{
	public static class UserMiddleGridFunction
	{
		public static void AddRange(this IUserMiddleGrid this_, List<IGameCard> cards_)
		{
			foreach (IGameCard card in cards_) 
			{
				this_.Add(card);
			}
		}

		public static void RemoveRange(this IUserMiddleGrid this_, List<IGameCard> cards_)
		{
			foreach (IGameCard card in cards_) 
			{
				this_.Remove(card);
			}
		}

		public static void Add(this IUserMiddleGrid this_, IGameCard card_)
		{
			// A card that is already present is skipped, so adding the same card twice leaves a
			// single entry.
			if(!this_.Cards.Contains(card_))
				this_.Cards.Add(card_);
		}

		public static void Remove(this IUserMiddleGrid this_, IGameCard card_)
		{
			if(this_.Cards.Contains(card_))
				this_.Cards.Remove(card_);
		}
	}
}
