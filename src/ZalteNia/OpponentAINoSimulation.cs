/*
 * Picks which card the computer player plays and which cards it targets, scoring cards by
 * power-point gain instead of simulating moves. The AI side is whoever currently holds the turn
 * and the human side is that player's opponent, and both are read again on every access.
 * GetCardToPlay first asks GetShouldPlayThisCard, which applies per-card-ID rules, and then falls
 * back to random picks filtered by GetTargetableCards and a list of rejected cards. The target
 * helpers rank cards by active gain and by adjusted passive gain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public static class OpponentAINoSimulation
	{
		static IGameManager GManager { get { return GameManager.GetInterfaceInstance (); } }
		/// <summary>
		/// Recomputed on each read, so both properties follow turn changes rather than staying
		/// fixed to one player.
		/// </summary>
		public static UserObject.Owner AI { get { return GameManager.MeMB.CurrentPlayerTurn; } }
		static UserObject.Owner Human { get { return OwnerTools.GetOpponent( GameManager.MeMB.CurrentPlayerTurn );  } }

		#region Get Target

		/// <summary>
		/// The opponent least-gain search runs only when the most-gain search for player_ returns
		/// null.
		/// </summary>
		static IGameCard GetMostGainFromPlayerOrLeastGainFromOpponent( UserObject.Owner player_ , List<IGameCard> interactableCards_ )
		{
			IGameCard resultCard = null;

			resultCard = GetThatGainMostToPlayer( player_ , interactableCards_ );

			if (resultCard == null)
			{
				resultCard = GetThatGainLeastToPlayer (OwnerTools.GetOpponent( player_ ), interactableCards_);
			}

			return resultCard;
		}

		/// <summary>
		/// Narrows the list to player_'s cards; with none, it returns the first interactable card
		/// whatever its owner. It then runs both selectors. If exactly one returns a card, that
		/// card wins; if both return null, the first owned card wins. Otherwise the active pick's
		/// active score is compared with the passive pick's passive score, and ties go to the
		/// passive pick in both modes (active 4 vs passive 4 returns the passive card).
		/// </summary>
		static IGameCard GetThatGainToPlayer( UserObject.Owner player_, List<IGameCard> interactableCards_  , Func<List<IGameCard>,IGameCard> getActive_ , Func<List<IGameCard>,IGameCard> getPassive_ , bool bGetMost_  )
		{
			if ( interactableCards_.Count == 0 )
				return null;

			List<IGameCard> owneredCards = interactableCards_.FindAll (dCard_ => {
				return dCard_.Player == player_;
			});

			if (owneredCards.Count == 0)
				return interactableCards_[0];

			IGameCard WithMostGainActive = getActive_.Invoke (owneredCards);
			IGameCard WithMostGainPassive = getPassive_.Invoke (owneredCards);

			if (WithMostGainActive == null && WithMostGainPassive != null) {
				return WithMostGainPassive;
			}

			if (WithMostGainActive != null && WithMostGainPassive == null) {
				return WithMostGainActive;
			}

			if (WithMostGainActive == null && WithMostGainPassive == null)
				return owneredCards [0];


			int scoreActive = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe (WithMostGainActive);
			// Uses the raw passive value with Owner.None, so the extra bonuses added in
			// GetPassiveGainFromCard do not count in this comparison.
			int scorePassive =  GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe( WithMostGainPassive , UserObject.Owner.None );

			if (bGetMost_) {

				if ( scoreActive > scorePassive ) {
					return WithMostGainActive;
				}else{
					return WithMostGainPassive;
				}


			}else{
				//get least

				if ( scoreActive < scorePassive ) {
					return WithMostGainActive;
				}else{
					return WithMostGainPassive;
				}
			}

		}


		/// <summary>
		/// The strict greater-than keeps the first card on ties. The -1000 start means null comes
		/// back only for an empty list or when every score is -1000 or lower.
		/// </summary>
		static IGameCard GetWithMostGainFromActive( List<IGameCard> cards_ )
		{
			IGameCard resultCard = null;
			int maxGainScore = -1000;
			foreach (IGameCard card in cards_) {
				int dNewGainScore = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe (card);
				if ( dNewGainScore > maxGainScore ) {
					maxGainScore = dNewGainScore;
					resultCard = card;
				}
			}

			return resultCard;
		}
		/// <summary>
		/// Mirror of the maximum search: the first card wins ties, and null comes back only for an
		/// empty list or when every score is 1000 or higher.
		/// </summary>
		static IGameCard GetWithLeastGainFromActive( List<IGameCard> cards_ )
		{
			IGameCard resultCard = null;
			int minGainScore = 1000;
			foreach (IGameCard card in cards_) {
				int dNewGainScore = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe (card);
				if ( dNewGainScore < minGainScore ) {
					minGainScore = dNewGainScore;
					resultCard = card;
				}
			}

			return resultCard;
		}
		/// <summary>
		/// Same maximum search as for active gain, but scored with the adjusted passive gain from
		/// GetPassiveGainFromCard.
		/// </summary>
		static IGameCard GetThatGiveMostGainByPassive( List<IGameCard> cards_ )
		{
			IGameCard resultCard = null;
			int maxGainScore = -1000;
			foreach (IGameCard card_ in cards_) {
				int dNewGainScore = GetPassiveGainFromCard (card_);
				if ( dNewGainScore > maxGainScore ) {
					resultCard = card_;
					maxGainScore = dNewGainScore;
				}
			}
			return resultCard;
		}
		static IGameCard GetThatGiveLeastGainByPassive( List<IGameCard> cards_ )
		{
			IGameCard resultCard = null;
			int minGainScore = 1000;
			foreach (IGameCard card_ in cards_) {
				int dNewGainScore = GetPassiveGainFromCard (card_);
				if ( dNewGainScore < minGainScore ) {
					resultCard = card_;
					minGainScore = dNewGainScore;
				}
			}
			return resultCard;
		}

		/// <summary>
		/// Keeps list order and includes cards whose adjusted passive gain is exactly zero.
		/// </summary>
		static List<IGameCard> GetWithNoOrNegativePassiveGain( List<IGameCard> cards_ )
		{
			List<IGameCard> resultCards = new List<IGameCard> ();
			foreach (IGameCard card_ in cards_) {
				int dNewGainScore = GetPassiveGainFromCard (card_);
				if ( dNewGainScore <= 0 ) {
					resultCards.Add (card_);
				}
			}
			return resultCards;
		}

		/// <summary>
		/// Starts from the raw passive gain and adds the card's default power points when the
		/// TouchOfImortality delegate is registered on it, so a base of 2 and a default of 5 give
		/// 7.
		/// </summary>
		static int GetPassiveGainFromCard( IGameCard card_ )
		{
			int dNewGainScore = GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe (card_ , UserObject.Owner.None);
			if (GameCardFunctions.GetHasRegisteredDelegateObjectOnMe (card_, AbilityRegisteredDelegates.DelegateName.TouchOfImortality)) {
				dNewGainScore += card_.DefaultParams.powerPoints;
			}
			// For ability ID 164, the power points of the card params entry with id 181 are added
			// on top.
			if ( card_.MyAbility != null && card_.MyAbility.ID == 164 ) {
				Card.Params roshan = RWUtils.Find<Card.Params>( Card.CardsParamsCollection , item_ => {
					return item_.id == 181;
				});
				dNewGainScore +=  roshan.powerPoints;
			}
			return dNewGainScore;
		}

		static IGameCard GetThatGainMostToPlayer( UserObject.Owner player_ , List<IGameCard> interactableCards_ )
		{
			return GetThatGainToPlayer ( player_ , interactableCards_ , GetWithMostGainFromActive , GetThatGiveMostGainByPassive , true );
		}

		static IGameCard GetThatGainLeastToPlayer( UserObject.Owner player_ , List<IGameCard> interactableCards_ )
		{
			return GetThatGainToPlayer ( player_ , interactableCards_ , GetWithLeastGainFromActive , GetThatGiveLeastGainByPassive , false );
		}
			
		/// <summary>
		/// Starts from the weakest card, then checks the card with the least adjusted passive gain.
		/// That card is chosen instead only if its raw passive gain plus its power is at most the
		/// weakest card's power. For example, power 2 with passive -1 gives 1, which is not above a
		/// weakest power of 3, so the passive card is returned.
		/// </summary>
		static IGameCard GetBestCardToSacrifice( List<IGameCard> interactableCards_ )
		{
			//try first to find the weakest card
			IGameCard result = RWUtils.GetWeakestCard( interactableCards_, null ,null ,null ,false);

			//if the weakest card doesn't have a passive power points gain
			//then try find one with the least passive gain

			IGameCard resultToAvoid = GetThatGiveLeastGainByPassive( interactableCards_ );

			if ( resultToAvoid != null ) {
				int resultToAvoidPassiveGain = GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe (resultToAvoid, UserObject.Owner.None);

				if (resultToAvoidPassiveGain + GameCardFunctions.GetPowerPoints (resultToAvoid)  > GameCardFunctions.GetPowerPoints(result) ) {
					return result;
				} else {
					return resultToAvoid;
				}
			}

			return result;
		}

		/// <summary>
		/// Prefers the AI card with the most gain. When that card's active and passive gains are
		/// both zero, the strongest AI card is taken instead. With no pick, it falls to the first
		/// AI card and then to the weakest human card, favouring human cards whose passive gain is
		/// zero or below.
		/// </summary>
		static IGameCard GetTargetForImmune( List<IGameCard> interactableCards_  ) {
			//get thats the most gain from player
			IGameCard result = GetThatGainMostToPlayer( AI , interactableCards_ );

			if (result != null) {
				int activePowerPointsGain = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(result);
				int passivePowerPointsGain =  GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe( result , AI);

				// The passive gain here is measured relative to the AI owner, unlike the
				// Owner.None scoring used by the rankers.
				if( activePowerPointsGain == 0 && passivePowerPointsGain == 0)
				{
					result = RWUtils.GetStrongestCard( interactableCards_ , dCard_ => {return dCard_.Player == AI;} , null , null , false);
				}
			}else
			{
				//find any player card
				result = interactableCards_.Find( dCard_ =>{
					return dCard_.Player == AI;
				});
			}

			if (result == null) {
				//get opponent least score gain
				List<IGameCard> withNoGain = GetWithNoOrNegativePassiveGain(interactableCards_);

				if ( withNoGain.Count > 0) 
				{
					result = RWUtils.GetWeakestCard( withNoGain , dCard_ => { return dCard_.Player == Human; } , null , null , false);
				}else{
					result = RWUtils.GetWeakestCard( interactableCards_ , dCard_ => { return dCard_.Player == Human; } , null , null , false);
				}

			}

			return result;
		}

		#endregion

		#region Get Card To Play

		/// <summary>
		/// Four stages, each tried only while result is still null. The first stage takes the first
		/// card in list order that GetShouldPlayThisCard approves and GetCanBePlayed allows. The
		/// second picks a random card that has targets and was not rejected. The third picks a
		/// random unit that was not rejected. The last picks any random unit, even a rejected one.
		/// The result can still be null when no unit remains.
		/// </summary>
		public static IGameCard GetCardToPlay( List<IGameCard> availableCards_)
		{	
			List<IGameCard> checkedAndShouldNotBePlayedCards_ = new List<IGameCard>(); //cards to check to skip in the last case
			IGameCard result = null;

			//Try find a card within the ones that should be played , in order of the list.
			foreach (IGameCard card in availableCards_) {
				bool bChecked = false;
				// An approved card that cannot be played is skipped without joining the rejected
				// list, so later stages may still pick it.
				if (GetShouldPlayThisCard (card, out bChecked)) {
					if (GameCardFunctions.GetCanBePlayed (card) == false) {
						continue;
					}

					result = card;
					break;
				} else {
					// Only cards with an explicit rule that said no are recorded. Cards without a
					// rule stay eligible for the random stages.
					if (bChecked) {
						checkedAndShouldNotBePlayedCards_.Add (card);
					}
				}
			}

			// Once set, this flag stops later stages from logging, so only the stage that first
			// found a card writes a story line.
			bool shouldBeVerbose = false;
			bool bGameStoryDebuggingEnabled = RWDebug.IsDebug && !GamePlaySettingsManager.BDontShowSimulationSotry;
			bool bSimulationDebuggingEnabled = GamePlaySettingsManager.BNetworkAutomaticDebuggingMode;

			if (bGameStoryDebuggingEnabled && result != null && shouldBeVerbose == false ) {
				shouldBeVerbose = true;
				RWDebug.GameStory ("OpponentAI.GetCardToPlay: Card to play Found! (1)");
			}

			//try to get a card that has targets and was not rejected by the checks
			if ( result == null) {
				result = AbilityLogic.GetRandomCard( null , availableCards_ , dCard_ => { return GetTargetableCards(dCard_, UserObject.Owner.None).Count > 0 && !checkedAndShouldNotBePlayedCards_.Contains(dCard_); } , bSimulationDebuggingEnabled );
			}

			if (bGameStoryDebuggingEnabled && result != null && shouldBeVerbose == false ) {
				shouldBeVerbose = true;
				RWDebug.GameStory ("OpponentAI.GetCardToPlay: Card to play Found! (2)");
			}

			//get unit that has no need to be checked , if no spell
			if (result == null) {
				result = AbilityLogic.GetRandomCard( null , availableCards_ , dCard_ => { return GameCardFunctions.IsUnit(dCard_) && !checkedAndShouldNotBePlayedCards_.Contains(dCard_); } , bSimulationDebuggingEnabled );
			}

			if (bGameStoryDebuggingEnabled && result != null && shouldBeVerbose == false ) {
				shouldBeVerbose = true;
				RWDebug.GameStory ("OpponentAI.GetCardToPlay: Card to play Found! (3)");
			}

			//get unit , if no spell or unit to be checked
			if (result == null) {
				// This stage ignores the rejected list, so a unit that a rule refused can still be
				// played here.
				result = AbilityLogic.GetRandomCard( null , availableCards_ , GameCardFunctions.IsUnit , bSimulationDebuggingEnabled );
			}

			if (bGameStoryDebuggingEnabled && result != null && shouldBeVerbose == false ) {
				shouldBeVerbose = true;
				RWDebug.GameStory ("OpponentAI.GetCardToPlay: Grabbed the first Unit. ( Nothing better to do... )");
			}

			return result;

		}
		/// <summary>
		/// List.Find returns null when no card belongs to the human side.
		/// </summary>
		static IGameCard GetHumanCard( List<IGameCard> cards_ )
		{return cards_.Find (x =>  
			{
				return x.Player == Human;
			});
		}
		static List<IGameCard> GetHumanCards( List<IGameCard> cards_ )
		{return cards_.FindAll (x =>  
			{
				return x.Player == Human;
			});
		}

		/// <summary>
		/// Uses the ability's own influenceable-cards list unless Ability reports through its
		/// callback that no case matched. In that case it filters battlefield cards instead, either
		/// all of them or only player_'s when an owner is given. With Owner.None the result is not
		/// filtered by owner.
		/// </summary>
		static List<IGameCard> GetTargetableCards ( IGameCard byCard_ , UserObject.Owner player_ = UserObject.Owner.None )
		{
			bool bNoCaseFound_ = false;

			// The callback only sets the flag. When it fires, the returned list is discarded in
			// favour of the predicate search below.
			List<IGameCard> AIAbilityInfluenceableCards_ = Ability.GetAbilityInfluenceableCards ( byCard_ , () => { 
				bNoCaseFound_ = true;
			});

			if ( bNoCaseFound_ ) {
				Predicate<IGameCard> predicat_ = dCard_ => 
				{
					bool baseIsTargetCheck = GameCardFunctions.GetCanBeAffectedBy ( dCard_ , byCard_ );
					// Abilities that target by choosing also need the candidate to be clickable by
					// this card, not only affectable.
					if ( GameCardFunctions.GetBHasAbility ( byCard_ ) && byCard_.MyAbility.IsByChoosing == true)
					{
						return baseIsTargetCheck && GameCardFunctions.GetCanBeClickedBy ( dCard_ , byCard_ );
					}
					else
					{
						return baseIsTargetCheck;
					}
				};

				if ( player_ != UserObject.Owner.None )
				{
					return UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( player_ ) ).FindAll ( predicat_ );
				}
				else
				{
					return GameManagerFunctions.GetAllCardsOnTheBattleFields( GManager ).FindAll ( predicat_ );
				}

			}

			if ( player_ == UserObject.Owner.None )
			{
				return AIAbilityInfluenceableCards_;
			}
			else
			{
				return AIAbilityInfluenceableCards_.FindAll ( x =>  
					{
						return x.Player == player_ ;
					});
			}
		}

		/// <summary>
		/// Returns whether the AI should play this card now, and sets bChecked_ to tell whether any
		/// rule actually judged it. Each listed card ID has its own board test. Unlisted IDs return
		/// false with bChecked_ false, which leaves them open to the random fallbacks in
		/// GetCardToPlay.
		/// </summary>
		public static bool GetShouldPlayThisCard( IGameCard cardToPlayCandidate_ , out bool bChecked_ )
		{
			bChecked_ = true;

			// Any spell is refused while card 161 sits on the human battlefield. bChecked_ stays
			// true, so the spell lands in the rejected list.
			if ( GameCardFunctions.IsSpell (cardToPlayCandidate_) ) {
				IGameCard card = UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( Human )  ).Find( dCard_ => dCard_.ID == 161);

				if ( card != null ) {
					return false;
				}
			}

			switch (cardToPlayCandidate_.ID) {

			case 68:

				IGameCard weakestOwned = RWUtils.GetWeakestCard( UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(AI )), null , null , null , false);
				IGameCard weakestHuman = RWUtils.GetWeakestCard( UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(Human  )), null , null , null , false);

				// Plays only when both sides have a card and the AI's weakest outranks the human's
				// weakest; an empty side returns false.
				if ( weakestOwned != null && weakestHuman != null) {
					return GameCardFunctions.GetPowerPoints ( weakestOwned ) >  GameCardFunctions.GetPowerPoints ( weakestHuman ) ;
				}

				return false;

			case 15:
			case 16:
			case 41: // spell steal
			case 82:
			case 142:
				// Approves when some affectable human card has positive active gain. Failing that,
				// it needs a card with positive adjusted passive gain.
				List<IGameCard> affectableHumanCards = UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( Human ) ).FindAll( dCard_ => {
					return GameCardFunctions.GetCanBeAffectedBy ( dCard_ , cardToPlayCandidate_ );
				});

				IGameCard mostGainCard = GetWithMostGainFromActive( affectableHumanCards );

				if ( mostGainCard != null && GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe( mostGainCard ) > 0 ) {
					return true;
				}

				mostGainCard = GetThatGiveMostGainByPassive( affectableHumanCards );

				return mostGainCard != null && GetPassiveGainFromCard( mostGainCard ) > 0;

			case 87:
			case 141: //boost x1 unit

				// Approves when at least one AI battlefield card can be affected by this card.
				return UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(AI) ).Exists (dCard_ => {
					return GameCardFunctions.GetCanBeAffectedBy ( dCard_ , cardToPlayCandidate_);
				});




			case 89: //Enlarge
				// The gain is two per card already in the AI section for this card's affiliation,
				// so 4 cards give 8, which beats sacrificing a card of power 6 but not one of
				// power 8.
				int enlargeGain = UserBattleFieldFunctions.GetSection( OwnerTools.GetBattleField( AI ) , cardToPlayCandidate_.MyAffiliation ).Cards.Count * 2;

				IGameCard weakest = GetBestCardToSacrifice ( UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( AI ) ) );

				return ( weakest != null ) && enlargeGain > GameCardFunctions.GetPowerPoints( weakest );

			case 75: // reanimate

				IGameCard weakestCard = RWUtils.GetWeakestCard (UserBattleFieldFunctions.GetCards (OwnerTools.GetBattleField (AI)), null, null, null, false);

				// Needs a non-empty AI field whose weakest card has power below 13.
				return ( UserBattleFieldFunctions.GetCards (OwnerTools.GetBattleField (AI)).Count != 0 ) && ( weakestCard != null && GameCardFunctions.GetPowerPoints (weakestCard) < 13 );


			case 79: // Sacrifice
				
				// Approves only when the AI hand holds at least one Mercenaries card.
				return OwnerTools.GetHand(AI).Cards.Find(dCard_ => dCard_.MyRace == Card.Race.Mercenaries) != null;

			case 83: // ward
				return BattleFieldSectionFunctions.GetCanBePlacedOn( UserBattleFieldFunctions.GetSection( OwnerTools.GetBattleField(AI),  Card.Affiliation.Strength ) );
			case 84: // GreaterShield
				return BattleFieldSectionFunctions.GetCanBePlacedOn( UserBattleFieldFunctions.GetSection( OwnerTools.GetBattleField(AI),  Card.Affiliation.Agility ) ) ;

			case 74: // AntiMagic
				// Counts only AI graveyard cards flagged IsSummoned.
				return OwnerTools.GetGraveyard(AI).Cards.FindAll( x => {return x.IsSummoned;}).Count > 0;

			case 77: // fortune
				// Approves only when the human player has more than 1 power point.
				return OwnerTools.GetPowerPoints(Human) > 1 ;

			case 10:
			case 33: // DisgArts removes passive effects
			case 70:
			case 72:
			case 85:
			case 92: // kinship
			case 101:
			case 159:
				// These IDs are approved whenever any target exists, whoever owns it.
				return GetTargetableCards( cardToPlayCandidate_ ).Count > 0;

			case 94:
				return GetTargetableCards ( cardToPlayCandidate_ ).Count > 0 && BattleFieldSectionFunctions.GetCanBePlacedOn ( UserBattleFieldFunctions.GetSection ( OwnerTools.GetBattleField(AI) ,  Card.Affiliation.Agility ) ) ;

			case 78: // DefractSpells
				// Counts only human targets that carry an ability.
				return GetTargetableCards ( cardToPlayCandidate_ , Human ).FindAll( GameCardFunctions.GetBHasAbility ).Count > 0;

			case 149: // Holocaust // or boost
				// Approves once 7 or more cards are on all battlefields together.
				return ( GameManagerFunctions.GetAllCardsOnTheBattleFields( GManager ).Count >= 7 ) ;

			case 152: //two hollar
				List<IGameCard> allies = GetTargetableCards (cardToPlayCandidate_);

				// Approves when the targets hold strictly more AI cards than human cards; a tie
				// refuses.
				return GetAICards (allies).Count > GetHumanCards (allies).Count;

			case 143: // EnhanceMHero +
				return UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(Human) ).Find (dCard_ => GameCardFunctions.GetPowerPoints(dCard_) >= 10) != null;

			case 91:
				return GameManagerFunctions.GetAllCardsOnTheBattleFields( GManager ).FindAll( dCard_ => {
					return RWUtils.Contains<int>( Constants.DRAGONS_IDS , dCard_.ID );
				}).Count > 0;

			case 121: //boost2x1
				// Refused in round 3, and otherwise needs an affectable AI card.
				return ( GManager.CurrentRound != 3 ) && UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(AI) ).Exists (dCard_ => {
						return GameCardFunctions.GetCanBeAffectedBy ( dCard_ , cardToPlayCandidate_);
					});

			case 17:
			case 132:
				return OwnerTools.GetGraveyard( AI ).Cards.Count > 0;

			case 122: //Ignore All
				// Strictly more human targets than AI targets; the next case uses the opposite
				// test.
				return GetTargetableCards( cardToPlayCandidate_ , Human ).Count > GetTargetableCards( cardToPlayCandidate_ , AI ).Count;

			case 131: // Sand + negative
			case 146:
				return GetTargetableCards ( cardToPlayCandidate_ , Human ).Count < GetTargetableCards ( cardToPlayCandidate_ , AI ).Count;

			case 133: // vileTribe
				// Needs more AI field cards than human ones and at least one summoned AI card.
				return UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(AI) ).Count > UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( Human ) ).Count &&   UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField(AI) ).FindAll( dCard_ => { return dCard_.IsSummoned; }).Count > 0;

			case 116:
			case 117:
			case 118:
				// Always refused but marked checked, so only the final any-unit stage can still
				// pick these cards.
				return false;

			case 13:
				return GetAICards( GetTargetableCards( cardToPlayCandidate_ ) ).Count > 0;

			case 14:
				return GameManagerFunctions.GetAllCardsOnTheBattleFields( GManager ).FindAll( dCard_ => {
					return dCard_.MyAffiliation == Card.Affiliation.Intelligence;
				}).Count > 1;

			case 7:
				return GameManagerFunctions.GetAllCardsOnTheBattleFields( GManager ).FindAll( dCard_ => {
					return dCard_.MyAffiliation == Card.Affiliation.Agility;
				}).Count > 2;

			case 158:
				return OwnerTools.GetGraveyard( Human ).Cards.Count > 0;

			case 64: // recycle
				// Approves only when this card is the single card left in the AI hand.
				return OwnerTools.GetHand( AI ).Cards.Count == 1 && OwnerTools.GetHand( AI ).Cards[0] == cardToPlayCandidate_ ;
				
			case 53: // SplitOptics
				// Approves when the strongest targetable card, of any owner, belongs to the AI.
				IGameCard card = RWUtils.GetStrongestCard ( GetTargetableCards ( cardToPlayCandidate_ ) , null , null , null , false );
				return card != null && card.Player == AI;

			case 253: // splitLife
				// Looks at the opponent of the card's own owner and approves if any section there
				// lacks a weather ability.
				return RWUtils.Exist( UserBattleFieldFunctions.GetSections( OwnerTools.GetBattleField( OwnerTools.GetOpponent( cardToPlayCandidate_.Player ) ) ), x => {return x.Value.BHaveWeatherAbilityOnMe == false;});

			case 164: // rosh
				return GManager.CurrentRound != 3;

			case 60:  // lTC
				return GetTargetableCards( cardToPlayCandidate_ ).Count == 0;


			case 128: // assa
			case 178: // Kuter
				return RWUtils.GetStrongestCards ( GetTargetableCards( cardToPlayCandidate_ , Human ) , null , null , null , false ).Count > 0;

			case 172: //Slark 10+ stats
				return RWUtils.GetWithHighestRarity( GetTargetableCards ( cardToPlayCandidate_ , AI ) ).FindAll( dCard_ => { return GameCardFunctions.GetBHasAbility ( dCard_ ) && dCard_.MyAbility.IsActive && dCard_.ID != cardToPlayCandidate_.ID;}).Count > 0;

			case 111: // Nullifiere
				// Approves when AI targets gain less from abilities than human targets do, each
				// measured for its own owner.
				return RWUtils.GetAbilitiesPowerPointsGain( GetTargetableCards ( cardToPlayCandidate_ , AI ) , AI ) < RWUtils.GetAbilitiesPowerPointsGain( GetTargetableCards ( cardToPlayCandidate_ , Human ) , Human );
			}

			// Reached only by IDs with no case, so the card is unjudged rather than refused.
			bChecked_ = false;
			return false;
		}

		static List<IGameCard> GetAICards( List<IGameCard> cards_ )
		{return cards_.FindAll (x =>  
			{
				return x.Player == AI;
			});
		}

		#endregion
	}
}
