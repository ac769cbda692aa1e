/*
 * Coroutines that carry out card ability activations, each taking the activating card as this_.
 * Most follow one shape: visual effects and timed waits guarded by BNorm, the game change made
 * through GameActions calls, then GameActions.EndTurn. Several abilities only record themselves in
 * history, mark the card to work in the active pass, or register a global delegate, so their
 * effect happens later. Others hand off to a click handler or to a graveyard picker. Randomness
 * comes from AbilityLogic.GetRandomCard(s) and GameManagerFunctions.GetSharedRandomNumber, and the
 * summoning abilities share one pattern: a graveyard card moves to the section of its affiliation
 * on this card's player's battlefield, and only then is it revealed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static CoroutinesYieldsCollection;
using static RWUtils;
using static Card;

using static Constants;


namespace ZalteNia {
	using static GameActions;
	using static AbilityOnClickDelegates;
	using static Ability;
	using static AbilityLogic;
	using static AbilityRegisteredDelegates;
	using static OwnerTools;
	using static GameManagerFunctions;
	using static UserBattleFieldFunctions;
	using static GameCardFunctions;
	using static UserObjectFunctions;
	using static Ability.DropZoneType;

	public static partial class AbilityDelegates {

		

		



		//	Broodmother
		//	Additional summon attacks (Can Use Healer)
		public static IEnumerator Broodmother(IGameCard this_) { 

			// Every visual effect and wait in these coroutines is guarded by BNorm. When BNorm is
			// false, only the game-state calls run and nothing is yielded.
			if(BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BroodMother, this_);

			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f); 

			// Sets the active-pass flag and registers this card as both owner and target of the
			// Broodmother delegate, under the OnPostAbilityActivation type. The ability's effect
			// lives in that delegate, not in this coroutine.
			GameActions.SetBWorkInActivePassToo(this_, true);

			GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Broodmother,
			                                         AbilityRegisteredObject.Type.OnPostAbilityActivation, 999);
			GameActions.EndTurn ();
		}


//		Air Elemental
//		Two battle formation options: work in the active pass, or gain by its passive
	public static IEnumerator AirElemental(IGameCard this_)
	{
		// Offers the two battle formation options; the click handler applies the chosen one
		// and ends the turn.
		ActivateMyBattleFormation(this_, true, this_.ID, this_.ID);
		// The yield break makes this method an iterator, so ActivateMyBattleFormation runs only
		// when the caller first advances the enumerator, not when AirElemental itself is called.
		yield break;
	}



//	Arch-Devil
		public static IEnumerator ArchDevil(IGameCard this_) { 


			// The entrance sequence runs only when this card is a GameCard flagged to show its
			// entering effect: dust off and hidden, 0.6 s, the effect, 2.5 s, then shown with a
			// board shake and a final 0.5 s.
			if(BNorm)
			{
				var mbThis_ = RWUtils.Cast<GameCard>(this_, "1");
				if (mbThis_ != null && mbThis_.BShowEnteringVisualEffect) 
				{
					
					GameActions.EnableDustEffect(mbThis_, false);
					GameActions.HideCard(mbThis_);
					
					if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
					
					if(BNorm) ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ArchDevilEntrance, this_);
					
					if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
					
					GameActions.ShowCard(mbThis_);
					
					GameActions.ShakeBoard(0.02f, 0.0f, 0.0f, 0.0005f, 0.1f, 1.0f);
					
					if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}
				
				
			}

				// A candidate must be summoned and must have room left in its affiliation's
				// section on this player's battlefield. Unsummoned cards are rejected before the
				// room check is made.
				Predicate<IGameCard> predicate_ = 
						delegate(IGameCard lCard_)
						{
							if(lCard_.IsSummoned)
							{
								return RWUtils.GetBHasAvailablePlaceOnTheBattlefieldForPlayer(lCard_.MyAffiliation, this_.Player); 

							}
							else { return false; }
						};
				
				
				
				// The pick comes from this player's own graveyard. With no candidate, the turn
				// ends and nothing is summoned.
				IGameCard card_ = AbilityLogic.GetRandomCard(this_, OwnerTools.GetGraveyard(this_.Player).Cards, predicate_);
				
				if(card_ == null)
				{
					GameActions.EndTurn();
					yield break;
				}
					
				// The destination is the section matching the card's affiliation, so a Strength
				// card returns to this player's Strength section.
				IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), card_.MyAffiliation);
				
				if(RWUtils.IsValid(section_, "4788 " + card_.MyAffiliation)) {
					
					// The card is moved into the section before any reveal. The visual card is
					// then snapped near its destination, and the resurrection effect plays on a
					// dummy card placed at the card's future position.
					GameActions.SetDropZone(this_, card_, section_.ID, true, true, false, false, true, true);
					
					if(BNorm && UserObjectFunctions.IsMB(card_, "2"))
					{
						GameCard mbCard_ = (GameCard)card_;
						
						RWUtils.SnapAsCloseAsPossibleToSectionDestination(mbCard_, RWUtils.GetAsMB(section_, "4493"));
						
						Action<GameCard> dummyCardAction_ = delegate(GameCard dDummyCard_)
						{
							GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Resurrection, dDummyCard_);
						};
						ExecuteOnDummyCardInFuturePositionOnBattleField(mbCard_, dummyCardAction_, 4f); 
					}					
				}
				
				// Hide, wait 1 s, show, wait 2 s. The card reaches PlayCard only after these
				// waits.
				if(BNorm) 
				{
					GameActions.HideCard(card_);
					
					if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.0f);
					
					GameActions.ShowCard(card_);
					if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2.0f);

				}

				
				// The card, already in its section, is handed to PlayCard as a summon.
				GameActions.PlayCard(card_, PlayCardFromAbilityType.Summon);
		}

//		Stormcaller
//		Forced attack weakest called (Can Use Healer)
		public static IEnumerator Stormcaller (IGameCard this_) { 
			
	         	 // A zero-length wait under BNorm still yields once to the caller before the turn
	         	 // ends. The forced-attack rule is not applied in this coroutine.
	         	 if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);			 
          	
          	GameActions.EndTurn();
		}


//	
//	Ghorash Ironhead
//	Additional attacks when winning (Can Use Healer)
	public static IEnumerator GhorashIronhead(IGameCard this_)
	{
		// The click handler of this ability sacrifices the picked card and strengthens the
		// rest.
		TryClickCard(this_);
		yield break;
	}



//		Black-Marshes Lizard
//		Additional attack with all units of same affiliation (Can Use Healer)
	public static IEnumerator BlackMarshesLizard (IGameCard this_) {
		
		// This is the record-and-flag pattern that many abilities below share: one yield, a
		// history entry, the active-pass flag, then EndTurn. The ability's rule is not carried out
		// here.
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}


//			Sinetra the Wyrmage
//	Can attack summoner without defenders in line
	public static IEnumerator SinetraTheWyrmage (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		// Only the history entry and the active-pass flag are set; the attack rule itself is not
		// enforced by this coroutine.
		GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.SetBWorkInActivePassToo(this_, true);
			
			GameActions.EndTurn();
	}

//		Elven Aristocrat
//		All elven units get bonus attack (Can Use Healer)
	public static IEnumerator ElvenAristocrat (IGameCard this_) { 
		
		// The two waits add up to 2 s before the ElvenAristocrat delegate is registered under
		// OnProcessEnemySoulsBeforePowerPointsEvaluation. The bonus itself comes from that
		// delegate.
		if(BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ElvenAristrocat, this_);
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
			
		GameActions.SetBWorkInActivePassToo(this_, true);
		GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.ElvenAristocrat, 
		                                         AbilityRegisteredObject.Type.OnProcessEnemySoulsBeforePowerPointsEvaluation, 999);
		GameActions.EndTurn();
	}

//		Warden of Valinor
//	Blocks revival and rebirth
public static IEnumerator WardenValinor (IGameCard this_) { 
    
		
		// Only a visual effect and a 1.2 s wait happen before the turn ends; this coroutine sets
		// no blocking state.
		if(BNorm) ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WardenValinor, this_);
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
	
		GameActions.EndTurn();
}




//		Fist of Burarum
//		Discard to kill target
	public static IEnumerator FistOfBurarum(IGameCard this_)
	{
		// The click handler of this ability strikes the picked card.
		TryClickCard(this_);
		yield break;
	}
	
	
	


//		Lionheart
	public static IEnumerator LionHart (IGameCard this_) {
		
		if(BNorm) 
		{
			// The entrance sequence runs only when this card is a GameCard flagged to show its
			// entering effect, just as in ArchDevil.
			if(RWUtils.Get<GameCard, bool>(RWUtils.Cast<GameCard>(this_, "1"), x => x.BShowEnteringVisualEffect))
			{
				
				GameActions.EnableDustEffect(this_, false);
				GameActions.HideCard(this_);
			
				if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.8f);


				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Lionhart, this_);
					
				if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
				
				GameActions.ShowCard(this_);
				
				GameActions.ShakeBoard(0.02f, 0.0f, 0.0f, 0.0005f, 0.1f, 1.0f);
			}
		}
		
		// This 0.5 s wait runs under BNorm even when no entrance sequence played.
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
		
		// The list is read once and reused by the effect loop and the immunity loop, so both loops
		// always cover the same cards.
		List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
		
		if(BNorm) 
		{
			
			// Effects for all targets start together, and a single 0.5 s wait follows rather than
			// one wait per card.
			foreach(IGameCard card_ in cards_) 
			{
				GameActions.ActivateEffectFromTo(this_, card_, VisualEffectsManager.VisualEffectType.LionhartTarget, UserObject.Owner.None, false);
			}
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
			
		}
		

		// Immunity is applied only after every target's effect has been launched.
		foreach(IGameCard card_ in cards_) {
			
			GameActions.SetImmuned(this_, card_, true, true, true);
		}
		
		if(BNorm) 
		{
			// The closing 1 s wait is skipped when there were no targets.
			if(cards_.Count > 0) {
				if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.0f);
			}
			
			
		}
		
		
		
		GameActions.EndTurn();
	}
	
	
	

//		Dark Pact
//		Trade cards
	public static IEnumerator DarkPact (IGameCard this_) { 
		
		// The influenceable cards are the price of the trade. With none, the ability ends at once
		// and the hand is untouched.
		List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
		
		if(cards_.Count == 0) {
			GameActions.EndTurn();
			yield break;
		}
		
		if(BNorm) 
		{
			
			// Every card gets the effect together, and after 0.5 s all of them are hidden, before
			// the 1 s wait and the sacrifice.
			foreach(IGameCard card_ in cards_) {
				
				ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkPact, card_);
			}
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
			
			foreach(IGameCard card_ in cards_) 
			{
				GameActions.HideCard(card_);
			}
			
		}
		
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.0f);

		foreach(IGameCard card_ in cards_) {
			// Each influenced card goes to the graveyard with DeathReason.Sacrificed.
			GameActions.SendToGraveyard(this_, card_, true, DeathReason.Sacrificed, false, false);
		}
		
		// Then as many hand cards as were sacrificed are transformed, in hand order. For example,
		// two sacrificed cards with a five-card hand change the first two hand cards, and with a
		// one-card hand only that card changes.
		var myCards_ = OwnerTools.GetHand(this_.Player).Cards;
		
		int counter_ = 0;
		foreach(IGameCard iCard_ in myCards_)
		{
			if(BNorm) 
			{	
				ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkPact, iCard_);
				if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
			}
			
			// A random unit ID is taken from GetRandomIDForUnitInRarityAboveOrBelow for the
			// current card and applied with Initiate. LastPowerPointsValue is then refreshed to
			// the power the card has after the change.
			int id_ = GetRandomIDForUnitInRarityAboveOrBelow(iCard_, true, null);
			
			GameActions.Initiate(this_, iCard_, id_, false, false);
			
			iCard_.LastPowerPointsValue = GameCardFunctions.GetPowerPoints(iCard_);
			
			counter_++;
			// The count check comes before the 0.3 s wait, so no pause follows the last
			// transformed card.
			if(counter_ >= cards_.Count) { break; }
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
			
		}		
		
		GameActions.EndTurn();
	}
	
	
	
//		Mage of the Ruby Order
//		Cast random weather from deck under its own control (Can Use Healer)
	public static IEnumerator MageOfTheRubyOrder (IGameCard this_) {
		
		
		// The ability goes ahead only if some battlefield section anywhere in the game already has
		// weather on it. Otherwise the turn ends with no spell.
		if(RWUtils.Find<IDropZone>(GameManager.Me.AllDropZonesInGame.Values, x => x is IBattleFieldSection && (x as IBattleFieldSection).BHaveWeatherAbilityOnMe) != null) {
			
			if(BNorm) ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MageOfTheRubyOrder, this_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
			
			// A random spell ID for Card.Race.Humans is created and played by CreateAndPlaySpell.
			// Under BNorm that coroutine is yielded; otherwise it is run through
			// RWUtils.RunSimCoroutine.
			int id_ = GetRandomSpellID(this_, Card.Race.Humans);
			
			
			if(BNorm)
			{
				yield return CreateAndPlaySpell(this_, id_);
			}
			else
			{
				RWUtils.RunSimCoroutine(CreateAndPlaySpell(this_, id_));
			}
		}
		else 
		{
			GameActions.EndTurn();
		}
	}



	
	

//		The Red Seer	
	public static IEnumerator TheRedSeer (IGameCard this_) {
		
		// Unlike LionHart, this entrance sequence does not check BShowEnteringVisualEffect; it
		// runs whenever BNorm holds.
		if(BNorm) 
		{
			
			GameActions.EnableDustEffect(this_, false);
			GameActions.HideCard(this_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

			
			GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RedSeer, this_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
			
			GameActions.ShowCard(this_);
			
			GameActions.ShakeBoard(0.02f, 0.0f, 0.0f, 0.0005f, 0.1f, 1.0f);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
			
		}
		
		// Records which of the opponent's Strength, Agility and Intelligence sections already have
		// weather on them.
		List<Card.Affiliation> addedWeaThers_ = new List<Card.Affiliation>();

		if(RWUtils.Get<IBattleFieldSection, bool>(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player)), Card.Affiliation.Strength), "1", x => x.BHaveWeatherAbilityOnMe)) { addedWeaThers_.Add(Card.Affiliation.Strength); }
		if(RWUtils.Get<IBattleFieldSection, bool>(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player)), Card.Affiliation.Agility), "2", x => x.BHaveWeatherAbilityOnMe)) { addedWeaThers_.Add(Card.Affiliation.Agility); }
		if(RWUtils.Get<IBattleFieldSection, bool>(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player)), Card.Affiliation.Intelligence), "3", x => x.BHaveWeatherAbilityOnMe)) { addedWeaThers_.Add(Card.Affiliation.Intelligence); }
		

		if(addedWeaThers_.Count == 3) {
			//not possible to cast
			
			GameActions.EndTurn();
			yield break;
		}

			
		// A shared random index gives a starting affiliation. The loop below steps index_ forward,
		// wrapping with the modulo, for as long as the current pick is already in the list.
		int index_ = GameManagerFunctions.GetSharedRandomNumber(GameManager.Me, 0, Constants.BF_AFFILIATIONS.Count);
		
		Card.Affiliation affiliation_ = Constants.BF_AFFILIATIONS[index_];
		
		RWUtils.WhileSafe(10, "4687", () => addedWeaThers_.Contains(affiliation_), 
		                          delegate 
		                          {
										index_++;
										index_ %= WEATHER_SPELLS.Length;
										
										affiliation_ = RWUtils.Get<Card.Affiliation>(Constants.BF_AFFILIATIONS, index_);
									}
		                         );
		
		
		// The weather is constrained to the opponent before either weather below is played.
		GameManager.Me.ConstraintWeatherToPlayer = OwnerTools.GetOpponent(this_.Player);
		
		// The pick is added to the list so that the second search skips it. If that brings the
		// list to three, only one weather is cast: with Strength and Agility already covered, for
		// example, the pick must settle on Intelligence, the list reaches three, and a single
		// weather plays.
		addedWeaThers_.Add(affiliation_);
		
		if(addedWeaThers_.Count == 3) {
			
			PlayWeatherOnOpponentByAffiliation(this_, affiliation_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(3.0f);
			
			GameActions.EndTurn();
		}
		else 
		{	
		
			
			// Otherwise two weathers are cast: the first pick, then the next uncovered affiliation
			// found by stepping forward again. With no section covered at the start, two of the
			// three affiliations get weather and one stays clear.
			PlayWeatherOnOpponentByAffiliation(this_, affiliation_);
			
			
			
			RWUtils.WhileSafe(10, "4702", () => addedWeaThers_.Contains(affiliation_), 
			                                      delegate 
			                                      {
			                                      	index_++;
			                                        index_ %= WEATHER_SPELLS.Length;
			                                      	
			                                      	affiliation_ = RWUtils.Get<Card.Affiliation>(Constants.BF_AFFILIATIONS, index_);
			                                     	}
			                                     );
			
			PlayWeatherOnOpponentByAffiliation(this_, affiliation_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(3.0f);
			
			GameActions.EndTurn();
		}

	}


			
	/// <summary>
	/// Maps an affiliation to a weather: Intelligence to the thunderstorm, Agility to the blizzard,
	/// Strength to the firewall. Each case creates a logic card, runs that weather's _DontEndTurn
	/// handler and, only under BNorm, adds the spell to match history. EndTurn is left to the
	/// caller.
	/// </summary>
	private static void PlayWeatherOnOpponentByAffiliation(IGameCard this_, Card.Affiliation affiliation_) {

		switch(affiliation_) {
			
			case Card.Affiliation.Intelligence :
				{
  			IGameCard weaThunderstorm_ = CreateCard(this_, 118, -1, true, false, true, false, false, null, GameManager.CardType.Logic);
						
				Thunderstorm_DontEndTurn(weaThunderstorm_);
				if(BNorm) { GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, weaThunderstorm_); }
				}
			break;
			
			
			case Card.Affiliation.Agility :
				{
  			IGameCard weaBlizzard_ = CreateCard(this_, 117, -1, true, false, true, false, false, null, GameManager.CardType.Logic);
					
					Blizzard_DontEndTurn(weaBlizzard_);
					if(BNorm) { GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, weaBlizzard_); }
				}
			break;
			
			
			case Card.Affiliation.Strength :
				{
				IGameCard weaFirewall_ = CreateCard(this_, 116, -1, true, false, true, false, false, null, GameManager.CardType.Logic);
					
					Firewall_DontEndTurn(weaFirewall_);
					if(BNorm) { GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, weaFirewall_); }
				}
			break;
			
			default :
			// Any other affiliation is logged as an error and ends the turn at this point.
			RWDebug.LogError("NO CASE FOUND " + affiliation_);
			GameActions.EndTurn();
			break;
		}
		
	}
	
	
	
	/// <summary>
	/// Both debugging abilities end the turn at once and change nothing.
	/// </summary>
	public static IEnumerator DebuggingCard (IGameCard this_) { 
		
	
		GameActions.EndTurn();
		yield break;
	}
	
	
	public static IEnumerator DebuggingCard2 (IGameCard this_) { 
		
		
		
		GameActions.EndTurn();
		yield break;
	}
	
	
	
	
	
	
	public static IEnumerator NightOfTheDead(IGameCard this_) {
		
		
		// A candidate is any card that is not Mythical and whose affiliation has room on this
		// player's battlefield. Unlike ArchDevil, the summoned state is not checked.
		Predicate<IGameCard> predicate_ = 
				delegate(IGameCard lCard_)
				{
					if(lCard_.MyRarity != Card.Rarity.Mythical)
					{
						return RWUtils.GetBHasAvailablePlaceOnTheBattlefieldForPlayer(lCard_.MyAffiliation, this_.Player); 
						
					}
					else return false;
				};
		List<IGameCard> graveyardCards_ = OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards;
		
		// Takes up to two candidates from the opponent's graveyard. With none, the turn ends.
		List<IGameCard> cards_ = AbilityLogic.GetRandomCards(this_, graveyardCards_, 2, predicate_);
		
		if(cards_.Count == 0)
		{
			GameActions.EndTurn();
			yield break;
		}
		
		

		foreach(IGameCard card_ in cards_) {
			
			IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), card_.MyAffiliation);
			
			// A card whose section is missing is skipped, so fewer cards than were picked may
			// arrive.
			if(RWUtils.IsNull(section_, "4472 " + card_.MyAffiliation)) { continue; }

			
			// Each taken card is stripped of its ability and given to this player before it moves
			// into the section.
			GameActions.SetAbility(this_, card_, NO_ABILITY, false, true);
			
			GameActions.SetOwner(this_, card_, this_.Player, false);
			
			GameActions.SetDropZone(this_, card_, section_.ID, true, true, false, false, true, true);
			
			// Only the visual card is snapped toward the section. Unlike ArchDevil and Archangel,
			// no dummy-card effect is played here.
			if(BNorm && UserObjectFunctions.IsMB(card_, "2"))
			{
				GameCard mbCard_ = (GameCard)card_;
				
				RWUtils.SnapAsCloseAsPossibleToSectionDestination(mbCard_, RWUtils.GetAsMB(section_, "4589"));
			}
		}
		
		
		// The cards are hidden together. After 1 s they are revealed one at a time, each with its
		// own effect and a 0.7 s gap.
		if(BNorm)
		{
			
			foreach(IGameCard card_ in cards_) {
				GameActions.HideCard(card_);
			}
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.0f);
			
			
			
			foreach(IGameCard iCard_ in cards_)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NightOfDead, iCard_);
				
				if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
				
				GameActions.ShowCard(iCard_);
			}
			
			
		}
		
			
			
			
		GameActions.EndTurn();
	}
	
	
	public static IEnumerator Archangel(IGameCard this_) {
		
		// The pool joins this player's graveyard and the opponent's. Any card whose affiliation
		// has room qualifies, whatever its rarity or summoned state.
		List<IGameCard> cards_ = new List<IGameCard>();
		
		cards_.AddRange(OwnerTools.GetGraveyard(this_.Player).Cards);
		
		cards_.AddRange(OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards);
		
		Predicate<IGameCard> predicate_ = (IGameCard lCard_) => RWUtils.GetBHasAvailablePlaceOnTheBattlefieldForPlayer(lCard_.MyAffiliation, this_.Player);

		IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_, predicate_);
		
		if(card_ == null)
		{
			GameActions.EndTurn();
			yield break;
		}
	
		IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), card_.MyAffiliation);
			
		if(RWUtils.IsValid(section_, "5243 " + card_.MyAffiliation)) {
			
			// Ownership changes only for a card taken from the opponent. Cards from either
			// graveyard lose their ability before they move.
			if(card_.Player != this_.Player)
			{
				GameActions.SetOwner(this_, card_, this_.Player, false);
			}
			
			GameActions.SetAbility(this_, card_, NO_ABILITY, false, true);
			
			GameActions.SetDropZone(this_, card_, section_.ID, true, true, false, false, true, true);
			
			if(BNorm && UserObjectFunctions.IsMB(card_, "2"))
			{
				GameCard mbCard_ = (GameCard)card_;
				
				RWUtils.SnapAsCloseAsPossibleToSectionDestination(mbCard_, RWUtils.GetAsMB(section_, "4661"));
				
				Action<GameCard> dummyCardAction_ = delegate(GameCard dDummyCard_)
				{
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Resurrection, dDummyCard_);
				};
				ExecuteOnDummyCardInFuturePositionOnBattleField(mbCard_, dummyCardAction_, 4f); 
			}	
		}
		
		if(BNorm) 
		{
			GameActions.HideCard(card_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.0f);
			
			GameActions.ShowCard(card_);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2.0f);

		}
		
		
		GameActions.EndTurn();
	}
	
	
	
	
//		Lady Elana
//		Count 2 units of same affiliation as 3 for battlefield size advantage (Can Use Healer)
	public static IEnumerator LadyElana(IGameCard this_)
	{
		// Offers the three battle formation options; the click handler places this card on
		// the row of the chosen option (1 Strength, 2 Agility, 3 Intelligence).
		ActivateMyBattleFormation(this_, true, this_.ID, this_.ID, this_.ID);
		yield break;
	}


//		Withering
//		Target skull dies on dropzone if hits shield or target value was lower
	public static IEnumerator Withering(IGameCard this_)
	{
		// The player picks a card from the opponent's graveyard; the click handler of the
		// ability destroys it and ends the turn.
		return AskForGraveyardCardToSummon_ForOpponent_Start(this_);
	}
	


//		Water Naga
//		Combat win thrice fly random new card from deck (Can Use Healer)
	public static IEnumerator WaterNaga (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		// Record-and-flag pattern only; the combat rule is not applied in this coroutine.
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		
		GameActions.EndTurn();
	}



//	Shadow Reaper
//	(Can target your own units) Steal random power points permanently (Works Only on units) (Affect Only Thunder Souled) (Can Use Healer)
	public static IEnumerator ShadowReaper (IGameCard this_) { 
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		// Record-and-flag pattern only; the point stealing is not performed here.
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}



//	Wise Monk
	public static IEnumerator WiseMonk (IGameCard this_) { 
		
		// A card is drawn only when the ability has at least one influenceable card and the deck
		// is not empty. In every other case the coroutine goes straight to EndTurn.
		List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
		
		if(cards_.Count > 0)
		{
			
			
			List<IGameCard> deckCards_ = OwnerTools.GetDeck(this_.Player).Cards;
			
			if(deckCards_.Count > 0)
			{
			
				IGameCard card_ = AbilityLogic.GetRandomCard(this_, deckCards_);

				// Under BNorm the picked card is swapped for its visual card before it is flagged
				// BDrawnFromDeck and moved to this player's hand.
				if(BNorm) card_ = RWUtils.GetOrCreateMB(card_);
				
				card_.BDrawnFromDeck = true;
				
				GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID, true, true, false, true, true, true);
				
				if(BNorm) 
				{
					// Waits for the card's animations and tweens to finish, passing 5 s to
					// WaitForCondition, so EndTurn does not run while the card is still moving.
					yield return RWUtils.WaitForCondition(() => 
					{
						bool temp_ = RWUtils.Get<GameCard, bool>(RWUtils.Cast<GameCard>(card_, "5372"), 
						                       x => x.BAnimationInProgress || x.BTweensInProgress);
						return !temp_; 
				
					}, 5.0f, "AbilityDelegates5372");
					
				}
				
			}
		}
		
		GameActions.EndTurn();
	}




//	Amatuar Burglar
//	Play one random spell from your deck having cost 2 or less at the cost of one point (Single Act) (Can Use Healer)
	public static IEnumerator AmatuarBurglar (IGameCard this_) { 
		
		
		// Same record-and-flag pattern, but with a 0.1 s wait where the others wait 0.
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
		
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}
	

//		Street Charlatan
//		Cast random spell from opponents deck under its control (Can Use Healer)
	public static IEnumerator StreetCharlatan (IGameCard this_) { 
		
		List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
		
		if(cards_.Count > 0) {
			
			// The spell is a random pick among the influenceable cards. When this card is a visual
			// card, the pick is shown enlarged with this card as its presenter for 2 s, and then
			// it is played as a draw.
			IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
			
			if(BNorm) 
			{
				if(UserObjectFunctions.IsMB(this_, "1"))
				{
					GameCard thisVisual_ = (GameCard)this_;
					
					card_ = RWUtils.GetOrCreateMB(card_);
					GameCard cardVisual_ = (GameCard)card_;
					
					GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(thisVisual_, card_.ID, false);
					GameActions.SendToShowBeforeGo(cardVisual_);
					
					yield return CoroutinesYieldsCollection.GetForDuration(2.0f);
				}
			}
			
			PlayCard(card_, PlayCardFromAbilityType.Draw);
		}
		else {
			GameActions.EndTurn();
		}
	
	}



//	Thief
//	Steals from opponent revealed card cost if has cost Works even on diamonds (Can Use Healer)
	public static IEnumerator Thief (IGameCard this_) { 
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}





//		Lieutenant Lloyd
//		Restore if you claim both battlsections (Can Use Healer)
	public static IEnumerator LieutenantLloyd (IGameCard this_) {
		
		// There is no wait and no active-pass flag here: only the history entry and EndTurn.
		GameActions.AddToHistoryForAbilityActivation(this_);
		
		GameActions.EndTurn();
		
		yield break;

	}




//		Fireshot
//		Double original cost of discarded card (Can Use Healer)
	public static IEnumerator Fireshot (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		// Record-and-flag pattern only; the cost doubling is not done in this coroutine.
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}


//		Illusion
//		Double all relative points of opponent randomly after each battle (Can Use Healer)
	public static IEnumerator Illusion (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		// Record-and-flag pattern only; the doubling after battles is not applied here.
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}
	

	public static IEnumerator Warmarch (IGameCard this_) {
		
		if(BNorm) 
		{
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
			
			// The board-wide effect is given no target card. The waits are 0.6 s before it and 1.6
			// s after it.
			ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignWarmarchEffect, null);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
		}
		
		
		List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
		
		// Each influenceable card gains 1 power point; an empty list adds nothing.
		foreach(IGameCard card_ in cards_) {
			GameActions.AddPowerPointsToCard(this_, card_, 1, true);
		}

		GameActions.EndTurn();
	}
	
	
	
	
	
//		War Machine
//		Double if at least two units fight for triple bonus (Can Use Healer)
	public static IEnumerator WarMachine (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		// Record-and-flag pattern, the same as for the abilities from Fireshot on.
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}






//		Lousy Slinger
//		Prevent any other repositioning of it in game (Can Use Healer)
	public static IEnumerator LousySlinger (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}




//		Firesquad
//		Additional attacks when has two or more Dragon Kin (Can Use Healer)
	public static IEnumerator Firesquad (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}





//		Feral Master
//		When all three souls become rare the units get free skull (Can Use Healer)
	public static IEnumerator FeralMaster (IGameCard this_) {
		
		if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.0f);
		
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		
		GameActions.EndTurn();
	}
	
	







//	Wave of Power
	public static IEnumerator WaveOfPower (IGameCard this_) { 
		
		if(BNorm) 
		{
			// Same steps as Warmarch, with its own effect and waits of 0.5 s and 1.5 s.
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
			
			ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaveofMight, null);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
		}
			
		List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
		
		foreach(IGameCard card_ in cards_) {
			GameActions.AddPowerPointsToCard(this_, card_, 1, true);
		}
			
		GameActions.EndTurn();
	}



//		Call the Dead
//		Takes a card from the opponent's graveyard
	public static IEnumerator CallTheDead(IGameCard this_)
	{
		// The player picks a card from the opponent's graveyard; the click handler of the
		// ability moves it into this card's player's graveyard.
		return AskForGraveyardCardToSummon_ForOpponent_Start(this_);
	}












//	Innkeeper
//	Increases power points in a tutorial way
		public static IEnumerator InnkeeperHeroTutorial (IGameCard this_) { 
			
			// Without BNorm this tutorial ability ends at once, with no power added and no
			// onboarding update.
			if(!BNorm) 
			{
				GameActions.EndTurn();
				yield break;
			}
			
			List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
			
			if(cards_.Count > 0) {
				
				// One random influenceable card gains 2 power points after a 2 s effect drawn from
				// this card to it.
				IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
				
				if(RWUtils.IsValid(card_, "6539")) {			
					
					if(BNorm) 
					{
						
						GameActions.ActivateEffectFromTo(this_, card_, VisualEffectsManager.VisualEffectType.InnkeeperTutorialEffect, UserObject.Owner.None, false);
						
						if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2.0f);
					}

					GameActions.AddPowerPointsToCard(this_, card_, 2, true);
				}
				
				
				
			}
			
			// This runs whether or not a card was boosted.
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_PlayedInnkeeperAbility);
			
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(2.0f);
			
			GameActions.EndTurn();
		}
		
		
		
		public static IEnumerator BriberyCampaign(IGameCard this_) {
			
			List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
			
			if(cards_.Count > 0) {
				
				// This player takes ownership of one random influenceable card, and the card's
				// battlefield section is refreshed after the change.
				IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
				
				GameActions.SetOwner(this_, card_, this_.Player, true);
				
				GameActions.RefreshBattleFieldSection(card_);
			}
			
			// The 3 s wait runs even when no card was found.
			if(BNorm) yield return CoroutinesYieldsCollection.GetForDuration(3.0f);

			GameActions.EndTurn();		
		}
		
	public static IEnumerator PoisenousArrowCampaign(IGameCard this_)
	{
		// The click handler of this ability moves 1 power from the picked card to this one.
		TryClickCard(this_);
		// As in AirElemental, the yield break makes this an iterator, so TryClickCard runs only
		// when the caller first advances it.
		yield break;
	}
		
	public static IEnumerator TheKingdomsMightCampaign(IGameCard this_)
	{
		// Works through its passive (AbilityPassiveDelegates.TheKingdomsMightCampaign), which
		// gives +1 to each influenced card; the activation only records it and ends the turn.
		GameActions.AddToHistoryForAbilityActivation(this_);
		GameActions.SetBWorkInActivePassToo(this_, true);
		GameActions.EndTurn();
		yield break;
	}
		
	}
}
