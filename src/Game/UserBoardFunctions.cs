/*
 * Extension methods holding a player's board logic: pass state, wins, power points, turn timing
 * and automatic play. The methods read and write fields on IUserBoard and consult the game
 * manager, OwnerTools and the opponent AI. UI calls are skipped while OpponentAI.InSimulatingMode
 * is set, and UserBoard-only members are touched only then. GetImage and ApplyImage convert a
 * board to a UserBoardImage snapshot and back. TimeIsUp escalates a player's missed turns and
 * falls through to PlayAutomatically. PlayAutomatically may in turn call PerformAutoClick when an
 * ability is waiting for a click.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public static class UserBoardFunctions
	{

		public static void ResetPass(this IUserBoard this_) {
			// Goes through the bool overload, so unlike the parameterless version it does not
			// change LastPlayerPassed or notify the tutorial.
			this_.SetPlayerPassed(false);
		}

		/// <summary>
		/// Records this player as the last to pass on the game manager and notifies the tutorial if
		/// active. It then sets the flag through the bool overload.
		/// </summary>
		public static void SetPlayerPassed(this IUserBoard this_)
		{            
			RWDebug.Log(this_.Player + " has passed this round!");
			GameManager.GetInterfaceInstance().LastPlayerPassed = this_.Player;

			if (TutorialManager.InTutorialMode)
			{
				TutorialManager.PlayerPressedPassHandler();
			}

			this_.SetPlayerPassed(true);
		}

		/// <summary>
		/// The win effect is shown only for the first and second win; a third win increments
		/// silently.
		/// </summary>
		public static void AddWin(this IUserBoard this_) {

			this_.Wins ++;

			if(!OpponentAI.InSimulatingMode ) {
				if(this_.Wins == 1) {
					OwnerTools.ShowWinOneEffect(this_.Player,true);
				} else if(this_.Wins == 2) {
					OwnerTools.ShowWinTwoEffect(this_.Player,true);
				}
			}
		}

		/// <summary>
		/// The pass effect is visual only and is skipped while simulating, but the flag is always
		/// stored.
		/// </summary>
		public static void SetPlayerPassed(this IUserBoard this_, bool bPassed_) 
		{
			if(!OpponentAI.InSimulatingMode ) {
				OwnerTools.ShowPassEffect(this_.Player, bPassed_);
			}

			this_.BPlayerPressedPass = bPassed_;
		}

		public static bool GetBPlayerHaveCardsToPlay(this IUserBoard this_) 
		{			
			// True if the hand has any playable card or the active hero has not used its ability
			// yet.
			return OwnerTools.GetHand(this_.Player).GetPlayableCards().Count > 0 ||  !OwnerTools.GetActiveHero(this_.Player).BUsedAbility;
		}
			
		/// <summary>
		/// Zeros the board's counters, power points and wins, clears the middle grid and marks the
		/// hero ability unused. TurnTime is reset only outside simulation.
		/// </summary>
		public static void Reset(this IUserBoard this_)
		{			
			this_.PowerPointsByCards = 0;
			this_.PowerPointsByAbilities = 0;
			this_.ForcedTurnsCounter = 0;
			this_.UnPassableTurnsCounter = 0;
			this_.BForcePlaySpellCard = false;
			this_.BPlayerPressedPass = false;

			this_.AmountOfPowerPointsToStartWith = 0;

			this_.PlayerMissedTurnsCount = 0;
			this_.Wins = 0;

			this_.MyActiveHero.BUsedAbility = false;

			this_.MyMiddleGrid.Cards.Clear();

			if(!OpponentAI.InSimulatingMode) {
				((UserBoard) this_).TurnTime = 0;
			}
		}

		/// <summary>
		/// Inverse of GetImage. The middle grid is rebuilt by looking up cards from their saved
		/// unique IDs.
		/// </summary>
		public static void ApplyImage(this IUserBoard this_, UserBoardImage image_)
		{			
			this_.Player = image_.Player;
			this_.PowerPointsByCards = image_.PowerPointsByCards;
			this_.PowerPointsByAbilities = image_.PowerPointsByAbilities;
			this_.ForcedTurnsCounter = image_.ForcedTurnsCounter;
			this_.CachedUnPassableTurnsCounter = image_.CachedUnPassableTurnsCounter;
			this_.UnPassableTurnsCounter = image_.UnPassableTurnsCounter;
			this_.BForcePlaySpellCard = image_.BForcePlaySpellCard;
			this_.BPlayerPressedPass = image_.BPlayerPressedPass;
			this_.AmountOfPowerPointsToStartWith = image_.AmountOfPowerPointsToStartWith;
			this_.PlayerMissedTurnsCount = image_.PlayerMissedTurnsCount;
			this_.Wins = image_.Wins;
			this_.MyActiveHero.BUsedAbility = image_.BHeroUsedAbility;
			this_.MyMiddleGrid.Cards = RWUtils.GetIGameCardsFromUniqueIDs(image_.MiddleGridCardsUniqueIDs);

			if(!OpponentAI.InSimulatingMode) {
				((UserBoard) this_).TurnTime = image_.TurnTime;
			}
		}

		/// <summary>
		/// Copies the board's counters into a new image. TurnTime is copied only outside
		/// simulation, so a simulated board's image keeps its default.
		/// </summary>
		public static UserBoardImage GetImage(this IUserBoard this_) {

			UserBoardImage image = new UserBoardImage(this_.Player);

			image.PowerPointsByCards = this_.PowerPointsByCards;
			image.PowerPointsByAbilities = this_.PowerPointsByAbilities;
			image.ForcedTurnsCounter = this_.ForcedTurnsCounter;
			image.CachedUnPassableTurnsCounter = this_.CachedUnPassableTurnsCounter;
			image.UnPassableTurnsCounter = this_.UnPassableTurnsCounter;
			image.BForcePlaySpellCard = this_.BForcePlaySpellCard;
			image.BPlayerPressedPass = this_.BPlayerPressedPass;
			image.AmountOfPowerPointsToStartWith = this_.AmountOfPowerPointsToStartWith;
			image.PlayerMissedTurnsCount = this_.PlayerMissedTurnsCount;
			image.Wins = this_.Wins;


			image.BHeroUsedAbility = this_.MyActiveHero.BUsedAbility;
			image.MiddleGridCardsUniqueIDs = RWUtils.GetUniqueIDs(this_.MyMiddleGrid.Cards);



			if(!OpponentAI.InSimulatingMode) {
				image.TurnTime = ((UserBoard) this_).TurnTime;
			}

			return image;
		}	

		/// <summary>
		/// Should called when new round starts (after a win)
		/// Resets things like BForcePlaySpellCard 
		/// </summary>
		public static void ResetForNewRound(this IUserBoard this_) {

			this_.ForcedTurnsCounter = 0;
			this_.CachedUnPassableTurnsCounter = 0;
			this_.UnPassableTurnsCounter = 0;
			this_.BForcePlaySpellCard = false;
		}

		/// <summary>
		/// The hero card ID sets the starting power points. For example, hero 4 gives 2 and hero
		/// 215 gives 4; any other hero leaves the previous value unchanged.
		/// </summary>
		public static void OnTurnBegin(this IUserBoard this_) {

			if(OwnerTools.GetActiveHero(this_.Player).HeroCard != null) {
				switch(OwnerTools.GetActiveHero(this_.Player).HeroCard.ID) {
				
				case 4:

					this_.AmountOfPowerPointsToStartWith = 2;
					break;
				case 215:

					this_.AmountOfPowerPointsToStartWith = 4;
					break;
				} 
			}

			if(!OpponentAI.InSimulatingMode) {
				((UserBoard) this_).PowerPointsDisplay.RefreshBoardDisplayPowerPoints(false); 
			}
		}

		/// <summary>
		/// Clicks on the player's behalf. It picks the first clickable battlefield section; failing
		/// that, it picks the first clickable card that is a MonoBehaviour. If neither exists,
		/// nothing is chosen. The last played card is flagged to play its ability automatically
		/// before the choice is made.
		/// </summary>
		public static void PerformAutoClick(this IUserBoard this_) {
			
			IGameManager gm = GameManager.GetInterfaceInstance();

			gm.LastPlayedCard.BPlayAbilityAutomatically = true;

			// check if we can choose a section automatically first
			foreach(BattleFieldSection section in gm.GetAllBattleFieldSections())
			{
				if(section.GetCanBeClicked()) {

					 gm.GetClickAbilityParams().GetByCard().ChooseSectionImplement(section);
					 return;
				}
			}

			// that means no section were found to click, check if a card is available to click

			List<IGameCard> clickableCards = RWUtils.FindAll<IGameCard>(gm.AllCardsInGame, delegate(IGameCard dCard_) 
			{
				return dCard_.IsMB();
			});

			foreach(GameCard card in clickableCards) {
				
				if (card.GetCanBeClicked()) {
					
					gm.GetClickAbilityParams().GetByCard().ChooseCardImplement(card);

					return;
				}
			}
		}
			

		public static void TimeIsUp(this IUserBoard this_)
		{
			RWDebug.Log("Time Is Up!");

			if(SingleplayerGameManager.BNetworkAutomaticDebuggingMode) {
				Debug.LogError("UserBoardFunctions.TimeIsUp was called in network automatic games debugging!"); 
			}

			UserHand hand = OwnerTools.GetHandMB(GameManager.GetInterfaceInstance().CurrentPlayerTurn);
			UserObject.Owner player = GameManager.GetInterfaceInstance().CurrentPlayerTurn;

			// The missed-turn count rises only in online or debugging mode. For example, a first
			// online timeout makes it 1, none of the checks below match, and the board plays
			// automatically.
			if (GameManager.BOnlineMode || GameManager.BDebuggingMode)
			{
				OwnerTools.GetBoard(player).PlayerMissedTurnsCount++;
			}
				
			// On the second miss, a random hand card is shown, then destroyed after a 2 second
			// timer before the turn ends. An empty hand ends the turn immediately.
			if (OwnerTools.GetBoard(player).PlayerMissedTurnsCount == 2)
			{								
				GameCard card_ = (GameCard) AbilityLogic.GetRandomCard(null, hand.Cards, null, false);
				if (card_ != null)
				{
					ShowBeforeGoArea.Show(card_, true, false);
					GameManager.GMSetTimer(delegate()
					{
						GameActions.Destroy(card_, card_, true, true);
						GameActions.UpdateMatchHistory(card_);
						GameActions.EndTurn();
					}, 2f);
				}				
				else
				{
					GameActions.EndTurn();
				}
				return;
			}
			
			// On the third miss, the player is made to pass and the turn ends.
			if (OwnerTools.GetBoard(player).PlayerMissedTurnsCount == 3)
			{				
				GameActions.PlayerPressedPass(player);
				GameActions.EndTurn();
				return;
			}
			
			// On the fourth miss, the opponent is set as the forced winner and the game ends.
			if (OwnerTools.GetBoard(player).PlayerMissedTurnsCount == 4)
			{
				GameManager.ForcedWinner = OwnerTools.GetOpponent(player);
				GameManager.GetInterfaceInstance().EndGame();
				return;
			}

			this_.PlayAutomatically();
		}

		/// <summary>
		/// Acts for the current player in priority order: a pending click, a recorded pass during
		/// replay, a forced AI pass, then playing a card. The card comes from the AI, the replay's
		/// next unique ID, or a random playable hand card. If no card is found, the hero card is
		/// played if its ability is unused and it is not the AI's turn. Otherwise, on the AI's
		/// turn, the AI passes.
		/// </summary>
		public static void PlayAutomatically (this IUserBoard this_)
		{
			UserHand hand = OwnerTools.GetHandMB(GameManager.GetInterfaceInstance().CurrentPlayerTurn);
			UserObject.Owner player = GameManager.GetInterfaceInstance().CurrentPlayerTurn;

			if(GameManager.GetInterfaceInstance().GetBWaitForPlayerClick()) {
			
				this_.PerformAutoClick();
				return;
			}

			if(!OpponentAI.InSimulatingMode && GameRecorder.IsPlaying && GameRecorder.GetCurrent().GetBShouldPass()) {

				PassButton.PassImplement(this_.Player, GameRecorder.GetCurrent().GetPassedDuoTimeUpForCurrentTurn());
				return;
			}

			// forcing AI to pass ( ex: auto-play takes too long)
			if (GameManager.GetInterfaceInstance().GetIsAITurn() && OpponentAI.GetBShouldAIPass()) {

				PassButton.PassImplement(this_.Player, false);

			} else if(SingleplayerGameManager.BNetworkAutomaticDebuggingMode && OpponentAI.GetBShouldAIPass()) {

				RWNetworkManager.Pass(this_.Player,false);
			}
			else
			{
				// find a card to play (random for now)
				IGameCard cardToPlay_ = null;
				if (hand.Cards.Count > 0 || !OwnerTools.GetActiveHero(player).BUsedAbility)
				{
					if(GameManager.GetInterfaceInstance().GetIsAITurn()) {
						
						cardToPlay_ = OpponentAI.GetCardToPlay();

					} else if(SingleplayerGameManager.BNetworkAutomaticDebuggingMode) {

						cardToPlay_ = OpponentAI.GetCardToPlay();

					} else if(GameRecorder.IsPlaying && !OpponentAI.InSimulatingMode) {

						int uniqueID = GameRecorder.GetCurrent().GetNextUnqiueID();
						cardToPlay_ = GameCard.GetByUniqueID(uniqueID);

					} else {
						cardToPlay_ = AbilityLogic.GetRandomCard(null, hand.Cards, delegate(IGameCard dCard_) {
							return ((GameCard) dCard_).GetCanBePlayed();
						}, false);
					}

				}


				// properties are set up in hand card up
				if (cardToPlay_ != null)
				{

					// Outside network automatic debugging, the card is played locally with its
					// ability set to automatic; in that mode it is played on both sides instead.
					if(!SingleplayerGameManager.BNetworkAutomaticDebuggingMode) {
						
						cardToPlay_.BPlayAbilityAutomatically = true;
						cardToPlay_.PlayCardImplement(true, -4);

					} else {

						cardToPlay_.PlayCardOnBothSides(true, -4);
					}

				}
				else if(!OwnerTools.GetActiveHero(player).BUsedAbility && !GameManager.GetInterfaceInstance().GetIsAITurn())
				{
					
					if(!SingleplayerGameManager.BNetworkAutomaticDebuggingMode) {

						OwnerTools.GetActiveHero(player).HeroCard.BPlayAbilityAutomatically = true;
						OwnerTools.GetActiveHero(player).HeroCard.PlayCardImplement(true, -4);

					} else {

						OwnerTools.GetActiveHero(player).HeroCard.PlayCardOnBothSides(true, -4);
					}
				}
				else if(GameManager.GetInterfaceInstance().GetIsAITurn())
				{
					if(SingleplayerGameManager.BNetworkAutomaticDebuggingMode) {

						RWNetworkManager.Pass(this_.Player,false);
					} else {

						PassButton.PassImplement(this_.Player, false);
					}
				}
			}
		}

		#region Overrides

		public static void AddPowerPointsByAbility (this IUserBoard this_, int powerPoints_, bool bRefreshDisplay_)
		{
			// A negative amount is clamped so its size cannot exceed the current total. For
			// example, with a total of 5, an amount of -8 becomes 8, is clamped to 5, and becomes
			// -5 again, leaving a total of 0.
			if (powerPoints_ < 0)
			{
				powerPoints_ *= -1;    // makes it positive to clamp it easily,
				powerPoints_ = Mathf.Clamp(powerPoints_, 0, this_.GetTotalPowerPoints()); // we gave the clamp function the absolute ( positive value ) we need to remove,
				powerPoints_ *= -1;    // return to the original sign
			}

			this_.PowerPointsByAbilities += powerPoints_;

			// if we're simulating, we don't need to update the UI
			// note that updating the UI shouldn't update any logic variable
			if(bRefreshDisplay_ &&!OpponentAI.InSimulatingMode) {
				((UserBoard) this_).PowerPointsDisplay.RefreshBoardDisplayPowerPoints(true);
			}
		}

		public static int GetTotalPowerPoints(this IUserBoard this_) {
			
			// Cards, abilities and the hero's starting amount are summed; e.g. 6 + 1 + 2 gives 9.
			return this_.PowerPointsByCards + this_.PowerPointsByAbilities + this_.AmountOfPowerPointsToStartWith;
		}

		/// <summary>
		/// Recomputes only the card part from the battlefield's current cards; ability points are
		/// left as they are.
		/// </summary>
		public static void RecalculateCardsPowerPoints(this IUserBoard this_) {
			
			this_.PowerPointsByCards = 0;

			foreach(IGameCard card in this_.MyBattleField.GetCards()) {
				this_.PowerPointsByCards += card.GetPowerPoints();
			}

		}
		public static void ResetPowerPoints(this IUserBoard this_)
		{
			this_.PowerPointsByCards = 0;
			this_.PowerPointsByAbilities = 0;
		}

		/// <summary>
		/// This function resets restrictions caused by other cards
		/// </summary>
		public static void ResetRestrictions(this IUserBoard this_)
		{
			this_.BForcePlaySpellCard = false;
		}

		/// <summary>
		/// Returns hand cards, battlefield cards and, if present, the active hero card, in that
		/// order.
		/// </summary>
		public static List<IGameCard> GetVisibleCards(this IUserBoard this_)
		{
			List<IGameCard> list = new List<IGameCard>();

			list.AddRange(this_.MyHand.Cards);
			list.AddRange(this_.MyBattleField.GetCards());

			if (OwnerTools.GetActiveHero(this_.Player).HeroCard != null)
			{
				list.Add(OwnerTools.GetActiveHero(this_.Player).HeroCard);
			}

			return list;
		}

		/// <summary>
		/// Refreshes first, so the value returned always reflects the current missed-turn count.
		/// </summary>
		public static int GetTurnTime(this IUserBoard this_)
		{
			RefreshTurnTime(this_);

			return this_.TurnTime;
		}

		public static void RefreshTurnTime (this IUserBoard this_)
		{
			if(this_.TurnTime == -1) {
				this_.TurnTime = 60;
			}

			// The limit shrinks with missed turns: 0 gives 60, 1 gives 30, and 2 or more (or any
			// other count) gives 15.
			switch (this_.PlayerMissedTurnsCount)
			{
			case 0:
				this_.TurnTime = 60;
				break;
			case 1:
				this_.TurnTime = 30;
				break;
			case 2:
				this_.TurnTime = 15;
				break;
			case 3:
				this_.TurnTime = 15;
				break;
			default:
				this_.TurnTime = 15;
				break;
			}
		}
		#endregion

	}
}
