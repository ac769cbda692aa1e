/*
 * Declares the contract for a card taking part in a match. It covers the card's data (ability,
 * rarity, race, default params, affiliation), its identifiers, turn and round bookkeeping, where
 * it sits among drop zones, and several dictionaries of extra parameters grouped by scope. Setup
 * goes through InitiateParams, Initiate and InitiateAfterCreation, which take an int id and an
 * owner.
 */
using System;
using System.Collections.Generic;

namespace ZalteNia {
    public interface IGameCard : IUserObject {
        Ability MyAbility { get; set; }

        Card.Rarity MyRarity { get; set; }

        Card.Race MyRace { get; set; }

        Card.Params DefaultParams { get; set; }

        Card.Affiliation MyAffiliation { get; }

        int ID { get; set; }

        string Name {
            get;
        }

        int PlayedInTurn { get; set; }

        int UniqueID { get; set; }

        bool IsPartOfGame { get; set; }

        int DiedInRound { get; set; }

        /// <summary>
        /// Abilities applied to the card are kept in two separate lists, one for active and one for
        /// passive abilities.
        /// </summary>
        List<AppliedAbility> ActiveAbilitiesAppliedOnMe { get; set; }
        List<AppliedAbility> PassiveAbilitiesCurrentlyInfluencingMe { get; set; }

        List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes { get; set; }

        bool IsAvailableOptionCard { get; set; }

        int MatchHistoryLinkID { get; set; }

        List<string> HistoryForDebugging {
            get;
        }

        OneShotCachedAction OnHandGridUpdateFinish {
            get;
        }

        int BattleFormationOptionNumber { get; set; }
        bool IsSummoned { get; set; }
        bool BAboutToChangeDropZone { get; set; }
        bool BDrawnFromDeck { get; set; }

        /// <summary>
        /// The current and previous drop zones are stored as a pair, so a move can be traced back
        /// one step.
        /// </summary>
        IDropZone CurrentDropZone { get; set; }

        IDropZone PreviousDropZone { get; set; }

        void DisableSelectableEffect();

        void EnableSelectableEffect();

        bool BPlayAbilityAutomatically { get; set; }

        int CreatedByCardUniqueID { get; set; }

        int PowerPoints { get; set; }

        int LastPowerPointsValue { get; set; }

        bool BInsideCarousel { get; set; }

        Action ExtraNextSetDropZoneOnFinish { get; set; }
        bool BPreventInteraction { get; set; }

        List<GameCard.ExtraParamsObject> ExtraParamsObjects { get; set; }

        /// <summary>
        /// Extra parameters are split by scope: general, per turn and permanent. Each scope maps
        /// its own enum key to an int, or to a list of ints for TurnExtraParamsList.
        /// </summary>
        Dictionary<GameCard.ExtraParamsType, int> ExtraParams { get; set; }

        Dictionary<GameCard.TurnExtraParamsListType, List<int>> TurnExtraParamsList { get; set; }

        Dictionary<GameCard.TurnExtraParamsType, int> TurnExtraParams { get; set; }

        Dictionary<GameCard.PermanentExtraParamsType, int> PermanentExtraParams { get; set; }

        List<GameCard.ExtraParamsObject> PermanentExtraParamsObjects { get; set; }

        bool BExcludeFromBeenAutoClicked { get; set; }

        bool IsImmuned { get; set; }

        bool IsSuperImmuned { get; set; }

        void SetParams(Card.Params params_);

        /// <summary>
        /// Defaults are bSetAsDefault true and both reset flags false. Calling InitiateParams(p)
        /// therefore stores p as the default without resetting anything.
        /// </summary>
        void InitiateParams(Card.Params params_, bool bSetAsDefault = true, bool bReset_ = false, bool bResetMatchHistory_ = false);

        /// <summary>
        /// Unlike InitiateParams, this defaults bResetMatchHistory_ to true, so a plain
        /// Initiate(id, owner) asks for a match-history reset. The optional callback receives this
        /// card.
        /// </summary>
        void Initiate(int id_, UserObject.Owner player_, bool bResetMatchHistory_ = true, Action<IGameCard> onPreSetDropZone_ = null);

        void InitiateAfterCreation(int id_, UserObject.Owner player_);

        void SetAffiliation(Card.Affiliation affiliation_);
    }
}
