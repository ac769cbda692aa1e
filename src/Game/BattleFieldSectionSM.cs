using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of a battlefield row used by the AI. It holds cards and flags only, with no
	/// visuals.
	/// </summary>
	public class BattleFieldSectionSM : DropZoneSM, IBattleFieldSection // Start of BattleFieldSectionSM
    {
        private Card.Affiliation _affiliation;

        public BattleFieldSectionSM(Card.Affiliation affiliation_, UserObject.Owner player_): base(player_) // Start of ctor
        {
            _affiliation = affiliation_;
            // The base constructor skips ID assignment for battlefield sections, so it is done
            // here after _affiliation is set.
            this.AssignIDs();
            GameManager.SimulationGameManager.AllDropZonesInGame[ID] = this;

            // Same six-card row limit as the scene BattleFieldSection.
            MaxCardsLimit = 6;
        } // End of ctor

        public bool BHaveUnhallowedGroundOnMe { get; set; }
        public bool BHaveWeatherAbilityOnMe { get; set; }
        public Card.Affiliation MyAffiliation { get { return _affiliation; } }
    } // End of BattleFieldSectionSM
} // End of namespace
