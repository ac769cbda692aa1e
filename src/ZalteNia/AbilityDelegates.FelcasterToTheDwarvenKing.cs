/*
 * Coroutine ability handlers on the partial AbilityDelegates class, each receiving the activating
 * card and running it through timed presentation steps and game actions. Visual effects, timed
 * yields and card hide/show are gated on BNorm, so with BNorm false most handlers apply the same
 * state changes without pauses, while TheButcherHeroCampaign and TheDwarvenKing only end the turn.
 * Many handlers finish with GameActions.EndTurn; others pass control on through PlayCard,
 * PlayCardSpell, TryClickCard, a RedrawCards callback or a nested coroutine. Random choices go
 * through AbilityLogic helpers that receive the activating card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    
    public static partial class AbilityDelegates
    {
        /// <summary>
        /// The entrance sequence plays only when BNorm is on, the card casts to GameCard and
        /// BShowEnteringVisualEffect is set: hide, wait 0.6, entrance effect, wait 1.5, show with a
        /// board shake, wait 0.6, then the Felcaster effect.
        /// </summary>
        public static IEnumerator Felcaster(IGameCard this_)
        {
			if(BNorm)
			{
				GameCard mbThis_ = this_.Cast<GameCard>("1");
				if(mbThis_ && mbThis_.BShowEnteringVisualEffect)
				{
					GameActions.EnableDustEffect(mbThis_, false);
					GameActions.HideCard(mbThis_);
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
					if(BNorm)
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FelcasterEntrance, this_);
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
					// The card was hidden above, so it is shown again here before the shake,
					// leaving it visible when the sequence ends.
					GameActions.ShowCard(mbThis_);
					GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
					if(BNorm)
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Felcaster, this_);
				}
			}
			
			// Reached whether or not the entrance played, so the activation is recorded and the
			// turn ends in both cases.
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.EndTurn();
        }
        
        /// <summary>
        /// Swaps this card's ability for a random Strength-affiliated unit ability and then plays
        /// this card with it; a null at any of the three checks ends the turn instead.
        /// </summary>
        public static IEnumerator Quickhands(IGameCard this_)
        {
			Ability.Params abilityParams_ = AbilityLogic.GetRandomUnitParams(this_, dParams_ =>
			{
				// Excluding this card's own ability ID stops the random pick from returning the
				// ability that is already running.
				return dParams_.affiliation == Card.Affiliation.Strength && dParams_.id != this_.MyAbility.ID;
			});
			
			if(abilityParams_.IsNull("2289"))
			{
				GameActions.EndTurn();
				yield break;
			}
			
            // abilityParams_.id is looked up here as a card ID, so the chosen ability and its card
            // share one ID.
            Card.Params cardParams_ = Card.Params.GetCopyByID(abilityParams_.id, false);
			if(cardParams_.IsNull("2297"))
			{
				GameActions.EndTurn();
				yield break;
			}
			
			if(BNorm)
			{
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(2f);
					
				GameActions.ShowGrantedAbilityPresentorCard(cardParams_, GrantedAbilityPresentorCard.EffectType.Alchemist);
				
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(2f);
			}
			
			// Both source and target are this card, so the card grants the picked ability to
			// itself.
			GameActions.SetAbility(this_, this_, cardParams_.id, true, true);
			
			if(RWDebug.IsDebug)
			{
				RWDebug.GameStory(this_, this_, "Quickhands "+cardParams_.name);
			}
			
			// Checked after SetAbility: if the card still has no ability, the turn ends instead of
			// playing it.
			if(this_.MyAbility.IsNull("3407"))
			{
				GameActions.EndTurn();
				yield break;
			}
			
			GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
        }
        
        /// <summary>
        /// Kills a random unit from the opponent's deck and keeps its power for a later step; with
        /// no units there, the turn ends.
        /// </summary>
        public static IEnumerator ArmyOftheDead(IGameCard this_)
        {
			List<IGameCard> cards_ = this_.Player.GetOpponent().GetDeck().Cards.FindAll(GameCardFunctions.IsUnit);
			
			if(cards_.Count == 0)
			{
				GameActions.EndTurn();
				yield break;
			}
			
			IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_, null);
			GameActions.SendToGraveyard(this_, card_, true, DeathReason.Killed, true, true);
			
			if(BNorm)
				yield return CoroutinesYieldsCollection.GetForDuration(2f);
			
			// Stored under the ArmyOftheDead key on this card's TurnExtraParams, after the card
			// has already gone to the graveyard.
			this_.TurnExtraParams[GameCard.TurnExtraParamsType.ArmyOftheDead] = card_.GetPowerPoints();
			TryClickCard(this_, null, null, null, false, false);
        }
        
        /// <summary>
        /// Takes up to two cards from the opponent's deck, shows and burns them, then destroys
        /// spells and discards the rest.
        /// </summary>
        public static IEnumerator NazirTheWarlord(IGameCard this_)
        {
			List<IGameCard> localList_ = this_.Player.GetOpponent().GetDeck().Cards.GetCopy();
			
			if(localList_.Count == 0)
			{
				if(BNorm)
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player.GetOpponent());
					
				GameActions.EndTurn();
				yield break;
			}
			
			// Caps the count at 2, so a deck of 1 gives 1 and a deck of 5 gives 2.
			int amount_ = Mathf.Clamp(localList_.Count, 0, 2);
			if(amount_ != 0)
			{
				if(BNorm)
					GameActions.ActivateEffectFromTo(this_, this_, VisualEffectsManager.VisualEffectType.NazirWarlordTarget, this_.Player.GetOpponent(), true);
					
				if(BNorm)
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NazirWarlord, this_);
					
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
					
				// Keeps only the first amount_ entries; with 5 cards, RemoveRange(2, 3) leaves
				// indexes 0 and 1.
				localList_.RemoveRange(amount_, localList_.Count-amount_);
			}
			
			if(BNorm)
			{
				yield return ShowCardsCoroutine(this_, localList_, true, null, false, false);
				
				foreach(IGameCard c in localList_)
				{
					c.Cast<GameCard>("3645").Do(x => x.ActivateBurnCardEffect());
				}
				
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
			}
			
			// Runs with or without BNorm, so the cards leave the deck even when nothing is shown:
			// spells via DestroyCard, other cards as Discarded.
			foreach(IGameCard c in localList_)
			{
				if(c.IsSpell())
					GameActions.DestroyCard(this_, c, true, false);
				else
					GameActions.SendToGraveyard(this_, c, true, DeathReason.Discarded, false, false);
			}
			
			GameActions.EndTurn();
        }
        
        /// <summary>
        /// Sacrifices every card but this one in the first own battlefield section holding at least
        /// 4 cards, creates card 3079 in that section and gives it their summed power. Without
        /// BNorm or such a section, the turn just ends.
        /// </summary>
        public static IEnumerator TheButcherHeroCampaign(IGameCard this_)
        {
			if(!BNorm)
			{
				GameActions.EndTurn();
				yield break;
			}
				
			var section_ = this_.Player.GetBattleField().GetSections().FindValue<Card.Affiliation, IBattleFieldSection>(x => 
			{
				return x.Cards.Count >= 4;
			});
			
			if(section_ == null)
			{
				GameActions.EndTurn();
				yield break;
			}
			
			// Owner, affiliation, card list and ID are captured now because later steps use them
			// after the section's cards have been sacrificed.
			UserObject.Owner player_ = section_.Player;
			Card.Affiliation affiliation_ = section_.MyAffiliation;
			List<IGameCard> cards_ = section_.Cards.GetCopy();
			int sectionId_ = section_.ID;
			
			if(BNorm)
			{
				if(CampaignInGameDialogueManager.DialogueBubbleOpponent.IsValid(!GameManager.BDebuggingMode ? "5447" : string.Empty))
				{
					CampaignInGameDialogueManager.DialogueBubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.ButcherAbilityMessage);
					CampaignInGameDialogueManager.ShowAbilitySpecialDialogue();
					
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				}
			}
			
			if(BNorm)
			{
				List<GameCard> mbCards_ = cards_.GetMBGameCards();
				foreach(GameCard iCard_ in mbCards_)
				{
					if(iCard_.IsValid("1931"))
					{
						// Lifts each card 50 units above its local position, staggered by 0.1 per
						// card, before they are pulled into the section.
						Vector3 destination_ = iCard_.GetTransform().localPosition + Vector3.up * 50f;
						iCard_.SpringLocalPositionTo(destination_, 5f, null);
						
						if(BNorm)
							yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
					}
				}
				
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect, null, null, player_, affiliation_);
				
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
					
				BattleFieldSection mbSection_ = RWUtils.GetAsBattleFieldSectionMB(section_);
				if(mbSection_.IsValid("5713"))
				{
					// Every non-null card springs to the section's world position, again one after
					// another with 0.1 between cards.
					Vector3 sectionPosition_ = mbSection_.GetWorldPositiaon();	
					foreach(GameCard iCard_ in mbCards_)
					{
						if(iCard_.IsNull("1941"))
							continue;
						
						Vector3 destination_ = sectionPosition_;
						iCard_.SpringToWorldPosition(destination_, 5f, null);
						
						if(BNorm)
							yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
					}
				}
				
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
			}
			
			// Sums GetPowerPointsWithActiveGainOnly over all non-null cards except this one; three
			// others reporting 4, 5 and 6 give 15.
			int  powerPoints_ = 0;
			foreach(IGameCard iCard_ in cards_)
			{
				if(iCard_.IsNull("5460"))
					continue;
					
				if(iCard_ == this_)
					continue;
				
				powerPoints_ += iCard_.GetPowerPointsWithActiveGainOnly();
				
				if(BNorm)
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Oblivion, iCard_);
			}
			
			if(BNorm)
			{
				foreach(IGameCard iCard_ in cards_)
				{
					if(iCard_ == this_)
						continue;
						
					GameActions.HideCard(iCard_);
				}
			}
			
			// The cards are removed only after their power has been summed above, so their values
			// are read while still on the battlefield.
			foreach(IGameCard iCard_ in cards_)
			{
				if(iCard_ == this_)
					continue;
					
				GameActions.SendToGraveyard(this_, iCard_, true, DeathReason.Sacrificed, false, false);
			}
			
			if(BNorm)
				yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				
			// Created in the section captured earlier by sectionId_, which now holds no sacrificed
			// cards.
			IGameCard card_ = CreateCard(this_, 3079, sectionId_, false, true, false, false, false, null, GameManager.CardType.Logic);
			if(BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect, null, null, player_, affiliation_);
				
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(1.65f);
					
				GameActions.ShowCard(card_);
			}
		
			GameActions.PlayCard(card_, PlayCardFromAbilityType.Create);
			
			if(BNorm)
				yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
				
			// The sum is added only after the created card is played and a 0.3 pause, so the bonus
			// applies to the card already in play.
			GameActions.AddPowerPointsToCard(this_, card_, powerPoints_, true);
        }
        
        /// <summary>
        /// Plays a random influenceable card as a spell from the deck; an empty own deck or no pick
        /// shows the no-cards effect and ends the turn.
        /// </summary>
        public static IEnumerator StreetMage(IGameCard this_)
        {
			if(this_.Player.GetDeck().Cards.Count == 0)
			{
				if(BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player);
				}
				
				GameActions.EndTurn();
				yield break;
			}
			
		    List<IGameCard> cards_ = this_.GetAbilityInfluenceableCards();
		    
		    IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_, null);
		    
		    if(card_ != null)
			{
				if(BNorm)
				{
					if(BNorm)
						GameActions.ActivateEffectFromTo(this_, this_, VisualEffectsManager.VisualEffectType.StreetMage, this_.Player, true);
						
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(1f);
					
					// The reference is replaced by the object GetOrCreateMB returns, and
					// PlayCardSpell below uses that replacement.
					card_ = card_.GetOrCreateMB();
					// The match-history entry and show-before-go step happen only inside the BNorm
					// block.
					GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, card_);
					GameActions.SendToShowBeforeGo(card_);
					
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
				}
				
				GameActions.PlayCardSpell(card_, 0f, PlayCardFromAbilityType.Draw);
		    }
		    else
		    {
		    	if(BNorm)
		    	{
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
						
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player);
				}
				
				GameActions.EndTurn();
		    }
        }
        
        /// <summary>
        /// Records the activation, then registers the TheIllusionist global delegate for the
        /// OnPreAbilityActivation_OnDragCardRelease event with the value 999, so its effect lasts
        /// beyond this coroutine.
        /// </summary>
        public static IEnumerator TheIllusionist(IGameCard this_)
        {
			GameActions.AddToHistoryForAbilityActivation(this_);
			
			if(BNorm)
			{
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
					
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.IllusionistEffect, this_);
			}
			
			GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.TheIllusionist, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);
			
			if(BNorm)
				yield return CoroutinesYieldsCollection.GetForDuration(2f);
				
			GameActions.EndTurn();
        }
        
        /// <summary>
        /// Lowers each influenceable card by 2, one at a time with 0.5 between them; three cards
        /// take 1.5 before the final 1.0 pause. With no cards it only waits and ends the turn.
        /// </summary>
        public static IEnumerator Plaguebringer(IGameCard this_)
        {
			List<IGameCard> cards_ = this_.GetAbilityInfluenceableCards();
			
			foreach(IGameCard iCard_ in cards_)
			{
				if(BNorm)
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PlagueBringer, iCard_);
					
				if(BNorm)
					yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
				
				GameActions.AddPowerPointsToCard(this_, iCard_, -2, true);
			}
			
			if(BNorm)
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
			
			GameActions.EndTurn();
        }
        
        public static IEnumerator Diplomat(IGameCard this_)
        {
            // RWEquals drops this card from its own side's count so that it does not count toward
            // the comparison.
            List<IGameCard> myCards_ = this_.Player.GetBattleField().GetCards().FindAll(x => !x.RWEquals(this_));
            List<IGameCard> opponentCards_ = this_.Player.GetOpponent().GetBattleField().GetCards();
            // Needs a non-empty deck and strictly more other own battlefield cards than the
            // opponent has: 4 against 3 plays, 3 against 3 ends the turn.
            if(this_.Player.GetDeck().Cards.Count > 0 && myCards_.Count > opponentCards_.Count)
            {
	            IGameCard card_ = this_.Player.GetDeck().Cards.GetFirst();
	            
	            // The deck's first card is played either as a nested yielded coroutine or through
	            // RunSimCoroutine; this branch leaves the turn to that flow.
	            if(BNorm)
					yield return PlayCardFromDeck(this_, card_, VisualEffectsManager.VisualEffectType.None, VisualEffectsManager.VisualEffectType.None, 0f);
				else
					PlayCardFromDeck(this_, card_, VisualEffectsManager.VisualEffectType.None, VisualEffectsManager.VisualEffectType.None, 0f).RunSimCoroutine();
            }
            else
            {
	        	GameActions.EndTurn();
	        }
        }
        
        /// <summary>
        /// Moves every influenceable card into its owner's hand, doing nothing on turn 1 of round
        /// 1.
        /// </summary>
        public static IEnumerator ScholarOfTheKingdom(IGameCard this_)
        {
			if(RWUtils.GManager.CurrentTurn == 1 && RWUtils.GManager.CurrentRound == 1)
			{
				GameActions.EndTurn();
				yield break;
			}
			
			List<IGameCard> cards_ = this_.GetAbilityInfluenceableCards();
			
			if(BNorm)
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ScholarOfKingdom, this_);
				
		    for(int i=0; i<cards_.Count; i++)
			{
				IGameCard iCard_ = cards_[i];
				if(iCard_.IsNull("3766"))
					continue;
					
				if(BNorm)
				{
					iCard_ = iCard_.GetOrCreateMB();
					// A spell headed for a full hand is first shown with a 1.5 pause before the
					// move below.
					if(iCard_.IsSpell() && iCard_.Player.GetHand().GetIsFull())
					{
						GameActions.SendToShowBeforeGo(iCard_);
						
						if(BNorm)
							yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
					}
				}
				
				// Flagged as drawn from the deck before SetDropZone moves it to the hand.
				iCard_.BDrawnFromDeck = true;
				GameActions.SetDropZone(this_, iCard_, iCard_.Player.GetHand().ID, true, true, false, true, true, true);
			}
			
			GameActions.EndTurn();
        }
        
        /// <summary>
        /// Gives this card +5 power only when at least one influenceable card exists; the listed
        /// cards themselves are not changed.
        /// </summary>
        public static IEnumerator DornEarthdweller(IGameCard this_)
        {
			List<IGameCard> cards_ = this_.GetAbilityInfluenceableCards();
			
			if(cards_.Count > 0)
	        {
	        	if(BNorm)
	        	{
		        	GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DornEarthdwellerEffect, this_);
		        	
		        	if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
				}
		
		        GameActions.AddPowerPointsToCard(this_, this_, 5, true);
			}
			
	        GameActions.EndTurn();
        }
        
        /// <summary>
        /// After an optional entrance sequence, moves a random influenceable card into this
        /// player's section that matches its affiliation and plays it there.
        /// </summary>
        public static IEnumerator DragonorTheMighty(IGameCard this_)
        { 
         	if(BNorm && this_.IsMB("1"))
         	{
         		GameCard mbThis_ = (GameCard)this_;
         		if(mbThis_.BShowEnteringVisualEffect)
				{
					GameActions.EnableDustEffect(mbThis_, false);
					GameActions.HideCard(mbThis_);
					
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
						
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DragonWarrior, mbThis_);
					
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(3.4f);
						
					GameActions.ShowCard(mbThis_);
				}
			}
         	
			List<IGameCard> cards_ = this_.GetAbilityInfluenceableCards();
			
			if(cards_.Count > 0)
			{
				IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_, null);
				
				IBattleFieldSection s = this_.Player.GetBattleField().GetSection(card_.MyAffiliation);
                // If that section isn't valid the card is not moved and execution falls through to
                // EndTurn.
                if(s.IsValid("3925 "+card_.MyAffiliation))
				{
                    if(BNorm)
                    {
						card_ = card_.GetOrCreateMB();
						GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(this_, card_.ID, true);
					}
				
					// Subscribed before SetDropZone so the play-as-Draw action is in place by the
					// time the move finishes.
					card_.ExtraNextSetDropZoneOnFinish += () =>
					{ 
				    	GameActions.PlayCard(card_, PlayCardFromAbilityType.Draw);
				    };
				    GameActions.SetDropZone(this_, card_, s.ID, true, true, false, true, true, true);
				    
				    if(BNorm)
						GameActions.EnableCardDissapearEffect(card_, true);
						
				    // Leaves without EndTurn; the turn goes on through the card played by the
				    // handler above.
				    yield break;
			    }
			}
			else
			{
				if(BNorm)
	        	{
					if(BNorm)
						yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
						
					GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player);
				}
			}
			
			GameActions.EndTurn();
        }
        
        /// <summary>
        /// Requests 4 random influenceable cards and gives each +2 power with a per-card effect and
        /// 0.5 pause; an empty list skips straight to the closing pause.
        /// </summary>
        public static IEnumerator WeHaveArrived(IGameCard this_)
        {
        	List<IGameCard> influenceableCards_ = this_.GetAbilityInfluenceableCards();
        	if(influenceableCards_.Count > 0)
			{
				List<IGameCard> cards_ = AbilityLogic.GetRandomCards(this_, influenceableCards_, 4, null);
				
				foreach(IGameCard iCard_ in cards_)
				{
					if(BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GoblinosaurusEffect, iCard_);
						
						if(BNorm)
							yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
					}
					
					GameActions.AddPowerPointsToCard(this_, iCard_, 2, true);
				}
			}
			
			if(BNorm)
				yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
				
			GameActions.EndTurn();
        }
        
        /// <summary>
        /// Runs the passive DireBoar handler with true, yielded as a nested coroutine or run
        /// through RunSimCoroutine; nothing here ends the turn.
        /// </summary>
        public static IEnumerator DireBoar(IGameCard this_)
        {
			if(BNorm)
				yield return AbilityPassiveDelegates.DireBoar(this_, true);
			else
				AbilityPassiveDelegates.DireBoar(this_, true).RunSimCoroutine();
        }
        
        /// <summary>
        /// Starts a redraw, ending the turn at once without BNorm or when either the hand or the
        /// deck is empty.
        /// </summary>
        public static IEnumerator TheDwarvenKing(IGameCard this_)
        {
	        if(!BNorm)
			{
				GameActions.EndTurn();
				yield break;
			}
			
	        if(this_.Player.GetHand().Cards.Count == 0)
	        {
		        GameActions.EndTurn();
		        yield break;
	        }
	        else if(this_.Player.GetDeck().Cards.Count == 0)
	        {
		        GameActions.EndTurn();
		        yield break;
	        }
	        
			if(BNorm)
	        	yield return CoroutinesYieldsCollection.GetForDuration(1f);
	        	
	        if(BNorm)
	        	GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DwarvenKing, this_);
	        
		    if(BNorm)
	        	yield return CoroutinesYieldsCollection.GetForDuration(1f);
	        		        
	        if(GameManager.Me.IsMyTurn())
	        {
		        // EndTurn is passed as the callback, so the turn ends once RedrawCards finishes.
		        GameActions.RedrawCards(this_, GameActions.EndTurn);
		    }
	        else
            {
		        // Otherwise the waiting message stays up until the opponent's redraw is done or
		        // the wait below ends.
		        WaitingForOtherPlayerToFinishRedrawMessage.Show();
		        
		        if(GameManager.Me.IsAITurn())
		        {
			        if(BNorm)
		        		yield return CoroutinesYieldsCollection.GetForDuration(2f);
	        	}
	        	else
	        	{
		        	// The wait limit is the carousel redraw limit plus 10; a limit of 30 gives 40.
		        	int maxTime_ = Constants.CAROUSEL.GetRedrawLimit()+10;
			        yield return RWUtils.WaitForCondition(1f, maxTime_, "AD4078", 
			        delegate() 
			        {
				        // Done once any opponent redraw state matches the current game.
				        return GameManager.RedrawHandler.OpponentDoneRedrawsGameStates.Exists(x => x.GetIsMatchingCurrentGame("TheDwarvenKing"));
			        });
	        	}
		        
		        WaitingForOtherPlayerToFinishRedrawMessage.Hide();
		        GameActions.EndTurn();
	    	}
        }
    }
}
