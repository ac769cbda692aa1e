/*
 * Extension methods that carry an IGameCard through play: placement checks, playing and choosing
 * (sent over the network or run locally), moves between drop zones, resets, ability reversal, and
 * snapshots taken and restored through GameCardImage. Most methods change the card's data first.
 * Only when BNorm is true and the card passes IsMB do they cast it to GameCard to update the view.
 * In the simulating-or-other-thread mode the view work is skipped or replaced by a direct
 * implementation. Shared state lives in GameManager, the global and round registered-object lists,
 * AppliedAbility records and drop zones, and GetImage and ApplyImage must cover the same fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ZalteNia
{
    public static partial class GameCardFunctions
    {
        /// <summary>
        /// True when OpponentAI.InSimulatingModeOrOtherThread is false. The getter reads the flag
        /// on every access, so each check only gates the code under it at that moment.
        /// </summary>
        public static bool                  BNorm { get { return OpponentAI.InSimulatingModeOrOtherThread == false; } }
        /// <summary>
        /// Not cached: every access calls GameManager.GetInterfaceInstance, so it follows whichever
        /// instance that returns at call time.
        /// </summary>
        public static IGameManager          GManager { get { return GameManager.GetInterfaceInstance(); } }
        /// <summary>
        /// The IsSummoned data flag is set in every mode. SetSummonedView runs only outside the
        /// simulating-or-other-thread mode, and only for a card that passes IsMB, because the cast
        /// to GameCard depends on it.
        /// </summary>
        public static void SetSummoned(this IGameCard this_, bool bSummoned_)
        {
            if (RWUtils.IsNull(this_, "1")) return;

            this_.IsSummoned = bSummoned_;
            if (OpponentAI.InSimulatingModeOrOtherThread == false)
            if (this_.IsMB("20 this_"))
                ((GameCard) this_).SetSummonedView(bSummoned_);
        }
        /// <summary>
        /// In the simulating-or-other-thread mode there is no burn animation, so the card is moved
        /// at once. Units go to the graveyard with DeathReason.Killed, and any other card (spell or
        /// hero) is destroyed. Otherwise only BurnView runs on the GameCard and this method moves
        /// nothing. A card failing IsMB is left as it is.
        /// </summary>
        public static void Burn(this IGameCard this_)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                if (this_.IsUnit())
                    GameActions.SendToGraveyard(this_, this_, false, DeathReason.Killed, true, false);
                else
                    GameActions.DestroyCard(this_, this_, false, true);
            }
            else
            {
                if (this_.IsMB("1"))
                    ((GameCard) this_).BurnView();
            }
        }
        /// <summary>
        /// Board flags are checked before placement. With BForcePlaySpellCard only spells pass, and
        /// with BCantPlaySpells spells fail, so if both are set nothing passes. A card in hand must
        /// also have somewhere to go (see GetCanBePlacedOnTheBattleField, where spells and heroes
        /// always do). A hero fails once the active hero's BUsedAbility is set. A card not in hand
        /// skips the placement test.
        /// </summary>
        public static bool GetCanBePlayed(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (this_.Player.GetBoard().BForcePlaySpellCard)
            {
                if (!this_.IsSpell()) return false;
            }
            if (this_.Player.GetBoard().BCantPlaySpells)
            {
                if (this_.IsSpell()) return false;
            }
            if (this_.InHand())
                if (!this_.GetCanBePlacedOnTheBattleField(true)) return false;
            if (this_.IsHero())
                if (this_.Player.GetActiveHero().BUsedAbility) return false;
            return true;
        }
        /// <summary>
        /// Restores a card from a GameCardImage built by GetImage, field by field. The image's
        /// collections go through the matching GetCopy variant before assignment. Applied abilities
        /// are rebuilt from stored unique-ID lists, and drop zones are rebuilt from stored IDs.
        /// View-only GameCard fields are written only when BNorm holds, after GetOrCreateMB.
        /// </summary>
        public static void ApplyImage(this IGameCard this_, GameCardImage image_)
        {
            // The image is checked before the card, so a null image leaves even a valid card
            // untouched.
            if (RWUtils.IsNull(image_, "0")) return;
            if (RWUtils.IsNull(this_, "1")) return;

            // RWEquals compares cards only by unique ID. From this line on, the card counts as
            // equal to the card the image was taken from.
            this_.SetUniqueID(image_.UniqueID);
            this_.Player = image_.Player;
            this_.DefaultParams = image_.DefaultParams;
            // The image's current params go through GetCopy before InitiateParams. The flags here
            // are false, false, true, while CreateClone passes false, false, false.
            this_.InitiateParams(image_.CurrentParams.Get("2", x => x.GetCopy()), false, false, true);
            this_.IsAvailableOptionCard = image_.IsAvailableOptionCard;
            this_.MatchHistoryLinkID = image_.MatchHistoryLinkID;
            this_.BattleFormationOptionNumber = image_.BattleFormationOptionNumber;
            this_.IsSummoned = image_.IsSummoned;
            this_.BAboutToChangeDropZone = image_.BAboutToChangeDropZone;
            //------------------------
            this_.BPlayAbilityAutomatically = image_.BPlayAbilityAutomatically;
            this_.LastPowerPointsValue = image_.LastPowerPointsValue;
            this_.BInsideCarousel = image_.BInsideCarousel;
            this_.BPreventInteraction = image_.BPreventInteraction;
            this_.BExcludeFromBeenAutoClicked = image_.BExcludeFromBeenAutoclicked;
            this_.ExtraParams = image_.ExtraParams.GetCopy();
            this_.PermanentExtraParams = image_.PermanentExtraParams.GetCopy();
            this_.TurnExtraParams = image_.TurnExtraParams.GetCopy();
            this_.TurnExtraParamsList = image_.TurnExtraParamsList.GetCopyWithLists();
            this_.ExtraParamsObjects = image_.ExtraParamsObjects.GetCopyWithClones();
            this_.PermanentExtraParamsObjects = image_.PermanentExtraParamsObjects.GetCopyWithClones();
            this_.IsImmuned = image_.IsImmuned;
            this_.IsSuperImmuned = image_.IsSuperImmuned;
            this_.DiedInRound = image_.DiedInRound;
            this_.PlayedInTurn = image_.PlayedInTurn;
            // The image holds only unique IDs, written by GetUnqiueIDs in GetImage. Both ability
            // lists are rebuilt from those IDs when the image is applied.
            this_.ActiveAbilitiesAppliedOnMe = image_.ActiveAbilitiesAppliedOnMeUniqueIDs.GetAppliedAbilitiesFromUnqiueIDs();
            this_.PassiveAbilitiesCurrentlyInfluencingMe = image_.PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs.GetAppliedAbilitiesFromUnqiueIDs();
            // A stored ID of -1 or below restores null; any other ID is resolved through GetByID.
            // For a null zone GetImage writes DropZone.BIsInDeck.ID, and that value goes through
            // this same test.
            this_.CurrentDropZone = image_.CurrentDropZoneID <= -1 ? null : image_.CurrentDropZoneID.GetByID();
            this_.PreviousDropZone = image_.LastDropZoneID <= -1 ? null : image_.LastDropZoneID.GetByID();
            this_.CreatedByCardUniqueID = image_.CreatedByCardUniqueID;
            // GetImage stores a copy of the ability. The card gets its own copy of that stored
            // copy, so applying one image to two cards does not make them share it.
            this_.MyAbility = image_.MyAbiltity == null ? null : image_.MyAbiltity.GetCopy();
            this_.PassiveInfluenceManipulationTypes = image_.PassiveInfluenceManipulationTypes.GetCopy();
            // Not read from the image: every card an image is applied to is marked as part of the
            // game.
            this_.IsPartOfGame = true;
            this_.BDrawnFromDeck = image_.BDrawnFromDeck;

            if (BNorm)
            {
                // this_ is reassigned to the result of GetOrCreateMB, so the view fields below are
                // written to that card, while the data fields above went to the original
                // reference.
                this_ = this_.GetOrCreateMB();
                if (this_.IsMB("102 this_"))
                {
                    GameCard mbGameCard = (GameCard)this_;
                    mbGameCard.ChangeGlow = image_.ChangeGlow;
                    mbGameCard.BShowToBothPlayersInMatchHistory = image_.BShowToBothPlayersInMatchHistory;
                    mbGameCard.ParamsForGrantedAbilityPresentorCardForEnlargedCard = image_.ParamsForGrantedAbilityPresentorCardForEnlargedCard;
                    mbGameCard.BDontPlayTalkingSoundOnNextPlacingOnBattleField = image_.BDontPlayTalkingSoundOnNextPlacingOnBattleField;
                    mbGameCard.BChangedParamsWhileOnBattleField = image_.BChangedParamsWhileOnBattleField;
                    mbGameCard.ModifiedByBattleFormaitonOption = image_.ModifiedByBattleFormaitonOption;
                    mbGameCard.BDontPlayAnySpecialEffectOnNextPlaceOnBattleField = image_.BDontPlayAnySpecialEffectOnNextPlaceOnBattleField;
                }
            }
        }
        /// <summary>
        /// Builds a GameCardImage that ApplyImage can restore. Params, the extra-param containers,
        /// passive-influence types and the ability go through GetCopy variants. Applied abilities
        /// are stored as unique-ID lists, and drop zones as IDs. View-only GameCard fields are read
        /// only when BNorm holds and the card passes IsMB; otherwise the image keeps those fields
        /// as the GameCardImage constructor leaves them.
        /// </summary>
        public static GameCardImage GetImage(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return null;

            // The player is passed to the constructor and is not assigned again below.
            GameCardImage gameCardImage = new GameCardImage(this_.Player);
            gameCardImage.UniqueID = this_.GetUniqueID();
            gameCardImage.DefaultParams = this_.DefaultParams.GetCopy();
            gameCardImage.CurrentParams = this_.GetCurrentParams().GetCopy();
            gameCardImage.IsAvailableOptionCard = this_.IsAvailableOptionCard;
            gameCardImage.MatchHistoryLinkID = this_.MatchHistoryLinkID;
            gameCardImage.BattleFormationOptionNumber = this_.BattleFormationOptionNumber;
            gameCardImage.IsSummoned = this_.IsSummoned;
            gameCardImage.BAboutToChangeDropZone = this_.BAboutToChangeDropZone;
            // A card with no current or previous zone is stored as DropZone.BIsInDeck.ID rather
            // than as an empty marker.
            gameCardImage.CurrentDropZoneID = this_.CurrentDropZone == null ? DropZone.BIsInDeck.ID : this_.CurrentDropZone.ID;
            gameCardImage.LastDropZoneID = this_.PreviousDropZone == null ? DropZone.BIsInDeck.ID : this_.PreviousDropZone.ID;
            gameCardImage.CreatedByCardUniqueID = this_.CreatedByCardUniqueID;
            //------------------------
            gameCardImage.BPlayAbilityAutomatically = this_.BPlayAbilityAutomatically;
            gameCardImage.LastPowerPointsValue = this_.LastPowerPointsValue;
            gameCardImage.BInsideCarousel = this_.BInsideCarousel;
            gameCardImage.BPreventInteraction = this_.BPreventInteraction;
            gameCardImage.BExcludeFromBeenAutoclicked = this_.BExcludeFromBeenAutoClicked;
            gameCardImage.ExtraParams = this_.ExtraParams.GetCopy();
            gameCardImage.PermanentExtraParams = this_.PermanentExtraParams.GetCopy();
            gameCardImage.TurnExtraParams = this_.TurnExtraParams.GetCopy();
            gameCardImage.TurnExtraParamsList = this_.TurnExtraParamsList.GetCopyWithLists();
            gameCardImage.ExtraParamsObjects = this_.ExtraParamsObjects.GetCopyWithClones();
            gameCardImage.PermanentExtraParamsObjects = this_.PermanentExtraParamsObjects.GetCopyWithClones();
            gameCardImage.IsImmuned = this_.IsImmuned;
            gameCardImage.IsSuperImmuned = this_.IsSuperImmuned;
            gameCardImage.DiedInRound = this_.DiedInRound;
            gameCardImage.PlayedInTurn = this_.PlayedInTurn;
            gameCardImage.ActiveAbilitiesAppliedOnMeUniqueIDs = this_.ActiveAbilitiesAppliedOnMe.GetUnqiueIDs();
            gameCardImage.PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs = this_.PassiveAbilitiesCurrentlyInfluencingMe.GetUnqiueIDs();
            gameCardImage.PassiveInfluenceManipulationTypes = this_.PassiveInfluenceManipulationTypes.GetCopy();
            gameCardImage.MyAbiltity = this_.MyAbility == null ? null : this_.MyAbility.GetCopy();
            gameCardImage.BDrawnFromDeck = this_.BDrawnFromDeck;

            if (BNorm)
            if (this_.IsMB())
            {
                GameCard mbGameCard = (GameCard)this_;
                gameCardImage.ChangeGlow = mbGameCard.ChangeGlow;
                gameCardImage.BShowToBothPlayersInMatchHistory = mbGameCard.BShowToBothPlayersInMatchHistory;
                gameCardImage.ParamsForGrantedAbilityPresentorCardForEnlargedCard = mbGameCard.ParamsForGrantedAbilityPresentorCardForEnlargedCard;
                gameCardImage.BDontPlayTalkingSoundOnNextPlacingOnBattleField = mbGameCard.BDontPlayTalkingSoundOnNextPlacingOnBattleField;
                gameCardImage.BChangedParamsWhileOnBattleField = mbGameCard.BChangedParamsWhileOnBattleField;
                gameCardImage.ModifiedByBattleFormaitonOption = mbGameCard.ModifiedByBattleFormaitonOption;
            }
            return gameCardImage;
        }
        /// <summary>
        /// Takes a Dummy card from the game manager and gives it the source's player and params.
        /// DefaultParams go through GetCopy, and current params come from GetCurrentParams, which
        /// builds a new Card.Params on each call. Unique ID, drop zones, ability and extra params
        /// are not carried over. The view step runs only outside simulation and only if all three
        /// cards pass IsMB.
        /// </summary>
        public static IGameCard CreateClone(this IGameCard cardToDuplicate, IGameCard cardToPositionBy, float zOffset = 0)
        {
            if (RWUtils.IsNull(cardToDuplicate, "1")) return null;

            IGameCard card = GameManager.GetInterfaceInstance().GetGameCardInstance(GameManager.CardType.Dummy);

            card.Player = cardToDuplicate.Player;
            card.DefaultParams = cardToDuplicate.DefaultParams.GetCopy();
            card.InitiateParams(cardToDuplicate.GetCurrentParams(), false, false, false);

            if (!OpponentAI.InSimulatingModeOrOtherThread)
            if (card.IsMB("220 card_") && cardToDuplicate.IsMB("221 cardToDuplicate") && cardToPositionBy.IsMB("222 cardToPositionBy"))
            {
                GameCard mbCard = (GameCard) card;
                GameCard mbCardToDuplicate = (GameCard) cardToDuplicate;
                GameCard mbCardToPositionBy = (GameCard) cardToPositionBy;
                mbCard.SetState(mbCardToDuplicate.CurrentState);
                // The clone is parented under the positioning card's parent so that CopyLocalFrom
                // yields that card's local placement, and then the zOffset step is added. The
                // one-argument Transform.SetParent keeps world position, so moving back to the old
                // parent leaves the clone at that spot.
                Transform parent = mbCard.GetTransform().parent;
                mbCard.GetTransform().SetParent(mbCardToPositionBy.GetTransform().parent);
                mbCard.GetTransform().CopyLocalFrom(mbCardToPositionBy.GetTransform());
                mbCard.GetTransform().AddLocalPositionZ(zOffset);
                mbCard.GetTransform().SetParent(parent);
            }
            return card;
        }
        /// <summary>
        /// NoMBGameCard instances are skipped. For a card whose ability is a permanent passive, a
        /// handler on OnRoundBeginAction plays it on both sides at every round start. In debugging
        /// mode, when the game has already begun, it is also played once right away. Both permanent
        /// extra-param containers are then replaced with new empty ones.
        /// </summary>
        public static void OnInitiated(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (this_.GetType() == typeof(NoMBGameCard)) return; //***Dont touch this card. its aim is for simulations only.

            if (this_.MyAbility != null && this_.MyAbility.IsPermanentPassive)
            {
                if (GameManager.BDebuggingMode && GManager.BGameHasBegan)
                {
                    this_ = this_.GetOrCreateMB();
                    this_.PlayCardOnBothSides();
                }

                // The manager is read once, so the handler attaches to the instance current at
                // initiation. The lambda captures this_ and reassigns it to GetOrCreateMB's result
                // each time it runs.
                IGameManager realGManager = GManager;
                realGManager.OnRoundBeginAction += () =>
                {
                    this_ = this_.GetOrCreateMB();
                    this_.PlayCardOnBothSides();
                };
            }

            this_.PermanentExtraParams = new Dictionary<GameCard.PermanentExtraParamsType, int>();
            this_.PermanentExtraParamsObjects = new List<GameCard.ExtraParamsObject>();
        }
        /// <summary>
        /// A CreatedByCardUniqueID of 0 means no creator and returns null without a lookup.
        /// GetUniqueID also returns 0 for a null card, so 0 never names a real creator here.
        /// </summary>
        public static IGameCard GetCreatedByCard(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return null;        
            if (this_.CreatedByCardUniqueID == 0) return null;
            return GameCard.GetByUniqueID(this_.CreatedByCardUniqueID);
        }
        /// <summary>
        /// Asks the AppliedAbility this card applied whether its passive gain for this card grew
        /// since the previous turn. The answer is false when the card applied nothing.
        /// </summary>
        public static bool GetBThereIsMorePassiveGainThanPreviousTurnByMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            
            AppliedAbility appliedAbility = AppliedAbility.GetAbilityAppliedBy(this_);
            if (appliedAbility != null && appliedAbility.GetBThereIsMorePassiveGainThanPreviousTurnByCard(this_))
            {
               return true;
            }
            return false;
        }
        /// <summary>
        /// The same question, but about the ability applied by other_ and its gain on this card.
        /// other_ is not null-checked here; it is passed straight to GetAbilityAppliedBy.
        /// </summary>
        public static bool GetBThereIsMorePassiveGainThanPreviousTurnOnMeByOther(this IGameCard this_, IGameCard other_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            
            AppliedAbility appliedAbility = AppliedAbility.GetAbilityAppliedBy(other_);
            if (appliedAbility != null && appliedAbility.GetBThereIsMorePassiveGainThanPreviousTurnOnCard(this_))
            {
               return true;
            }
            return false;
        }
        /// <summary>
        /// Detaches the card in three steps. A view card first caches its sibling index and is
        /// reparented under the real game instance's transform. Then the zone's RemoveCard runs
        /// with bUpdateDropzone_ forwarded. Finally the old zone is recorded as previous and the
        /// current zone is cleared.
        /// </summary>
        public static void RemoveFromCurrentDropZone(this IGameCard this_, bool bUpdateDropzone_)
        {
            if (RWUtils.IsNull(this_, "1")) return;

            if (BNorm)
            if (this_.IsMB("235 this_"))
            {
                GameCard mbCard = (GameCard) this_;
                mbCard.CacheSiblingIndex();
                mbCard.SetParent(GameManager.GetRealGameInstance().GetTransform());
            }

            if (this_.CurrentDropZone != null)
                this_.CurrentDropZone.RemoveCard(this_, bUpdateDropzone_);

            // Previous must be recorded before current is set to null, or the previous zone would
            // become null. A card that had no zone ends with both fields null.
            this_.SetPreviousDropZone(this_.CurrentDropZone);
            this_.SetCurrentDropZone(null);
        }
        /// <summary>
        /// Spells and heroes get null. With bSelfBF_ false, the opponent's battlefield is searched
        /// instead of the owner's.
        /// </summary>
        public static IBattleFieldSection GetBattleFieldSectionToPlaceOn(this IGameCard this_, bool bSelfBF_ = true)
        {
            if (RWUtils.IsNull(this_, "1")) return null;
            if (this_.IsSpell() || this_.IsHero()) return null;

            UserObject.Owner player = bSelfBF_ ?
                this_.Player :
                OwnerTools.GetOpponent(this_.Player);

            // Cards whose ability ID is in either Constants list may take any section. The first
            // section in Sections.Values whose GetCanBePlacedOn is true wins, in that collection's
            // enumeration order.
            if (this_.CanBePlacedOnAnyAffiliation())
            {
                foreach (IBattleFieldSection section in OwnerTools.GetBattleField(player).Sections.Values)
                {
                    if (section.GetCanBePlacedOn())
                        return section;
                }
            }
            else
            {
                // Other cards may only take the section of their own affiliation. They get null
                // when it is missing or cannot take a card.
                IBattleFieldSection section = OwnerTools.GetBattleField(player).GetSection(this_.MyAffiliation);
                if (RWUtils.IsNull(section, "343 " + this_.MyAffiliation)) return null;
                if (!section.GetCanBePlacedOn()) return null;
                return section;
            }
            // Reached only when the any-affiliation loop found no section that can take the card.
            return null;
        }
        /// <summary>
        /// Spells and heroes always count as placeable; units need a section from
        /// GetBattleFieldSectionToPlaceOn. GetCanBePlayed uses this for cards in hand.
        /// </summary>
        public static bool GetCanBePlacedOnTheBattleField(this IGameCard this_, bool bSelfBF_ = true)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (this_.IsSpell() || this_.IsHero()) return true;
            return this_.GetBattleFieldSectionToPlaceOn(bSelfBF_) != null;
        }
        public static void OnInitiatedAfterCreation(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
        }
        /// <summary>
        /// True when the ability ID is in either Constants list. A card with no ability fails both,
        /// so it is always limited to its own affiliation.
        /// </summary>
        public static bool CanBePlacedOnAnyAffiliation(this IGameCard this_)
        {
            return this_.CanBePlacedOnAnyPlayerAffiliation() || this_.CanBePlacedOnAnyOpponentAffiliation();
        }
        public static bool CanBePlacedOnAnyPlayerAffiliation(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (this_.MyAbility == null) return false;
            return Constants.CanBePlacedOnAnyPlayerAffiliation.Contains(this_.MyAbility.ID);
        }
        public static bool CanBePlacedOnAnyOpponentAffiliation(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (this_.MyAbility == null) return false;
            return Constants.CanBePlacedOnAnyOpponentAffiliation.Contains(this_.MyAbility.ID);
        }
        /// <summary>
        /// SetParams restores the defaults, and then PowerPoints is overwritten with the base
        /// value, so permanent extra power survives. Example: default 5 with
        /// ExtraPermanentPowerPoints 2 ends at 7.
        /// </summary>
        public static void ResetParams(this IGameCard this_)
        {
            this_.SetParams(this_.DefaultParams);
            this_.PowerPoints = this_.GetBasePowerPoints();
        }
        /// <summary>
        /// The default power plus any ExtraPermanentPowerPoints entry, or the default alone when
        /// there is no such key. Example: default 4 and an entry of -1 give 3.
        /// </summary>
        public static int GetBasePowerPoints(this IGameCard this_)
        {
            int result = this_.DefaultParams.powerPoints;
            GameCard.PermanentExtraParamsType type = GameCard.PermanentExtraParamsType.ExtraPermanentPowerPoints;
            if (this_.PermanentExtraParams.ContainsKey(type))
                result += this_.PermanentExtraParams.Get(type);
            return result;
        }
        /// <summary>
        /// Optionally reverses abilities and removes global registrations made on the card.
        /// ExtraParams and ExtraParamsObjects are replaced with empty containers; permanent and
        /// turn containers are kept. Params are optionally reset, and both immunity flags are
        /// cleared. The view step hides the enlarged card if it shows this card, stops the drag
        /// sound and resets the view flags. MatchHistoryLinkID is zeroed only with
        /// bResetMatchHistory_ and only on this view path.
        /// </summary>
        public static void ResetCard(this IGameCard this_, bool bReverseAbilities_ = true, bool bClearRoundDelegateObjectsRegisteredOnMe_ = true, bool bResetMatchHistory_ = false, bool bResetParams_ = true)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (bReverseAbilities_)
                this_.ReverseAbilities(bClearRoundDelegateObjectsRegisteredOnMe_);

            GlobalAbilityRegisteredObject.RemoveRegisteredOn(this_);
            this_.ExtraParams = new Dictionary<GameCard.ExtraParamsType, int>();
            this_.ExtraParamsObjects = new List<GameCard.ExtraParamsObject>();
            if (bResetParams_)
                this_.ResetParams();
            this_.IsImmuned = false;
            this_.IsSuperImmuned = false;
            // Taken after the optional ResetParams. With bResetParams_ true it records the base
            // power; with false it keeps the power the card had.
            this_.LastPowerPointsValue = this_.GetPowerPoints();
            if (BNorm)
            if (this_.IsMB("278 this_"))
            {
                GameCard mbGameCard = (GameCard)this_;

                if (EnlargedCard.CurrentCard == mbGameCard)
                    EnlargedCard.Hide();

                mbGameCard.StopDraggingSoundImmediately();
                mbGameCard.BIgnoreStateChanges = false;
                mbGameCard.BChangedParamsWhileOnBattleField = false;
                mbGameCard.BActivateCardDissapearEffect = true;
                mbGameCard.BActivateDust = true;
                mbGameCard.BPreventInteraction = false;
                mbGameCard.BMatchHistoryIsLocked = false;
                mbGameCard.BDontPlayTalkingSoundOnNextPlacingOnBattleField = false;
                mbGameCard.BDontPlayAnySpecialEffectOnNextPlaceOnBattleField = false;
                mbGameCard.AdditionTimeBeforeAnimateCardOnBattlefield = 0;

                if (bResetMatchHistory_)
                    this_.MatchHistoryLinkID = 0;

                mbGameCard.ShowGlow(false);
            }
        }
        /// <summary>
        /// Order matters. Marking the active changes on this card as obsolete iterates
        /// ActiveAbilitiesAppliedOnMe, so it must run before ClearActiveAbilitiesInfoFromMe empties
        /// that list. The card's own applied ability is marked obsolete and its passive-influence
        /// types are cleared. Global registrations made by the card are removed, and round
        /// registrations made on it are removed only when asked.
        /// </summary>
        public static void ReverseAbilities(this IGameCard this_, bool bClearRoundDelegateObjectsRegisteredOnMe_)
        {            
            if (RWUtils.IsNull(this_, "1")) return;
            this_.ClearMyPassiveAbilityEffectsOnOthers();
            this_.SetAllActiveChangesMadeByAbilitiesOnMeAsObsolete();
            this_.ClearActiveAbilitiesInfoFromMe();
            this_.MakeMyCurrentAppliedAbilityObsolete();
            this_.PassiveInfluenceManipulationTypes.Clear();

            GlobalAbilityRegisteredObject.RemoveRegisteredBy(this_);            
            if (bClearRoundDelegateObjectsRegisteredOnMe_)
                RoundAbilityRegisteredObject.RemoveRegisteredOn(this_);

            // The granted-ability presenter params and the battle-formation option are cleared
            // only on a view card in the normal path.
            if (BNorm)
            if (this_.IsMB("320 this_"))
            {
                GameCard mbCard = (GameCard) this_;
                mbCard.ParamsForGrantedAbilityPresentorCardForEnlargedCard = null;
                mbCard.ModifiedByBattleFormaitonOption = -1;
            }
        }
        /// <summary>
        /// Removes nothing directly. If the card's applied ability is passive, it sets
        /// BDontDoPassivePass on it; if the card applied nothing, nothing happens.
        /// </summary>
        public static void ClearMyPassiveAbilityEffectsOnOthers(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            AppliedAbility appliedAbilityInfo = AppliedAbility.GetAbilityAppliedBy(this_);
            if (appliedAbilityInfo != null)
            if (appliedAbilityInfo.MyAbility.IsPassive)
                appliedAbilityInfo.BDontDoPassivePass = true;
        }
        /// <summary>
        /// The applied ability is flagged obsolete and stays where it is. On the normal path,
        /// ModifiedByBattleFormaitonOption is also reset to -1 on the GameCard through
        /// Cast&lt;GameCard&gt;(...).Do.
        /// </summary>
        public static void MakeMyCurrentAppliedAbilityObsolete(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            AppliedAbility appliedAbility = AppliedAbility.GetAbilityAppliedBy(this_);
            if (appliedAbility != null)
                appliedAbility.IsObsolete = true;

            if (BNorm)
            this_.Cast<GameCard>("492").Do(x =>
            {
                x.ModifiedByBattleFormaitonOption = -1;
            });
        }
        /// <summary>
        /// Only a card with an ability can return true. The answer comes from the HasAbility field
        /// of the Ability.Params registered for that ability ID, read through the Get helper.
        /// </summary>
        public static bool GetBHasAbility(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (this_.MyAbility == null) return false;
            return Ability.Params.GetByID(this_.MyAbility.ID).Get(x => x.HasAbility); ;
        }
        /// <summary>
        /// Only battlefield cards leave at a round change. DiedInRound is set to the current round
        /// before SendToGraveyard runs with DeathReason.RoundChange. Cards elsewhere are untouched.
        /// </summary>
        public static void ResetForNewRound(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (this_.InBattleField())
            {
                this_.DiedInRound = GameManager.Me.CurrentRound;
                GameActions.SendToGraveyard(this_, this_, false, DeathReason.RoundChange, false, false);
            }
        }
        /// <summary>
        /// ResetCard runs with abilities reversed and round registrations cleared, but with
        /// bResetMatchHistory_ left false. The increment therefore works from the old ID, so 3
        /// becomes 4. The card then goes to its player's hand.
        /// </summary>
        public static void ReturnToHand(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.ResetCard(true, true);
            this_.MatchHistoryLinkID++;
            this_.SetDropZone(this_.Player.GetHand().ID);
        }
        /// <summary>
        /// Every SetDropZoneParams field except the zone ID keeps its initializer default.
        /// </summary>
        public static void SetDropZone(this IGameCard this_, int id_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams
            {
                dropZoneID = id_
            };
            this_.SetDropZone(params_);
        }
        /// <summary>
        /// A card is never affected by itself (same unique ID), by a card without an ability, or
        /// while super-immune. An immune card can still be affected by a by-choosing ability whose
        /// click permissions have immuned set. Example: IsImmuned true with a non-choosing ability
        /// gives false.
        /// </summary>
        public static bool GetCanBeAffectedBy(this IGameCard this_, IGameCard affectingCard_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (RWUtils.IsNull(affectingCard_, "2")) return false;

            if (RWEquals(affectingCard_, this_)) return false; //can't affect myself
            if (affectingCard_.MyAbility == null) return false;
            if (this_.IsSuperImmuned) return false;

            bool bByChoosingAbility = false;
            if (affectingCard_.MyAbility.IsByChoosing)
            {
                Ability.ClickPermissions clickPermissions = affectingCard_.MyAbility.MyClickPermissions;
                bByChoosingAbility = clickPermissions.immuned;
            }

            return this_.IsImmuned == false || bByChoosingAbility;
        }
        /// <summary>
        /// The cards this card's ability may target or affect (Ability.GetAbilityInfluenceableCards).
        /// </summary>
        public static List<IGameCard> GetAbilityInfluenceableCards(this IGameCard this_)
        {
            return Ability.GetAbilityInfluenceableCards(this_);
        }
        /// <summary>
        /// The clicking card needs an ability whose click permissions accept this card. An
        /// available option card on its owner's turn then passes at once, skipping the immunity
        /// checks in GetCanBeAffectedBy; every other card must pass those too.
        /// </summary>
        public static bool GetCanBeClickedBy(this IGameCard this_, IGameCard byCard_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (RWUtils.IsNull(byCard_, "2")) return false;

            if (RWEquals(byCard_, this_)) return false; //can't affect myself
            if (byCard_.MyAbility == null) return false;

            Ability.ClickPermissions clickPermissions = byCard_.MyAbility.MyClickPermissions;
            if (clickPermissions == null) return false;
            if (!clickPermissions.GetCanBeClicked(this_)) return false;

            if (this_.IsAvailableOptionCard && this_.IsOwnerTurn()) return true;

            if (!this_.GetCanBeAffectedBy(byCard_)) return false;

            return true;
        }
        /// <summary>
        /// Dummy cards go back to the pool and nothing else happens. Other cards are reset with
        /// abilities reversed, round registrations and match history cleared, and params reset only
        /// if asked. They then go to DestroyedCardsZone without animation, forced hidden, and
        /// AbilityOnPostDeath is activated when the move finishes.
        /// </summary>
        public static void DestroyMe(this IGameCard this_, bool bBurnBeforeGo_ = false, bool bResetParams_ = true)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if(this_.IsDummy())
            {
                GManager.SendToPool(this_);
                return;
            }
            this_.ResetCard(true, true, true, bResetParams_);
            GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams
            {
                dropZoneID = DestroyedCardsZone.Instance.ID,
                bAnimate = false,
                bForceHide = true,
                bSmoothDestinationGrid = false
            };
            params_.AddOnFinish(() =>
            {
                AbilityOnPostDeath.Activate(this_);
            });
            // Burning happens only on the normal path. A view card plays the graveyard burn or the
            // regular burn depending on where it sits. A card failing IsMB moves at once without
            // an effect.
            if (bBurnBeforeGo_ && BNorm)
            {
                if (this_.IsMB("473 this_"))
                {
                    GameCard mbCard_ = (GameCard) this_;
                    if (mbCard_.InGraveyard)
                        mbCard_.ActivateBurnCardEffectInGraveyard();
                    else
                        mbCard_.ActivateBurnCardEffect();

                    // The move is delayed by CARD_BURN_ANIMATION_TIME plus 0.6 seconds, so the
                    // card stays in its old zone until the timer fires. The enlarged-card camera
                    // object is removed then as well.
                    GameManager.GMSetTimer(() =>
                    {
                        this_.SetDropZone(params_);
                        EnlargedCardCamera.RemoveGameObject(mbCard_.gameObject);
                    }, Constants.CARD_BURN_ANIMATION_TIME + 0.6f);
                }
                else
                {
                    this_.SetDropZone(params_);
                }
            }
            else
            {
                // Without burning, the enlarged-card camera object is removed before the move call
                // instead of after a delay.
                if (BNorm)
                if (this_.IsMB("492 this_"))
                {
                    GameCard mbCard = (GameCard) this_;
                    EnlargedCardCamera.RemoveGameObject(mbCard.gameObject);
                }
                this_.SetDropZone(params_);
            }
        }
        /// <summary>
        /// Adds one to cardsPlayed for every card. It then adds to playUnits or playSpells, while
        /// heroes add to neither. Finally it adds to one race counter; Neutral and Dwarves add
        /// none.
        /// </summary>
        private static void AddPlayCardToMatchData(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;

            GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.cardsPlayed);

            if (this_.IsUnit())
                GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.playUnits);
            else if (this_.IsSpell())
                GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.playSpells);


            switch (this_.MyRace)
            {
                case Card.Race.Neutral:
                    break;
                case Card.Race.Humans:
                    GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.humanCardsPlayed);
                    break;
                case Card.Race.Nature:
                    GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.natureCardsPlayed);
                    break;
                case Card.Race.Monsters:
                    GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.monsterCardsPlayed);
                    break;
                case Card.Race.Mercenaries:
                    GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.mercenaryCardsPlayed);
                    break;
                case Card.Race.Dwarves:
                    break;
            }
        }
        /// <summary>
        /// Returns false after time-up for the current turn unless bForceEvenIfTimeUp_ is set; this
        /// check runs before the null check. Outside tutorials the play is counted in match data,
        /// and on the normal path the card ID goes into PlayedCardsIds. With BShouldSendData the
        /// play is sent through RWNetworkManager.PlayCard; otherwise PlayCardImplement runs here.
        /// Both routes return true without waiting.
        /// </summary>
        public static bool PlayCardOnBothSides(this IGameCard this_, bool bAfterDragDropRelease_ = false, int overrideBattleFieldSectionID_ = -4, bool bForceEvenIfTimeUp_ = false)
        {
            if (GameManager.MeMB.BTimeUpCalledForCurrentTurn && bForceEvenIfTimeUp_ == false)
            {
                RWDebug.LogWarning("Tried to play after timeup!");
                return false;
            }
            if (RWUtils.IsNull(this_, "1")) return false;

            RWDebug.Log("PlayCardOnBothSides " + this_.Name);

            if (TutorialManager.InTutorialMode == false)
                this_.AddPlayCardToMatchData();

            if(BNorm)
                GameManager.MeMB.PlayedCardsIds.Add(this_.ID);

            if (GameManager.BShouldSendData)
            {
                RWNetworkManager.PlayCard(this_, bAfterDragDropRelease_, overrideBattleFieldSectionID_);
            }
            else
            {
                this_.PlayCardImplement(bAfterDragDropRelease_: bAfterDragDropRelease_, overrideBattleFieldSectionID_: overrideBattleFieldSectionID_);
            }
            return true;
        }
        /// <summary>
        /// With no stored LastPlayCardFromAbilityType the play counts. Otherwise the stored int is
        /// cast back to PlayCardFromAbilityType and its GetBShouldConsiderAsPlayCard decides.
        /// ActivateAbility reads this for heroes and then removes the key.
        /// </summary>
        public static bool GetBLastPlayCardIsLegit(this IGameCard this_)
        {
            GameCard.PermanentExtraParamsType key = GameCard.PermanentExtraParamsType.LastPlayCardFromAbilityType;
            if (this_.PermanentExtraParams.ContainsKey(key))
            {
                PlayCardFromAbilityType value = (PlayCardFromAbilityType) this_.PermanentExtraParams.Get(key);
                if (value.GetBShouldConsiderAsPlayCard() == false)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// The same split as PlayCardOnBothSides. The network call also carries whether the clicked
        /// card is an available option card.
        /// </summary>
        public static void ChooseCardOnBothSides(this IGameCard this_, IGameCard clickedCard_)
        {
            if (GameManager.BShouldSendData)
                RWNetworkManager.ChooseCard(this_, clickedCard_, clickedCard_.IsAvailableOptionCard);
            else
                this_.ChooseCardImplement(clickedCard_);
        }
        /// <summary>
        /// Hides the select message outside simulation, and ends the turn if either card is null.
        /// On the normal path it hides the hide-cards button, resets grid positions when the
        /// choosing card is not mine, and counts a move. It then runs the queued extra action,
        /// drops the current click params from the pending list, records debug history, ends the
        /// click view and activates the ability.
        /// </summary>
        public static void ChooseCardImplement(this IGameCard this_, IGameCard clickedCard_)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread == false)
                GameSelectACardMessage.Hide();

            if (RWUtils.IsNull(this_, "1") || RWUtils.IsNull(clickedCard_, "2"))
            {
                GameActions.EndTurn();
                return;
            }

            this_.BPreventInteraction = false;

            if (BNorm)
            {
                HideCardsButton.Hide();
                if (this_.IsMine() == false)
                    GameManager.ResetGridsPositions();
                RWUtils.GManagerMB.CurrentTurnMovesCounter++;
            }
            RWUtils.GManager.ExecuteExtraActionForNextAbilityOnClick();
            // The params are read after the extra action has run, and that same entry is what gets
            // removed from PendingClickingAbilities.
            GameManager.ClickAbilitiesParams clickAbilitiesParam = RWUtils.GManager.GetClickAbilityParams();
            RWUtils.GManager.PendingClickingAbilities.Remove(clickAbilitiesParam);

            string historyLine;
            if (RWDebug.IsDebug)
            {
                if (BNorm)
                if(!GameRecorder.IsPlaying)
                    GameRecorder.GetCurrent().AddUnqiueID(clickedCard_.GetUniqueID());

                historyLine = string.Empty;
                if (clickedCard_.MyAbility != null)
                {
                    if (RWDebug.IsDebug)
                    {
                        historyLine = this_.Name + " (AbilityID: " + this_.MyAbility.ID + ") choose " + clickedCard_.Name + " (AbilityID: " + clickedCard_.MyAbility.ID + ")";
                    }
                }
                else
                {
                    if (RWDebug.IsDebug)
                    {
                        historyLine = this_.Name + " (AbilityID: " + this_.MyAbility.ID + ") choose " + clickedCard_.Name + " (Ability: Null)";
                    }
                }
                if (clickedCard_.IsAvailableOptionCard)
                {
                    if (RWDebug.IsDebug)
                        historyLine += " ( An option Card In BattleFormation )";
                }
                if (RWDebug.IsDebug)
                    RWDebug.GameStory(this_, clickedCard_, historyLine);
            }
            if (BNorm)
            GameManager.GetRealGameInstance().EndClickAbilitiesView();

            // Captured before the add, so it equals the index the new ID takes in the list. With
            // two IDs already recorded this turn, the value is 2, and 2 is passed to
            // ActivateOnClickCard.
            int currentTurnClickedCardsUniqueIDsCounter = RWUtils.GManager.CurrentTurnClickedCardsUniqueIDs.Count;
            RWUtils.GManager.CurrentTurnClickedCardsUniqueIDs.Add(clickedCard_.GetUniqueID());

            // A chooser without an ability cannot activate anything, so the turn ends instead.
            if (RWUtils.IsNull(this_.MyAbility, "936 this_ Details " + this_.GetHistoryForDebuggingLog(true))) // this should not happen...
            {
                GameActions.EndTurn(); // movin to the next player however ...
                return;
            }

            this_.MyAbility.ActivateOnClickCard(this_, clickedCard_, currentTurnClickedCardsUniqueIDsCounter, GameCard.OnFinishClickSelection);
        }
        public static void ChooseSectionOnBothSides(this IGameCard this_, IBattleFieldSection clickedSection)
        {
            if (GameManager.BShouldSendData)
                RWNetworkManager.ChooseSection(this_, clickedSection);
            else
                this_.ChooseSectionImplement(clickedSection);
        }
        /// <summary>
        /// Works like ChooseCardImplement, with the same null handling, move counting,
        /// pending-click removal and view ending. The differences: the section ID is recorded in
        /// debug builds, grid positions are not reset, and ActivateOnClickBFSection takes no
        /// clicked-cards counter.
        /// </summary>
        public static void ChooseSectionImplement(this IGameCard this_, IBattleFieldSection clickedSection)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread == false)
                GameSelectACardMessage.Hide();

            if (RWUtils.IsNull(this_, "1") || RWUtils.IsNull(clickedSection, "2"))
            {
                GameActions.EndTurn();
                return;
            }

            this_.BPreventInteraction = false;

            if (BNorm)
                RWUtils.GManagerMB.CurrentTurnMovesCounter++;

            RWUtils.GManager.ExecuteExtraActionForNextAbilityOnClick();
            GameManager.ClickAbilitiesParams clickAbilitiesParam = RWUtils.GManager.GetClickAbilityParams();
            RWUtils.GManager.PendingClickingAbilities.Remove(clickAbilitiesParam);

            if (BNorm)
                RWUtils.GManagerMB.EndClickAbilitiesView();

            if (RWDebug.IsDebug)
            {
                if (BNorm)
                if (!GameRecorder.IsPlaying)
                    GameRecorder.GetCurrent().AddUnqiueID(clickedSection.ID);

                RWDebug.GameStory(this_, this_, this_.Name + " chose " + clickedSection.MyAffiliation);
            }

            if (RWUtils.IsNull(this_.MyAbility, "979 this_ Details " + this_.GetHistoryForDebuggingLog(true))) // this should not happen...
            {
                GameActions.EndTurn(); // movin to the next player however ...
                return;
            }

            this_.MyAbility.ActivateOnClickBFSection(this_, clickedSection);
        }
        /// <summary>
        /// True when the card's player is the current turn player. In simulation with
        /// BSimulateAsOpponent the result is negated.
        /// </summary>
        public static bool IsOwnerTurn(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            bool temp = this_.Player == GameManager.Me.CurrentPlayerTurn;
            if (OpponentAI.InSimulatingModeOrOtherThread && OpponentAI.BSimulateAsOpponent)
                temp = !temp;
            return temp;
        }
        /// <summary>
        /// Each location test asks the card's CurrentDropZone which kind of zone it is; a null card
        /// answers false.
        /// </summary>
        public static bool InBattleField(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.CurrentDropZone.IsBattleFieldSection();
        }
        public static bool InHand(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.CurrentDropZone.IsHand();
        }
        public static bool GetInActiveSpellsSection(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.CurrentDropZone.IsActiveSpellsSection();
        }
        public static bool GetInGraveyard(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.CurrentDropZone.IsGraveyard();
        }
        public static bool GetInDestroyedCardsArea(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.CurrentDropZone.IsDestroyedCardsZone();
        }
        public static bool GetInDeck(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.CurrentDropZone.IsDeck();
        }
        /// <summary>
        /// Only assigns the field and never touches any zone's card list; callers such as
        /// SetDropZone add and remove the card themselves. In debug builds on the normal path, a
        /// GameCard also refreshes its editor object name.
        /// </summary>
        public static void SetCurrentDropZone(this IGameCard this_, IDropZone dropZOne_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.CurrentDropZone = dropZOne_;
            if (BNorm)
            if (RWDebug.IsDebug)
            if (this_ is GameCard)
                ((GameCard) this_).SetGameObjectNameForEditor();
        }
        /// <summary>
        /// A plain assignment, kept separate so callers can record the old zone before
        /// CurrentDropZone is overwritten.
        /// </summary>
        public static void SetPreviousDropZone(this IGameCard this_, IDropZone dropZOne_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.PreviousDropZone = dropZOne_;
        }
        /// <summary>
        /// Removes the card's ability. ReverseAbilities runs with round registrations cleared,
        /// which removes global registrations made by the card; the next line removes those made on
        /// it. MyAbility is then set to null. On the normal path, during my turn and outside
        /// tutorials, disableUnits goes up by one.
        /// </summary>
        public static void Paralyze(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.ReverseAbilities(true);
            GlobalAbilityRegisteredObject.RemoveRegisteredOn(this_);
            this_.MyAbility = null;

            if (BNorm)
            if (GameManagerFunctions.IsMyTurn(GameManager.Me))
            {
                if (TutorialManager.InTutorialMode == false)
                    GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.disableUnits);
            }
        }
        /// <summary>
        /// Sums GetDelta for every AddPowerPointsToCard change aimed at this card's unique ID,
        /// across all active abilities applied on it. Example: changes of +2 and -1 on this card
        /// give 1.
        /// </summary>
        public static int GetActiveAbilitiesPowerPointsGainOnMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return 0;
            int result = 0;
            foreach (AppliedAbility appliedAbility in this_.ActiveAbilitiesAppliedOnMe)
            {
                foreach (AppliedAbility.ActiveChange activeChange in appliedAbility.ActiveChanges)
                {
                    if (activeChange.onCardUniqueID == this_.GetUniqueID() && activeChange.action == GameActions.Actions.AddPowerPointsToCard)
                    {
                        result += activeChange.GetDelta();
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// A null card yields 0, the value GetCreatedByCard treats as no card.
        /// </summary>
        public static int GetUniqueID(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return 0;
            return this_.UniqueID;
        }
        public static void SetUniqueID(this IGameCard this_, int uniqueID_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.UniqueID = uniqueID_;
        }
        /// <summary>
        /// For each card affected by this card's applied ability, adds that card's entry in
        /// PassivePowerPointsAdditionsOnCards, if it has one. With onPlayer_ set, cards of other
        /// players are skipped; Owner.None counts all. Example: +1 on one player's card and +3 on
        /// the other's, filtered to the first player, gives 1.
        /// </summary>
        public static int GetPassiveAbilitiesPowerPointsGainFromMe(this IGameCard this_, UserObject.Owner onPlayer_ = UserObject.Owner.None)
        {
            if (RWUtils.IsNull(this_, "1")) return 0;

            AppliedAbility appliedAbility = AppliedAbility.GetAbilityAppliedBy(this_);
            List<IGameCard> cardsAffectedByAppliedAbility = AppliedAbility.GetCardsAffectedBy(appliedAbility);
            int powerPointsGain = 0;

            foreach (IGameCard cardAffectedByAppliedAbility in cardsAffectedByAppliedAbility)
            {
                if (onPlayer_ != UserObject.Owner.None && cardAffectedByAppliedAbility.Player != onPlayer_) continue;
                if (appliedAbility.PassivePowerPointsAdditionsOnCards.ContainsKey(cardAffectedByAppliedAbility))
                    powerPointsGain += appliedAbility.PassivePowerPointsAdditionsOnCards[cardAffectedByAppliedAbility];
            }

            return powerPointsGain;
        }
        /// <summary>
        /// Searches the global list and then the round list for a registration with this delegate
        /// name on this card's unique ID.
        /// </summary>
        public static bool GetHasRegisteredDelegateObjectOnMe(this IGameCard this_, AbilityRegisteredDelegates.DelegateName delegateName_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;

            if (GlobalAbilityRegisteredObject.List.Exists(item_ => item_.MyDelegateName == delegateName_ && item_.RegisteredOnCardUniqueID == this_.GetUniqueID())) return true;
            if (RoundAbilityRegisteredObject.List.Exists(item_ => item_.MyDelegateName == delegateName_ && item_.RegisteredOnCardUniqueID == this_.GetUniqueID())) return true;

            return false;
        }
        /// <summary>
        /// First records the played turn. A hero sets the used-hero flag only when
        /// GetBLastPlayCardIsLegit holds, and always loses the LastPlayCardFromAbilityType key, so
        /// that key affects one activation only. With an ability delegate, Activate runs with the
        /// given delay; without one, NoAbilityDelegate starts as a coroutine on GameManager.MB.
        /// Then follow the view refresh, the match-history subscription, LastPlayedCard and the
        /// tutorial hook.
        /// </summary>
        public static void ActivateAbility(this IGameCard this_, float delayAbilityFor = 0f)
        {
            if (RWUtils.IsNull(this_, "1")) return;

            GameActions.SetPlayedTurn(this_, GManager.CurrentTurn);

            if (this_.IsHero())
            {
                if (this_.GetBLastPlayCardIsLegit()) //since the heroAddCard have this extra value(LastPlayCardFromAbilityType) assigned, then it shouldn't treat it as a real play card...
                    GameActions.SetUsedHero(this_.Player);

                this_.PermanentExtraParams.Remove(GameCard.PermanentExtraParamsType.LastPlayCardFromAbilityType);
            }
            
            if (this_.MyAbility != null && this_.MyAbility.Delegate != null)
            {
                if (BNorm)
                if (RWDebug.IsDebug)
                {
                    RWDebug.LogDevelopmentOnly("Activating ability: " + this_.MyAbility.ID + "\nBy Card: \n" + this_.GetCurrentParams().GetPrint(false));
                    this_.GameStory(this_, "activated AbilityID" + this_.MyAbility.ID + " for " + this_.Name);
                }

                ///the main call to activate the real ability. from now   on will be all the rest of the game from now on                
                this_.MyAbility.Activate(this_, delayAbilityFor);
            }
            else
            {
                GameManager.MB.StartCoroutine(AbilityDelegates.NoAbilityDelegate(this_));
            }

            if (BNorm)
            {
                GameCard.RefreshInteractionPermissions();
                if (this_.IsMB("1007"))
                {
                    GameCard mbGameCard = (GameCard)this_;
                    // Removing before adding keeps exactly one subscription when a card activates
                    // more than once. Removing an absent C# delegate handler does nothing.
                    GManager.OnTurnEndAction -= mbGameCard.UpdateMatchHistory;
                    GManager.OnTurnEndAction += mbGameCard.UpdateMatchHistory;
                }
                else
                {
                    RWDebug.LogError("1007_Details " + this_.GetHistoryForDebuggingLog(false));
                }
            }

            GManager.LastPlayedCard = this_;

            if (BNorm)
            if (TutorialManager.InTutorialMode)
                TutorialManager.OnAbilityActivatedHandler(this_);            
        }
        /// <summary>
        /// False unless the manager is waiting for a player click. Then the current click params'
        /// permissions decide, read through the Get helper.
        /// </summary>
        public static bool GetCanBeClicked(this IGameCard this_)
        {
            if (GManager.GetBWaitForPlayerClick() == false) return false;
            return GManager.GetClickAbilityParams().Get("1", x => x.clickPermissions).Get("2", x => x.GetCanBeClicked(this_));
        }
        /// <summary>
        /// Builds a new Card.Params on each call from the card's identity fields, current
        /// PowerPoints and ability params. Amount, craftability, crafting prices and artist come
        /// from DefaultParams. A card without an ability gets a new empty Ability.Params.
        /// </summary>
        public static Card.Params GetCurrentParams(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return null;
            Ability.Params abilityParams = new Ability.Params();
            if (this_.MyAbility != null)
                abilityParams = this_.MyAbility.GetCurrentParams();
            return new Card.Params(this_.ID, this_.MyRace, this_.Name, this_.MyAffiliation, this_.MyRarity, 
                this_.DefaultParams.amount, abilityParams, this_.PowerPoints,
                this_.DefaultParams.craftable, this_.DefaultParams.crafting_sell_price,
                this_.DefaultParams.crafting_buy_price, this_.DefaultParams.artist);
        }
        /// <summary>
        /// On the normal path the registered delegates run as a yielded coroutine with delays.
        /// Otherwise they run straight through RunSimCoroutine without delays. The next three
        /// wrappers follow the same pattern for other delegate types.
        /// </summary>
        public static IEnumerator GlobalOnPostAbilityActivation(this IGameCard this_)
        {
            if (BNorm)
                yield return this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnPostAbilityActivation, true);
            else
                this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnPostAbilityActivation, false).RunSimCoroutine();
        }
        public static IEnumerator GlobalOnDrawingCardFromDeck(this IGameCard this_)
        {
            if (BNorm)
                yield return this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnDrawingCardFromDeck, true);
            else
                this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnDrawingCardFromDeck, false).RunSimCoroutine();
        }
        public static IEnumerator GlobalOnPreAbilityActivationOnDragCardRelease(this IGameCard this_)
        {
            if (BNorm)
                yield return this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, true);
            else
                this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, false).RunSimCoroutine();
        }
        public static IEnumerator GlobalOnPreAbilityActivationOnPlacedOnBattlefield(this IGameCard this_)
        {
            if (BNorm)
                yield return this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnPreAbilityActivation_OnPlacedOnBattlefield, true);
            else
                this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnPreAbilityActivation_OnPlacedOnBattlefield, false).RunSimCoroutine();
        }
        /// <summary>
        /// Not a coroutine itself. On the normal path it starts its own coroutine on GameManager.MB
        /// without delays and returns at once. powerPoints_ is passed on as the delegate argument.
        /// </summary>
        public static void GlobalOnActivePowerPointsAdded(this IGameCard this_, int powerPoints_)
        {
            if (BNorm)
                GameManager.MB.StartCoroutine(this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnActivePowerPointsAdded, false, powerPoints_));
            else
                this_.ActivateGlobalRegisteredDelegate(AbilityRegisteredObject.Type.OnActivePowerPointsAdded, false, powerPoints_).RunSimCoroutine();
        }
        
        /// <summary>
        /// Runs every global registration of type_ against this card. It iterates a copy, so
        /// activations may change the live list without breaking the loop. Delays apply only with
        /// bUseDelays_ on the normal path; otherwise each activation runs to completion right away.
        /// </summary>
        public static IEnumerator ActivateGlobalRegisteredDelegate(this IGameCard this_, AbilityRegisteredObject.Type type_, bool bUseDelays_, params int[] params_)
        {
            if (RWUtils.IsNull(this_, "1")) yield break;

            List<GlobalAbilityRegisteredObject> iteratedItems_ = new List<GlobalAbilityRegisteredObject>();
            List<GlobalAbilityRegisteredObject> localList_ = GlobalAbilityRegisteredObject.List.GetCopy();

            foreach (GlobalAbilityRegisteredObject iRegisteredObject_ in localList_)
            {
                if (RWUtils.IsNull(iRegisteredObject_, "1")) continue;
                if (iRegisteredObject_.MyType == type_)
                {
                    if (bUseDelays_ && BNorm)
                        yield return iRegisteredObject_.Activate(this_, params_);
                    else
                        iRegisteredObject_.Activate(this_, params_).RunSimCoroutine();

                    iteratedItems_.Add(iRegisteredObject_);
                }
            }

            // After all activations, each activated object whose ActivationsCounter is 0 is
            // removed from the live list, if it is still there.
            if (iteratedItems_.Count > 0)
            {
                foreach (GlobalAbilityRegisteredObject iRegisteredObject_ in iteratedItems_)
                {
                    if (RWUtils.IsNull(iRegisteredObject_, "2")) continue;
                    if (iRegisteredObject_.ActivationsCounter == 0)
                    {
                        if (GlobalAbilityRegisteredObject.List.Contains(iRegisteredObject_))
                            GlobalAbilityRegisteredObject.List.Remove(iRegisteredObject_);                        
                    }                        
                }
            }                
        }
        /// <summary>
        /// Resets power to the base value and drops passive-influence records, including this
        /// card's entries in those abilities' addition maps. On the normal path it also clears the
        /// skip-special-effect flag.
        /// </summary>
        public static void RefreshForNewTurnCalculation(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.ResetPowerPoints();
            this_.ClearPassiveAbilitiesInfoFromMe();

            if (BNorm)
            this_.Cast<GameCard>("1403").Do(x =>
            {
                x.BDontPlayAnySpecialEffectOnNextPlaceOnBattleField = false;
            });
    }
        public static void ResetPowerPoints(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.SetPowerPoints(this_.GetBasePowerPoints());
        }
        /// <summary>
        /// In simulation the data move runs directly. Otherwise the card is first turned into a
        /// view card through GetOrCreateMB, and SendToGraveyardView handles the move. The direct
        /// implementation is the fallback if IsMB still fails. bShowToBothPlayers_ is used only by
        /// the view.
        /// </summary>
        public static void SendToGraveyard(this IGameCard this_, DeathReason deathReason_, bool bShowBeforeGo_ = false, bool bShowToBothPlayers_ = false)
        {
            if (RWUtils.IsNull(this_, "1")) return;

            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                this_.SendToGraveyardImplement(deathReason_, bShowBeforeGo_);
            }
            else
            {
                this_ = this_.GetOrCreateMB();
                if (this_.IsMB("2"))
                    ((GameCard)this_).SendToGraveyardView(deathReason_, bShowBeforeGo_, bShowToBothPlayers_);
                else
                    this_.SendToGraveyardImplement(deathReason_, bShowBeforeGo_);
            }
        }
        /// <summary>
        /// Lighter than Paralyze. It removes global registrations made by the card and marks its
        /// passive pass to be skipped, then drops MyAbility, without reversing active changes.
        /// </summary>
        public static void ClearCurrentAbility(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1257")) return;
            GlobalAbilityRegisteredObject.RemoveRegisteredBy(this_);
            this_.ClearMyPassiveAbilityEffectsOnOthers();
            this_.MyAbility = null;
        }
        /// <summary>
        /// Resets the card with abilities reversed and match history cleared. Round registrations
        /// on it are cleared only when the death reason counts as dying in battle. The card then
        /// goes to its player's graveyard, without smoothing the destination grid.
        /// </summary>
        public static void SendToGraveyardImplement(this IGameCard this_, DeathReason deathReason_, bool bShowBeforeGo_ = false)
        {
            if (RWUtils.IsNull(this_, "1266")) return;
            this_.ResetCard(true, deathReason_.GetBDiedInBattle(), true);
            GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams
            {
                dropZoneID = this_.Player.GetGraveyard().ID,
                bSmoothDestinationGrid = false,
            };

            // On the normal path, a view card leaves its layer list when the move finishes. Its
            // local position is zeroed unless it was shown before going. It is then fitted to the
            // graveyard layer and scale and set to NormalHidden.
            if (BNorm)
            params_.AddOnFinish(() =>
            {
                if (this_.IsMB("1102 this_"))
                {
                    GameCard mbCard = (GameCard) this_;
                    mbCard.gameObject.RemoveFromCurrentLayerCameraLayerList();

                    if (bShowBeforeGo_ == false)
                        mbCard.GetTransform().localPosition = Vector3.zero;

                    mbCard.FitCardLayerAndDepthToGraveyard();
                    mbCard.ScaleImmediately(Constants.GetCardGraveyardScale());
                    mbCard.SetState(GameCard.State.NormalHidden);
                }
            });

            params_.AddOnFinish(() =>
            {
                AbilityOnPostDeath.Activate(this_);
            });

            this_.SetDropZone(params_);
            // Set after the move call. In simulation SetDropZone runs the on-finish actions
            // synchronously, so AbilityOnPostDeath runs there before this assignment.
            this_.DiedInRound = GameManager.Me.CurrentRound;
        }
        /// <summary>
        /// Sets the owner on the data. On the normal path a GameCard in hand refits its hand state,
        /// and both back and flipped meshes are refreshed.
        /// </summary>
        public static void SetOwner(this IGameCard this_, UserObject.Owner player_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.Player = player_;

            if (BNorm)
            this_.Cast<GameCard>("1520").Do(x =>
            {
                if (x.InHand())
                    x.FitStateToHand();

                x.RefreshBackCardMesh();
                x.RefreshFlippedCardMeshes();
            });
        }
        public static void AddPowerPoints(this IGameCard this_, int powerPoints_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.PowerPoints += powerPoints_;
        }
        public static int GetPowerPoints(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return 0;
            return this_.PowerPoints;
        }
        public static void SetPowerPoints(this IGameCard this_, int powerPoints_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.PowerPoints = powerPoints_;
        }
        /// <summary>
        /// Base power plus active gains only, leaving out passive additions. Example: base 3 with
        /// an active +2 gives 5, whatever passives add.
        /// </summary>
        public static int GetPowerPointsWithActiveGainOnly(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return 0;
            return this_.GetBasePowerPoints() + this_.GetActiveAbilitiesPowerPointsGainOnMe();
        }
        /// <summary>
        /// Targets the section of the card's current affiliation on its own player's battlefield
        /// and writes that ID into params_. Nothing moves if the card is already in that section.
        /// </summary>
        public static void RefreshBattleFieldSection(this IGameCard this_, GameCard.SetDropZoneParams params_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (RWUtils.IsNull(params_, "2 params ")) return;

            IBattleFieldSection section = OwnerTools.GetBattleField(this_.Player).GetSection(this_.MyAffiliation);
            if (RWUtils.IsNull(section, "3 section " + this_.MyAffiliation)) return;
            
            params_.dropZoneID = section.ID;
            if (this_.CurrentDropZone != null && params_.dropZoneID == this_.CurrentDropZone.ID) return;
            this_.SetDropZone(params_);
        }
        /// <summary>
        /// The single-card form wraps the card in a one-item list.
        /// </summary>
        public static void SendToMiddle(this IGameCard this_, bool toMiddle_, UserObject.Owner player_ = UserObject.Owner.None, Action onFinish_ = null, bool bForceAnimateGrid_ = false)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            List<IGameCard> list = new List<IGameCard>();
            list.Add(this_);
            SendToMiddle(list, toMiddle_, player_, onFinish_, bForceAnimateGrid_);
        }
        /// <summary>
        /// Changes a middle grid's list first: player_'s grid, or GameManager.Me.MiddleGrid when
        /// player_ is None. An empty list is logged and ignored. In simulation onFinish_ runs at
        /// once through Run. Otherwise SendToMiddleView gets the cards and the callback.
        /// </summary>
        public static void SendToMiddle(List<IGameCard> cards_, bool bToMiddle_, UserObject.Owner player_ = UserObject.Owner.None, Action onFinish_ = null, bool bForceAnimateGrid_ = false)
        {
            if (RWUtils.IsNull(cards_, "cards_ List<IGameCard>")) return;

            if (RWDebug.IsDebug)
            RWDebug.LogDevelopmentOnly("GameCardFunctions.SendToMiddle: " +  
            "\n" + cards_.ToPrint() + 
            "\n" + " bToMiddle_: " + bToMiddle_ +  
            "\n" + " player_: " + player_);

            if (cards_.Count == 0)
            {
                RWDebug.LogError("GameCardFunctions.SendToMiddle was called with an empty list of cards!");
                return;
            }

            if (player_ != UserObject.Owner.None)
            {
                if (bToMiddle_)
                    OwnerTools.GetMiddleGrid(player_).AddRange(cards_);
                else
                    OwnerTools.GetMiddleGrid(player_).RemoveRange(cards_);
            }
            else 
            {
                if (bToMiddle_)
                    GameManager.Me.MiddleGrid.AddRange(cards_);
                else
                    GameManager.Me.MiddleGrid.RemoveRange(cards_);
            }

            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                onFinish_.Run();
                return;                
            }

            GameCard.SendToMiddleView(cards_, bToMiddle_, player_, onFinish_, bForceAnimateGrid_);
        }
        /// <summary>
        /// Unlike GetBattleFieldSectionToPlaceOn, it ignores card kind and placeability. It returns
        /// the affiliation's section on the owner's battlefield, or on the opponent's when
        /// bMyBattleField_ is false.
        /// </summary>
        public static IBattleFieldSection GetFittingBattleFieldSection(this IGameCard this_, bool bMyBattleField_ = true)
        {
            if (RWUtils.IsNull(this_, "1")) return null;
            UserObject.Owner temp_player = bMyBattleField_ ?
                this_.Player :
                OwnerTools.GetOpponent(this_.Player);
            return OwnerTools.GetBattleField(temp_player).GetSection(this_.MyAffiliation);
        }
        /// <summary>
        /// The central move. NO_DROP_ZONE resolves to the card's own affiliation section. Entering
        /// a battlefield section gives the card that section's affiliation. The data path runs in
        /// simulation, or for a non-view card going into a deck. It removes the card from the old
        /// zone, updates both zone fields, adds it to the new zone, runs the on-finish actions and
        /// clears it from the middle grids.
        /// </summary>
        public static void SetDropZone(this IGameCard this_, GameCard.SetDropZoneParams params_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (RWUtils.IsNull(params_, "2")) return;

            if (params_.dropZoneID == ZalteNia.DropZone.NO_DROP_ZONE)
                params_.dropZoneID = this_.GetFittingBattleFieldSection().ID;

            IDropZone temp_dropZone = DropZone.GetByID(params_.dropZoneID);
            if (RWUtils.IsNull(temp_dropZone, "3")) return;

            if (temp_dropZone.IsBattleFieldSection())
            {
                Card.Affiliation temp_newAffiliation = ((IBattleFieldSection)temp_dropZone).MyAffiliation;

                if (this_.MyAffiliation != temp_newAffiliation)
                    this_.SetAffiliation(temp_newAffiliation);
            }

            // The handler is cleared after it runs, so it fires for one move only.
            // SetDropZoneAfterInitialization attaches its on-finish actions to it before BurnView.
            params_.AddOnFinish(() =>
            {
                if (this_.ExtraNextSetDropZoneOnFinish != null)
                {
                    this_.ExtraNextSetDropZoneOnFinish();
                    this_.ExtraNextSetDropZoneOnFinish = null;
                }
            });

            // A non-view card going into a deck stays a data card even outside simulation; no
            // GetOrCreateMB call is made for it.
            if (OpponentAI.InSimulatingModeOrOtherThread || (this_.IsMB() == false && temp_dropZone.IsDeck()))
            {
                if (this_.CurrentDropZone != null)
                    this_.CurrentDropZone.RemoveCard(this_, false);

                this_.SetPreviousDropZone(this_.CurrentDropZone);
                this_.SetCurrentDropZone(temp_dropZone);
                temp_dropZone.AddCard(this_, false, false, false);
                params_.ExecuteOnFinish();
                this_.RemoveFromMiddleGridsLists();

                // A card drawn from the deck fires the draw delegates once, without delays, and
                // the flag is cleared so later moves do not fire them again.
                if (this_.BDrawnFromDeck)
                    this_.GlobalOnDrawingCardFromDeck().RunSimCoroutine();

                this_.BDrawnFromDeck = false;
            }
            else
            {
                // Every other move runs on a view card, created when needed. The card is ungrayed,
                // and SetDropZoneView carries out the move.
                if (this_.IsMB() == false && temp_dropZone.IsDeck() == false)
                    this_ = this_.GetOrCreateMB();

                if (this_.IsMB("4"))
                {
                    GameCard mbGameCard = (GameCard)this_;
                    mbGameCard.SetGrayedOut(false);
                    mbGameCard.SetDropZoneView(params_);
                }
            }
        }
        public static void SetBPlayAutomatically(this IGameCard this_, bool bValue_)
        {
            this_.BPlayAbilityAutomatically = bValue_;
        }
        public static bool GetBPlayAutomatically(this IGameCard this_)
        {
            return this_.BPlayAbilityAutomatically;
        }
        /// <summary>
        /// Refused in simulation. It creates a real GameCard with the same unique ID and zones, and
        /// puts it in place of the old object in its current zone's card list. The new card is
        /// initiated with the old card's ID and player. It then takes over the flags and the
        /// extra-param containers, and the unique ID is mapped to it. The unique-ID integrity check
        /// runs before and after.
        /// </summary>
        public static GameCard CreateMeAsMBAndGetIt(this IGameCard this_)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                RWDebug.LogError("GameManagerFunctions.CreateMeAsMBAndGetIt was called in simulation!");
                return null;
            }
            if (RWUtils.IsNull(this_, "1")) return null;
            int temp_uniqueID = this_.GetUniqueID();
            if (RWUtils.IsNull(RWUtils.GManagerMB, "1")) return null;
            RWUtils.GManagerMB.CheckGameCardsUniqueIDsIntegrity(true);
            GameCard temp_card = RWUtils.GManagerMB.GetNewRealGameCardInstance();
            if (RWUtils.IsNull(temp_card, "2")) return null;

            temp_card.SetUniqueID(temp_uniqueID);
            temp_card.SetCurrentDropZone(this_.CurrentDropZone);
            temp_card.SetPreviousDropZone(this_.PreviousDropZone);
            if (temp_card.CurrentDropZone != null)
            {
                IDropZone dropZone = temp_card.CurrentDropZone;
                // Matched by RWEquals, which compares unique IDs. FindIndex gives -1 when the card
                // is not listed, and the IsIndexValid check then skips the replacement.
                int index = dropZone.Cards.FindIndex(x => x.RWEquals(this_));

                if (RWUtils.IsIndexValid(dropZone.Cards, index, "1679 mbCard_.CurrentDropZone: [" + temp_card.CurrentDropZone.GetType() + "] dropZone_.Cards: " + RWJsonUtil.GetNamesPrint(dropZone.Cards)))
                    dropZone.Cards[index] = temp_card;
            }
            
            temp_card.InitiateAfterCreation(this_.ID, this_.Player);
            temp_card.BAboutToChangeDropZone = this_.BAboutToChangeDropZone;
            temp_card.BDrawnFromDeck = this_.BDrawnFromDeck;
            // The containers are assigned, not copied, so the new card and the old object share
            // the same dictionaries and lists.
            temp_card.ExtraParams = this_.ExtraParams;
            //----------------------------------------- //***DONT FORGET TO ADD NEW VARIABLES ALSO IN "GetImage" / "ApplyImage" ----------------------------------------
            temp_card.PermanentExtraParams = this_.PermanentExtraParams;
            temp_card.TurnExtraParams = this_.TurnExtraParams;
            temp_card.TurnExtraParamsList = this_.TurnExtraParamsList;
            temp_card.ExtraParamsObjects = this_.ExtraParamsObjects;
            temp_card.PermanentExtraParamsObjects = this_.PermanentExtraParamsObjects;
            //----------------------------------------- //***DONT FORGET TO ADD NEW VARIABLES ALSO IN "GetImage" / "ApplyImage" ----------------------------------------
            RWUtils.GManagerMB.SetGameCardToUniqueID(temp_uniqueID, temp_card);

            if (RWDebug.IsDebug)
                RWDebug.GameStory("A MonoBehavior card was created to replace a non MonoBehavior card. Details: " + temp_card.GetHistoryForDebuggingLog(true));

            RWUtils.GManagerMB.CheckGameCardsUniqueIDsIntegrity(true);
            return temp_card;
        }
        /// <summary>
        /// Removes the card from every player's middle grid and from the interface instance's
        /// shared grid.
        /// </summary>
        public static void RemoveFromMiddleGridsLists(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            foreach (UserObject.Owner item in RWUtils.GetPlayers())
                OwnerTools.GetMiddleGrid(item).Remove(this_);

            GameManager.GetInterfaceInstance().MiddleGrid.Remove(this_);
        }
        /// <summary>
        /// Identity is the unique ID alone, so a data object and a view object for the same card
        /// are equal. A null on either side always gives false, even null against null.
        /// </summary>
        public static bool RWEquals(this IGameCard this_, IGameCard other_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            if (RWUtils.IsNull(other_, "2")) return false;
            return this_.GetUniqueID() == other_.GetUniqueID();
        }
        /// <summary>
        /// Places a freshly initialized card according to the requested zone ID. BIsMidSpell moves
        /// nothing and only runs the on-finish actions. NO_DROP_ZONE sends spells to the deck;
        /// other cards go to their affiliation section. BIsInDeck sends heroes to the active-hero
        /// zone and other cards to the deck. Any other ID is used as given.
        /// </summary>
        public static void SetDropZoneAfterInitialization(this IGameCard this_, GameCard.SetDropZoneParams setDropZoneParams_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            bool skipSetDropZoneFunction = false;

            if (setDropZoneParams_.dropZoneID == DropZone.BIsMidSpell.ID)
            {
                setDropZoneParams_.ExecuteOnFinish();
                return;
            }
            if (setDropZoneParams_.dropZoneID == DropZone.NO_DROP_ZONE)
            {
                if (this_.IsSpell())
                {
                    setDropZoneParams_.dropZoneID = OwnerTools.GetDeck(this_.Player).ID;
                    setDropZoneParams_.bSmoothDestinationGrid = false;
                    this_.SetDropZone(setDropZoneParams_);
                    return;
                }
                // Dummy cards are placed without being marked summoned.
                if (this_.IsDummy() == false)
                    this_.SetSummoned(true);

                IBattleFieldSection temp_section = OwnerTools.GetBattleField(this_.Player).GetSection(this_.MyAffiliation);
                if (RWUtils.IsValid(temp_section, "1719 " + this_.MyAffiliation, LogType.Error))
                {
                    setDropZoneParams_.dropZoneID = temp_section.ID;
                    this_.SetDropZone(setDropZoneParams_);
                }
            }
            else if (setDropZoneParams_.dropZoneID == DropZone.BIsInDeck.ID)
            {
                if (this_.IsHero())
                {
                    setDropZoneParams_.dropZoneID = OwnerTools.GetActiveHero(this_.Player).ID;
                    this_.SetDropZone(setDropZoneParams_);
                }
                else
                {
                    setDropZoneParams_.dropZoneID = OwnerTools.GetDeck(this_.Player).ID;
                    this_.SetDropZone(setDropZoneParams_);
                }
            }
            else
            {
                // Outside simulation, a view card aimed at the graveyard or destroyed-cards zone
                // plays BurnView instead of moving here. Its on-finish actions wait in
                // ExtraNextSetDropZoneOnFinish until the card's next SetDropZone finishes.
                if (OpponentAI.InSimulatingModeOrOtherThread == false)
                {
                    if (setDropZoneParams_.dropZoneID.GetByID().IsGraveyard() || setDropZoneParams_.dropZoneID.GetByID().IsDestroyedCardsZone())
                    {
                        skipSetDropZoneFunction = true;

                        if (this_.IsMB("1"))
                        {
                            GameCard mbGameCard = (GameCard) this_;
                            mbGameCard.ExtraNextSetDropZoneOnFinish += setDropZoneParams_.ExecuteOnFinish;
                            mbGameCard.BurnView();
                            return;
                        }
                        else
                        {
                            this_.SetDropZone(setDropZoneParams_);
                            return;
                        }
                    }
                }

                this_.SetDropZone(setDropZoneParams_);
            }

            // Reached only by branches that did not return. On a view card with bForceHide set,
            // the state is forced to NormalHidden after the move call.
            if (skipSetDropZoneFunction == false)
            if (OpponentAI.InSimulatingModeOrOtherThread == false)
            if (setDropZoneParams_.bForceHide)
            if (this_.IsMB("2"))
                ((GameCard) this_).SetState(GameCard.State.NormalHidden);
        }
        /// <summary>
        /// Non-spells are logged and ignored. In simulation the data handling runs directly.
        /// Otherwise a view card uses DealWithSpellCardView, and any other card falls back to the
        /// implementation.
        /// </summary>
        public static void DealWithSpellCard(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (!this_.IsSpell())
            {
                RWDebug.LogError("2 card is not a spell!");
                return;
            }

            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                this_.DealWithSpellCardImplement();
            }
            else
            {
                if (this_.IsMB("3"))
                    ((GameCard) this_).DealWithSpellCardView();
                else
                    //This function only gets called after finish dragging on real game, so it must be a realGameCard
                    this_.DealWithSpellCardImplement(); //just a fail safe indeed.
            }
        }
        /// <summary>
        /// A spell whose ability is active is destroyed without burning and without resetting
        /// params. Any other spell goes to its board's active-spells section, hidden, unanimated
        /// and without grid smoothing.
        /// </summary>
        public static void DealWithSpellCardImplement(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (((Ability)this_.MyAbility).IsActive)
            {
                this_.DestroyMe(false, false);
            }
            else
            {
                GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams
                {
                    dropZoneID = this_.Player.GetBoard().MyActiveSpellsSection.ID,
                    bAnimate = false,
                    bSmoothDestinationGrid = false,
                    bForceHide = true
                };
                this_.SetDropZone(params_);
            }
        }
        /// <summary>
        /// Only logs, never changes anything. In simulation every card should be a GameCardSM; in
        /// the real game none should be. It tests OpponentAI.InSimulatingMode, not the
        /// simulating-or-other-thread flag used elsewhere.
        /// </summary>
        public static void CheckCardIntegrity(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (OpponentAI.InSimulatingMode)
            {
                if (this_.GetType() != typeof(GameCardSM))
                {
                    RWDebug.LogError("GameManagerFunctions.CheckCardIntegrity: wrong card type in simulation: " + this_.GetType() + " in AllCardsInGame Dictionary! card info: " + this_.GetHistoryForDebuggingLog(true));
                }
            }
            else
            {
                if (this_.GetType() == typeof(GameCardSM))
                {
                    RWDebug.LogError("GameManagerFunctions.CheckCardIntegrity: wrong card type in real game mode: " + this_.GetType() + " in AllCardsInGame Dictionary! card info: " + this_.GetHistoryForDebuggingLog(true));
                }
            }
        }
        public static void ActivateClickAbility(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            GameManager.Me.ActivateOwnerClickAbilityCard(this_);
        }
        /// <summary>
        /// Checks all three middle grids: the shared one, the owner's and the opponent's.
        /// </summary>
        public static bool GetBInMiddleGrid(this IGameCard this_)
        {
            return GameManager.Me.MiddleGrid.Cards.Contains(this_) ||
                OwnerTools.GetMiddleGrid(this_.Player).Cards.Contains(this_) ||
                OwnerTools.GetMiddleGrid(OwnerTools.GetOpponent(this_.Player)).Cards.Contains(this_);
        }

        /// <summary>
        /// A dummy is recognized by its card ID matching GameManager.DUMMY_IGAMECARD_ID, not by its
        /// type.
        /// </summary>
        public static bool IsDummy(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.ID == GameManager.DUMMY_IGAMECARD_ID;
        }
        /// <summary>
        /// Judged by affiliation alone: any card that is neither hero nor spell is a unit, and null
        /// is not a unit.
        /// </summary>
        public static bool IsUnit(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return !this_.IsHero() && !this_.IsSpell();
        }
        public static bool IsHero(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.MyAffiliation == Card.Affiliation.Hero;
        }
        public static bool IsSpell(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.MyAffiliation == Card.Affiliation.Spell;
        }
        /// <summary>
        /// Added only when absent, so the list holds no duplicates; a null card is ignored.
        /// </summary>
        public static void AddActiveAbilityAppliedOnMe(this IGameCard this_, AppliedAbility appliedAbility_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (this_.ActiveAbilitiesAppliedOnMe.Contains(appliedAbility_)) return;
            this_.ActiveAbilitiesAppliedOnMe.Add(appliedAbility_);
        }
        public static void AddPassiveAbilitiesCurrentlyInfluencingMe(this IGameCard this_, AppliedAbility appliedAbility_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            if (this_.PassiveAbilitiesCurrentlyInfluencingMe.Contains(appliedAbility_)) return;
            this_.PassiveAbilitiesCurrentlyInfluencingMe.Add(appliedAbility_);
        }
        /// <summary>
        /// Looks first for an active ability with this ID applied on the card, then for a passive
        /// influence with it.
        /// </summary>
        public static bool GetIsAlreadyHaveAbilityLikeThisAppliedOnMe(this IGameCard this_, int abilityID_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            foreach (AppliedAbility appliedAbility in this_.ActiveAbilitiesAppliedOnMe)
                if (appliedAbility.MyAbility.ID == abilityID_) return true;
            
            if (this_.GetIsCurrentlyAffectedByPassiveAbilityID(abilityID_)) return true;

            return false;
        }
        /// <summary>
        /// Passive records whose ability is null never match.
        /// </summary>
        public static bool GetIsCurrentlyAffectedByPassiveAbilityID(this IGameCard this_, int id_)
        {
            if (RWUtils.IsNull(this_, "1")) return false;
            return this_.PassiveAbilitiesCurrentlyInfluencingMe.Find(p => p.MyAbility != null && p.MyAbility.ID == id_) != null;
        }
        /// <summary>
        /// Each influencing ability also loses this card's entry in
        /// PassivePowerPointsAdditionsOnCards. As a result,
        /// GetPassiveAbilitiesPowerPointsGainFromMe on the source card no longer counts this card.
        /// The list is emptied afterwards.
        /// </summary>
        public static void ClearPassiveAbilitiesInfoFromMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            foreach (AppliedAbility iAppliedAbility_ in this_.PassiveAbilitiesCurrentlyInfluencingMe)
            {
                if (RWUtils.IsNull(iAppliedAbility_, "1569 iAppliedAbility_")) continue;
                if (iAppliedAbility_.PassivePowerPointsAdditionsOnCards.ContainsKey(this_))
                    iAppliedAbility_.PassivePowerPointsAdditionsOnCards.Remove(this_);
            }
            this_.PassiveAbilitiesCurrentlyInfluencingMe.Clear();
        }
        /// <summary>
        /// Unlike ClearPassiveAbilitiesInfoFromMe, this empties the passive list without touching
        /// the abilities' addition maps.
        /// </summary>
        public static void ClearAllAppliedAbilitiesForNewRound(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            this_.ClearActiveAbilitiesInfoFromMe();
            this_.PassiveAbilitiesCurrentlyInfluencingMe.Clear();
        }
        public static void ClearActiveAbilitiesInfoFromMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_")) return;
            this_.ActiveAbilitiesAppliedOnMe.Clear();
        }
        /// <summary>
        /// Only changes on this card are marked obsolete, and only from abilities that are active
        /// or also work in the active pass. Null records and null abilities are skipped, and the
        /// records stay in the list.
        /// </summary>
        public static void SetAllActiveChangesMadeByAbilitiesOnMeAsObsolete(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return;
            foreach (AppliedAbility relatedAppliedAbility in this_.ActiveAbilitiesAppliedOnMe)
            {
                if (relatedAppliedAbility == null || relatedAppliedAbility.MyAbility == null) continue;
                if (relatedAppliedAbility.MyAbility.IsActive || relatedAppliedAbility.MyAbility.BWorkInActivePassToo)
                {
                    foreach (AppliedAbility.ActiveChange activeChange in relatedAppliedAbility.ActiveChanges)
                    {
                        if (activeChange.onCardUniqueID == this_.GetUniqueID())
                        {
                            activeChange.isObsolete = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a debug string of identity and location fields, separated by newlines or by " | "
        /// for the game story. In debug builds the drop-zone history follows, wrapped in Unity
        /// rich-text color tags for the plain log. A null card gives "Null".
        /// </summary>
        public static string GetHistoryForDebuggingLog(this IGameCard this_, bool bForGameStory_ = false)
        {
            if (RWUtils.IsNull(this_, "1")) return "Null";
            string lineEnd = !bForGameStory_ ? "\n" : " | ";

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("ID " + this_.ID + lineEnd);
            stringBuilder.Append("AbilityID " + this_.MyAbility.Get(x => x.ID) + lineEnd);
            stringBuilder.Append("UniqueID " + this_.GetUniqueID() + lineEnd);
            stringBuilder.Append("Player " + this_.Player + lineEnd);
            stringBuilder.Append("IsMine " + this_.IsMine() + lineEnd);
            stringBuilder.Append("IsMB " + this_.IsMB() + lineEnd);
            stringBuilder.Append("CurrentDropZoneID " + this_.CurrentDropZone.Get(x => x.ID) + lineEnd);

            if(RWDebug.IsDebug)
            {
                if (bForGameStory_)
                    stringBuilder.Append("DropZoneHistory: ");
                else
                    stringBuilder.Append("\n\n<color=Cyan>--------------DropZoneHistory------------------</color>\n\n");

                foreach (string item in this_.HistoryForDebugging)
                {
                    if (bForGameStory_)
                        stringBuilder.Append(item + "   ");
                    else
                        stringBuilder.Append("<color=Cyan>" + item + "</color>\n");
                }
            }

            return stringBuilder.ToString();
        }
    }
}
