/*
 * Per-player board state: links to the hand, graveyard, deck, battlefield, active hero, middle
 * grid and spells section, plus turn, timer, pass and power-point counters.
 */
namespace Game
{
	public interface IUserBoard : IUserObject
	{
		int ForcedTurnsCounter {get; set;}
		int CachedUnPassableTurnsCounter {get; set;}
		int UnPassableTurnsCounter {get; set;}
		int PowerPointsByAbilities {get; set;}
		bool BForcePlaySpellCard {get; set;}
		bool BPlayerPressedPass {get; set;}
		int AmountOfPowerPointsToStartWith {get; set;}
		IUserHand MyHand {get; set;}
		IUserGraveyard MyGraveyard {get; set;}
		IUserDeck MyDeck {get; set;}
		IUserBattleField MyBattleField {get; set;}
		IUserActiveHero MyActiveHero {get; set;}
		IUserMiddleGrid MyMiddleGrid {get; set;}
		IUserActiveSpellsSection MyActiveSpellsSection { get; set;}
		int PlayerMissedTurnsCount {get; set;}
		int CurrentTurnTimeLeft {get; set;}
		/// <summary>
		/// The waiting-for-other-player countdown decrements this once a second and resets it to 50
		/// when it reaches zero. The graveyard waiting message also resets it to 50 when hidden.
		/// </summary>
		int CurrentOtherTime {get; set;}
		int TurnTime { get; set;}
		int Wins { get; set;}
		int PowerPointsByCards {get; set;}
	}
}
