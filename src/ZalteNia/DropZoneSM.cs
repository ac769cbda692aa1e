/*
 * Simulated drop zone holding a plain card list with no visuals. Adding a card already present or
 * removing an absent one does nothing, and the smoothing and grid flags are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZalteNia {

public class DropZoneSM : UserObjectSM, IDropZone {
	public DropZoneSM(UserObject.Owner player_) : base(player_) {
		// Battlefield sections are skipped here because their affiliation, which picks the ID, is
		// set only after this base constructor runs; BattleFieldSectionSM registers itself.
		if (!(this is IBattleFieldSection)) {
			this.AssignIDs();
			GameManager.SimulationGameManager.AllDropZonesInGame[ID] = this;
		}
	}

	private List<IGameCard> _cards = new List<IGameCard>();
	public List<IGameCard> Cards { get { return _cards; } set { _cards = value; } }

	public int MaxCardsLimit { get; set; }
	public int ID { get; set; }

	public virtual void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true) {
		if (_cards.Contains(card_)) { return; }
		_cards.Add(card_);
	}

	public virtual void RemoveCard(IGameCard card_, bool bUpdateGrid_) {
		if (!_cards.Contains(card_)) { return; }
		_cards.Remove(card_);
	}
}
}
