/*
 * Simulation counterpart of a drop zone: a plain card list with no grid, registered by ID in the
 * simulation game manager when it is constructed. Battlefield sections skip that registration here
 * and do it in their own constructor. AddCard and RemoveCard silently ignore duplicates and cards
 * that aren't present.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game
{
	public class DropZoneSM : UserObjectSM, IDropZone // Start of DropZoneSM
    {
		private	List<IGameCard> _cards = new List<IGameCard>();

        public DropZoneSM(UserObject.Owner player_): base(player_) // Start of ctor
        {
			if(!(this is IBattleFieldSection))
			{
				this.AssignIDs();
				GameManager.SimulationGameManager.AllDropZonesInGame[ID] = this;
			}
        } // End of ctor

		public	List<IGameCard> Cards
		{
			get { return _cards; }
			set	{ _cards = value; }
		}
		public int MaxCardsLimit { get; set; }
		public int ID { get; set; }

		public virtual void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true)
		{
			if(_cards.Contains(card_))  { return; }
			_cards.Add(card_);
		}

		public virtual void RemoveCard(IGameCard card_, bool bUpdateGrid_)
		{
			if(!_cards.Contains(card_))  { return; }
			_cards.Remove(card_);
		}
    } // End of DropZoneSM
} // End of namespace
