/*
 * Applies game-state changes to cards, players and the board, and records each change in the
 * history of the card that caused it. Most mutating actions follow the same order: snapshot the
 * target's params, mutate it, snapshot again, then pass an AppliedAbility.ActiveChange holding
 * before and after values to AddToHistory. AddToHistory finds or creates the acting card's
 * AppliedAbility entry, stamps the change with turn, round and link ID, and links the entry to the
 * affected card. Drop-zone moves first go through CorrectDestinationDropZoneForCardIfNeeded, which
 * can redirect a card to a graveyard or destroyed-cards zone. Visual and UI work is skipped while
 * OpponentAI.InSimulatingMode is set, so AI simulations mutate state without touching
 * presentation. EndTurn runs the global turn-end step and, outside simulation, starts a coroutine
 * that finishes the turn.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Holds no instance state: every member except the constructor is static, so callers use the
    /// type directly.
    /// </summary>
    public class GameActions
    {
        public GameActions() { }

        /// <summary>
        /// Fetches the manager again on every access rather than caching it, so it follows whatever
        /// GetInterfaceInstance returns at call time.
        /// </summary>
        public static IGameManager GManager
        {
            get { return GameManager.GetInterfaceInstance(); }
        }

        /// <summary>
        /// Builds an empty history entry keyed by the card's unique ID and registers it through
        /// AddAbilityToHistory before returning it. The caller can then append changes to the same
        /// registered object.
        /// </summary>
        static AppliedAbility CreateNewHistoryForCard(IGameCard card_)
        {
            AppliedAbility abilityApplied = new AppliedAbility(GameCardFunctions.GetUniqueID(card_),
                                                             new List<AppliedAbility.ActiveChange>());

            AppliedAbility.AddAbilityToHistory(abilityApplied);
            return abilityApplied;
        }
        /// <summary>
        /// Passes no change and no affected card, so AddToHistory only makes sure byCard_ has a
        /// current, non-obsolete history entry.
        /// </summary>
        public static void AddToHistoryForAbilityActivation(IGameCard byCard_)
        {
            AddToHistory(byCard_);
        }
        /// <summary>
        /// Shared recorder for every action in this class. bAffectMatchHistory_ is copied onto the
        /// change, so callers such as SetAbility and SetImmuned can record a change while flagging
        /// it as not affecting match history.
        /// </summary>
        public static void AddToHistory(IGameCard byCard_, AppliedAbility.ActiveChange change = null, IGameCard affectedCard_ = null, bool bAffectMatchHistory_ = true)
        {

            // A card without an ability cannot own a history entry, so the action is logged and
            // nothing is recorded, not even the link to affectedCard_.
            if (byCard_.MyAbility == null)
            {
                RWDebug.LogError("byCard_.MyAbility is null! byCard_ info: " + GameCardFunctions.GetHistoryForDebuggingLog(byCard_, true));
                return;
            }

            // Reuses the card's existing entry so that repeated actions by one card accumulate in
            // one change list. A fresh entry is made only when none exists or the old one is
            // marked obsolete.
            AppliedAbility abilityApplied = AppliedAbility.GetAbilityAppliedBy(byCard_);
            if (abilityApplied == null || abilityApplied.IsObsolete)
            {
                abilityApplied = CreateNewHistoryForCard(byCard_);
            }
            if (change != null)
            {
                // The link ID comes from byCard_, not from the affected card, and is read at this
                // moment. This is why SetAbility and Initiate bump MatchHistoryLinkID before or
                // after calling here depending on who acts.
                change.bAffectMatchHistory = bAffectMatchHistory_;
                change.matchHistoryLinkID = byCard_.MatchHistoryLinkID;
                change.occuredInTurn = GameManager.GetInterfaceInstance().CurrentTurn;
                change.occuredInRound = GameManager.GetInterfaceInstance().CurrentRound;
                abilityApplied.ActiveChanges.Add(change);
            }

            // Runs even when change is null, so the entry is attached to the affected card whether
            // or not a concrete change was recorded.
            if (affectedCard_ != null)
                GameCardFunctions.AddActiveAbilityAppliedOnMe(affectedCard_, abilityApplied);
        }
        public static void PlayerPressedPass(UserObject.Owner player_)
        {
            // Marks the passing player's board as passed; no history is recorded for a pass.
            UserBoardFunctions.SetPlayerPassed(OwnerTools.GetBoard(player_));
        }
        /// <summary>
        /// Reads the player's points before adding and reads them back afterwards, so the change
        /// stores the actual before/after pair from OwnerTools rather than a value computed here.
        /// </summary>
        public static void AddPowerPointsToPlayer(IGameCard byCard_, UserObject.Owner toPlayer_, int powerPoints_, bool bAddToHistory)
        {
            int prevPoints = OwnerTools.GetPowerPoints(toPlayer_);

            OwnerTools.AddPowerPoints(toPlayer_, powerPoints_, true);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.AddPowerPointsToPlayer, toPlayer_, prevPoints, OwnerTools.GetPowerPoints(toPlayer_));
                AddToHistory(byCard_, change);
            }
        }
        /// <summary>
        /// Changes a card's power points and always records the change; this method has no flag to
        /// skip history. The value written to the card and the values kept in history come from two
        /// different getters.
        /// </summary>
        public static void AddPowerPointsToCard(IGameCard byCard_, IGameCard card_, int powerPointsToAdd_, bool bAnimate_ = false)
        {
            #region regL
            // A null card on either side logs through IsNull and aborts before any state is
            // touched.
            if (RWUtils.IsNull(byCard_, "73 byCard_")) return;
            if (RWUtils.IsNull(card_, "74 card_")) return;
            #endregion

            // Snapshot taken before SetPowerPoints so the history change can hold the card's
            // params from before the addition.
            Card.Params prevParams = null;
            prevParams = GameCardFunctions.GetCurrentParams(card_);

            int prevPowerPoints = GameCardFunctions.GetPowerPointsWithActiveGainOnly(card_);
            // History-only value based on the active-gain-only total. Clamped at zero: with 2
            // points and powerPointsToAdd_ of -5, 2 - 5 = -3 is clamped to 0.
            int newPowerPoints = Mathf.Clamp(GameCardFunctions.GetPowerPointsWithActiveGainOnly(card_) + powerPointsToAdd_, 0, int.MaxValue);
            // This full total is the one written to the card, with the same lower bound of 0. For
            // example, 10 points plus 3 gives 13, and 10 points plus -12 gives 0.
            int powerPoints = Mathf.Clamp(GameCardFunctions.GetPowerPoints(card_) + powerPointsToAdd_, 0, int.MaxValue);

            GameCardFunctions.SetPowerPoints(card_, powerPoints);

            // Fired after SetPowerPoints, so any handler reading the card sees the new total. It
            // receives the requested amount, not the clamped difference.
            AbilityOnEvent.OnPowerPointsAdded(byCard_, card_, powerPointsToAdd_);

            // Visual refresh happens only when both Ability.BNorm and bAnimate_ are set. It runs
            // in this order: the card's own effects, then a recalculation over the real game
            // instance, then the total display.
            if (Ability.BNorm)
            {
                if (bAnimate_)
                {
                    ((GameCard)card_).RefreshMyVisualEffects(true);
                    GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetRealGameInstance());
                    GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);
                }
            }
            // Second snapshot is taken after the event and the optional refresh, so it also holds
            // whatever those steps changed on the card.
            Card.Params newParams = null;
            newParams = GameCardFunctions.GetCurrentParams(card_);

            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.AddPowerPointsToCard, card_, prevParams, newParams, prevPowerPoints, newPowerPoints);
            AddToHistory(byCard_, change, card_);
        }
        /// <summary>
        /// The ID -1 maps to a null ability; any other ID builds a new Ability from the params
        /// registered under that ID.
        /// </summary>
        public static void SetAbility(IGameCard byCard_, IGameCard card_, int toAbilityID_, bool bAddToHistory, bool bAffectMatchHistory_ = true)
        {
            Ability newAbility = toAbilityID_ == -1 ? null : new Ability(Ability.Params.GetByID(toAbilityID_));
            SetAbility(byCard_, card_, newAbility, bAddToHistory, bAffectMatchHistory_);
        }

        /// <summary>
        /// Replaces a card's ability. Snapshots are taken only when bAddToHistory is set. The
        /// previous ability ID is -1 when the card had none.
        /// </summary>
        public static void SetAbility(IGameCard byCard_, IGameCard card_, Ability ability_, bool bAddToHistory, bool bAffectMatchHistory_ = true)
        {
            int prevAbilityID = -1;
            if (card_.MyAbility != null) prevAbilityID = card_.MyAbility.ID;

            Card.Params prevParams = null;
            if (bAddToHistory)
                prevParams = GameCardFunctions.GetCurrentParams(card_);

            // The current ability is always cleared first. When ability_ is null nothing is
            // assigned afterwards, so the card keeps whatever ClearCurrentAbility leaves in
            // MyAbility.
            GameCardFunctions.ClearCurrentAbility(card_);

            if (ability_ != null)
                card_.MyAbility = ability_;

            // The description shown on the card is refreshed only in a real game. It becomes empty
            // when the card ends up with no ability.
            if (!OpponentAI.InSimulatingMode)
            {
                string abilityDescription = card_.MyAbility == null ? string.Empty : card_.MyAbility.Description;
                ((GameCard)card_).SetDescription(abilityDescription);
            }

            Card.Params newParams = null;
            if (bAddToHistory)
                newParams = GameCardFunctions.GetCurrentParams(card_);

            // When another card makes the change, the target's link ID is bumped before recording.
            // The change is still stamped with byCard_'s own link ID, which this bump does not
            // touch.
            if (byCard_ != card_)
                card_.MatchHistoryLinkID++;

            if (bAddToHistory == true)
            {
                // The recorded new ID comes from ability_, so passing null records -1 whatever the
                // card holds afterwards.
                int newAbilityID = ability_ == null ? -1 : ability_.ID;
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetAbility, card_, prevParams, newParams, prevAbilityID, newAbilityID);
                AddToHistory(byCard_, change, card_, bAffectMatchHistory_);
            }

            // When a card changes itself, the change is stamped with its current link ID and its
            // match history piece is refreshed. Only then is the ID bumped, so later changes use
            // the next value.
            if (byCard_ == card_)
            {
                if ((bAddToHistory == true) && (OpponentAI.InSimulatingMode == false))
                    UpdateMatchHistory((GameCard)card_);
                card_.MatchHistoryLinkID++;
            }
        }
        public static void RecalculateCardsPowerPoints(IGameCard card_)
        {
            // Recalculates the whole board of the card's owner, not just this card.
            UserBoardFunctions.RecalculateCardsPowerPoints(OwnerTools.GetBoard(card_.Player));
        }
        /// <summary>
        /// Order matters here. OnPreDeath fires first, and the change is recorded while
        /// CurrentDropZone still names the origin. The move happens last.
        /// </summary>
        public static void SendToGraveyard(IGameCard byCard_, IGameCard card_, bool bAddToHistory, bool bDiedInBattle_ = true, bool bShowBeforeGo_ = false, bool bToBothPlayers_ = false)
        {
            AbilityOnEvent.OnPreDeath(card_, byCard_, false);

            if (bAddToHistory)
            {
                // A card with no current drop zone is recorded with -3 as its origin; Destroy,
                // SetDropZone and ReturnToHand use the same value.
                int prevDropZoneID = card_.CurrentDropZone == null ? -3 : card_.CurrentDropZone.ID;
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetDropZone, card_, prevDropZoneID, OwnerTools.GetGraveyard(card_.Player).ID);
                AddToHistory(byCard_, change, card_);
            }

            GameCardFunctions.SendToGraveyard(card_, bDiedInBattle_, bShowBeforeGo_, bToBothPlayers_);
        }
        public static void ForceExtraTurns(IGameCard byCard_, UserObject.Owner player_, int amount_, bool bAddToHistory)
        {
            // Overwrites the counter rather than adding to it. Two calls with 2 and then 1 leave 1
            // forced turn.
            OwnerTools.GetBoard(player_).ForcedTurnsCounter = amount_;

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.ForceExtraTurns, player_, amount_);
                AddToHistory(byCard_, change);
            }
        }

        public static void SetNextTurnsAsUnPassable(IGameCard byCard_, UserObject.Owner player_, int amount_, bool bAddToHistory)
        {
            // Overwrites the unpassable-turns counter in the same way as ForceExtraTurns.
            OwnerTools.GetBoard(player_).UnPassableTurnsCounter = amount_;

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetNextTurnsAsUnPassable, player_, amount_);
                AddToHistory(byCard_, change);
            }
        }

        public static void ForcePlaySpellCard(IGameCard byCard_, UserObject.Owner player_, bool bAddToHistory)
        {
            // Only ever sets the flag to true; this class has no path that resets it.
            OwnerTools.GetBoard(player_).BForcePlaySpellCard = true;

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.ForcePlaySpellCard, player_);
                AddToHistory(byCard_, change);
            }
        }
        public static void SetDontPlayTalkingSoundOnNextPlacingOnBattleField(GameCard card_, bool bValue_)
        {
            card_.BDontPlayTalkingSoundOnNextPlacingOnBattleField = bValue_;
        }

        /// <summary>
        /// Moves a card to a drop zone. The target can be rerouted when it has no room, and the
        /// card is then removed instead of moved.
        /// </summary>
        public static void SetDropZone(IGameCard byCard_, IGameCard card_, int dropzoneID_, bool bAddToHistory_, bool bSmooth_ = true, bool bForceHide_ = false, bool bAnimate_ = true, bool bUpdateDestinationGrid_ = true, bool bUpdateLastDropZoneGrid_ = true)
        {
            GameCard.SetDropZoneParams setDropZoneParams = new GameCard.SetDropZoneParams { dropZoneID = dropzoneID_, bSmoothDestinationGrid = bSmooth_, bForceHide = bForceHide_, bAnimate = bAnimate_, bUpdateDestinationGrid = bUpdateDestinationGrid_, bUpdateLastDropZoneGrid = bUpdateLastDropZoneGrid_ };

            bool bNoPlaceInDropZone = false;
            // Correction is skipped in tutorial mode. The requested ID, including -1, then reaches
            // GameCardFunctions.SetDropZone unchanged, and the no-place branch is never taken.
            if (!TutorialManager.InTutorialMode)
                CorrectDestinationDropZoneForCardIfNeeded(card_, setDropZoneParams, out bNoPlaceInDropZone);

            if (bAddToHistory_)
            {
                int prevDropZoneID = card_.CurrentDropZone == null ? -3 : card_.CurrentDropZone.ID;
                // Records the corrected destination, so a card redirected from a full zone is
                // logged as going to the graveyard or destroyed-cards zone.
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetDropZone, card_, prevDropZoneID, setDropZoneParams.dropZoneID);
                AddToHistory(byCard_, change, card_);
            }

            if (bNoPlaceInDropZone)
            {
                // In simulation, units go through the graveyard path and other cards are destroyed
                // directly. This mirrors the zone CorrectDestinationDropZoneForCardIfNeeded chose
                // for them.
                if (OpponentAI.InSimulatingMode)
                {
                    if (GameCardFunctions.GetIsUnit(card_))
                    {
                        GameCardFunctions.SendToGraveyard(card_, false, true, false);
                    }
                    else
                    {
                        GameCardFunctions.DestroyMe(card_, true);
                    }
                }
                else
                {
                    // In a real game the card is converted through GetAsMB and burned instead of
                    // moved.
                    card_ = RWUtils.GetAsMB(card_);
                    ((GameCard)card_).Burn();
                }
            }
            else
            {
                GameCardFunctions.SetDropZone(card_, setDropZoneParams);
            }
        }
        /// <summary>
        /// Moves the placing card's transform onto the destroyed card's position, then destroys the
        /// old card. No history is recorded.
        /// </summary>
        public static void DestroyCardAndReplaceWithOtherCardOnBattleField(IGameCard cardToPlace_, IGameCard cardToDestroy_)
        {
            #region regL
            if (RWUtils.IsNull(cardToPlace_, "268 cardToPlace_")) return;
            if (RWUtils.IsNull(cardToDestroy_, "269 cardToDestroy_")) return;

            // Both cards must also pass IsMB, because the positions are copied between concrete
            // GameCard transforms.
            if (!GameCardFunctions.IsMB(cardToPlace_, "270 cardToPlace_")) return;
            if (!GameCardFunctions.IsMB(cardToDestroy_, "271 cardToDestroy_")) return;
            #endregion

            GameCard cardToPlace = (GameCard)cardToPlace_;
            GameCard cardToDestroy = (GameCard)cardToDestroy_;

            cardToPlace.transform.position = cardToDestroy.transform.position;

            GameCardFunctions.DestroyMe(cardToDestroy_, false);
        }

        /// <summary>
        /// Returns true when the card actually went to its owner's hand, and false when it was
        /// burned or destroyed for lack of room.
        /// </summary>
        public static bool ReturnToHand(IGameCard byCard_, IGameCard card_, bool bAddToHistory)
        {
            GameCard.SetDropZoneParams setDropZoneParams = new GameCard.SetDropZoneParams { dropZoneID = OwnerTools.GetHand(card_.Player).ID };

            bool bNoPlaceInDropZone = false;
            // Unlike SetDropZone, this correction also runs in tutorial mode.
            CorrectDestinationDropZoneForCardIfNeeded(card_, setDropZoneParams, out bNoPlaceInDropZone);

            if (bAddToHistory)
            {
                int prevDropZoneID = card_.CurrentDropZone == null ? -3 : card_.CurrentDropZone.ID;

                // The new params are recorded as a copy of the card's DefaultParams instead of a
                // snapshot taken after the move.
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetDropZone, card_, GameCardFunctions.GetCurrentParams(card_), card_.DefaultParams.GetCopy(), prevDropZoneID, setDropZoneParams.dropZoneID);
                AddToHistory(byCard_, change, card_);
            }

            if (bNoPlaceInDropZone)
            {
                if (OpponentAI.InSimulatingMode)
                {
                    if (GameCardFunctions.GetIsUnit(card_))
                    {
                        GameCardFunctions.SendToGraveyard(card_, false, true, false);
                    }
                    else
                    {
                        GameCardFunctions.DestroyMe(card_, true);
                    }
                }
                else
                {
                    ((GameCard)card_).Burn();
                }

            }
            else
            {
                // Runs only when the hand had room; the card is not moved otherwise.
                GameCardFunctions.ReturnToHand(card_);
            }
            return !bNoPlaceInDropZone;
        }
        /// <summary>
        /// A section ID that resolves to nothing is logged and ignored. Otherwise the flag is set
        /// and never cleared here.
        /// </summary>
        public static void ActivateUnhallowedGroundOn(int sectionId_)
        {
            IBattleFieldSection section = BattleFieldSection.GetSectionByID(sectionId_);
            if (section == null)
            {
                RWDebug.LogError("PreventFromPlacingCardsOnABattleFieldSection section_ is null!");
                return;
            }
            section.BHaveUnhallowedGroundOnMe = true;
        }
        public static void SendToShowBeforeGo(GameCard card_)
        {
            ShowBeforeGoArea.Show(card_, true, false);
        }

        /// <summary>
        /// Snapshots are taken only when recording. Both rarities are stored as their integer enum
        /// values.
        /// </summary>
        public static void SetRarity(IGameCard byCard_, IGameCard card_, Card.Rarity to_rarity_, bool bAddToHistory)
        {
            Card.Rarity prev_rarity = card_.MyRarity;

            Card.Params prevParams = null;
            if (bAddToHistory)
                prevParams = GameCardFunctions.GetCurrentParams(card_);

            card_.MyRarity = to_rarity_;

            Card.Params newParams = null;
            if (bAddToHistory)
                newParams = GameCardFunctions.GetCurrentParams(card_);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetRarity, card_, prevParams, newParams, (int)prev_rarity, (int)to_rarity_);
                AddToHistory(byCard_, change, card_);
            }
        }
        /// <summary>
        /// Updates the immunity flag and shows or hides its indicator, but only when the state
        /// actually flips.
        /// </summary>
        public static void SetImmuned(IGameCard byCard_, IGameCard card_, bool bImmuned_, bool bAddToHistory, bool bAffectMatchHistory_ = true)
        {
            bool prevState = card_.IsImmuned;
            card_.IsImmuned = bImmuned_;

            // Indicators are touched only outside simulation and only for cards that pass IsMB.
            // Elsewhere only the flag changes.
            if (!OpponentAI.InSimulatingMode && GameCardFunctions.IsMB(card_, "360 card_"))
            {
                // The indicator is shown on false to true and hidden on true to false. Setting the
                // same value again shows or hides nothing.
                if (prevState == false && bImmuned_ != false)
                {
                    ((GameCard)card_).ShowImmunedIndicator();
                }
                else if (prevState == true && bImmuned_ == false)
                {
                    ((GameCard)card_).HideImmunedIndicator();
                }
            }

            if (bAddToHistory)
            {
                // Booleans are stored as integers through ToInt. The new value is read back from
                // the card.
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetImmuned, card_, prevState.ToInt(), card_.IsImmuned.ToInt());
                AddToHistory(byCard_, change, card_, bAffectMatchHistory_);
            }
        }
        public static void SetNotAffectedByBlizzardThunderstormOrFireball(IGameCard byCard_, IGameCard card_, bool bValue_, bool bAddToHistory)
        {
            // History stores the old and new flag as integers under the SetNotAffectedByWeather
            // action.
            bool prevState = card_.BNotAffectedByBlizzardThunderstormOrFireball;
            card_.BNotAffectedByBlizzardThunderstormOrFireball = bValue_;

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetNotAffectedByWeather, card_, prevState.ToInt(), bValue_.ToInt());
                AddToHistory(byCard_, change, card_);
            }
        }
        /// <summary>
        /// Paralyzes a card and records the active-ability power gain it had beforehand, negated.
        /// </summary>
        public static void SetParalyzed(IGameCard byCard_, IGameCard card_, bool bAddToHistory)
        {
            // Read before Paralyze so the value reflects the card before the change. A gain of 4
            // is recorded below as -4.
            int uniqueIDBefore = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(card_);

            Card.Params prevParams = null;
            if (bAddToHistory)
                prevParams = GameCardFunctions.GetCurrentParams(card_);

            GameCardFunctions.Paralyze(card_);
            // The post-paralyze event fires before the second snapshot, so the recorded new params
            // include anything its handlers changed.
            AbilityOnEvent.OnPostParalyzed(card_, byCard_);

            Card.Params newParams = null;
            if (bAddToHistory)
                newParams = GameCardFunctions.GetCurrentParams(card_);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetParalyzed, card_, prevParams, newParams, -uniqueIDBefore);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void SetPlayedTurn(IGameCard card_, int playedInTurn_)
        {
            card_.PlayedInTurn = playedInTurn_;
        }
        /// <summary>
        /// Reinitialises the card from a copy of the params registered under toID_, turning it into
        /// that card. The link-ID handling follows the same pattern as SetAbility.
        /// </summary>
        public static void Initiate(IGameCard byCard_, IGameCard card_, int toID_, bool bAddToHistory_, bool bNoAbility_ = false)
        {
            Card.Params prevParams = null;
            if (bAddToHistory_)
                prevParams = GameCardFunctions.GetCurrentParams(card_);

            int prevID = card_.ID;
            card_.InitiateParams(Card.Params.GetCopyByID(toID_, false), true, true, false);
            // Clearing the ability comes after InitiateParams, so bNoAbility_ removes the ability
            // the new params brought with them.
            if (bNoAbility_)
                card_.MyAbility = null;

            Card.Params newParams = null;
            if (bAddToHistory_)
                newParams = GameCardFunctions.GetCurrentParams(card_);

            // Another card acting bumps the target's link ID before recording; a card acting on
            // itself is bumped only after its match history piece is refreshed.
            if (byCard_ != card_)
                card_.MatchHistoryLinkID++;

            if (bAddToHistory_ == true)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.Initiate, card_, prevParams, newParams, prevID, toID_);
                AddToHistory(byCard_, change, card_);
            }

            if (byCard_ == card_)
            {
                if ((bAddToHistory_ == true) && (OpponentAI.InSimulatingMode == false))
                    UpdateMatchHistory((GameCard)card_);
                card_.MatchHistoryLinkID++;
            }
        }
        public static void SetAffiliation(IGameCard byCard_, IGameCard card_, bool bAddToHistory, Card.Affiliation affiliation_)
        {
            Card.Params prevParams = null;
            if (bAddToHistory)
                prevParams = GameCardFunctions.GetCurrentParams(card_);

            var prevAffiliation = card_.MyAffiliation;
            // The recorded new affiliation is read back from the card after SetAffiliation, not
            // taken from affiliation_.
            card_.SetAffiliation(affiliation_);

            Card.Params newParams = null;
            if (bAddToHistory)
                newParams = GameCardFunctions.GetCurrentParams(card_);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetAffiliation, card_, prevParams, newParams, (int)prevAffiliation, (int)card_.MyAffiliation);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void RefreshBattleFieldSection(IGameCard card_, GameCard.SetDropZoneParams params_ = null)
        {
            // A missing params object is replaced by a default SetDropZoneParams so the refresh
            // always receives one.
            if (params_ == null)
                params_ = new GameCard.SetDropZoneParams();

            GameCardFunctions.RefreshBattleFieldSection(card_, params_);
        }
        /// <summary>
        /// Wraps the arguments in one params object, initiates a global delegate object with them
        /// and adds it to the global list. The round variant below differs only in the class used.
        /// </summary>
        public static void RegisterGlobalDelegateObject(bool bPermanent, IGameCard registeredBy_, IGameCard onCard, Ability.RegisteredDelegateObject.DelegateName delegateName_, Ability.RegisteredDelegateObject.Type type_, int activationTimes_)
        {
            Ability.RegisteredDelegateObject.Params p = new Ability.RegisteredDelegateObject.Params(bPermanent, registeredBy_, onCard, delegateName_, type_, activationTimes_);

            Ability.GlobalRegisteredDelegateObject obj = new Ability.GlobalRegisteredDelegateObject();
            obj.Initiate(p);

            Ability.GlobalRegisteredDelegateObject.Add(obj);
        }
        public static void RegisterRoundDelegateObject(bool bPermanent, IGameCard registeredBy_, IGameCard onCard, Ability.RegisteredDelegateObject.DelegateName delegateName_, Ability.RegisteredDelegateObject.Type type_, int activationTimes_)
        {
            Ability.RegisteredDelegateObject.Params p = new Ability.RegisteredDelegateObject.Params(bPermanent, registeredBy_, onCard, delegateName_, type_, activationTimes_);

            Ability.RoundRegisteredDelegateObject obj = new Ability.RoundRegisteredDelegateObject();
            obj.Initiate(p);

            Ability.RoundRegisteredDelegateObject.Add(obj);
        }
        /// <summary>
        /// Unlike SendToGraveyard, the origin is captured before DestroyMe and the change is
        /// recorded afterwards. The destination is logged as -3.
        /// </summary>
        public static void Destroy(IGameCard byCard_, IGameCard card_, bool bAddToHistory, bool bBurnBeforeGo_ = false)
        {
            AbilityOnEvent.OnPreDeath(card_, byCard_, false);

            int prevDropZoneID = card_.CurrentDropZone == null ? -3 : card_.CurrentDropZone.ID;
            GameCardFunctions.DestroyMe(card_, bBurnBeforeGo_);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetDropZone, card_, prevDropZoneID, -3);
                AddToHistory(byCard_, change, card_);
            }
        }
        public static void SetOwner(IGameCard byCard_, IGameCard card_, UserObject.Owner newOwener_, bool bAddToHistory)
        {
            UserObject.Owner prevOwner = card_.Player;
            // The recorded new owner is read back from the card after SetOwner.
            GameCardFunctions.SetOwner(card_, newOwener_);

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetOwner, card_, (int)prevOwner, (int)card_.Player);
                AddToHistory(byCard_, change, card_);
            }
        }
        public static void SetInfluenceMethod(IGameCard byCard_, IGameCard card_, bool bAddToHistory, Ability.InfluenceMethod to_influence_method_)
        {
            // Reads MyAbility without a check, so the card must have an ability when this is
            // called.
            Ability.InfluenceMethod prev_influence_method = card_.MyAbility.MyInfluenceMethod;
            card_.MyAbility.MyInfluenceMethod = to_influence_method_;

            if (bAddToHistory)
            {
                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetInfluenceMethod, card_, (int)prev_influence_method, (int)to_influence_method_);
                AddToHistory(byCard_, change, card_);
            }
        }

        public static void SetExtraParamsToCard(IGameCard card_, GameCard.ExtraParamsType key_, int value_)
        {
            // Writes value_ under key_ through the card's ExtraParams indexer; no history is
            // recorded. The permanent variant below does the same on PermanentExtraParams.
            card_.ExtraParams[key_] = value_;
        }
        public static void SetPermanentExtraParamsToCard(IGameCard card_, GameCard.PermanentExtraParamsType key_, int value_)
        {
            card_.PermanentExtraParams[key_] = value_;
        }

        public static void SetUsedHero(UserObject.Owner player_)
        {
            // Marks the player's active hero as used, with no history.
            OwnerTools.GetActiveHero(player_).SetUsed();
        }
        public static void SetMissedTurnsCount(UserObject.Owner player_, int count_)
        {
            OwnerTools.GetBoard(player_).PlayerMissedTurnsCount = count_;
        }
        /// <summary>
        /// Wraps the single card in a one-element list so both overloads share the same path.
        /// </summary>
        public static void SendToMiddle(IGameCard card_, bool bToMiddle_, UserObject.Owner player_ = UserObject.Owner.None, bool bShowHideButton_ = false, Action onFinish_ = null)
        {
            List<IGameCard> cards = new List<IGameCard>();
            cards.Add(card_);
            SendToMiddle(cards, bToMiddle_, player_, bShowHideButton_, onFinish_);
        }
        /// <summary>
        /// Moves cards to or from the middle grid. Outside simulation it also manages
        /// HideCardsButton around the move.
        /// </summary>
        public static void SendToMiddle(List<IGameCard> cards_, bool bToMiddle_, UserObject.Owner player_ = UserObject.Owner.None, bool bShowHideButton_ = false, Action onFinish_ = null)
        {
            if (!OpponentAI.InSimulatingMode)
            {
                if (bToMiddle_)
                {
                    // The hide button is prepared only for sends to the middle, only when
                    // requested, and not on the AI's turn.
                    if (bShowHideButton_ && !GameManagerFunctions.GetIsAITurn(GManager))
                    {
                        // Adds to onFinish_ instead of replacing it, so the caller's callback
                        // still runs. If onFinish_ was null, the lambda becomes the whole
                        // callback.
                        onFinish_ += () =>
                            {
                                if (cards_.Count > 0)
                                {
                                    // Checks only the first card. The button appears only if that
                                    // card really reached the middle grid by the time the move
                                    // finishes.
                                    if (GameCardFunctions.GetInMiddleGrid(cards_[0]))
                                    {
                                        // With player_ left as None the target is ForOpponan; any
                                        // explicit owner gives ForMyself.
                                        HideCardsButton.Target target = player_ == UserObject.Owner.None ? HideCardsButton.Target.ForOpponan : HideCardsButton.Target.ForMyself;
                                        HideCardsButton.Show(target);
                                    }
                                }
                            };
                    }
                }
                else
                {
                    // When cards leave the middle, a visible button is clicked first if no middle
                    // grid is still shown, then hidden either way.
                    if (HideCardsButton.IsVisible)
                    {
                        if (!GameManager.GetIsThereAnyMiddleGridVisible())
                            HideCardsButton.ClickMe();

                        HideCardsButton.Hide();
                    }
                }
            }

            // Always called, in simulation too, with the possibly extended callback.
            GameCardFunctions.SendToMiddle(cards_, bToMiddle_, player_, onFinish_, false);
        }

        public static void SetFlippedCardAccordingToOwnership(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "626")) return;

            // Own cards are shown face up and others flipped. The opposite variant below swaps the
            // two states.
            card_.SetState(UserObjectFunctions.GetIsMine(card_) ? GameCard.State.Normal : GameCard.State.FlippedNormal);
        }
        public static void SetFlippedCardOppositeToOwnership(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "632")) return;

            card_.SetState(UserObjectFunctions.GetIsMine(card_) ? GameCard.State.FlippedNormal : GameCard.State.Normal);
        }

        public static void ShowGrantedAbilityPresentorCard(Card.Params cardParams_, GrantedAbilityPresentorCard.EffectType effectType_ = GrantedAbilityPresentorCard.EffectType.None)
        {
            GrantedAbilityPresentorCard.Show(cardParams_, effectType_);
        }
        public static void SetBWorkInActivePassToo(IGameCard card_, bool bWork_)
        {
            // Reads MyAbility without a check, so the card must have an ability.
            card_.MyAbility.BWorkInActivePassToo = bWork_;
        }
        public static void SetGrantedAbilityPresentorCardForEnlargedCard(GameCard card_, int id_, bool bNoAbility_ = false)
        {
            // A fresh copy is taken so editing it does not change the params stored under id_.
            Card.Params p = Card.Params.GetCopyByID(id_, false);
            // With bNoAbility_ set, the copy's ability params are replaced by a
            // default-constructed Ability.Params.
            if (bNoAbility_)
                p.abilityParams = new Ability.Params();
            card_.ParamsForGrantedAbilityPresentorCardForEnlargedCard = p;
        }

        public static void SetFlippedCard(GameCard card_, bool bFlipped_)
        {
            // Unflipping also marks the card as shown to both players in match history. Flipping
            // back does not reset that flag.
            card_.SetState(bFlipped_ ? GameCard.State.FlippedNormal : GameCard.State.Normal);

            if (!bFlipped_)
                card_.BShowToBothPlayersInMatchHistory = true;
        }
        /// <summary>
        /// Keeps one match history piece per card: it updates the existing piece, or creates one
        /// when none exists.
        /// </summary>
        public static void UpdateMatchHistory(GameCard card_)
        {
            #region regL
            if (RWUtils.IsNull(card_, "655 card_")) return;
            #endregion

            // Cards whose ability is a permanent passive never get a match history piece.
            if (card_.MyAbility != null)
                if (card_.MyAbility.IsPermanentPassive)
                    return;

            MatchHistoryPiece piece = MatchHistoryPiece.GetPieceForCardIfExisting(card_);

            // The piece is tested through its implicit bool conversion. When it passes, the
            // existing piece is updated in place and no second one is created.
            if (piece)
            {
                piece.UpdateInfo();
                return;
            }
            MatchHistoryPiece.Create(card_);
        }

        /// <summary>
        /// Resolves the requested destination in params_ and reports through bNoPlaceInDropZone_
        /// whether the card cannot go there. In that case the ID is rewritten to a fallback zone.
        /// </summary>
        public static void CorrectDestinationDropZoneForCardIfNeeded(IGameCard card_, GameCard.SetDropZoneParams params_, out bool bNoPlaceInDropZone_)
        {
            bNoPlaceInDropZone_ = false;

            // IDs -3 and -2 are returned untouched with the flag false.
            if (params_.dropZoneID == -3 || params_.dropZoneID == -2) return;
            // -1 is replaced by the ID of the battlefield section GetFittingBattlefieldSection
            // picks for this card.
            if (params_.dropZoneID == -1)
                params_.dropZoneID = GameCardFunctions.GetFittingBattleFieldSection(card_, true).ID;

            var dropZone = DropZone.GetByID(params_.dropZoneID);
            // An ID that resolves to no drop zone leaves the flag false and the ID as it is.
            if (dropZone != null)
            {
                if (dropZone is IBattleFieldSection)
                {
                    // Battlefield sections are judged by GetCanBePlacedOn; every other zone is
                    // judged by GetIsFull.
                    bNoPlaceInDropZone_ = !BattleFieldSectionFunctions.GetCanBePlacedOn((IBattleFieldSection)dropZone);
                }
                else
                {
                    bNoPlaceInDropZone_ = DropZoneFunctions.GetIsFull(dropZone);
                }
                if (bNoPlaceInDropZone_)
                {
                    // Non-units go to DestroyedCardsZone and units to their owner's graveyard. For
                    // example, a unit sent to a full hand ends with the graveyard's ID and the
                    // flag set, and the caller then burns or removes it.
                    int dropZoneID = !GameCardFunctions.GetIsUnit(card_) ? DestroyedCardsZone.Instance.ID : OwnerTools.GetGraveyard(card_.Player).ID;
                    params_.dropZoneID = dropZoneID;
                }
            }
        }
        public static void AddPlayedSpellFromDeckToMatchHistory(GameCard byCard_, GameCard card_)
        {
            // Logs a spell played from the deck as a move from its current zone to its owner's
            // Agility battlefield section.
            AddCardDropZoneChangeToMatchHistory(byCard_, card_, (DropZone)card_.CurrentDropZone, (DropZone)UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(card_.Player), Card.Affiliation.Agility));
        }

        public static void AddCardDropZoneChangeToMatchHistory(GameCard byCard_, GameCard card_, DropZone fromDropZone_, DropZone toDropZone_)
        {
            // Either zone may be null; a null zone is recorded as -3.
            int prevDropZoneID = fromDropZone_ == null ? -3 : fromDropZone_.ID;
            int dropZoneID = toDropZone_ == null ? -3 : toDropZone_.ID;

            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetDropZone, card_, prevDropZoneID, dropZoneID);
            AddToHistory(byCard_, change, card_);
        }
        public static void AddCardToMatchHistory(GameCard byCard_, GameCard card_)
        {
            // A change carrying only the card, used to get the card into match history without any
            // value change.
            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.MatchHistoryInfluenceCardOnly, card_);

            AddToHistory(byCard_, change, card_);
        }
        /// <summary>
        /// Copies another ability's name and history ticket onto this card's ability. cardID_ must
        /// be a key in Ability.ParamsCollection.
        /// </summary>
        public static void AddToAbilityDescriptionAsAbilityHistoryTicket(IGameCard byCard_, IGameCard card_, int cardID_, bool bSaveHistory_, bool bAsPassive_)
        {
            if (Ability.ParamsCollection.ContainsKey(cardID_))
            {
                Card.Params prevParams = null;
                if (bSaveHistory_)
                    prevParams = GameCardFunctions.GetCurrentParams(card_);

                Ability.Params origAbilityParams = Ability.ParamsCollection[cardID_];
                string origAbilityName = origAbilityParams.name;
                string origAbilityHistoryTicket = origAbilityParams.abilityHistoryTicket;

                // Overwrites the card's ability name and description directly, so MyAbility must
                // not be null.
                card_.MyAbility.Name = origAbilityName;
                card_.MyAbility.Description = origAbilityHistoryTicket;
                // With bAsPassive_ the influence method is also switched to Passive. This happens
                // before the second snapshot, so the switch shows in the recorded new params.
                if (bAsPassive_)
                {
                    card_.MyAbility.MyInfluenceMethod = Ability.InfluenceMethod.Passive;
                }

                Card.Params newParams = null;
                if (bSaveHistory_)
                    newParams = GameCardFunctions.GetCurrentParams(card_);

                if (bSaveHistory_)
                {
                    AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Ability.Actions.SetGrantedAbilityPresentorCardForEnlargedCard, card_, prevParams, newParams);
                    AddToHistory(byCard_, change, card_);
                }

            }
            else
            {
                // An unknown cardID_ only logs an error, and the card is left unchanged.
                RWDebug.LogError("SetDescriptionAsAbilityHistoryTicket !Ability.ParamsCollection.ContainsKey(card_id_)");
            }

        }
        public static void AddVisualEffect(VisualEffectsManager.VisualEffectType visualEffectType_, GameCard card_ = null, GameCard targetCard_ = null, UserObject.Owner player = UserObject.Owner.None, BattleFieldSection targetSection = null)
        {
            // The factory builds the effect from the type and targets. A null result means no
            // effect is set up for that combination; it is logged and dropped.
            VisualEffectsManager.VisualEffect effect = AddEffects.GetAddVisualEffectParams(visualEffectType_, card_, player, targetCard_, targetSection);

            if (effect == null)
            {
                RWDebug.LogError("GameActions.AddVisualEffect: effect is null! ");
                return;
            }
            // Added effects go through the manager instance, while activate and destroy below go
            // through EffectFunctions.
            VisualEffectsManager.Instance.AddVisualEffect(effect);
        }
        public static void ActivateVisualEffect(VisualEffectsManager.VisualEffectType visualEffectType_, GameCard card_ = null, GameCard targetCard_ = null, UserObject.Owner player = UserObject.Owner.None, Card.Affiliation targetAffiliation = Card.Affiliation.None)
        {
            // The activate variant targets an affiliation instead of a battlefield section, and
            // drops null effects the same way.
            VisualEffectsManager.VisualEffect effect = ActivateEffects.GetActivateVisualEffectParams(visualEffectType_, card_, player, targetCard_, targetAffiliation);

            if (effect == null)
            {
                RWDebug.LogError("GameActions.ActivateVisualEffect: effect is null! ");
                return;
            }
            EffectFunctions.ActivateVisualEffect(effect);
        }

        public static void DestroyVisualEffect(VisualEffectsManager.VisualEffectType visualEffectType_, GameCard card_ = null, GameCard targetCard_ = null, UserObject.Owner player = UserObject.Owner.None, BattleFieldSection targetSection = null)
        {
            // A null effect from the destroy factory is logged and nothing is destroyed.
            VisualEffectsManager.VisualEffect effect = DestroyEffects.GetDestroyVisualEffectParams(visualEffectType_, card_, player, targetCard_, targetSection);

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

        /// <summary>
        /// Picks the hidden state that matches the card's location, then sets BIgnoreStateChanges.
        /// ShowCard clears that flag before it sets its own state.
        /// </summary>
        public static void HideCard(GameCard card_)
        {
            card_.SetState(card_.InBattleField ? GameCard.State.HiddenOnBattlefield : GameCard.State.Hidden);
            card_.BIgnoreStateChanges = true;
        }
        public static void ShowCard(GameCard card_)
        {
            if (RWUtils.IsValid(card_, "796 card_ null"))
            {
                // The flag is cleared first. The state then depends on location: battlefield
                // state, owner-dependent face in hand, otherwise Normal.
                card_.BIgnoreStateChanges = false;
                if (card_.InBattleField)
                {
                    card_.SetState(GameCard.State.BattleField);
                }
                else if (card_.InHand)
                {
                    card_.SetState(UserObjectFunctions.GetIsMine(card_) ? GameCard.State.Normal : GameCard.State.FlippedNormal);
                }
                else
                {
                    card_.SetState(GameCard.State.Normal);
                }
            }
        }
        public static void EnableDustEffect(GameCard card_, bool enable_)
        {
            // Each of these setters changes its card field only when IsValid passes, and does
            // nothing otherwise.
            if (RWUtils.IsValid(card_, "805 card_ null"))
                card_.BActivateDust = enable_;
        }
        public static void EnableDroppedOnBattleFieldSound(GameCard card_, bool enable_)
        {
            if (RWUtils.IsValid(card_, "813 card_ null"))
                card_.BActivateDroppedOnBattleFieldSound = enable_;
        }
        public static void EnableCardDissapearEffect(GameCard card_, bool enable_)
        {
            if (RWUtils.IsValid(card_, "821 card_ null"))
                card_.BActivateCardDissapearEffect = enable_;
        }
        public static void AddTimeBeforeSetOnBattleFieldAnimation(GameCard card_, float timeToAdd_)
        {
            if (RWUtils.IsValid(card_, "829 card_ null"))
                card_.AdditionTimeBeforeAnimateCardOnBattlefield = timeToAdd_;
        }
        public static void ShakeBoard(float position_intensity_, float rotation_intensity_, float rotation_range_, float decay, float delay, float interval_between_pulses_)
        {
            BoardShake.Shake(position_intensity_, rotation_intensity_, rotation_range_, decay, delay, interval_between_pulses_);
        }

        public static void AddPassiveInfluenceManipulationType(IGameCard card_, AbilityPassive.PassiveInfluenceManipulationType type_)
        {
            if (RWUtils.IsValid(card_, "867 null"))
            {
                // Adds each manipulation type once; repeated calls with the same type change
                // nothing.
                if (!card_.PassiveInfluenceManipulationTypes.Contains(type_))
                    card_.PassiveInfluenceManipulationTypes.Add(type_);
            }
        }
        /// <summary>
        /// Ends the current turn unless BPreventTurnFromEnding is set. In that case the optional
        /// OnPreventedTurnFromEnding callback runs and the turn stays open.
        /// </summary>
        public static void EndTurn()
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
                RWDebug.Log("GameActions.EndTurn");

            // The global turn-end step runs in simulation too. Only the coroutine below is limited
            // to the real game.
            GameManagerFunctions.GlobalOnTurnEnd(GManager);

            if (!OpponentAI.InSimulatingMode)
            {
                GameManager.GetMBForRealGameCoroutines().StartCoroutine(EndTurnCoroutine());
            }
        }
        /// <summary>
        /// Runs on the real game's coroutine host. It flushes pending visual effects, refreshes
        /// interaction permissions, then waits for EndCurrentTurn to complete.
        /// </summary>
        static IEnumerator EndTurnCoroutine()
        {
            if (RWDebug.IsDebug)
                RWDebug.Log("GameActions.EndTurnCoroutine");

            if (!OpponentAI.InSimulatingMode)
            {
                // Both sides are cast to UnityEngine.Object so the comparison uses Unity's
                // equality, which also treats a destroyed manager as null.
                if ((UnityEngine.Object)VisualEffectsManager.Instance != (UnityEngine.Object)null)
                {
                    VisualEffectsManager.Instance.RunAllEffectsRemaining();
                }
                GameCard.RefreshInteractionPermissions();

                yield return GameManager.GetMBForRealGameCoroutines().StartCoroutine(GameManagerFunctions.EndCurrentTurn(GameManager.GetInterfaceInstance()));
            }
        }
    }
}
