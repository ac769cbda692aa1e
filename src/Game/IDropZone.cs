/*
 * Contract for an owned card area: its card list, a capacity limit, an ID, and operations to add
 * and remove cards.
 */
using System.Collections.Generic;


namespace Game
{
	public interface IDropZone : IUserObject 
	{
		List<IGameCard> Cards {get; set;}	
		int MaxCardsLimit {get; set;}
		int ID {get; set;}

		void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true);
		void RemoveCard(IGameCard card_, bool bUpdateGrid_);
	}
}
