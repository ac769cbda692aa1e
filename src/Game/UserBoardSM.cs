/*
 * Live board model for one player, holding turn and power counters plus references to the hand,
 * graveyard, deck, battlefield, active hero, middle grid and active spells section, all as
 * settable auto-properties with no logic.
 */
namespace Game {
	public class UserBoardSM : UserObjectSM, IUserBoard {

		public UserBoardSM(UserObject.Owner player_) : base(player_) {
		}

		public int ForcedTurnsCounter {
			get;
			set;
		}

		public int CachedUnPassableTurnsCounter {
			get;
			set;
		}

		public int UnPassableTurnsCounter {
			get;
			set;
		}

		public int PowerPointsByAbilities {
			get;
			set;
		}

		public bool BForcePlaySpellCard {
			get;
			set;
		}

		public bool BPlayerPressedPass {
			get;
			set;
		}

		public int AmountOfPowerPointsToStartWith {
			get;
			set;
		}

		public IUserHand MyHand {
			get;
			set;
		}
		
		public IUserGraveyard MyGraveyard {
			get;
			set;
		}

		public IUserDeck MyDeck {
			get;
			set;
		}

		public IUserBattleField MyBattleField {
			get;
			set;
		}

		public IUserActiveHero MyActiveHero {
			get;
			set;
		}
		
		public IUserMiddleGrid MyMiddleGrid {
			get;
			set;
		}

		public IUserActiveSpellsSection MyActiveSpellsSection {
			get;
			set;
		}

		public int PlayerMissedTurnsCount {
			get;
			set;
		}

		/// <summary>
		/// UserBoardImage has no fields for CurrentTurnTimeLeft or CurrentOtherTime, so these two
		/// timers are not part of its JSON array.
		/// </summary>
		public int CurrentTurnTimeLeft {
			get;
			set;
		}

		public int CurrentOtherTime {
			get;
			set;
		}

		public int TurnTime {
			get;
			set;
		}

		public int Wins {
			get;
			set;
		}

		public int PowerPointsByCards {
			get;
			set;
		}

		public bool BForceLose {
			get;
			set;
		}
	}
}
