/*
 * Applies the game-state changes that card abilities make, covering power points, abilities,
 * ownership, drop zones, card flags, turn counters, visual effects, sounds and turn ending. Most
 * state-changing methods follow one pattern: snapshot the card's params or the old value, apply
 * the change, snapshot again, build an AppliedAbility.ActiveChange and pass it to AddToHistory.
 * AddToHistory files that change under the acting card's AppliedAbility record and links the
 * affected card to it. Visual work is gated on BNorm, and when
 * OpponentAI.InSimulatingModeOrOtherThread is set, cards with no room are sent to the graveyard or
 * destroyed instead of having their view burned. Drop-zone moves first pass through
 * CorrectDestinationDropZoneForCardIfNeeded, which may rewrite the destination. Ending a turn runs
 * through EndTurn, EndTurnImplement and EndTurnCoroutine in that order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// Every member is static. Callers pass the card whose ability acts as byCard_ and the card
    /// being changed as card_, and byCard_ decides which AppliedAbility record receives the history
    /// entry.
    /// </summary>
    public class GameActions
    {
        /// <summary>
        /// Tags each ActiveChange with the action that produced it.
        /// AddToAbilityDescriptionAsAbilityHistoryTicket records under
        /// SetGrantedAbilityPresentorCardForEnlargedCard, while the method with that name records
        /// no history. AddCardToMatchHistory uses MatchHistoryInfluenceCardOnly.
        /// </summary>
        public enum Actions
        {
            AddPowerPointsToPlayer,
            AddPowerPointsToCard,
            SetAbility,
            SetOwner,
            SetDropZone,
            ForceExtraTurns,
            SetNextTurnsAsUnPassable,
            ForcePlaySpellCard,
            SetRarity,
            SetImmuned,
            SetSuperImmuned,
            SetNotAffectedByWeather,
            SetParalyzed,
            Initiate,
            SetAffiliation,
            SetGrantedAbilityPresentorCardForEnlargedCard,
            SetInfluenceMethod,
            MatchHistoryInfluenceCardOnly,

            AddPassiveInfluenceManipulationType,
            SetCantPlaySpells,
        }

        /// <summary>
        /// Mirrors Ability.BNorm. A true value gates every GameCard cast, indicator, description
        /// edit and match-history piece in this class. A false value makes EndTurnImplement and
        /// EndTurnCoroutine run through RWUtils.RunSimCoroutine, and the log text in the
        /// visual-effect methods treats false as running inside a simulation.
        /// </summary>
        public static bool BNorm
        {
            get
            {
                return Ability.BNorm;
            }
        }
        /// <summary>
        /// Returns Ability.MB and is used here only to start EndTurnCoroutine and to wait on
        /// EndCurrentTurn when BNorm is true.
        /// </summary>
        public static MonoBehaviour MB
        {
            get
            {
                return Ability.MB;
            }
        }
        /// <summary>
        /// Calls GameManager.GetInterfaceInstance on each access, with nothing cached. Other
        /// methods also reach the manager through RWUtils.GManager and GameManager.Me.
        /// </summary>
        public static IGameManager GManager
        {
            get
            {
                return GameManager.GetInterfaceInstance();
            }
        }


        /// <summary>
        /// Starts an empty history record keyed by the card's unique id and registers it through
        /// AppliedAbility.AddAbilityToHistory before returning it, so AddToHistory appends changes
        /// to a record that is already registered.
        /// </summary>
        static AppliedAbility CreateNewHistoryForCard(IGameCard card_)
        {
            AppliedAbility newHistory = new AppliedAbility(GameCardFunctions.GetUniqueID(card_),
                                                            new List<AppliedAbility.ActiveChange>());
            AppliedAbility.AddAbilityToHistory(newHistory);
            return newHistory;
        }

        /// <summary>
        /// Passes a null change and no affected card, so the only effect is that AddToHistory makes
        /// sure byCard_ has a current, non-obsolete history record.
        /// </summary>
        public static void AddToHistoryForAbilityActivation(IGameCard byCard_)
        {
            AddToHistory(byCard_, null);
        }

        /// <summary>
        /// All three play methods store type_ as the card's LastPlayCardFromAbilityType before
        /// calling PlayCardImplement, so the value is already set when the play logic runs. They
        /// differ only in the arguments forwarded to PlayCardImplement: this one passes false as
        /// the second argument.
        /// </summary>
        public static void PlayCard(IGameCard this_, PlayCardFromAbilityType type_)
        {
            // A null card is logged under the tag through RWUtils.IsNull and nothing is played or
            // stored.
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }
            SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.LastPlayCardFromAbilityType, (int)type_);
            GameCardFunctions.PlayCardImplement(this_, false, -4);
        }
        /// <summary>
        /// Same as PlayCard except that true is passed as PlayCardImplement's second argument.
        /// </summary>
        public static void PlayCardDropRelease(IGameCard this_, PlayCardFromAbilityType type_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }
            SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.LastPlayCardFromAbilityType, (int)type_);
            GameCardFunctions.PlayCardImplement(this_, true, -4);
        }
        /// <summary>
        /// Forwards two further flags and the extra delay to PlayCardImplement. type_ defaults to
        /// Draw when the caller gives none.
        /// </summary>
        public static void PlayCardSpell(IGameCard this_, float extraDelayBeforeDealingWithSpellCard_ = 0, PlayCardFromAbilityType type_ = PlayCardFromAbilityType.Draw)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }
            SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.LastPlayCardFromAbilityType, (int)type_);
            GameCardFunctions.PlayCardImplement(this_, false, -4, false, true, extraDelayBeforeDealingWithSpellCard_);
        }

        /// <summary>
        /// Records one change under byCard_'s history record. Nothing is stamped or stored when
        /// byCard_ or its MyAbility is null. An existing record is reused unless it is missing or
        /// IsObsolete, in which case a new one is created. The affected card is linked to the
        /// record even when change is null.
        /// </summary>
        public static void AddToHistory(IGameCard byCard_, AppliedAbility.ActiveChange change = null, IGameCard affectedCard_ = null, bool bAffectMatchHistory_ = true)
        {
            if (RWUtils.IsNull(byCard_, "1"))
            {
                return;
            }
            if (RWUtils.IsNull(byCard_.MyAbility, "1 byCard_.MyAbility is null! byCard_ info: " +
                                                                            GameCardFunctions.GetHistoryForDebuggingLog(byCard_)))
            {
                return;
            }
            // SetAbility marks a card's current applied ability obsolete, and any obsolete record
            // found here is replaced by a fresh one rather than extended.
            AppliedAbility fromCardHistory = AppliedAbility.GetAbilityAppliedBy(byCard_);
            if (fromCardHistory == null ||
                fromCardHistory.IsObsolete)
            {
                fromCardHistory = CreateNewHistoryForCard(byCard_);
            }
            if (change != null)
            {
                // Overwrites the flag the ActiveChange constructor received. SetImmuned,
                // SetSuperImmuned, SetOwner and SetInfluenceMethod build their changes with
                // bAffectMatchHistory: false, but the value stored is whatever reaches this
                // parameter. SetOwner and SetInfluenceMethod pass no value here, so their changes
                // end up with the default of true.
                change.bAffectMatchHistory = bAffectMatchHistory_;
                // The link id is copied at the moment of recording. SetAbility and Initiate
                // increment MatchHistoryLinkID either before or after this call, and that order
                // decides which id the change carries.
                change.matchHistoryLinkID = byCard_.MatchHistoryLinkID;
                // Turn and round are read from the game manager at recording time, not when the
                // change object was built.
                change.occuredInTurn = GameManager.GetInterfaceInstance().CurrentTurn;
                change.occuredInRound = GameManager.GetInterfaceInstance().CurrentRound;
                fromCardHistory.ActiveChanges.Add(change);
            }
            if (affectedCard_ != null)
            {
                // Links the affected card to the acting card's record, which may be the fresh one
                // created above.
                GameCardFunctions.AddActiveAbilityAppliedOnMe(affectedCard_, fromCardHistory);
            }
        }

        /// <summary>
        /// Marks the player's board as passed. No history is recorded.
        /// </summary>
        public static void PlayerPressedPass(UserObject.Owner player_)
        {
            UserBoardFunctions.SetPlayerPassed(OwnerTools.GetBoard(player_));
        }

        /// <summary>
        /// Reads the player's points before and after the addition so the change holds the actual
        /// totals. For example, 10 points plus 3 stores 10 and 13. The points are added even if the
        /// history step later returns early because byCard_ is null.
        /// </summary>
        public static void AddPowerPointsToPlayer(IGameCard byCard_, UserObject.Owner toPlayer_, int powerPoints_, bool bAddToHistory = true)
        {
            int before = OwnerTools.GetPowerPoints(toPlayer_);

            OwnerTools.AddPowerPoints(toPlayer_, powerPoints_);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.AddPowerPointsToPlayer, toPlayer_, before, OwnerTools.GetPowerPoints(toPlayer_));
                AddToHistory(byCard_, change);
            }
        }

        /// <summary>
        /// The order is: snapshot the params, let AbilityOnPowerPointsAdded rewrite the amount,
        /// compute the new totals, set them, refresh visuals, snapshot again, record the change,
        /// then fire the events. Either card being null stops the method before any change is made.
        /// </summary>
        public static void AddPowerPointsToCard(IGameCard byCard_, IGameCard card_, int powerPointsToAdd_, bool bAnimate_ = true)
        {
            if (RWUtils.IsNull(byCard_, "1 byCard_")) { return; }
            if (RWUtils.IsNull(card_, "2 card_")) { return; }

            Card.Params before = card_.GetCurrentParams();

            // Other abilities may change or cancel the amount here. Every later calculation and
            // both events use this rewritten value.
            powerPointsToAdd_ = AbilityOnPowerPointsAdded.ManipulatePowerPointsAddition(byCard_, card_, powerPointsToAdd_);

            int powerPointsWithActiveGainBefore = card_.GetPowerPointsWithActiveGainOnly();
            // Both totals are clamped at 0 from below. A card with 3 points given -5 becomes 0,
            // not -2. Only powerPointsAfter is written to the card; the two active-gain values go
            // only into the history change.
            int powerPointsWithActiveGainAfter = Mathf.Clamp(card_.GetPowerPointsWithActiveGainOnly() + powerPointsToAdd_, 0, int.MaxValue);
            int powerPointsAfter = Mathf.Clamp(card_.GetPowerPoints() + powerPointsToAdd_, 0, int.MaxValue);

            card_.SetPowerPoints(powerPointsAfter);
            if (BNorm)
            {
                // Visuals refresh only when animation is requested and the card has a GameCard
                // behind it. The refresh then recalculates power points for all cards and redraws
                // the totals.
                if (bAnimate_ && card_.IsMB("89"))
                {
                    ((GameCard)card_).RefreshMyVisualEffects(true);
                    RWUtils.GManagerMB.RecalculateCardsPowerPoints();
                    RWUtils.GManagerMB.RefreshTotalPowerPointsDisplay(true);
                }
            }

            Card.Params after = card_.GetCurrentParams();
            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.AddPowerPointsToCard, card_, before, after, powerPointsWithActiveGainBefore, powerPointsWithActiveGainAfter);
            AddToHistory(byCard_, change, card_);

            // The events receive the rewritten amount even when clamping absorbed part of it. In
            // the 3-point card given -5, both events get -5 while the card loses only 3.
            card_.GlobalOnActivePowerPointsAdded(powerPointsToAdd_);
            AbilityOnPowerPointsAdded.OnAdded(byCard_, card_, powerPointsToAdd_);
        }

        public static AppliedAbility.ActiveChange SetAbility(IGameCard byCard_, IGameCard card_, int toAbilityID_, bool bAddToHistory, bool bAffectMatchHistory_ = true)
        {
            // NORRETO.UNDEFINED means no new ability; any other id builds a new Ability from its
            // params.
            Ability toAbility = toAbilityID_ == NORRETO.UNDEFINED ? null : new Ability(Ability.Params.GetByID(toAbilityID_));

            // Builds nothing further and defers all work to the Ability overload.
            return SetAbility(byCard_, card_, toAbility, bAddToHistory, bAffectMatchHistory_);
        }
        /// <summary>
        /// Swaps the card's ability and returns the recorded change. The return value is null when
        /// card_ is null or when bAddToHistory is false.
        /// </summary>
        public static AppliedAbility.ActiveChange SetAbility(IGameCard byCard_, IGameCard card_, Ability ability_, bool bAddToHistory, bool bAffectMatchHistory_ = true)
        {
            if (RWUtils.IsNull(card_, "1"))
            {
                return null;
            }

            // Done before any reading or clearing, so any history lookup that returns this
            // now-obsolete record makes AddToHistory start a new one.
            card_.MakeMyCurrentAppliedAbilityObsolete();

            // Stays -1 when the card had no ability. The new id recorded below uses
            // NORRETO.UNDEFINED for that case instead.
            int before = -1;
            if (card_.MyAbility != null) { before = card_.MyAbility.ID; }

            Card.Params beforeParams = null;
            if (bAddToHistory)
            {
                beforeParams = card_.GetCurrentParams();
            }

            // The ability is always cleared, but a new one is assigned only when ability_ is not
            // null. Passing null therefore leaves MyAbility as ClearCurrentAbility left it, and
            // the description falls back to empty when MyAbility is null.
            card_.ClearCurrentAbility();

            if (ability_ != null)
            {
                card_.MyAbility = ability_;
            }

            //edit card text body
            if (BNorm)
            {
                string newText = card_.MyAbility == null ? string.Empty : card_.MyAbility.Description;
                // The visible card text is updated only when BNorm is true. The after-snapshot
                // below is taken after this update.
                RWUtils.Cast<GameCard>(card_, "141").SetDescription( newText );
            }

            Card.Params afterParams = null;
            if (bAddToHistory)
            {
                afterParams = card_.GetCurrentParams();
            }

            //if id of the caster = card_, then means that the ability is affected by the card's personal ability, so the history link id must be rising in order not to affect the whole history UI display
            if (byCard_ != card_)
            {
                // With link id 5 and a different caster, the id becomes 6 before AddToHistory, so
                // the change is stamped 6.
                card_.MatchHistoryLinkID++;
            }

            AppliedAbility.ActiveChange change = null;
            if (bAddToHistory)
            {
                // Records the id of the ability that was passed in, not of whatever MyAbility
                // holds after the clear.
                int setID = ability_ == null ? NORRETO.UNDEFINED : ability_.ID;
                change = new AppliedAbility.ActiveChange(Actions.SetAbility, card_, beforeParams, afterParams, before, setID);
                AddToHistory(byCard_, change, card_, bAffectMatchHistory_);
            }

            // For a self-applied change, the change is stamped with the current id (for example
            // 5). The match-history piece is updated at once when history is recorded and BNorm is
            // true, and the id is then raised to 6 for the next ability.
            if (byCard_ == card_)
            {
                if (bAddToHistory)
                {
                    if (BNorm)
                    {
                        UpdateMatchHistory((GameCard)card_);
                    }
                }
                //if it the card's personal history update to the history's id, then push the id for any next ability
                card_.MatchHistoryLinkID++;
            }

            return change;
        }

        public static void RecalculateCardsPowerPoints(IGameCard card_)
        {
            // Recalculates power points across the whole board of the card's player, not only for
            // this card. card_ is used without a null check.
            card_.Player.GetBoard().RecalculateCardsPowerPoints();
        }

        /// <summary>
        /// Pre-death abilities fire first, whether or not history is recorded. History is written
        /// before the move, so the from id is still the card's real current zone, or
        /// NORRETO.NEUTRAL when it has none.
        /// </summary>
        public static void SendToGraveyard(IGameCard byCard_, IGameCard card_, bool bAddToHistory_ = true, DeathReason deathReason_ = DeathReason.Killed, bool bShowBeforeGo_ = false, bool bShowToBothPlayers_ = false)
        {
            if (RWUtils.IsNull(card_, "1"))
            {
                return;
            }
            AbilityOnPreDeath.Activate(card_, byCard_, deathReason_);

            if (bAddToHistory_)
            {
                int fromId = card_.CurrentDropZone == null ? NORRETO.NEUTRAL : card_.CurrentDropZone.ID;
                // The destination is always the graveyard of the card's current player.
                int toId = OwnerTools.GetGraveyard(card_.Player).ID;
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, card_, fromId, toId, bShowToBothPlayers_);
                AddToHistory(byCard_, change, card_);
            }

            // The move itself happens last and receives the death reason and both display flags.
            card_.SendToGraveyard(deathReason_, bShowBeforeGo_, bShowToBothPlayers_);
        }

        public static void ForceExtraTurns(IGameCard byCard_, UserObject.Owner player_, int amount_, bool bAddToHistory)
        {
            // Replaces the board's counter with amount_ rather than adding to it, so two calls of
            // 2 leave 2 pending.
            player_.GetBoard().ForcedTurnsCounter = amount_;
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.ForceExtraTurns, player_, amount_);
                AddToHistory(byCard_, change);
            }
        }

        public static void SetNextTurnsAsUnPassable(IGameCard byCard_, UserObject.Owner player_, int amount_, bool bAddToHistory)
        {
            // Also replaces the previous counter value, the same way ForceExtraTurns does.
            player_.GetBoard().UnPassableTurnsCounter = amount_;
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetNextTurnsAsUnPassable, player_, amount_);
                AddToHistory(byCard_, change);
            }
        }

        public static void ForcePlaySpellCard(IGameCard byCard_, UserObject.Owner player_, bool bAddToHistory)
        {
            // Only sets the flag to true. Nothing in this class sets it back to false.
            player_.GetBoard().BForcePlaySpellCard = true;
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.ForcePlaySpellCard, player_);
                AddToHistory(byCard_, change);
            }
        }

        public static void SetCantPlaySpells(IGameCard byCard_, UserObject.Owner player_, bool bAddToHistory)
        {
            // Same one-way flag as ForcePlaySpellCard, stored in BCantPlaySpells.
            player_.GetBoard().BCantPlaySpells = true;
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetCantPlaySpells, player_);
                AddToHistory(byCard_, change);
            }
        }

        public static void SetBDontPlayTalkingSoundOnNextPlacingOnBattleField(IGameCard card_, bool bValue_)
        {
            // The flag is set through RWUtils.Cast and Do, so it only affects a card that casts to
            // GameCard.
            RWUtils.Cast<GameCard>(card_, "1").Do( x => x.BDontPlayTalkingSoundOnNextPlacingOnBattleField = bValue_);
        }

        /// <summary>
        /// Moves a card to a drop zone after correcting the destination. When the corrected target
        /// has no room, the card is sent to the graveyard, destroyed or burned instead of placed.
        /// </summary>
        public static void SetDropZone(IGameCard byCard_, 
                                        IGameCard card_,
                                       int dropzoneID_,
                                       bool bAddToHistory_ = false,
                                       bool bSmooth_ = true,
                                       bool bForceHide_ = false,
                                       bool bAnimate_ = true,
                                       bool bUpdateDestinationGrid_ = true,
                                       bool bUpdateLastDropZoneGrid_ = true)
        {
            //stop after game has ended
            if (BNorm)
            {
                // After the game has ended nothing is recorded or moved. This check only runs when
                // BNorm is true.
                if (GameManager.MeMB.BGameHasEnded )
                {
                    return;
                }
            }

            GameCard.SetDropZoneParams p = new GameCard.SetDropZoneParams()
            {
                dropZoneID = dropzoneID_,
                bSmoothDestinationGrid = bSmooth_,
                bForceHide = bForceHide_,
                bAnimate = bAnimate_,
                bUpdateDestinationGrid = bUpdateDestinationGrid_,
                bUpdateLastDropZoneGrid = bUpdateLastDropZoneGrid_
            };

            bool bNoPlaceInDropZone = false;

            // In tutorial mode no correction runs, so DropZone.FITTING is not resolved, full zones
            // are not detected and the card is sent to the requested id unchanged.
            if ( ! TutorialManager.InTutorialMode)
            {
                CorrectDestinationDropZoneForCardIfNeeded(card_, p, out bNoPlaceInDropZone);
            }

            // Recorded after correction, so the history holds the corrected destination, such as a
            // graveyard id in place of a full section. The entry is written even when the card
            // ends up with no place.
            if (bAddToHistory_)
            {
                int fromId = card_.CurrentDropZone == null ? NORRETO.NEUTRAL : card_.CurrentDropZone.ID;
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, card_, fromId, p.dropZoneID, false);
                AddToHistory(byCard_, change, card_);
            }

            if (bNoPlaceInDropZone)
            {
                // Simulation or off-thread: units go to the graveyard with a reason that depends
                // on whether they left a battlefield section, and non-units are destroyed. In both
                // cases the card itself is the caster and no history is added.
                if (OpponentAI.InSimulatingModeOrOtherThread)
                {
                    if (card_.IsUnit())
                    {
                        if (card_.CurrentDropZone.IsBattleFieldSection())
                        {
                            SendToGraveyard(card_, card_, false, DeathReason.NoPlaceInDestinationFromBattleField, true);
                        }
                        else
                        {
                            SendToGraveyard(card_, card_, false, DeathReason.NoPlaceInDestination, true);
                        }
                    }
                    else
                    {
                        DestroyCard(card_, card_, false, true);
                    }
                }
                else
                {
                    // Ensures a GameCard exists for the card before burning its view. card_ is
                    // reassigned to the object returned by GetOrCreateMB.
                    card_ = RWUtils.GetOrCreateMB(card_);
                    RWUtils.Cast<GameCard>(card_, "278").Do(x => x.BurnView());
                }
            }
            else
            {
                // Only reached when the corrected destination has room. It receives the same
                // params object that correction may have rewritten.
                GameCardFunctions.SetDropZone(card_, p);
            }
        }

        public static void RefreshDropZone(IGameCard card_)
        {
            // Does nothing unless both the card and its current drop zone are backed by
            // behaviours.
            if ( ! card_.IsMB("1")) { return; }
            if ( ! card_.CurrentDropZone.IsMB("2")) { return; }

            ((GameCard)card_).RefreshCurrentDropZone();
        }

        /// <summary>
        /// Puts the new card at the old card's world position and then destroys the old one. No
        /// pre-death abilities run and no history is recorded, unlike DestroyCard.
        /// </summary>
        public static void DestroyCardAndReplaceWithOtherCardOnBattleField(IGameCard cardToPlace_, IGameCard cardToDestroy_)
        {
            if (RWUtils.IsNull(cardToPlace_, "268 cardToPlace_")) { return; }
            if (RWUtils.IsNull(cardToDestroy_, "269 cardToDestroy_")) { return; }

            if (!cardToPlace_.IsMB("270 cardToPlace_")) { return; }
            if (!cardToDestroy_.IsMB("271 cardToDestroy_")) { return; }
            
            GameCard cardToPlace = (GameCard)cardToPlace_;
            GameCard cardToDestroy = (GameCard)cardToDestroy_;
            cardToPlace.transform.position = cardToDestroy.transform.position;
            cardToDestroy_.DestroyMe();
        }

        /// <summary>
        /// Returns true when the card went back to its player's hand and false when there was no
        /// room. Unlike SetDropZone, correction always runs here, tutorial or not.
        /// </summary>
        public static bool ReturnToHand(IGameCard byCard_, IGameCard card_, bool bAddToHistory = true)
        {
            GameCard.SetDropZoneParams p = new GameCard.SetDropZoneParams()
            {
                dropZoneID = OwnerTools.GetHand(card_.Player).ID,
            };

            bool bNoPlaceInDestinationDropZone;

            CorrectDestinationDropZoneForCardIfNeeded(card_, p, out bNoPlaceInDestinationDropZone);

            if (bAddToHistory)
            {
                int fromId = card_.CurrentDropZone == null ? NORRETO.NEUTRAL : card_.CurrentDropZone.ID;
                // Records the card's current params as the before state and a copy of
                // DefaultParams as the after state, along with the from and corrected destination
                // ids.
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, card_, card_.GetCurrentParams(), card_.DefaultParams.GetCopy(), fromId, p.dropZoneID);
                AddToHistory(byCard_, change, card_);
            }

            if (bNoPlaceInDestinationDropZone)
            {
                if (OpponentAI.InSimulatingModeOrOtherThread)
                {
                    if (card_.IsUnit())
                    {
                        // Every unit with no room gets NoPlaceInDestinationFromBattleField,
                        // whichever zone it came from, while SetDropZone chooses between two
                        // reasons.
                        SendToGraveyard(card_, card_, false, DeathReason.NoPlaceInDestinationFromBattleField, true);
                    }
                    else
                    {
                        DestroyCard(card_, card_, false, true);
                    }
                }
                else
                {
                    // Outside simulation the view is burned only if a GameCard already exists; no
                    // behaviour is created here.
                    if (card_.IsMB("1"))
                    {
                        ((GameCard)card_).BurnView();
                    }
                }
            }
            else
            {
                card_.ReturnToHand();
            }
            return ! bNoPlaceInDestinationDropZone;
        }

        public static void SendToShowBeforeGo(IGameCard card_)
        {
            // Only cards backed by a GameCard can be shown in the show-before-go area; others are
            // ignored.
            if (! card_.IsMB("1")) {  return;  }
                ShowBeforeGoArea.Show((GameCard)card_, true);
        }

        public static void SetRarity(IGameCard byCard_, IGameCard card_, Card.Rarity to_rarity_, bool bAddToHistory)
        {
            // Rarity is always changed. The param snapshots are only taken when the change is
            // recorded, and the rarity values are stored as ints.
            Card.Rarity from = card_.MyRarity;
            Card.Params beforeParams = null;
            if (bAddToHistory)
            {
                beforeParams = card_.GetCurrentParams();
            }
            card_.MyRarity = to_rarity_;
            
            Card.Params afterParams = null;
            if (bAddToHistory)
            {
                afterParams = card_.GetCurrentParams();
            }

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetRarity, card_, beforeParams, afterParams, (int)from, (int)to_rarity_);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void SetImmuned(IGameCard byCard_, IGameCard card_, bool bvalue_, bool bAddToHistory = true, bool bAffectMatchHistory_ = true)
        {
            // The old value is kept so that indicators respond only to transitions.
            bool wasValueBefore = card_.IsImmuned;
            card_.IsImmuned = bvalue_;
            if (BNorm)
            {
                if (card_.IsMB("360 card_"))
                {
                    // false to true shows the indicator, true to false hides it, and setting the
                    // same value again changes nothing on screen.
                    if (!wasValueBefore && bvalue_ != false)
                    {
                        ((GameCard)card_).ShowImmunedIndicator();
                    }
                    else if (wasValueBefore && bvalue_ == false)
                    {
                        ((GameCard)card_).HideImmunedIndicator();
                    }
                }
            }
            // The post-immuned event fires on every call, including when the value did not change.
            AbilityOnEvent.OnPostImmuned(card_);
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetImmuned, card_, wasValueBefore.ToInt(), card_.IsImmuned.ToInt(), bAffectMatchHistory: false);
                AddToHistory(byCard_, change, card_, bAffectMatchHistory_);
            }
        }

        public static void SetSuperImmuned(IGameCard byCard_, IGameCard card_, bool bValue_, bool bAddToHistory, bool bAffectMatchHistory_ = true)
        {
            // Follows SetImmuned's transition rules but fires no post event.
            bool wasValueBefore = card_.IsSuperImmuned;
            card_.IsSuperImmuned = bValue_;

            if (BNorm)
            {
                if (card_.IsMB("360 card_"))
                {
                        if ( ! wasValueBefore && bValue_ != false )
                        {
                            ((GameCard)card_).ShowSuperImmunedIndicator();
                        }
                        else if (wasValueBefore && bValue_ == false )
                        {
                            ((GameCard)card_).HideSuperImmunedIndicator();
                        }
                }
            }
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetSuperImmuned, card_, wasValueBefore.ToInt(), card_.IsSuperImmuned.ToInt(), bAffectMatchHistory: false);
                AddToHistory(byCard_, change, card_, bAffectMatchHistory_);
            }
        }

        /// <summary>
        /// Paralyzes the card and records the lost active gain. Either card being null stops the
        /// method before anything changes.
        /// </summary>
        public static void SetParalyzed(IGameCard byCard_, IGameCard card_, bool bAddToHistory)
        {
            if (RWUtils.IsNull(byCard_, "byCard_")) { return; }
            if (RWUtils.IsNull(card_, "card_")) { return; }

            // Read before Paralyze so the change can store it negated. For example, 4 points of
            // active gain are recorded as -4.
            int activeGain = card_.GetActiveAbilitiesPowerPointsGainOnMe();

            Card.Params beforeParams = null;
            if (bAddToHistory)
            {
                beforeParams = card_.GetCurrentParams();
            }
            card_.Paralyze();

            // The event fires before the after snapshot, so any changes made by reacting abilities
            // are part of the recorded after state.
            AbilityOnEvent.OnPostParalyzed(card_);

            Card.Params afterParams = null;
            if (bAddToHistory)
            {
                afterParams = card_.GetCurrentParams();
            }

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetParalyzed, card_, beforeParams, afterParams, -activeGain);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void SetPlayedTurn(IGameCard card_, int playedInTurn_)
        {
            if ( RWUtils.IsNull(card_, "1")) { return; }
            // Written directly, with no history entry.
            card_.PlayedInTurn = playedInTurn_;
        }

        /// <summary>
        /// Re-initiates the card from a copy of the params for toID_. bNoAbility_ removes the
        /// ability afterwards. Link id handling matches SetAbility.
        /// </summary>
        public static void Initiate(IGameCard byCard_, IGameCard card_, int toID_, bool bAddToHistory_, bool bNoAbility_ = false)
        {
            if ( RWUtils.IsNull(byCard_, "1") ){ return; }
            if ( RWUtils.IsNull(card_, "2") ){ return; }

            // Taken even when history is off, because the final event needs the ability id from
            // before re-initiation.
            Card.Params before = card_.GetCurrentParams();
            int beforeID = card_.ID;

            // A copy is used so that later edits to the card do not touch the shared params for
            // toID_.
            card_.InitiateParams(Card.Params.GetCopyByID(toID_));

            if (bNoAbility_)
            {
                card_.MyAbility = null;
            }

            Card.Params after = null;
            if (bAddToHistory_)
            {
                after = card_.GetCurrentParams();
            }

            //if id of the caster = card_, then means that the ability is affected by the card's personal ability, so the history link id must be rising in order not to affect the whole history UI display
            if (byCard_ != card_)
            {
                // A different caster raises the link id before recording, the same way SetAbility
                // does.
                card_.MatchHistoryLinkID++;
            }

            if (bAddToHistory_)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.Initiate, card_, before, after, beforeID, toID_);
                AddToHistory(byCard_, change, card_);
            }

            if (byCard_ == card_)
            {
                if ( bAddToHistory_)
                {
                    if (BNorm)
                    {
                        UpdateMatchHistory(RWUtils.Cast<GameCard>(card_, "520"));
                    }
                }

                //if it the card's personal history update to the history's id, then push the id for any next ability
                card_.MatchHistoryLinkID++;
            }

            // Passes the ability id from the before snapshot, so listeners see the ability the
            // card had before it was re-initiated.
            AbilityOnEvent.OnPostInitiate(card_, before.Get(x => x.abilityParams).Get(x => x.id));
        }

        public static void SetAffiliation(IGameCard byCard_, IGameCard card_, bool bAddToHistory, Card.Affiliation affiliation_)
        {
            Card.Params before = null;
            if (bAddToHistory)
            {
                before = card_.GetCurrentParams();
            }
            Card.Affiliation beforeAffiliation = card_.MyAffiliation;
            // The recorded new value is read back from card_.MyAffiliation rather than taken from
            // affiliation_.
            card_.SetAffiliation(affiliation_);

            Card.Params after = null;
            if (bAddToHistory)
            {
                after = card_.GetCurrentParams();
            }

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetAffiliation, card_, before, after, (int)beforeAffiliation, (int)card_.MyAffiliation);
                AddToHistory(byCard_, change, card_);
            }

            // The post-affiliation event fires whether or not history was recorded.
            AbilityOnEvent.OnPostAffiliationChange(card_);
        }

        public static void RefreshBattleFieldSection(IGameCard card_, GameCard.SetDropZoneParams params_ = null)
        {
            // A null argument is replaced with default params so GameCardFunctions always receives
            // an object.
            if (params_ == null)
            {
                params_ = new GameCard.SetDropZoneParams();
            }

            GameCardFunctions.RefreshBattleFieldSection(card_, params_);
        }

        /// <summary>
        /// Creates, initiates and globally registers the delegate object, then returns it.
        /// activationTimes_ defaults to AbilityRegisteredObject.AS_LONG_AS_ABILITY_IS_WORKING.
        /// </summary>
        public static GlobalAbilityRegisteredObject RegisterGlobalDelegateObject(IGameCard registeredBy_, IGameCard onCard, AbilityRegisteredDelegates.DelegateName delegateName_, AbilityRegisteredObject.Type type_, int activationTimes_ = AbilityRegisteredObject.AS_LONG_AS_ABILITY_IS_WORKING)
        {
            GlobalAbilityRegisteredObject release = new GlobalAbilityRegisteredObject();
            release.Initiate(registeredBy_, onCard, delegateName_, type_, activationTimes_);
            GlobalAbilityRegisteredObject.Add(release);
            return release;
        }

        //ASYNC
        public static void RedrawCards(IGameCard byCard_, Action onFinish_)
        {
            // Shows the redraw carousel with every card in byCard_'s player's hand and hands
            // onFinish_ to it. The method returns without waiting.
            RedrawCardsCarousel.Show(OwnerTools.GetHand(byCard_.Player).Cards, onFinish_);
        }

        public static void SetDescriptionAsBattlefieldOption(IGameCard card_, int optionNumber_)
        {
            // Stores the option number on the GameCard when the cast succeeds.
            RWUtils.Cast<GameCard>(card_, "1").Do( x => x.ModifiedByBattleFormaitonOption = optionNumber_);
        }

        /// <summary>
        /// Same steps as the global version but registers with RoundAbilityRegisteredObject and
        /// returns nothing.
        /// </summary>
        public static void RegisterRoundDelegateObject(IGameCard registeredBy_, IGameCard onCard, AbilityRegisteredDelegates.DelegateName delegateName_, AbilityRegisteredObject.Type type_, int activationTimes_ = AbilityRegisteredObject.AS_LONG_AS_ABILITY_IS_WORKING)
        {
            RoundAbilityRegisteredObject release = new RoundAbilityRegisteredObject();
            release.Initiate(registeredBy_, onCard, delegateName_, type_, activationTimes_);
            RoundAbilityRegisteredObject.Add(release);
        }

        /// <summary>
        /// Pre-death abilities always run with DeathReason.Killed. History is off by default and is
        /// written after destruction, from the zone read beforehand to NORRETO.NEUTRAL.
        /// </summary>
        public static void DestroyCard(IGameCard byCard_, IGameCard card_, bool bAddToHistory = false, bool bBurnBeforeGo_ = false)
        {
            AbilityOnPreDeath.Activate(card_, byCard_, DeathReason.Killed);
            // Read before DestroyMe so the entry holds the zone the card was in when it was
            // destroyed.
            int fromId = card_.CurrentDropZone == null ? NORRETO.NEUTRAL : card_.CurrentDropZone.ID;
            card_.DestroyMe( bBurnBeforeGo_);
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, card_, fromId, NORRETO.NEUTRAL, false);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void SetOwner(IGameCard byCard_, IGameCard card_, UserObject.Owner newOwener_, bool bAddToHistory = true)
        {
            UserObject.Owner before = card_.Player;
            card_.SetOwner(newOwener_);
            if (bAddToHistory)
            {
                // Owners are stored as ints. The constructor's false match-history flag is
                // replaced by AddToHistory's default of true.
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetOwner, card_, (int)before, (int)card_.Player, bAffectMatchHistory: false);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void SetInfluenceMethod(IGameCard byCard_, IGameCard card_, bool bAddToHistory, Ability.InfluenceMethod toInfluenceMethod_)
        {
            Ability.InfluenceMethod fromInfluenceMethod = card_.MyAbility.MyInfluenceMethod;
            // Changes the method on the card's current ability object, so another call to
            // SetAbility replaces it.
            card_.MyAbility.MyInfluenceMethod = toInfluenceMethod_;
            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetInfluenceMethod, card_, (int)fromInfluenceMethod, (int)toInfluenceMethod_, bAffectMatchHistory: false);
                AddToHistory(byCard_, change, card_);
            }
        }


        public static void SetExtraParamsObjectToCard(IGameCard card_, GameCard.ExtraParamsObject.Type type_, int byCard_, int value_)
        {
            // Each call appends a new entry, so repeated calls with the same type add duplicates
            // rather than replacing one.
            GameCard.ExtraParamsObject extraParamsObject = new GameCard.ExtraParamsObject()
            {
                type = type_,
                byCardUniqueID = byCard_,
                value = value_,
            };
            card_.ExtraParamsObjects.Add(extraParamsObject);
        }

        public static void SetExtraParamsToCard(IGameCard card_, GameCard.ExtraParamsType key_, int value_)
        {
            if (RWUtils.IsNull(card_, "1"))
            {
                return;
            }
            // Indexer assignment overwrites any earlier value stored under the same key.
            card_.ExtraParams[key_] = value_;
        }

        public static void SetPermanentExtraParamsToCard(IGameCard card_, GameCard.PermanentExtraParamsType key_, int value_)
        {
            if (RWUtils.IsNull(card_, "1"))
            {
                return;
            }
            // Same overwrite rule as ExtraParams. PlayCard and its variants use this to store
            // LastPlayCardFromAbilityType.
            card_.PermanentExtraParams[key_] = value_;
        }
        public static void SetUsedHero(UserObject.Owner player_)
        {
            OwnerTools.GetActiveHero(player_).SetUsed();
        }
        public static void SetMissedTurnsCount(UserObject.Owner player_, int count_)
        {
            OwnerTools.GetBoard(player_).PlayerMissedTurnsCount = count_;
        }
        public static void SendToMiddle(IGameCard card_, bool bToMiddle_, UserObject.Owner player_ = UserObject.Owner.None, bool bShowHideButton_ = false, Action onFinish_ = null)
        {
            // Wraps the single card in a list so both overloads share one path.
            List<IGameCard> list = new List<IGameCard>();
            list.Add(card_);
            SendToMiddle(list, bToMiddle_, player_, bShowHideButton_, onFinish_);
        }
        /// <summary>
        /// Moves cards into or out of the middle area and manages HideCardsButton around the move.
        /// The move itself is always forwarded at the end, whatever BNorm is.
        /// </summary>
        public static void SendToMiddle(List<IGameCard> cards_, bool bToMiddle_, UserObject.Owner player_ = UserObject.Owner.None, bool bShowHideButton_ = false, Action onFinish_ = null)
        {
            if (BNorm)
            {
                if (bToMiddle_)
                {
                    if (bShowHideButton_ && ! GManager.IsAITurn() )
                    {
                        // Appended to onFinish_, so the button logic runs after the caller's own
                        // callback. Adding to a null delegate simply yields this delegate.
                        onFinish_ += delegate
                        {
                            if (cards_.Count > 0)
                            {
                                // Only the first card is checked. When it is still in the middle
                                // grid, the target is Both for Owner.None and Opponent otherwise.
                                if ( cards_[0].GetBInMiddleGrid() )
                                {
                                    HideCardsButton.Target index = player_ == UserObject.Owner.None ? HideCardsButton.Target.Both : HideCardsButton.Target.Opponent;
                                    HideCardsButton.Show(index);
                                }
                            }
                        };
                    }
                }
                else
                {
                    // When leaving the middle with the button showing, the button is clicked only
                    // if no middle grid is still visible, and it is hidden in either case.
                    if (HideCardsButton.IsVisible)
                    {
                        if (!GameManager.GetIsThereAnyMiddleGridVisible())
                        {
                            HideCardsButton.ClickMe();
                        }
                        HideCardsButton.Hide();
                    }
                }
            }
            GameCardFunctions.SendToMiddle(cards_, bToMiddle_, player_, onFinish_ );
        }

        public static void SetFlippedCardAccordingToOwnership(IGameCard card_)
        {
            if (!card_.IsMB("1"))
            {
                return;
            }
            ((GameCard)card_).SetFlippedCardAccordingToOwnership();
        }
        public static void SetFlippedCardOppositeToOwnership(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "632"))
            {
                return;
            }
            // Uses the reverse of the ownership rule: the player's own card becomes
            // OpponentFacedown and any other card becomes PlayerFacedown.
            card_.SetState(card_.IsMine() ? GameCard.State.OpponentFacedown : GameCard.State.PlayerFacedown);
        }

        public static void ShowGrantedAbilityPresentorCard(Card.Params cardParams_, GrantedAbilityPresentorCard.EffectType effectType_ = GrantedAbilityPresentorCard.EffectType.None)
        {
            GrantedAbilityPresentorCard.Show(cardParams_, effectType_);
        }

        public static void SetBWorkInActivePassToo(IGameCard card_, bool bWork_)
        {
            // Null checks on the card and on its ability are done through RWUtils.Get and Do, each
            // with its own tag.
            RWUtils.Get(card_, "1", x => x.MyAbility).Do("2", x => x.BWorkInActivePassToo = bWork_);
        }

        public static void SetGrantedAbilityPresentorCardForEnlargedCard(IGameCard card_, int id_, bool bNoAbility_ = false)
        {
            if ( !card_.IsMB("1"))
            {
                return;
            }
            // A copy for id_ is stored on the GameCard. With bNoAbility_ its ability params are
            // replaced by a new default Ability.Params. No history is written.
            Card.Params param = Card.Params.GetCopyByID(id_);
            if ( bNoAbility_ )
            {
                param.abilityParams = new Ability.Params();
            }
            ((GameCard)card_).ParamsForGrantedAbilityPresentorCardForEnlargedCard = param;
        }

        public static void SetFlippedCard(IGameCard card_, bool bFlipped_)
        {
            if (RWUtils.IsNull(card_, "1")) {  return;  }
            if (!card_.IsMB("2"))
            {
                return;
            }
            GameCard mbc = (GameCard)card_;
            // true selects OpponentFacedown and false selects PlayerFacedown. false also sets the
            // card to be shown to both players in match history.
            mbc.SetState(bFlipped_ ? GameCard.State.OpponentFacedown : GameCard.State.PlayerFacedown);
            if ( ! bFlipped_)
            {
                mbc.BShowToBothPlayersInMatchHistory = true;
            }
        }

        public static void LockMatchHistory(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) {  return;  }
            // Once set, UpdateMatchHistory ignores this card. Nothing in this class clears the
            // lock.
            card_.BMatchHistoryIsLocked = true;
        }

        /// <summary>
        /// Creates or refreshes the card's match-history piece. Nothing happens for a null card, a
        /// locked card, or a card whose ability is a permanent passive.
        /// </summary>
        public static void UpdateMatchHistory(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) { return; }
            if ( card_.BMatchHistoryIsLocked) { return; }

            if ( card_.MyAbility != null && card_.MyAbility.IsPermanentPassive)
            {
                return;
            }

            MatchHistoryPiece piece = MatchHistoryPiece.GetPieceForCardIfExisting(card_);
            // Unity's object-to-bool conversion makes this false for a missing or destroyed piece,
            // and a new piece is created in that case.
            if ( piece)
            {
                piece.UpdateInfo();
            }
            else
            {
                MatchHistoryPiece.Create(card_);
            }
        }

        /// <summary>
        /// Rewrites params_.dropZoneID in place and reports through the out flag whether the final
        /// target still has no room. Callers read the rewritten id afterwards.
        /// </summary>
        public static void CorrectDestinationDropZoneForCardIfNeeded(IGameCard card_, GameCard.SetDropZoneParams params_, out bool bNoPlaceInDropZone_)
        {
            bNoPlaceInDropZone_ = false;
            // The fixed graveyard and BEAUTIFY_FIXED ids pass through unchanged and are never
            // flagged as full.
            if (params_.dropZoneID != DropZone.GRAVEYARD_FIXED && 
                params_.dropZoneID != DropZone.BEAUTIFY_FIXED)
            {
                if ( params_.dropZoneID == DropZone.FITTING)
                {
                    // FITTING becomes the id of the section GameCardFunctions picks for this card,
                    // read through Get with the tag.
                    params_.dropZoneID = GameCardFunctions.GetFittingBattleFieldSection(card_, true).Get("798", x => x.ID);
                }

                // An id with no drop zone leaves the flag false and the id unchanged.
                IDropZone to = DropZone.GetByID(params_.dropZoneID);
                if (to != null)
                {
                    if (to.IsBattleFieldSection())
                    {
                        // Battlefield sections use their own placement rule, and every other zone
                        // counts as having no room when it is full.
                        bNoPlaceInDropZone_ = ! BattleFieldSectionFunctions.GetCanBePlacedOn(to.GetAsBattleFieldSection());
                    }
                    else
                    {
                        bNoPlaceInDropZone_ = to.GetIsFull();
                    }
                    if (bNoPlaceInDropZone_)
                    {
                        Action whenNoOtherCardAffiliationChoicesCanWork = delegate
                        {
                            // A unit goes to its player's graveyard and any other card goes to
                            // DestroyedCardsZone. The flag stays true, so callers still take their
                            // no-place branch after this redirect.
                            int graveyardId = card_.IsUnit() ? OwnerTools.GetGraveyard(card_.Player).ID : DestroyedCardsZone.Instance.ID;
                            params_.dropZoneID = graveyardId;
                        };
                        // Another section is tried only when the card may go to any affiliation
                        // and the blocked target was a battlefield section. For example, a full
                        // section is replaced by the section found, and the flag is cleared.
                        if (GameCardFunctions.CanBePlacedOnAnyAffiliation(card_) &&
                            to.IsBattleFieldSection() )
                        {
                            IBattleFieldSection anyAffiliationFittingDropZone = GameCardFunctions.GetBattleFieldSectionToPlaceOn(card_);
                            if (anyAffiliationFittingDropZone != null)
                            {
                                bNoPlaceInDropZone_ = false;
                                //replace with another fitting affiliation
                                params_.dropZoneID = anyAffiliationFittingDropZone.ID;
                            }
                            else
                            {
                                // No section fits, so the graveyard or destroyed-zone fallback
                                // applies.
                                whenNoOtherCardAffiliationChoicesCanWork.Run();
                            }
                        }
                        else
                        {
                            whenNoOtherCardAffiliationChoicesCanWork.Run();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records a move from the card's current zone to its player's Agility battlefield section
        /// without moving the card. Nothing is recorded unless both cards, the current zone and
        /// that section are backed by behaviours.
        /// </summary>
        public static void AddPlayedSpellFromDeckToMatchHistory(IGameCard byCard_, IGameCard card_)
        {
            if (!byCard_.IsMB("1"))
            {
                return;
            }
            if (!card_.IsMB("2"))
            {
                return;
            }
            if (!card_.CurrentDropZone.IsMB("3"))
            {
                return;
            }
            IBattleFieldSection spellsAffiliation = card_.Player.GetBattleField().GetSection(Card.Affiliation.Agility);
            if ( ! spellsAffiliation.IsMB("4"))
            {
                return;
            }
            AddCardDropZoneChangeToMatchHistory((GameCard)byCard_, (GameCard)card_, (DropZone)card_.CurrentDropZone, (DropZone)spellsAffiliation);
        }
        public static void AddCardDropZoneChangeToMatchHistory(GameCard byCard_, GameCard card_, DropZone fromDropZone_, DropZone toDropZone_)
        {
            // A null zone is recorded as NORRETO.NEUTRAL on either side.
            int fromDropZoneID = fromDropZone_ == null ? NORRETO.NEUTRAL : fromDropZone_.ID;
            int toDropZoneID = toDropZone_ == null ? NORRETO.NEUTRAL : toDropZone_.ID;

            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, card_, fromDropZoneID, toDropZoneID, false);
            AddToHistory(byCard_, change, card_);
        }
        public static void AddCardToMatchHistory(GameCard byCard_, GameCard card_)
        {
            // A change that carries only the card links it to byCard_'s record with no values to
            // show.
            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.MatchHistoryInfluenceCardOnly, card_);
            AddToHistory(byCard_, change, card_);
        }

        /// <summary>
        /// Copies the name and the ability-history ticket text of Ability.ParamsCollection[cardID_]
        /// onto the card's current ability, and optionally makes it passive. An id missing from the
        /// collection stops the method before anything changes.
        /// </summary>
        public static void AddToAbilityDescriptionAsAbilityHistoryTicket(IGameCard byCard_, IGameCard card_, int cardID_, bool bSaveHistory_, bool bAsPassive_)
        {
            if ( RWUtils.IsKeyNotValid(Ability.ParamsCollection, cardID_, "845") ) { return;  }

            Card.Params before = null;
            if (bSaveHistory_)
            {
                before = card_.GetCurrentParams();
            }
            Ability.Params selected = Ability.ParamsCollection[cardID_];

            string card_name = selected.name;
            string card_description = selected.abilityHistoryTicket;

            card_.MyAbility.Name = card_name;
            card_.MyAbility.Description = card_description;
            if (bAsPassive_)
            {
                card_.MyAbility.MyInfluenceMethod = Ability.InfluenceMethod.Passive;
            }

            Card.Params after = null;
            if (bSaveHistory_)
            {
                after = card_.GetCurrentParams();
            }


            if (bSaveHistory_)
            {
                // Recorded under the SetGrantedAbilityPresentorCardForEnlargedCard action, with
                // only the before and after params.
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetGrantedAbilityPresentorCardForEnlargedCard, card_, before, after);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void RefreshVisualEffects(IGameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) { return; }
            // Refreshes with the same true argument that AddPowerPointsToCard passes.
            RWUtils.Cast<GameCard>(card_, "2").Do(x => x.RefreshMyVisualEffects(true) );
        }

        //-------------------------------VISUAL EFFECTS
        public static void AddVisualEffect(VisualEffectsManager.VisualEffectType visualEffectType_, IGameCard card_ = null, IGameCard targetCard_ = null, UserObject.Owner player = UserObject.Owner.None, BattleFieldSection targetSection = null)
        {
            // Does nothing when BNorm is false and logs the effect type.
            if (RWUtils.IsFalse(BNorm, "829 AddVisualEffect called inside a simulation! visualEffectType: " + visualEffectType_))
            {
                return;
            }

            // A valid card must be backed by a GameCard. Invalid or absent cards skip this check
            // and reach the casts as they are.
            if ( card_.IsValid() && !card_.IsMB("1 visualEffectType " + visualEffectType_))
            {
                return;
            }

            if (targetCard_.IsValid() && !targetCard_.IsMB("2 visualEffectType " + visualEffectType_))
            {
                return;
            }

            // The effect description comes from AddEffects, is logged and dropped when null, and
            // is passed to the manager's AddVisualEffect.
            VisualEffectsManager.VisualEffect effect = AddEffects.GetAddVisualEffectParams(visualEffectType_, (GameCard)card_, player, (GameCard)targetCard_, targetSection);
            if (effect == null)
            {
                RWDebug.LogError("GameActions.AddVisualEffect: effect is null! ");
                return;
            }

            VisualEffectsManager.Instance.Do("949", x => x.AddVisualEffect(effect));
        }
        /// <summary>
        /// Follows the same guards as AddVisualEffect but takes a target affiliation, gets params
        /// from ActivateEffects and hands them to EffectFunctions.ActivateVisualEffect.
        /// </summary>
        public static void ActivateVisualEffect(VisualEffectsManager.VisualEffectType visualEffectType_, IGameCard card_ = null, IGameCard targetCard_ = null, UserObject.Owner player = UserObject.Owner.None, Card.Affiliation targetAffiliation = Card.Affiliation.None)
        {
            if (RWUtils.IsFalse(BNorm, "829 ActivateVisualEffect called inside a simulation! visualEffectType: " + visualEffectType_))
            {
                return;
            }

            if ( card_.IsValid() && ! card_.IsMB("1 visualEffectType " + visualEffectType_))
            {
                return;
            }

            if (targetCard_.IsValid() && ! targetCard_.IsMB("2 visualEffectType " + visualEffectType_))
            {
                return;
            }

            VisualEffectsManager.VisualEffect effect = ActivateEffects.GetActivateVisualEffectParams(visualEffectType_, (GameCard)card_, player, (GameCard)targetCard_, targetAffiliation);

            if ( RWUtils.IsNull(effect , "GameActions.ActivateVisualEffect: effect is null! visualEffectType_ " + visualEffectType_ + " Forgot to add the effect's params in ActivateEffect.cs script?"))
            {
                return;
            }

            EffectFunctions.ActivateVisualEffect(effect);
        }
        /// <summary>
        /// Spawns a VFX that travels between two cards, or from a card toward a fixed point when
        /// toDeck is set. Both cards must be backed by behaviours and the VFX prefab must exist.
        /// </summary>
        public static void ActivateEffectFromTo(IGameCard fromCard_, IGameCard toCard_, VisualEffectsManager.VisualEffectType type_, UserObject.Owner owner_ = UserObject.Owner.None, bool toDeck = false)
        {
            if (!fromCard_.IsMB("01")) { return; }
            if (!toCard_.IsMB("02")) { return; }

            UnityEngine.GameObject effect = GameVFXStorageManager.GetVFX(type_);
            if (RWUtils.IsNull(effect, "03")) { return; }

            VisualEffectsManager.VisualEffect paramsToActivate = new VisualEffectsManager.VisualEffect();

            // Each point has one value for mobile and another for other platforms, chosen by
            // RWUtils.IsMobile.
            Vector3 deckCenterPosition = RWUtils.IsMobile ? new Vector3(7.5f, -3f, 40f) : new Vector3(5.72f, -2.6f, 40);
            Vector3 handCenterPosition = RWUtils.IsMobile ? new Vector3(7.5f, 3f, 40f) : new Vector3(5.72f, 2, 40);

            Vector3 deckBottomPosition = RWUtils.IsMobile ? new Vector3(-9.5f, -5f, 40f) : new Vector3(-6.6f, -5, 40);
            Vector3 handBottomPosition = RWUtils.IsMobile ? new Vector3(-9.5f, 5f, 40f) : new Vector3(-6.6f, 5, 40);

            if (!toDeck)
            {
                // Owner None spawns with Vector3.zero. Me uses deckCenterPosition and Opponent
                // uses handCenterPosition. Any other owner keeps the default-constructed effect.
                if (owner_ == UserObject.Owner.None)
                {
                    paramsToActivate = new VisualEffectsManager.VisualEffect(type_, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, fromCard_.GetUniqueID(), false, Vector3.zero, effect.transform.rotation, effect.transform.localScale, updateTo: true);
                }
                else if (owner_ == RWUtils.Me)
                {
                    paramsToActivate = new VisualEffectsManager.VisualEffect(type_, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, fromCard_.GetUniqueID(), true, deckCenterPosition, effect.transform.rotation, effect.transform.localScale, updateTo: true);
                }
                else if (owner_ == RWUtils.Opponent)
                {
                    paramsToActivate = new VisualEffectsManager.VisualEffect(type_, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, fromCard_.GetUniqueID(), true, handCenterPosition, effect.transform.rotation, effect.transform.localScale, updateTo: true);
                }
                // The spawned object's BurglarScript is sent to the target card's position.
                Vector3 destination = RWUtils.GetPosition(RWUtils.Cast<GameCard>(toCard_, "3"), "4");
                VisualEffectsManager.Spawn(paramsToActivate).GetComponentSafe<BurglarScript>("1").Do("2", x => x.SetDestination(destination));
            }
            else
            {
                paramsToActivate = new VisualEffectsManager.VisualEffect(type_, VisualEffectsManager.VisualEffectTimeOccurance.AfterClickSelection, 0, true, RWUtils.GetPosition(RWUtils.Cast<GameCard>(fromCard_, "3"), "4"), effect.transform.rotation, effect.transform.localScale, updateTo: true);
                Vector3 toPosition = Vector3.zero;
                // The destination is deckBottomPosition for Me, handBottomPosition for Opponent,
                // and Vector3.zero otherwise.
                if ( owner_ == RWUtils.Me)
                {
                    toPosition = deckBottomPosition;
                }
                if ( owner_ == RWUtils.Opponent)
                {
                    toPosition = handBottomPosition;
                }
                Vector3 diffNormalized = toPosition - RWUtils.GetPosition(RWUtils.Cast<GameCard>(fromCard_, "3"), "4");
                diffNormalized.Normalize();
                // Atan2(x, y) gives the angle from +y toward +x in degrees, and 90 is added. A
                // direction of (1, 0) gives 90, so 180 is passed, while (0, 1) gives 0, so 90 is
                // passed.
                float angle = Mathf.Atan2(diffNormalized.x, diffNormalized.y) * Mathf.Rad2Deg;
                VisualEffectsManager.Spawn(paramsToActivate).GetComponentSafe<BurglarScript>("1").Do("2", x => x.SetDestinationWithRotation(toPosition, angle + 90));
            }
        }


        /// <summary>
        /// Follows the same guards as AddVisualEffect and uses DestroyEffects params before passing
        /// them to EffectFunctions.DestroyVisualEffect.
        /// </summary>
        public static void DestroyVisualEffect(VisualEffectsManager.VisualEffectType visualEffectType_, IGameCard card_ = null, IGameCard targetCard_ = null, UserObject.Owner player = UserObject.Owner.None, BattleFieldSection targetSection = null)
        {
            if (RWUtils.IsFalse(BNorm, "908 DestroyVisualEffect called inside a simulation! visualEffectType: " + visualEffectType_))
            {
                return;
            }

            if (card_.IsValid() && !card_.IsMB("1 visualEffectType " + visualEffectType_))
            {
                return;
            }

            if (targetCard_.IsValid() && !targetCard_.IsMB("2 visualEffectType " + visualEffectType_))
            {
                return;
            }

            VisualEffectsManager.VisualEffect effect = DestroyEffects.GetDestroyVisualEffectParams(visualEffectType_, (GameCard)card_, player, (GameCard)targetCard_, targetSection);
            if (effect == null)
            {
                RWDebug.LogError("GameActions.DestroyVisualEffect: effect is null! ");
                return;
            }

            EffectFunctions.DestroyVisualEffect(effect);
        }
        public static void DestroyVisualEffectZone(Card.Affiliation affiliation_, UserObject.Owner player_)
        {
            EffectFunctions.DestroyVisualEffectZone(affiliation_, player_);
        }
        //--SOUNDS
        public static void PlaySoundImmediately(SoundsViaNetworkManager.SoundType soundType_)
        {
            SoundsViaNetworkManager.PlaySound(soundType_);
        }

        public static void FadeSoundIn(SoundsViaNetworkManager.SoundType soundType_, float speed_)
        {
            SoundsViaNetworkManager.FadeSoundIn(soundType_, speed_);
        }

        public static void FadeSoundOut(SoundsViaNetworkManager.SoundType soundType_, float speed_)
        {
            SoundsViaNetworkManager.FadeSoundOut(soundType_, speed_);
        }

        public static void HideCard(IGameCard card_)
        {
            if (!card_.IsMB("1"))
            {
                return;
            }
            GameCard mBCard = (GameCard)card_;
            // A card on the battlefield is set to None and any other card to OnDrag.
            // BIgnoreStateChanges is set only after that state is applied.
            mBCard.SetState(mBCard.InBattleField ? GameCard.State.None : GameCard.State.OnDrag);
            ((GameCard)card_).BIgnoreStateChanges = true;
        }
        public static void ShowCard(IGameCard card_)
        {
            if (!card_.IsMB("1"))
            {
                return;
            }
            GameCard mBCard = (GameCard)card_;
            // The flag is cleared before any SetState call, the reverse of HideCard's order.
            mBCard.BIgnoreStateChanges = false;
            // Battlefield cards return to BattleField with their collider enabled. Cards in hand
            // become facedown by ownership, with own cards PlayerFacedown, and all others become
            // Normal.
            if (mBCard.InBattleField)
            {
                mBCard.SetState(GameCard.State.BattleField);
                mBCard.SetColliderEnabled(true);
            }
            else if (mBCard.InHand)
            {
                mBCard.SetState(mBCard.IsMine() ? GameCard.State.PlayerFacedown : GameCard.State.OpponentFacedown);
            }
            else
            {
                mBCard.SetState(GameCard.State.Normal);
            }
        }

        public static void EnableDustEffect(IGameCard card_, bool enable_)
        {
            RWUtils.Cast<GameCard>(card_, "1").Do( x => x.BActivateDust = enable_);
        }

        public static void EnableCardDissapearEffect(IGameCard card_, bool enable_)
        {
            RWUtils.Cast<GameCard>(card_, "1").Do(x => x.BActivateCardDissapearEffect = enable_);
        }

        public static void AddTimeBeforeSetOnBattleFieldAnimation(IGameCard card_, float timeToAdd_)
        {
            // Adds to the existing delay, so repeated calls accumulate.
            RWUtils.Cast<GameCard>(card_, "1").Do(x => x.AdditionTimeBeforeAnimateCardOnBattlefield += timeToAdd_);
        }

        public static void ShakeBoard(float position_intensity_, float rotation_intensity_, float rotation_range_, float decay, float delay, float interval_between_pulses_ = 1f)
        {
            BoardShake.Shake(position_intensity_, rotation_intensity_, rotation_range_, decay, delay, interval_between_pulses_);
        }

        public static void AddPassiveInfluenceManipulationType(IGameCard byCard_, IGameCard card_, AbilityPassive.PassiveInfluenceManipulationType type_, bool bAddToHistory = true)
        {
            if (RWUtils.IsNull(card_, "867 null")) {  return;  }

            // A type already present is neither added again nor recorded, and history is written
            // only when the list actually grows.
            if (!card_.PassiveInfluenceManipulationTypes.Contains(type_))
            {
                card_.PassiveInfluenceManipulationTypes.Add(type_);
                if (bAddToHistory)
                {
                    AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.AddPassiveInfluenceManipulationType, card_);
                    AddToHistory(byCard_, change, card_);
                }
            }

        }

        //--TURN
        public static void EndTurn()
        {
            // While ability delegates are running, only a request flag is set and the network
            // end-turn call is not made here.
            if ( GameManager.Me.BAbilityDelegatesInProgress)
            {
                RWUtils.GManager.BShouldEndTurn = true;
            }
            else
            {
                RWNetworkManager.EndTurn();
            }
        }
        /// <summary>
        /// When the turn is blocked, only the optional callback runs. Otherwise the end-turn
        /// coroutine starts on MB when BNorm is true, or through RWUtils.RunSimCoroutine when it is
        /// false.
        /// </summary>
        public static void EndTurnImplement()
        {
            if (GManager.BPreventTurnFromEnding)
            {
                if (GManager.OnPreventedTurnFromEnding != null)
                {
                    GManager.OnPreventedTurnFromEnding();
                }
                return;
            }
            if (RWDebug.IsDebug)
            {
                RWDebug.Log("GameActions.EndTurn");
            }

            if ( BNorm)
            {
                MB.StartCoroutine(EndTurnCoroutine());
            }
            else
            {
                RWUtils.RunSimCoroutine(EndTurnCoroutine());
            }
        }

        private static IEnumerator EndTurnCoroutine()
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.Log("GameActions.EndTurnCoroutine");
            }

            // With BNorm the pre-turn-end hooks are awaited. Without it they are run through
            // RWUtils.RunSimCoroutine and not yielded on.
            if (BNorm)
            {
                yield return GManager.GlobalOnPreTurnEnd();
            }
            else
            {
                RWUtils.RunSimCoroutine(GManager.GlobalOnPreTurnEnd());
            }
            if (BNorm)
            {
                // Any effects still pending are run and interaction permissions refreshed before
                // the turn really ends.
                if (VisualEffectsManager.Instance != null)
                {
                    VisualEffectsManager.Instance.RunAllEffectsRemaining();
                }

                GameCard.RefreshInteractionPermissions();
            }

            // This branch follows OpponentAI.InSimulatingModeOrOtherThread rather than BNorm. In
            // that mode EndCurrentTurn runs through RWUtils.RunSimCoroutine, and otherwise the
            // coroutine waits for it on MB.
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                RWUtils.RunSimCoroutine(RWUtils.GManager.EndCurrentTurn());
            }
            else
            {
                yield return MB.StartCoroutine(RWUtils.GManager.EndCurrentTurn());
            }
        }

        //~End TURN
        //~VISUAL EFFECTS
    }
}
