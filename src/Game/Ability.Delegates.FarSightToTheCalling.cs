/*
 * Ability delegates: coroutines that carry out one card ability each, all with the same signature
 * of the activating card and a start delay. Most follow one pattern. When BNorm is true, they wait
 * and play visual effects first. Then they change game state through GameActions and usually
 * finish with GameActions.EndTurn. Those that need a player choice instead start a
 * Try_ClickAbilityRoutine variant through MB.StartCoroutine without yielding on it, so the chosen
 * outcome happens after the delegate has already returned. In all but ReaperMorticos and
 * TheButcherHero, BNorm being false removes every yield, so the game-state part runs on the first
 * step of the enumerator.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RWUtils = RW_10.RWUtils;

namespace Game
{
    public partial class Ability : ICloneable
    {
        public static partial class Delegates
        {
            /// <summary>
            /// Shows up to three cards from the front of the player's deck through a click routine.
            /// On success those cards are sent to the middle. With an empty deck the turn ends at
            /// once.
            /// </summary>
            public static System.Collections.IEnumerator FarSight( IGameCard this_, float delayBeforeActivation )
            {
                // When BNorm is true the wait is delayBeforeActivation plus 3 seconds after the
                // effect starts; for example, 1.0 becomes 4 seconds in total before the deck is
                // read.
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.FarSight, null, null, UserObject.Owner.None );
                    yield return CoroutinesYieldsCollection.GetForDuration ( 3.0f );
                }

                // The deck count is clamped to 0..3. For example, 5 cards gives 3, 2 cards gives
                // 2, and 0 cards gives 0.
                int amount_ = Mathf.Clamp( OwnerTools.GetDeck( this_.Player ).Cards.Count, 0, 3 );

                // Nothing can be shown, so the turn ends here and the click routine is never
                // started.
                if ( amount_ == 0 )
                {
                    GameActions.EndTurn();
                    yield break;
                }
                
                List<IGameCard> cards_ = new List<IGameCard>();
                // Takes indices 0 up to amount_ - 1 from the deck's Cards list. amount_ never
                // exceeds the count read just above, so the index stays in range.
                for ( int i = 0; i < amount_ ; i++ )
                {
                    IGameCard iCard_ = OwnerTools.GetDeck( this_.Player ).Cards[i];
                    if ( BNorm )
                    {
                        // Under BNorm each entry is replaced by the RWUtils.GetAsMB result. The
                        // success callback below depends on this conversion.
                        iCard_ = RWUtils.GetAsMB ( iCard_ );
                    }
                    cards_.Add ( iCard_ );
                }
                // The callback captures cards_ and runs only when the click routine reports
                // success, which may be well after FarSight has finished.
                System.Action onSuccess_ = delegate()
                {
                    if ( BNorm )
                    {
                        // The foreach casts every entry to GameCard. This loop runs only when
                        // BNorm is true, the same condition under which the entries were converted
                        // above.
                        foreach ( GameCard card in cards_  )
                        {
                            GameActions.SetFlippedCardAccordingToOwnership( card );
                        }
                    }
                    
                    // The whole captured list goes to the middle whether or not BNorm is set.
                    GameActions.SendToMiddle( cards_, true, UserObject.Owner.None, true );
                };
               
                
                // This line is not yielded on, so FarSight completes immediately. The click
                // routine receives cards_ as its card list and onSuccess_ as its success action.
                MB.StartCoroutine ( Try_ClickAbilityRoutine(this_, null, onSuccess_, cards_, false, false) );

            }
            
            /// <summary>
            /// Waits only when BNorm is true. It then hands control to the battlefield-section
            /// click routine with no callbacks, so the outcome is decided there.
            /// </summary>
            public static System.Collections.IEnumerator NegationRitual( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutineForBattleFieldSection(this_, null, null) );
            }

            
            
            
            /// <summary>
            /// Destroys every card that GetAbilityInfluenceableCards returns for this card. It then
            /// clears both the unhallowed-ground and weather flags on every battlefield section and
            /// ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator Dispel( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                    
                    // Visual sequence under BNorm: the effect starts, its zone is destroyed 0.2
                    // seconds later, and a further 2.5 seconds pass before any card is touched.
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Ability_Dispel, null, null, UserObject.Owner.None );
                    yield return CoroutinesYieldsCollection.GetForDuration ( 0.2f );
                    GameActions.DestroyVisualEffectZone (Card.Affiliation.None, UserObject.Owner.None );
                    yield return CoroutinesYieldsCollection.GetForDuration ( 2.5f );
                }
                
                // Each target is destroyed with this card passed as the source.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards (this_ );
                foreach ( IGameCard iCard_ in cards_ )
                {
                    GameActions.Destroy ( this_, iCard_ );
                }
                
                // Every section returned for the game manager instance is reset, not only those
                // that held the destroyed cards.
                GameManagerFunctions.GetAllBattleFieldSections( GameManager.GetInterfaceInstance() ).ForEach
                (
                    delegate( IBattleFieldSection iBattleFieldSection_ )
                    {
                        iBattleFieldSection_.BHaveUnhallowedGroundOnMe = false;
                        iBattleFieldSection_.BHaveWeatherAbilityOnMe   = false;
                    }
                );
                
                GameActions.EndTurn();

            }
            
            
            /// <summary>
            /// Defers to the card click routine. On success, the turn ends in one of two ways
            /// depending on whether the activating card's player has passed.
            /// </summary>
            public static System.Collections.IEnumerator EvilEye( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                    
                    
                Action onSuccess_ = delegate()
                {
                    // A player who has not passed gets the plain EndTurn(). Otherwise EndTurn is
                    // called with a one-element array holding Owner.None and true.
                    if ( !OwnerTools.GetBPassed( this_.Player ) ) 
                    {
                        GameActions.EndTurn ();
                    }
                    else
                    {
                        GameActions.EndTurn ( new [] { UserObject.Owner.None}, true );
                    }   
                };
                
                // No condition function is passed, so the click routine runs with only this card
                // and the success action.
                MB.StartCoroutine ( Try_ClickAbilityRoutineForCard ( this_, onSuccess_, null ) );

            }
            
            /// <summary>
            /// After the optional delay, the whole ability is left to Try_ClickAbilityRoutine with
            /// no callbacks or card list.
            /// </summary>
            public static System.Collections.IEnumerator MirrorImage( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutine (  this_, null, null, null, false, false ) );

            }
            /// <summary>
            /// Applies a weather ability to each player's Strength section. Sections with
            /// unhallowed ground on them are skipped, both for the effect and for the flag.
            /// </summary>
            public static System.Collections.IEnumerator Firewall( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                if ( BNorm )
                {
                    // The visual phase starts the Firewall effect only on sections that neither
                    // have unhallowed ground nor already show it. The wait of 3 seconds follows
                    // only if at least one effect was started.
                    float waitAfterEffectTime = 3f;
                    bool effectsNotApplied = false;
                    foreach ( UserObject.Owner player in RWUtils.GetPlayers(  ) )
                    {
                        IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(  OwnerTools.GetBattleField( player ), Card.Affiliation.Strength );
                        if ( !section_.BHaveUnhallowedGroundOnMe && ! VisualEffectsManager.Instance.GetIsEffectAppliedToZone ( VisualEffectsManager.VisualEffectType.Firewall, Card.Affiliation.Strength, player ) )
                        {
                            GameActions.ActivateVisualEffect(
                                VisualEffectsManager.VisualEffectType.Firewall, null, null, player );
                            effectsNotApplied = true;
                        }
                    }

                    // effectsNotApplied is set true when an effect was newly started in the loop
                    // above. The wait is skipped when every eligible section already showed
                    // Firewall.
                    if ( effectsNotApplied )
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration( waitAfterEffectTime );
                    }
                }
                // The logic pass checks only for unhallowed ground, not the visual state. A
                // section already showing the effect is still flagged again here.
                bool bFoundSectionToAffect_ = false;
                foreach ( UserObject.Owner player in RWUtils.GetPlayers(  ) )
                {
                    IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(  OwnerTools.GetBattleField( player ), Card.Affiliation.Strength );
                    if (!section_.BHaveUnhallowedGroundOnMe )
                    {
                        bFoundSectionToAffect_ = true;
                        // This flag is what the Dispel delegate later clears on every section.
                        section_.BHaveWeatherAbilityOnMe = true;
                    }
                }

                // Handle_Firewall is called only when at least one section was flagged. If both
                // Strength sections had unhallowed ground, the turn simply ends.
                if ( bFoundSectionToAffect_ )
                {
                    PassiveDelegates.Handle_Firewall ( this_, true );
                }
                else
                {
                    GameActions.EndTurn ();
                }
            }
            /// <summary>
            /// Same structure as Firewall, applied to each player's Agility section with the
            /// Blizzard effect and Handle_Blizzard.
            /// </summary>
            public static System.Collections.IEnumerator Blizzard( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                if ( BNorm )
                {
                    float waitAfterEffectTime = 3f;
                    bool effectsNotApplied = false;
                    foreach ( UserObject.Owner player in RWUtils.GetPlayers(  ) )
                    {
                        IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(  OwnerTools.GetBattleField( player ), Card.Affiliation.Agility );
                        if ( !section_.BHaveUnhallowedGroundOnMe && ! VisualEffectsManager.Instance.GetIsEffectAppliedToZone ( VisualEffectsManager.VisualEffectType.Blizzard, Card.Affiliation.Agility, player ) )
                        {
                            GameActions.ActivateVisualEffect(
                                VisualEffectsManager.VisualEffectType.Blizzard, null, null, player );
                            effectsNotApplied = true;
                        }
                    }

                    // The 3 second wait is yielded twice, so newly started Blizzard effects hold
                    // the logic back for 6 seconds.
                    if ( effectsNotApplied )
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration( waitAfterEffectTime );
                        yield return CoroutinesYieldsCollection.GetForDuration( waitAfterEffectTime );
                    }
                }
                
                
                
                // Flags every Agility section without unhallowed ground. Visual state plays no
                // part here.
                bool bFoundSectionToAffect_ = false;
                foreach ( UserObject.Owner player in RWUtils.GetPlayers(  ) )
                {
                    IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(  OwnerTools.GetBattleField( player ), Card.Affiliation.Agility );
                    if (!section_.BHaveUnhallowedGroundOnMe )
                    {
                        bFoundSectionToAffect_ = true;
                        section_.BHaveWeatherAbilityOnMe = true;
                    }
                }

                if ( bFoundSectionToAffect_ )
                {
                    PassiveDelegates.Handle_Blizzard ( this_, true);
                }
                else
                {
                    GameActions.EndTurn ();
                }
            }
            
            /// <summary>
            /// Same structure as Firewall, applied to each player's Intelligence section with the
            /// Thunderstorm effect and Handle_Thunderstorm.
            /// </summary>
            public static System.Collections.IEnumerator Thunderstorm( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                if ( BNorm )
                {
                    float waitAfterEffectTime = 3f;
                    bool effectsNotApplied = false;
                    foreach ( UserObject.Owner player in RWUtils.GetPlayers(  ) )
                    {
                        IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(  OwnerTools.GetBattleField( player ), Card.Affiliation.Intelligence );
                        if ( !section_.BHaveUnhallowedGroundOnMe && ! VisualEffectsManager.Instance.GetIsEffectAppliedToZone ( VisualEffectsManager.VisualEffectType.Thunderstorm, Card.Affiliation.Intelligence, player ) )
                        {
                            GameActions.ActivateVisualEffect(
                                VisualEffectsManager.VisualEffectType.Thunderstorm, null, null, player );
                            effectsNotApplied = true;
                        }
                    }

                    if ( effectsNotApplied )
                    {
                        // With new effects the wait is 3 × 2 = 6 seconds. The delay below is then
                        // waited again, so a delay of 1 second gives 1 + 6 + 1 = 8 seconds before
                        // the logic pass.
                        yield return CoroutinesYieldsCollection.GetForDuration( waitAfterEffectTime * 2 );
                    }
                    
                    // This second wait for delayBeforeActivation happens under BNorm even when no
                    // effect was newly started.
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                bool bFoundSectionToAffect_ = false;
                foreach ( UserObject.Owner player in RWUtils.GetPlayers(  ) )
                {
                    IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(  OwnerTools.GetBattleField( player ), Card.Affiliation.Intelligence );
                    if (!section_.BHaveUnhallowedGroundOnMe )
                    {
                        bFoundSectionToAffect_ = true;
                        section_.BHaveWeatherAbilityOnMe = true;
                    }
                }

                if ( bFoundSectionToAffect_ )
                {
                    PassiveDelegates.Handle_Thunderstorm ( this_, true );
                }
                else
                {
                    GameActions.EndTurn ();
                }
            }
            /// <summary>
            /// After the optional delay, the ability is left entirely to Try_ClickAbilityRoutine
            /// with no callbacks or card list.
            /// </summary>
            public static System.Collections.IEnumerator Oblivion( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutine (  this_, null, null, null, false, false ) );

            }
            
            /// <summary>
            /// Returns every influenceable card to its hand. For one specific card it also sets an
            /// injected highlight material taken from the config, then ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator Teleport( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                    
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Ability_Teleport, null, null, UserObject.Owner.None );
                    yield return CoroutinesYieldsCollection.GetForDuration ( 1f );
                }
                
                // The targets come from GetAbilityInfluenceableCards for this card. The list
                // itself is not changed here.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards ( this_ );
                
                // RWUtils.GetMBGameCards converts the list to GameCard instances, and each one is
                // returned to hand with this card as the source.
                foreach ( GameCard iCard_ in RWUtils.GetMBGameCards ( cards_ ) )
                {
                    GameActions.ReturnToHand ( this_, iCard_ );
                }
                
                //	If is Boneguard Moritaru 
                if( BNorm && GameCardFunctions.IsMB(this_, "4392 this_") )
                {
                    // Casting through object and using "as" yields a GameCard, or null if this_ is
                    // not one. The IsMB check just above guards this.
                    GameCard card = (object) this_ as GameCard;
                    GameActions.SetInjectedHighlightGraphic ( card, GameE.Instance.Config.BoneGuardMoritaruPassiveCardInjectedMaterial );
                }
                
                // The turn ends whether or not any card was returned.
                GameActions.EndTurn ();
            }

            /// <summary>
            /// Private helper shared by ElementalForce. After the optional delay, it starts the
            /// generic click routine with no callbacks.
            /// </summary>
            static System.Collections.IEnumerator ChangeAffiliation(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }
                MB.StartCoroutine(Try_ClickAbilityRoutine(this_, null, null, null, false, false));
            }

            /// <summary>
            /// Runs ChangeAffiliation and, under BNorm, waits for it to finish.
            /// </summary>
            public static System.Collections.IEnumerator ElementalForce(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    // Yielding the value returned by MB.StartCoroutine makes this coroutine resume
                    // only after ChangeAffiliation completes.
                    yield return (MB.StartCoroutine(ChangeAffiliation(this_, delayBeforeActivation)));
                }
                else
                {
                    // Without BNorm the helper is started and ElementalForce returns at once
                    // without waiting.
                    MB.StartCoroutine(ChangeAffiliation(this_, delayBeforeActivation));
                }
            }
            
            /// <summary>
            /// Defers to the card click routine. StaticConditions.OCanDoAny__TouchOfImortality is
            /// passed as a Func&lt;IGameCard, bool&gt; condition and there is no success action.
            /// </summary>
            public static System.Collections.IEnumerator TouchOfImortality( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutineForCard ( this_, null, (Func<IGameCard, bool>) StaticConditions.OCanDoAny__TouchOfImortality ) );
            }
            
            /// <summary>
            /// After the optional delay, the ability is left entirely to Try_ClickAbilityRoutine
            /// with no callbacks or card list.
            /// </summary>
            public static System.Collections.IEnumerator Simulati( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutine (  this_, null, null, null, false, false ) );

            }
            
            
            /// <summary>
            /// Takes one power point from every influenceable card, then ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator Tremor( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    // Under BNorm the initial wait is half a second longer than the given delay. A
                    // delay of 1.0 gives 1.5 seconds, then another 1.5 seconds after the Tremor
                    // effect starts.
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation + 0.5f );
                    
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Tremor, null, null, UserObject.Owner.None );
                    yield return CoroutinesYieldsCollection.GetForDuration ( 1.5f );
                }
                
                List<IGameCard> cards_ = GetAbilityInfluenceableCards (  this_ );
                foreach ( IGameCard iCard_ in cards_ )
                {
                    // Each target gets -1 power points, with this card as the source.
                    GameActions.AddPowerPointsToCard ( this_, iCard_, -1 );
                }
                
                GameActions.EndTurn ();

            }
            
            /// <summary>
            /// After the optional delay, the ability is left entirely to Try_ClickAbilityRoutine
            /// with no callbacks or card list.
            /// </summary>
            public static System.Collections.IEnumerator Immunity( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutine (  this_, null, null, null, false, false ) );
            }
                

            /// <summary>
            /// Optionally plays an entry sequence for this card. If there are influenceable cards
            /// and the player's deck is not empty, it moves the first deck card into the player's
            /// hand. The turn always ends.
            /// </summary>
            public static System.Collections.IEnumerator DwarvenWit( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                	// Under BNorm this_ is cast directly to GameCard with no IsMB check before it.
                	GameCard mbThis_ = ( GameCard ) this_;
                
                	// The entry sequence runs only for cards flagged to show it. The default dust
                	// and drop sound are turned off, and the card is hidden during the
                	// GalrinIronfist effect. Timing is 0.8 + 0.6 + 2.0 seconds before the card is
                	// shown again with a board shake.
                	if ( mbThis_.BShowEnteringVisualEffect )
		            {
		                GameActions.EnableDustEffect ( mbThis_, false );
		                GameActions.EnableDroppedOnBattleFieldSound ( mbThis_, false );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.8f );
		                
	                    //	Hide temporarily the card instead
		                GameActions.HideCard ( mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.6f );
		                
		                //	Add Iron Fist magic
		                GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.GalrinIronfist, mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 2.0f );
		                
		                //	Show card back again
		                GameActions.ShowCard ( mbThis_  );
		                GameActions.ShakeBoard ( 0.02f, 0.0f, 0.0f, 0.0005f, 0.1f, 1.0f );
		            }
		            
		            // The given delay is waited under BNorm whether or not the entry sequence ran.
		            yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards ( this_ );
                // Both conditions are required: at least one influenceable card, and at least one
                // card in the player's deck to take.
                if ( cards_.Count > 0 && OwnerTools.GetDeck ( this_.Player ).Cards.Count > 0 )
                {
                    //	Get First Card from the deck
                    IGameCard thisCard_ = OwnerTools.GetDeck(this_.Player).Cards[0];
                    
                    // The deck card to move is read before the waits below, so the card moved is
                    // the one that was first when the check ran.
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GalrinIronfistCardPackEffect, null, null,
                            this_.Player);
                    }
                    

                    if (BNorm)
                    {
                        // Together with the next wait, the card pack effect gets 2.5 + 0.2 = 2.7
                        // seconds before the card changes zone.
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    }
                    
                    //	WORKAROUND since this zone change somehow occur while the VFX is in action, and results in card removal
                    if ( BNorm ) 
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration ( 0.2f );
                    }
                    
                    //	First Card in Hand
                    GameActions.SetDropZone ( this_, thisCard_, OwnerTools.GetHand(this_.Player).ID, true, fast:true );

                }
            
                // Reached whether or not a card was moved.
                GameActions.EndTurn ();
            }
            
            /// <summary>
            /// Optionally plays an entry sequence for this card, then runs Handle_TheWitchHunt.
            /// Under BNorm it finally runs every visual effect registered for the
            /// DropppedOnBattleField time occurrence.
            /// </summary>
            public static System.Collections.IEnumerator TheWitchHunt( IGameCard this_, float delayBeforeActivation )
            {
                // Unlike the sibling entry sequences, this one also requires
                // GameCardFunctions.IsMB before casting this_ to GameCard.
                if ( BNorm && GameCardFunctions.IsMB ( this_, "4659 this_" ) )
                {
                	GameCard mbThis_ = ( GameCard ) this_;
                
                	if ( mbThis_.BShowEnteringVisualEffect )
		            {
		                GameActions.EnableDustEffect ( mbThis_, false );
		                GameActions.EnableDroppedOnBattleFieldSound ( mbThis_, false );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.8f );
		                
	                    //	Hide temporarily the card instead
		                GameActions.HideCard ( mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.7f );
		                
		                GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.KelazarTheWitchHunter, mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 2.0f );
		                
		                //	Show card back again
		                GameActions.ShowCard ( mbThis_  );
		                GameActions.ShakeBoard ( 0.02f, 0.0f, 0.0f, 0.0005f, 0.1f, 1.0f );
		            }
		            
		            // Under BNorm a fixed 1.5 seconds is waited here. delayBeforeActivation is not
		            // used.
		            yield return CoroutinesYieldsCollection.GetForDuration( 1.5f );
                }
                
                // Handle_TheWitchHunt is passed this card and true.
                PassiveDelegates.Handle_TheWitchHunt ( this_, true );
                
                if ( BNorm )
                {
                	// This runs after Handle_TheWitchHunt has been called, not before.
                	VisualEffectsManager.Instance.RunAllEffectsInTimeOccurance ( VisualEffectsManager.VisualEffectTimeOccurance.DropppedOnBattleField );
                }
            }
            
            /// <summary>
            /// Takes a random influenceable card and gives it to this card's player. A spell goes
            /// to that player's hand and any other card goes to the graveyard. With no candidates
            /// it only shows an effect to the opponent. Either way the turn ends.
            /// </summary>
            public static System.Collections.IEnumerator DarkBargain( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                	GameCard mbThis_ = ( GameCard ) this_;
                
                	if ( mbThis_.BShowEnteringVisualEffect )
		            {
		                GameActions.EnableDustEffect ( mbThis_, false );
		                GameActions.EnableDroppedOnBattleFieldSound ( mbThis_, false );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.8f );
		                
	                    //	Hide temporarily the card instead
		                GameActions.HideCard ( mbThis_ );
		                // Here the card is hidden and TheCountess is added with AddVisualEffect,
		                // with no pause in between. The card is shown again 3.4 seconds later,
		                // followed by another second.
		                GameActions.AddVisualEffect ( VisualEffectsManager.VisualEffectType.TheCountess, mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 3.4f );
		                
		                //	Show card back again
		                GameActions.ShowCard ( mbThis_  );
		                yield return CoroutinesYieldsCollection.GetForDuration ( 1.0f );
		            }
                }
                
                // The candidates come from GetAbilityInfluenceableCards for this card.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards ( this_ );
                if ( cards_.Count > 0 )
                {
                    // AbilityLogic.GetRandomCard picks exactly one card from the non-empty list.
                    IGameCard card_ = AbilityLogic.GetRandomCard ( this_, cards_ );
                    
                    if ( BNorm )
                    {
                        card_ = RWUtils.GetAsMB( card_ );
                        // Under BNorm the picked card is converted with RWUtils.GetAsMB before its
                        // flip state is set.
                        GameActions.SetFlippedCardAccordingToOwnership ( (GameCard) card_ );
                    }
                    // Spells change owner and then move to the new owner's hand zone, found
                    // through OwnerTools.GetHand.
                    if ( card_.GetIsSpell() )
                    {
                        GameActions.SetOwner ( this_, card_, this_.Player );
                        GameActions.SetDropZone ( this_, card_, OwnerTools.GetHand(this_.Player).ID );
                    }
                    else
                    {
                        if ( BNorm )
                        {
                            // card_.Player is read here before SetOwner changes it, so the
                            // deck-animation owner is the card's previous player.
                            ShowBeforeGoArea.SetForcedDeckOwnerForNextAnimationFromDeck(card_.Player);
                        }
                        
                        GameActions.SetOwner(this_, card_, this_.Player);
                        // Non-spells also get this card's player as owner, then go to the
                        // graveyard with both flags set true.
                        GameActions.SendToGraveyard ( this_, card_, true, true );
                    }
                }
                else
                {
                    if ( BNorm )
                    {
                        // The effect targets the opponent of this card's player, found through
                        // OwnerTools.GetOpponent.
                        GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, OwnerTools.GetOpponent(this_.Player) );
                    }
                }
                
                GameActions.EndTurn ();

            }
            
            /// <summary>
            /// Optionally plays an entry sequence for this card. Each influenceable card then gets
            /// power points equal to its active gain, so that gain is doubled. The turn then ends.
            /// </summary>
            public static System.Collections.IEnumerator WarCry( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                	GameCard mbThis_ = ( GameCard ) this_;
                
                    // The dust effect is turned off under BNorm even when the entry sequence is
                    // not shown. The drop sound is turned off only inside it.
                    GameActions.EnableDustEffect ( mbThis_, false );
                	if ( mbThis_.BShowEnteringVisualEffect )
		            {
		                GameActions.EnableDroppedOnBattleFieldSound ( mbThis_, false );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.8f );
		                
	                    //	Hide temporarily the card instead
		                GameActions.HideCard ( mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 0.6f );
		                
		                GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.TheMajordomo, mbThis_ );
		                
		                yield return CoroutinesYieldsCollection.GetForDuration ( 2.5f );
		                
		                //	Show card back again
		                GameActions.ShowCard ( mbThis_  );
		                GameActions.ShakeBoard ( 0.02f, 0.0f, 0.0f, 0.0005f, 0.1f, 1.0f );
		            }
		            
		            yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards ( this_ );

                foreach ( IGameCard iCard_ in cards_ )
                {
                    // GetPowerPointsWithActiveGainOnly is read before any change. A card whose
                    // value is 3 receives +3 below.
                    int PPs = GameCardFunctions.GetPowerPointsWithActiveGainOnly ( iCard_ );

                    if ( BNorm )
                    {
                        // The unit effect plays on every target under BNorm, including those that
                        // will not gain anything.
                        GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.TheMajordomoUnits, (GameCard) iCard_ );
                    }
                    // Cards whose value is 0 or negative are left unchanged, so nothing is ever
                    // subtracted.
                    if ( PPs > 0 )
                    {
                        GameActions.AddPowerPointsToCard ( this_, iCard_, PPs );
                    }
                }
                GameActions.EndTurn ();
            }
            
            /// <summary>
            /// After the optional delay, all work is handed to PassiveDelegates.Handle_CloudOfDeath
            /// with true. No EndTurn is called here.
            /// </summary>
            public static System.Collections.IEnumerator CloudOfDeath( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                    
                PassiveDelegates.Handle_CloudOfDeath(this_, true);
            }
            
            
            
            
            /// <summary>
            /// Records the activation in history, sets this card to also work in an active pass,
            /// and ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator Demonbane( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                GameActions.AddToHistoryForAbilityActivation ( this_ );
                GameActions.SetBWorkInActivePassToo ( this_, true );
                
                GameActions.EndTurn ();

            }
            
            
            /// <summary>
            /// Gives this card +10 power points when the battlefields hold more than 7 cards. For
            /// example, 8 cards triggers it and exactly 7 does not. The turn ends either way.
            /// </summary>
            public static System.Collections.IEnumerator Bloodbath149( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                if ( GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).Count > 7 )
                {
                    GameActions.AddPowerPointsToCard ( this_, this_, 10 );
                }
                
                GameActions.EndTurn ();

            }
            
            /// <summary>
            /// Adds two power points to this card for each influenceable card, then ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator FelPower( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                List<IGameCard> cards_ = GetAbilityInfluenceableCards ( this_ );
                
                // For example, 3 influenceable cards give 3 × 2 = 6. With none, 0 is still passed
                // to AddPowerPointsToCard.
                int power_points_to_add_ = cards_.Count * 2;
                GameActions.AddPowerPointsToCard ( this_, this_, power_points_to_add_ );
                
                GameActions.EndTurn ();

            }
            
            
                        
            
            /// <summary>
            /// After the optional delay, the ability is handed to the battlefield-section click
            /// routine with no callbacks.
            /// </summary>
            public static System.Collections.IEnumerator UnhallowedGround( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutineForBattleFieldSection(this_, null, null) );

            }
            
            
            /// <summary>
            /// Only records the activation in history and ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator DrumsOfWar( IGameCard this_, float delayBeforeActivation )
            {
                
                
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                    
                    
                GameActions.AddToHistoryForAbilityActivation ( this_ );
                GameActions.EndTurn ( );
            }
        
            /// <summary>
            /// Only records the activation in history. This delegate does not call EndTurn.
            /// </summary>
            public static System.Collections.IEnumerator TheNightcrawler( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                GameActions.AddToHistoryForAbilityActivation ( this_ );
            }
            
            /// <summary>
            /// Only records the activation in history. This delegate does not call EndTurn.
            /// </summary>
            public static System.Collections.IEnumerator PrinceVangharr( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                GameActions.AddToHistoryForAbilityActivation ( this_ );
            }
            
            
            /// <summary>
            /// Finds a section of this player's battlefield holding at least four cards. It sends
            /// the other cards in that section to the graveyard and creates a new card in the
            /// section that receives their summed power points. Without such a section the turn
            /// simply ends.
            /// </summary>
            public static System.Collections.IEnumerator TheButcherHero( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                // RWUtils.FindValue searches this player's sections with the predicate below. A
                // null result selects the EndTurn branch.
                IBattleFieldSection section_ = RWUtils.FindValue ( UserBattleFieldFunctions.GetSections( OwnerTools.GetBattleField( this_.Player ) ) , delegate ( IBattleFieldSection value_ ) 
                {
                	return value_.Cards.Count >= 4;
                } );
                
                if ( section_ != null )
                {
                    // The opponent's dialogue bubble is set and shown only when RWUtils.IsValid
                    // accepts it. Its 0.5 second wait is therefore conditional too.
                    if ( RWUtils.IsValid<CampaignDialogueBubble> ( CampaignInGameDialogueManager.GetDialogueBubbleOpponent, "5447 CampaignInGameDialogueManager._dialogue_bubbleOpponent" ) )
                    {
                        CampaignInGameDialogueManager.GetDialogueBubbleOpponent.SetDialogue ( CampaignDialogueBubble.MessageType.ButcherAbilityMessage );

                        CampaignInGameDialogueManager.ShowAbilitySpecialDialogue ( );
                        
                        yield return CoroutinesYieldsCollection.GetForDuration ( 0.5f );
                    }
                    

                    // The section's cards are copied into a new list, so the loops below work on a
                    // fixed snapshot while cards leave the section.
                    List<IGameCard> cards_ = new List<IGameCard> ( section_.Cards );
                    List<GameCard> mbCards_ = RWUtils.GetMBGameCards ( cards_ );
                    
                    //	Change place
                    foreach ( GameCard iCard_ in mbCards_ )
                    {
                        if ( RWUtils.IsValid<GameCard> ( iCard_,"1931" ) )
                        {
                            // Each valid card is sprung 50 units up from its local position.
                            Vector3 destination_ = iCard_.GetTransform().localPosition + Vector3.up * 50f;
                            iCard_.SpringLocalPositionTo ( destination_, 5.0f );
                            // The 0.1 second pause per card staggers the lift. Four cards take 0.4
                            // seconds. This yield and the later ones in this branch are not gated
                            // by BNorm.
                            yield return CoroutinesYieldsCollection.GetForDuration( 0.1f );
                        }
                    }
                    
                    yield return CoroutinesYieldsCollection.GetForDuration( 1.0f );
                    
                    // The pre-effect is placed on this section's player and affiliation.
                    GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.CampaignTheButcherPreEffect, null, null, section_.Player, section_.MyAffiliation );
                    
                    yield return CoroutinesYieldsCollection.GetForDuration( 1f );
                    // The cards are pulled back to the section's world position only when the
                    // converted section is valid.
                    BattleFieldSection mbSection_ = RWUtils.GetAsBattleFieldSectionMB ( section_ );
                    if ( RWUtils.IsValid<BattleFieldSection> ( mbSection_, "5713" ) )
                    {
                        Vector3 sectionPosition_ = mbSection_.GetWorldPositiaon();
                        //	Change place
                        foreach ( GameCard iCard_ in mbCards_ )
                        {
                            if ( RWUtils.IsValid<GameCard> ( iCard_,"1941" ) )
                            {
                                Vector3 destination_ = sectionPosition_;
                                RWUtils.SpringToWorldPosition ( iCard_, destination_, 5.0f );
                                yield return CoroutinesYieldsCollection.GetForDuration( 0.1f );
                            }
                        }
                    }
                    
                    yield return CoroutinesYieldsCollection.GetForDuration( 1f );
                    
                    
                    // powerPoints_ sums GetPowerPointsWithActiveGainOnly over the copied cards.
                    // Cards of 3, 5 and 2 give 10, which the created card receives at the end.
                    int powerPoints_ = 0;
                    
                    foreach ( IGameCard iCard_ in cards_ )
                    {
                        if ( RWUtils.IsNull ( iCard_, "5460 iCard_" )  )
                        {
                            continue;
                        }
                        // This card is excluded from the sum, the hiding and the discard in all
                        // three loops, so it stays in the section.
                        if ( iCard_ == this_ )
                        {
                            continue;
                        }

                        powerPoints_ += GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_);

                        if ( BNorm && GameCardFunctions.IsMB ( iCard_, "5467 iCard_" ) )
                        {
                            GameCard card_ = iCard_ as GameCard;

                            GameActions.ActivateVisualEffect( VisualEffectsManager.VisualEffectType.Oblivion, card_ ) ;
                        }
                    }
                    
                    //	Hide
                    foreach ( IGameCard iCard_ in cards_ )
                    {
                        // Cards are hidden only under BNorm. The cast to GameCard relies on that
                        // condition.
                        if ( RWUtils.IsNull ( iCard_, "5481 iCard_" )  )
                        {
                            continue;
                        }
                        if ( iCard_ == this_ )
                        {
                            continue;
                        }
                        
                        if ( BNorm )
                        {
                            //	Hide temporarily the card instead
                            GameActions.HideCard ( (GameCard) iCard_ );
                        }
                    }
                    
                    //	Discard the section's cards
                    foreach ( IGameCard iCard_ in cards_ )
                    {
                        if ( RWUtils.IsNull ( iCard_, "5481 iCard_" )  )
                        {
                            continue;
                        }
                        if ( iCard_ == this_ )
                        {
                            continue;
                        }
                        // Every other non-null card from the snapshot goes to the graveyard, with
                        // this card as the source.
                        GameActions.SendToGraveyard ( this_, iCard_, true, true, false );
                    }
                    
                    if ( BNorm )
                    {
                      yield return CoroutinesYieldsCollection.GetForDuration( 0.5f );                     
                    }           
                    
                    //	Create swallowed card power
                    IGameCard card_ = CreateCard ( this_, 3079, section_.ID, false, true, false, false );
                    
                    // The created card is shown only after the effect has run for 1.65 seconds,
                    // and only when IsMB accepts it.
                    if ( BNorm && GameCardFunctions.IsMB ( card_,"5487" ) )
                    {
                        GameActions.ActivateVisualEffect ( VisualEffectsManager.VisualEffectType.CampaignTheButcherEffect, null, null ,section_.Player, section_.MyAffiliation );
                        
                        yield return CoroutinesYieldsCollection.GetForDuration ( 1.65f );
                        GameActions.ShowCard ( (GameCard) card_ );
                    }
                    
                    // PlayCardImplement is called whether or not BNorm is set.
                    GameCardFunctions.PlayCardImplement( card_, false, -4, false );
                    
                    
                    if ( BNorm )
                    {
                        // The power-point grant follows this wait. The last argument passed to it
                        // is true.
                        yield return CoroutinesYieldsCollection.GetForDuration( 0.3f );                     
                    } 
                    
                    //	Add the Power Points
                    GameActions.AddPowerPointsToCard ( this_, card_, powerPoints_, true ); 
                }
                else
                {
                    // EndTurn is called only in this branch. The success branch ends after the
                    // power points are added.
                    GameActions.EndTurn ();
                }
            }

            /// <summary>
            /// Checks whether this player's graveyard holds any card for which
            /// CardsFunctions.GetIsBeast returns true. If so, it applies a temporary effect to this
            /// card that lasts until a player pass and activates its battle formation for others.
            /// The turn ends either way.
            /// </summary>
            public static System.Collections.IEnumerator ReaperMorticos  ( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                // Exists stops at the first graveyard card for which the predicate returns true.
                // An empty graveyard gives false.
                bool BHasSurvivor_ = UserBoardFunctions.GetMBGraveyard ( OwnerTools.GetBoard ( this_.Player ) ).CardsInGraveyard.Exists ( delegate ( IGameCard value_ ) 
                {
                    return CardsFunctions.GetIsBeast(this_, value_);
                } );
                
                if ( BHasSurvivor_ )
                {
                    if ( BNorm )
                    {
                        GameActions.ActivateVisualEffect( VisualEffectsManager.VisualEffectType.Ability_Vampire, null, null, UserObject.Owner.None );
                        
                        yield return CoroutinesYieldsCollection.GetForDuration ( 1.1f );
                        
                        GameActions.DestroyVisualEffectZone ();
                    }
                    
                    // Waits one frame even when BNorm is false.
                    yield return null;

                    // The event type is PlayerPass, with this card as both source and target, 0 as
                    // the amount and TURNS_TO_ADD_UNBLOCKABLE__ALWAYS as the turn count.
                    AddTempPowerPointsUntil_Event3
                    (
                        RPC_DATA_Base.EventType.PlayerPass,
                        this_, 
                        this_,
                        (GameCard) this_,
                        null,
                        0,
                        false,
                        TURNS_TO_ADD_UNBLOCKABLE__ALWAYS
                    );
                    
                    // Runs after the temporary effect has been added, and before the final wait.
                    ActivateMyBattleFormationForOthers ( this_ );
                    
                    if ( BNorm )
                    {
                        GameActions.DestroyVisualEffectZone();
                    }
                    
                    // WaitForSeconds counts scaled time, so scaling the delay by Time.timeScale
                    // keeps it near one real second. At a timeScale of 2 it waits 2 scaled
                    // seconds, which take 1 real second.
                    yield return new WaitForSeconds ( 1.0f * Time.timeScale );         
                    
                    // EndTurn here takes an empty owner array and true. The branch below uses the
                    // plain call.
                    GameActions.EndTurn ( new UserObject.Owner[0], true );
                }
                else
                {
                
                    GameActions.EndTurn ( );
                }

            }
            
            
            /// <summary>
            /// After the optional delay, the ability is left entirely to Try_ClickAbilityRoutine
            /// with no callbacks or card list.
            /// </summary>
            public static System.Collections.IEnumerator Replicate( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                MB.StartCoroutine ( Try_ClickAbilityRoutine (  this_, null, null, null, false, false ) );

            }
            
            /// <summary>
            /// Calls SetImmuned on this card, with this card as the source and three true flags,
            /// then ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator TheSuperButcher( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                GameActions.SetImmuned ( this_, this_,true
                    , true
                    , true );
                
                GameActions.EndTurn ( );
            }
            
            /// <summary>
            /// After the optional delay, calls ActivateMyBattleFormation with true and 153 for both
            /// numeric arguments. This delegate does not call EndTurn.
            /// </summary>
            public static System.Collections.IEnumerator HeadOrTail( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                ActivateMyBattleFormation ( this_, true, 153, 153 );

            }
            
            /// <summary>
            /// Grants the player one extra turn that cannot be passed, unless the player has
            /// already passed or has no cards to play. In either of those cases the turn just ends.
            /// </summary>
            public static System.Collections.IEnumerator OutOfTime( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                // Either condition alone is enough to skip the extra turn.
                if ( OwnerTools.GetBPassed( this_.Player ) || ! UserBoardFunctions.GetBPlayerHaveCardsToPlay ( OwnerTools.GetBoard( this_.Player ) ) )
                {
                    GameActions.EndTurn();
                }
                else
                {
                
                    // Both calls use a count of 1 for this card's player. They are made before
                    // EndTurn.
                    GameActions.ForceExtraTurns ( this_, this_.Player, 1, true );
                    GameActions.SetNextTurnsAsUnPassable ( this_, this_.Player, 1, true );
                
                    GameActions.EndTurn ( );
                }
            }
            
            /// <summary>
            /// Adds two power points to this card for each influenceable card, then ends the turn.
            /// </summary>
            public static System.Collections.IEnumerator TheCalling( IGameCard this_, float delayBeforeActivation )
            {
                if ( BNorm )
                {
                    yield return CoroutinesYieldsCollection.GetForDuration( delayBeforeActivation );
                }
                
                List<IGameCard> cards_ = GetAbilityInfluenceableCards ( this_ );
                
                // For example, 4 influenceable cards give 8. When there are none,
                // AddPowerPointsToCard is not called at all.
                int amount_ = cards_.Count * 2;
                if ( amount_ > 0 )
                {
                    GameActions.AddPowerPointsToCard ( this_, this_, amount_ );
                }
                
                GameActions.EndTurn ();

            }
        
        }
    }
}
