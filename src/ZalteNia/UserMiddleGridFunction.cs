/*
 * Extension methods that give the two middle-grid interfaces set-like operations on their Cards
 * lists. Adds skip cards already present and removes skip absent cards, so a repeat or a miss does
 * nothing, and through these methods a card appears at most once.
 */
using System;
using System.Collections.Generic;
namespace ZalteNia
{
	public static class UserMiddleGridFunction
	{
		public static void AddRange(this IUserMiddleGrid this_, List<IGameCard> cards_)
		{
			foreach (IGameCard card_ in cards_)
			{
				this_.Add(card_);
			}
		}

		public static void RemoveRange(this IUserMiddleGrid this_, List<IGameCard> cards_)
		{
			foreach (IGameCard card_ in cards_)
			{
				this_.Remove(card_);
			}
		}

		/// <summary>
		/// The Contains check keeps each card once, so a later List.Remove deletes its only copy.
		/// </summary>
		public static void Add(this IUserMiddleGrid this_, IGameCard card_)
		{
			if (!this_.Cards.Contains(card_))
			{
				this_.Cards.Add(card_);
			}
		}

		public static void Remove(this IUserMiddleGrid this_, IGameCard card_)
		{
			if (this_.Cards.Contains(card_))
			{
				this_.Cards.Remove(card_);
			}
		}

		/// <summary>
		/// This IGameMiddleGrid overload applies the same duplicate check inline rather than
		/// calling a per-card Add.
		/// </summary>
		public static void AddRange(this IGameMiddleGrid this_, List<IGameCard> cards_)
		{
			foreach (IGameCard card_ in cards_)
			{
				if (!this_.Cards.Contains(card_))
				{
					this_.Cards.Add(card_);
				}
			}
		}

		public static void RemoveRange(this IGameMiddleGrid this_, List<IGameCard> cards_)
		{
			foreach (IGameCard card_ in cards_)
			{
				this_.Remove(card_);
			}
		}

		public static void Remove(this IGameMiddleGrid this_, IGameCard card_)
		{
			if (this_.Cards.Contains(card_))
			{
				this_.Cards.Remove(card_);
			}
		}
	}
}
