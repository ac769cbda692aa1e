/*
 * Simulated battlefield section with no scene object. The affiliation is set before AssignIDs
 * because the ID depends on it. The section then registers itself under that ID with a six-card
 * cap.
 */
using UnityEngine;

namespace ZalteNia {
public class BattleFieldSectionSM : DropZoneSM, IBattleFieldSection {
	public bool BHaveUnhallowedGroundOnMe { get; set; }
	public bool BHaveWeatherAbilityOnMe { get; set; }

	private Card.Affiliation _affiliation;
	public Card.Affiliation MyAffiliation { get { return _affiliation; } }

	public BattleFieldSectionSM(Card.Affiliation affiliation_, UserObject.Owner player_) : base (player_) {
		_affiliation = affiliation_;
		this.AssignIDs();
		GameManager.SimulationGameManager.AllDropZonesInGame[ID] = this;

		MaxCardsLimit = 6;
	}
}
}
