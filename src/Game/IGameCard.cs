/*
 * Describes a card as a match sees it. It exposes static card data (ability, rarity, race, default
 * parameters, affiliation), several identifiers, and per-match state such as power points, turn
 * and round markers, applied and passive ability lists, current and previous drop zones, and
 * interaction flags. Ownership comes through IUserObject. Setup goes through the Initiate family
 * of methods, which take an ID, an owning player and parameter objects.
 */
using System;
using System.Collections.Generic;

namespace Game
{
	public interface IGameCard : IUserObject
	{		
		Ability MyAbility {get; set;}
		Card.Rarity MyRarity {get; set;}
		Card.Race MyRace {get; set;}
		Card.Params DefaultParams {get; set;}

		Card.Affiliation MyAffiliation { get;}
		int ID {get; set;}
		string Name { get;}
		int PlayedInTurn {get; set;}
		int UniqueID {get; set;}
		bool IsPartOfGame {get; set;}
		int DiedInRound {get; set;}
		List<AppliedAbility> ActiveAbilitiesAppliedOnMe{get; set;}
		List<AppliedAbility> PassiveAbilitiesCurrentlyInfluencingMe{get; set;}
		List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes {get; set;}
		bool IsAvailableOptionCard{get; set;}
		int MatchHistoryLinkID{get; set;}
		List<string> HistoryForDebugging {get;}
		
		OneShotCachedAction OnHandGridUpdateFinish {get;}
		int BattleFormationOptionNumber {get; set;}
		bool IsSummoned { get; set; }
		bool BAboutToChangeDropZoneViaNetwork { get; set; }
		IDropZone CurrentDropZone { get; set; }
		IDropZone LastDropZone { get; set; }
		bool BFitAnyAffiliationSection { get; set; }
		bool BPlayAbilityAutomatically { get; set; }
		int CreatedByCardUniqueID { get; set; }
		int PowerPoints { get; set; }
		int LastPowerPointsValue { get; set; }
		bool BInsideCarousel { get; set; }
		Action ExtraNextSetDropZoneOnFinish { get; set; }
		bool BPreventInteraction { get; set; }
		bool BExcludeFromBeenAutoClicked { get; set; }


		void DisableSelectableEffect();
		void EnableSelectableEffect();


		/// <summary>
		/// Extra parameters are int values keyed by enum. The permanent map uses a different key
		/// type, so the two maps can never share a key.
		/// </summary>
		Dictionary<GameCard.ExtraParamsType, int> ExtraParams { get; set; }
		Dictionary<GameCard.PermanentExtraParamsType, int> PermanentExtraParams { get; set; }
		bool IsImmuned { get; set; }
		
		bool BNotAffectedByBlizzardThunderstormOrFireball { get; set; }


		void ResetParams();
		/// <summary>
		/// The defaults differ between the two methods: bResetMatchHistory_ is false here but true
		/// on Initiate, so calls that leave it out behave differently.
		/// </summary>
		void InitiateParams(Card.Params params_, bool bSetAsDefault = true, bool bReset_ = false, bool bResetMatchHistory_ = false);
		void Initiate(int id_, UserObject.Owner player_, bool bResetMatchHistory_ = true, Action<IGameCard> onPreSetDropZone_ = null);
		void InitiateAfterCreation(int id_, UserObject.Owner player_);
		void SetAffiliation(Card.Affiliation affiliation_);
	}
}
