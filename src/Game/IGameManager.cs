/*
 * Exposes the shared state of one match to game logic. It holds int-keyed maps of cards and drop
 * zones, both players' boards, a random generator with a counter, registered ability delegates,
 * turn and round counters, per-round point arrays for each player, progress flags and lifecycle
 * hooks. Every member is a read/write property except the card map, the drop-zone map and the
 * middle grid, which have only getters.
 */
using System;
using System.Collections.Generic;

namespace Game
{
	public interface IGameManager
	{
		Dictionary<int, IGameCard> AllCardsInGame {get;}
		Dictionary<int, IDropZone> AllDropZonesInGame {get;}
		IUserBoard Player1Board { get; set; }
		IUserBoard Player2Board { get; set; }
		System.Random RandomNumbersGenerator {get; set;}
		List<Ability.GlobalRegisteredDelegateObject> GlobalRegisteredDelegateObjects { get; set; }
		List<Ability.RoundRegisteredDelegateObject> RoundRegisteredDelegateObjects { get; set; }
		int AvailableAppliedAbilityUniqueID { get; set; }
		List<AppliedAbility> AppliedAbilities { get; set; }
		bool BPreventTurnFromEnding { get; set; }
		Action OnPreventedTurnFromEnding { get; set; }
		IGameCard LastPlayedCard { get; set; }
		Action ExtraActionForNextAbilityOnClick { get; set; }
		List<int> CurrentTurnClickedCardsUniqueIDs { get; set; }
		IGameMiddleGrid MiddleGrid { get; }
		int RandomNumbersGeneratedCounter {get; set;}
		UserObject.Owner CurrentPlayerTurn {get; set;}
		UserObject.Owner PreviousPlayerTurn {get; set;}
		UserObject.Owner LastPlayerPassed {get; set;}
		bool BCurrentPlayerAlreadyMadeAMove {get; set;}
		int CurrentRound {get; set;}
		int CurrentTurn {get; set;}
		int[] Player1RoundsPoints {get; set;}
		int[] Player2RoundsPoints {get; set;}
		bool BGameHasEnded {get; set;}
		int AvailableGameCardUniqueID {get; set;}
		UserObject.Owner CoinTossingWinner {get; set;}
		bool BRoundChangingInProgress {get; set;}
		bool BTurnChangingInProgress {get; set;}
		bool IsFirst { get; set; }
		bool BGameHasBegan { get; set; }
		List<IGameCard> OptionCards { get; set; }
		List<IGameCard> CardsPool { get; set; }
		List<IGameCard> SelectableCards {get; set;}
		List<GameManager.ClickAbilitiesParams> PendingClickingAbilities { get; set; }
		/// <summary>
		/// Each hook is a single Action property. Assigning with = replaces any delegates it
		/// already holds, while += reads the value, combines it with the new delegate and writes it
		/// back through the property.
		/// </summary>
		Action OnGameBeginAction { get; set; }
		Action OnGameEndAction { get; set; }
		Action OnTurnBeginAction { get; set; }
		Action OnTurnEndAction { get; set; }
		Action OnRoundBeginAction { get; set; }
		Action OnRoundEndAction { get; set; }
	}
}
