/*
 * Declares the shared state of one match. It holds registries of every card and drop zone keyed by
 * int, both players' boards, a random generator with a counter of numbers drawn, and turn and
 * round tracking with per-player round points. It also keeps counters for handing out unique IDs,
 * the lists of option, pooled and selectable cards, and hook actions for game, turn and round
 * begin and end.
 */
using System;
using System.Collections.Generic;

namespace ZalteNia {
    public interface IGameManager {
        Dictionary<int, IGameCard> AllCardsInGame { get;  }
        Dictionary<int, IDropZone> AllDropZonesInGame { get;  }

        IUserBoard Player1Board { get; set; }
        IUserBoard Player2Board { get; set; }

        Random RandomNumbersGenerator { get; set; }

        bool BShouldEndTurn { get; set; }

        bool BAbilityDelegatesInProgress { get; set; }
        List<GlobalAbilityRegisteredObject> GlobalRegisteredDelegateObjects { get; set; }
        List<RoundAbilityRegisteredObject> RoundRegisteredDelegateObjects { get; set; }

        /// <summary>
        /// Separate counters hand out IDs for applied abilities and general objects, and further
        /// below for logic, option and dummy cards.
        /// </summary>
        int AvailableAppliedAbilityUniqueID { get; set; }
        List<AppliedAbility> AppliedAbilities { get; set; }


        int GeneralUniqueIDAvailable { get; set; }

        bool BPreventTurnFromEnding { get; set; }

        /// <summary>
        /// Called when the current Turn is prevented from being passed
        /// </summary>
        Action OnPreventedTurnFromEnding { get; set; }

        IGameCard LastPlayedCard { get; set; }

        Action ExtraActionForNextAbilityOnClick { get; set; }

        List<int> CurrentTurnClickedCardsUniqueIDs { get; set; }

        IGameMiddleGrid MiddleGrid { get; }

        int RandomNumbersGeneratedCounter { get; set; }

        UserObject.Owner CurrentPlayerTurn { get; set; }

        UserObject.Owner PreviousPlayerTurn { get; set; }

        UserObject.Owner LastPlayerPassed { get; set; }

        bool BCurrentPlayerAlreadyMadeAMove { get; set; }

        int CurrentRound { get; set; }

        int CurrentTurn { get; set; }

        /// <summary>
        /// Each player's round points are kept in their own int array.
        /// </summary>
        int[] Player1RoundsPoints { get; set; }

        int[] Player2RoundsPoints { get; set; }

        bool BGameHasEnded { get; set; }

        int AvailableLogicCardUniqueID { get; set; }
        int AvailableOptionCardUniqueID { get; set; }
        int AvailableDummyCardUniqueID { get; set; }

        UserObject.Owner CoinTossingWinner { get; set; }

        /// <summary>
        /// Nullable, so it can hold no player at all as well as a specific owner.
        /// </summary>
        UserObject.Owner? ConstraintWeatherToPlayer { get; set; }

        /// <summary>
        /// Flags for a round change or a turn change being underway. They are kept apart from
        /// BGameHasBegan and BGameHasEnded.
        /// </summary>
        bool BRoundChangingInProgress { get; set; }
        bool BTurnChangingInProgress { get; set; }

        bool IsFirst { get; set; }
        bool BGameHasBegan { get; set; }

        List<IGameCard> OptionCards { get; set; }
        List<IGameCard> CardsPool { get; set; }

        List<IGameCard> SelectableCards { get; set; }

        List<GameManager.ClickAbilitiesParams> PendingClickingAbilities { get; set; }

        Action OnGameBeginAction { get; set; }
        Action OnGameEndAction { get; set; }

        Action OnTurnBeginAction { get; set; }
        Action OnTurnEndAction { get; set; }

        Action OnRoundBeginAction { get; set; }
        Action OnRoundEndAction { get; set; }
    }
}
