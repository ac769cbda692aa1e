/*
 * Extension methods on IGameCard that hold the card rules shared by the AI simulation and the real
 * game. Most methods first do the logical work on the interface: parameters, drop zone lists,
 * applied abilities and registered delegates. Then, only when OpponentAI.InSimulatingMode is false
 * and the card is a GameCard, they cast to GameCard for view work. Cards may also be NoMBGameCard
 * objects, which GetAsMB or CreateMeAsMBAndGetIt swap for MonoBehaviour cards before view steps.
 * Player actions go through the *OnBothSides methods. In offline mode these call the local
 * *Implement method; otherwise they hand the action to RWNetworkManager.
 */
using UnityEngine;
using System.Collections.Generic;
using RandomWarsResources;
using RandomWarsResources.Services.Server;

namespace Game
{
    public static class GameCardFunctions
    {
        /// <summary>
        /// Each read calls GameManager.GetInterfaceInstance, so nothing is cached here and callers
        /// get whatever instance that returns at the moment.
        /// </summary>
        public static IGameManager GManager
        {
            get
            {
                return GameManager.GetInterfaceInstance();
            }
        }

        /// <summary>
        /// The IsSummoned flag is set on every card kind. The summoned view is updated only in the
        /// real game and only for GameCard objects.
        /// </summary>
        public static void SetSummoned(this IGameCard this_, bool bSummoned_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.IsSummoned = bSummoned_;

            // A non-empty tag makes IsMB log an error when the card is not a GameCard, so a non-MB
            // card reaching this point outside simulation gets reported.
            if (OpponentAI.InSimulatingMode == false && this_.IsMB("20 this_"))
            {
                ((GameCard)this_).SetSummonedView(bSummoned_);
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure wins. A forced spell turn rejects
        /// non-spells, a card in hand must have room on the battlefield, and a hero whose owner
        /// already used the hero ability is rejected. For example, a unit in hand while
        /// BForcePlaySpellCard is true returns false before the battlefield check is reached.
        /// </summary>
        public static bool GetCanBePlayed(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            // When the owner's board demands a spell, every non-spell is refused, wherever the
            // card currently lies.
            if(OwnerTools.GetBoard(this_.Player).BForcePlaySpellCard && this_.GetIsSpell() == false)
            {
                return false;
            }

            // Check can be placed on the battlefield
            if (this_.GetInHand() && this_.GetCanBePlacedOnTheBattleField() == false)
            {
                return false;
            }

            // Check usuable hero ability
            if(GetIsHero(this_) && OwnerTools.GetActiveHero(this_.Player).BUsedAbility)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores a card from a GameCardImage made by GetImage. Plain fields are assigned
        /// directly, ability references are rebuilt from unique IDs, and drop zones are rebuilt
        /// from zone IDs. The view-only GameCard fields are written last and only in the real game.
        /// </summary>
        public static void ApplyImage(this IGameCard this_, GameCardImage image_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.SetUniqueID(image_.UniqueID);

            this_.Player = image_.Player;
            this_.DefaultParams = image_.DefaultParams;
            // The copied current params go through InitiateParams with resetChangedParams_ true
            // and without default power point reset or initialization. CreateClone, by contrast,
            // passes false for resetChangedParams_.
            this_.InitiateParams(image_.CurrentParams.GetCopy(), resetDefaultPowerPoints_:false, initialize_: false, resetChangedParams_: true);

            this_.IsAvailableOptionCard = image_.IsAvailableOptionCard;
            this_.MatchHistoryLinkID = image_.MatchHistoryLinkID;
            this_.BattleFormationOptionNumber = image_.BattleFormationOptionNumber;
            this_.IsSummoned = image_.IsSummoned;
            this_.BAboutToChangeDropZoneViaNetwork = image_.BAboutToChangeDropZoneViaNetwork;
            this_.BFitAnyAffiliationSection = image_.BFitAnyAffiliationSection;
            this_.BPlayAbilityAutomatically = image_.BPlayAbilityAutomatically;
            this_.LastPowerPointsValue = image_.LastPowerPointsValue;
            this_.BInsideCarousel = image_.BInsideCarousel;
            this_.BPreventInteraction = image_.BPreventInteraction;
            this_.BExcludeFromBeenAutoClicked = image_.BExcludeFromBeenAutoclicked;
            this_.ExtraParams = image_.ExtraParams;
            this_.PermanentExtraParams = image_.PermanentExtraParams;
            this_.IsImmuned = image_.IsImmuned;
            this_.BNotAffectedByBlizzardThunderstormOrFireball = image_.BNotAffectedByBlizzardThunderstormOrFireball;
            this_.DiedInRound = image_.DiedInRound;
            this_.PlayedInTurn = image_.PlayedInTurn;

            // The image stores only unique IDs for applied abilities. Here they are looked up
            // again, so the restored lists point at the abilities that exist at restore time.
            this_.ActiveAbilitiesAppliedOnMe = RWUtils.GetAppliedAbilitiesFromUnqiueIDs(image_.ActiveAbilitiesAppliedOnMeUniqueIDs);
            this_.PassiveAbilitiesCurrentlyInfluencingMe = RWUtils.GetAppliedAbilitiesFromUnqiueIDs(image_.PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs);


            // Any ID of -1 or below means no zone. GetImage writes -3 for a null zone, so a null
            // zone round-trips to null. An ID of 7 is resolved through DropZone.GetByID(7).
            this_.CurrentDropZone = (image_.CurrentDropZoneID <= -1) ? null : DropZone.GetByID(image_.CurrentDropZoneID);
            this_.LastDropZone = (image_.LastDropZoneID <= -1) ? null : DropZone.GetByID(image_.LastDropZoneID);

            this_.CreatedByCardUniqueID = image_.CreatedByCardUniqueID;
            this_.MyAbility = image_.MyAbiltity;
            // A new list is built from the image's list, so a later Clear on the card (as
            // ReverseAbilities does) cannot empty the list held by the image.
            this_.PassiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>(image_.PassiveInfluenceManipulationTypes);

            #region Class Cast Operations

            // If not on the main scene don't check if its a monobehavior card
            if (OpponentAI.InSimulatingMode == false)
            {
                // this_ is reassigned to the result of GetAsMB. The five view fields below
                // therefore go to that object, while every field above went to the card that was
                // passed in.
                this_ = this_.GetAsMB();

                if (this_.IsMB("102 this_"))
                {
                    ((GameCard)this_).ChangeGlow = image_.ChangeGlow;
                    ((GameCard)this_).BShowToBothPlayersInMatchHistory = image_.BShowToBothPlayersInMatchHistory;
                    ((GameCard)this_).ParamsForGrantedAbilityPresentorCardForEnlargedCard = image_.ParamsForGrantedAbilityPresentorCardForEnlargedCard;
                    ((GameCard)this_).BDontPlayTalkingSoundOnNextPlacingOnBattleField = image_.BDontPlayTalkingSoundOnNextPlacingOnBattleField;
                    ((GameCard)this_).BChangedParamsWhileOnBattleField = image_.BChangedParamsWhileOnBattleField;
                }
            }

            #endregion Class Cast Operations
        }

        /// <summary>
        /// Builds the snapshot that ApplyImage restores. Null drop zones become -3, ability lists
        /// become unique ID lists, and MyAbility becomes its copy or null. The view-only fields are
        /// filled only in the real game from a GameCard; otherwise they keep GameCardImage's own
        /// defaults.
        /// </summary>
        public static GameCardImage GetImage(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return null;
            }

            // The image is built for the card's current Player, and DefaultParams and
            // CurrentParams are taken through GetCopy.
            GameCardImage image = new GameCardImage(this_.Player)
            {
                UniqueID = this_.GetUniqueID(),
                DefaultParams = this_.DefaultParams.GetCopy(),
                CurrentParams = this_.GetCurrentParams().GetCopy(),

                IsAvailableOptionCard = this_.IsAvailableOptionCard,
                MatchHistoryLinkID = this_.MatchHistoryLinkID,
                BattleFormationOptionNumber = this_.BattleFormationOptionNumber,
                IsSummoned = this_.IsSummoned,
                BAboutToChangeDropZoneViaNetwork = this_.BAboutToChangeDropZoneViaNetwork,
                CurrentDropZoneID = (this_.CurrentDropZone == null) ? -3 : this_.CurrentDropZone.ID,
                LastDropZoneID = (this_.LastDropZone == null) ? -3 : this_.LastDropZone.ID,
                BFitAnyAffiliationSection = this_.BFitAnyAffiliationSection,
                BPlayAbilityAutomatically = this_.BPlayAbilityAutomatically,
                CreatedByCardUniqueID = this_.CreatedByCardUniqueID,
                LastPowerPointsValue = this_.LastPowerPointsValue,
                BInsideCarousel = this_.BInsideCarousel,
                BPreventInteraction = this_.BPreventInteraction,
                BExcludeFromBeenAutoclicked = this_.BExcludeFromBeenAutoClicked,
                ExtraParams = this_.ExtraParams,
                PermanentExtraParams = this_.PermanentExtraParams,
                IsImmuned = this_.IsImmuned,
                BNotAffectedByBlizzardThunderstormOrFireball = this_.BNotAffectedByBlizzardThunderstormOrFireball,
                DiedInRound = this_.DiedInRound,
                PlayedInTurn = this_.PlayedInTurn,

                ActiveAbilitiesAppliedOnMeUniqueIDs = RWUtils.GetUnqiueIDs(this_.ActiveAbilitiesAppliedOnMe),
                PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs = RWUtils.GetUnqiueIDs(this_.PassiveAbilitiesCurrentlyInfluencingMe),
                PassiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>(this_.PassiveInfluenceManipulationTypes),
                MyAbiltity = this_.MyAbility == null ? null : this_.MyAbility.GetCopy()
            };

            // If not on the main scene don't check if its a monobehavior card
            if ((OpponentAI.InSimulatingMode == false) && (this_.IsMB()))
            {
                image.ChangeGlow = ((GameCard)this_).ChangeGlow;
                image.BShowToBothPlayersInMatchHistory = ((GameCard)this_).BShowToBothPlayersInMatchHistory;
                image.ParamsForGrantedAbilityPresentorCardForEnlargedCard = ((GameCard)this_).ParamsForGrantedAbilityPresentorCardForEnlargedCard;
                image.BDontPlayTalkingSoundOnNextPlacingOnBattleField = ((GameCard)this_).BDontPlayTalkingSoundOnNextPlacingOnBattleField;
                image.BChangedParamsWhileOnBattleField = ((GameCard)this_).BChangedParamsWhileOnBattleField;
            }

            return image;
        }

        /// <summary>
        /// Gets a fresh card from the game manager and gives it the source card's default and
        /// current params. Placement and state are copied only when all three cards are GameCards
        /// in the real game. Position comes from cardToPositionBy, not from the duplicated card,
        /// and zOffset shifts the clone's local Z. In simulation the clone carries params only.
        /// </summary>
        public static IGameCard CreateClone( this IGameCard cardToDuplicate, IGameCard cardToPositionBy, float zOffset = 0f)
        {
            if (RWUtils.IsNull(cardToDuplicate, "cardToDuplicate (IGameCard)")) return null;

            IGameCard card_ = GameManagerFunctions.GetGameCardInstance(GameManager.GetInterfaceInstance());

            card_.DefaultParams = cardToDuplicate.DefaultParams.GetCopy();
            // resetChangedParams_ is false here, unlike ApplyImage, so the params are applied
            // without resetting the changed-params state.
            card_.InitiateParams(cardToDuplicate.GetCurrentParams(), resetDefaultPowerPoints_: false, initialize_: false, resetChangedParams_: false);

            #region Class Cast Operations

            // If not on the main scene don't check if its a monobehavior object
            if ((OpponentAI.InSimulatingMode == false) && (card_.IsMB("179 card_")) && cardToDuplicate.IsMB("180 cardToDuplicate") && (cardToPositionBy.IsMB("181 cardToPositionBy")))
            {
                GameCard gCard_ = (GameCard)card_;
                GameCard gCardToDuplicate = (GameCard)cardToDuplicate;
                GameCard gCardToPositionBy = (GameCard)cardToPositionBy;

                // The visual state comes from the duplicated card, while the transform values
                // below come from cardToPositionBy.
                gCard_.SetState(gCardToDuplicate.CurrentState);


                // temporary fix for the off screen issue with the cards
                Transform oParent_ = gCard_.GetTransform().parent;
                // The clone is briefly put under the positioning card's parent so that copying
                // local position, rotation and scale places it exactly over that card in world
                // space.
                gCard_.GetTransform().SetParent(gCardToPositionBy.GetTransform().parent);

                gCard_.GetTransform().CopyLocalFrom(gCardToPositionBy.GetTransform());
                gCard_.GetTransform().AddLocalPositionZ(zOffset);

                // Unity's one-argument SetParent keeps the world position, so returning to the
                // original parent keeps the copied placement plus zOffset.
                gCard_.GetTransform().SetParent(oParent_);
            }

            #endregion Class Cast Operations

            return card_;
        }

        /// <summary>
        /// Runs once a card is initiated and skips plain NoMBGameCard objects. For a permanent
        /// passive ability it plays the card again on every round begin, and also right away when
        /// debugging after the game has begun. PermanentExtraParams is then replaced with an empty
        /// dictionary.
        /// </summary>
        public static void OnInitiated(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)")) return;

            // This is an exact type comparison, so classes derived from NoMBGameCard are not
            // skipped here, unlike the is-check in GetIsNotMB.
            if( this_.GetType() == typeof(NoMBGameCard) ) return;

            // Updating board dependant glow
            if (this_.MyAbility != null && this_.MyAbility.IsPermanentPassive)
            {
                // Trigger Effect Immediatly During Debug
                if (GameManager.BDebuggingMode && GManager.BGameHasBegan)
                {
                    // this_ is reassigned before the round handler below is created, so that
                    // handler starts from the converted card.
                    this_ = this_.GetAsMB();
                    this_.PlayCardOnBothSides();
                }

                // The lambda captures the parameter this_ and writes the GetAsMB result back into
                // it. Later round-begin calls therefore start from the card produced by the
                // previous call.
                GManager.OnRoundBeginAction += delegate
                {
                    this_ = this_.GetAsMB();
                    this_.PlayCardOnBothSides();
                };
            }

            // This runs for every card that passed the type check, whether or not it has a
            // permanent passive ability.
            this_.PermanentExtraParams = new Dictionary<GameCard.PermanentExtraParamsType, int>();
        }


        /// <summary>
        /// A CreatedByCardUniqueID of 0 is treated as "not created by a card". Any other value is
        /// resolved through GameCard.GetByUniqueID.
        /// </summary>
        public static IGameCard GetCreatedByCard(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return null;
            }

            // Null case
            if (this_.CreatedByCardUniqueID == 0)
            {
                return null;
            }

            return GameCard.GetByUniqueID(this_.CreatedByCardUniqueID);
        }

        /// <summary>
        /// Detaches the card from its zone in three steps. In the real game the view caches the
        /// card's sibling index and reparents it under the game manager transform. The zone's card
        /// list then drops the card, and finally LastDropZone takes the old zone while
        /// CurrentDropZone becomes null.
        /// </summary>
        public static void RemoveFromCurrentDropZone(this IGameCard this_, bool bUpdateDropzone_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // The sibling index is cached before reparenting, because reparenting changes the
            // card's place among its siblings.
            if (OpponentAI.InSimulatingMode == false && this_.IsMB("235 this_"))
            {
                GameCard gCard_ = (GameCard)this_;

                gCard_.CacheSiblingIndex();

                gCard_.SetParent(GameManager.GetRealGameInstance().GetTransform());
            }

            // bUpdateDropzone_ is passed straight to the zone's RemoveCard. A card with no current
            // zone skips this step.
            if (this_.CurrentDropZone != null)
            {
                this_.CurrentDropZone.RemoveCard(this_, bUpdateDropzone_);
            }

            // When CurrentDropZone was already null, LastDropZone is overwritten with null too.
            this_.SetLastDropZone(this_.CurrentDropZone);
            this_.SetCurrentDropZone(null);
        }


        /// <summary>
        /// Spells and heroes always count as placeable. A unit depends on the section of its
        /// owner's battlefield that matches its affiliation; if no section matches, an error is
        /// logged and false is returned.
        /// </summary>
        public static bool GetCanBePlacedOnTheBattleField(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            if (this_.GetIsSpell() || this_.GetIsHero())
            {
                return true;
            }

            // The section is chosen by the card's current MyAffiliation, which SetDropZone updates
            // whenever the card enters a battlefield section.
            IBattleFieldSection section_ = OwnerTools.GetBattleField(this_.Player).GetSection(this_.MyAffiliation);

            if (section_ == null)
            {
                Debug.LogError("section_ is null!");
                return false;
            }

            return section_.GetCanBePlacedOn();
        }

        /// <summary>
        /// Returns a card to a clean logical state. It can reverse its abilities, drops delegates
        /// registered on it, empties ExtraParams, resets params and immunity, and records the power
        /// after the reset. In the real game it also resets GameCard view flags, hides the enlarged
        /// view of this card and the glow, and clears the match history link when asked.
        /// </summary>
        public static void ResetCard( this IGameCard this_, bool bReverseAbilities_, bool bClearRoundDelegateObjectsRegisteredOnMe_, bool bResetMatchHistory_ = false)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (bReverseAbilities_)
            {
                this_.ReverseAbilities(bClearRoundDelegateObjectsRegisteredOnMe_);
            }

            // This runs even when bReverseAbilities_ is false, so global delegates registered on
            // this card are dropped in every reset.
            Ability.GlobalRegisteredDelegateObject.RemoveRegisteredOn(this_);
            this_.ExtraParams = new Dictionary<GameCard.ExtraParamsType, int>();
            this_.ResetParams();
            this_.IsImmuned = false;
            // This is read after ResetParams, so it records the power value after the reset, not
            // the value before it.
            this_.LastPowerPointsValue = this_.GetPowerPoints();

            if (OpponentAI.InSimulatingMode == false && this_.IsMB("278 this_"))
            {
                GameCard gCard_ = (GameCard)this_;

                // The enlarged view is hidden only when it is showing this very card.
                if (EnlargedCard.CurrentCard == gCard_)
                {
                    EnlargedCard.Hide();
                }

                gCard_.StopDraggingSoundImmediately();

                gCard_.BActivateDroppedOnBattleFieldSound = true;
                gCard_.BDontShowVanishEffectInShowBeforeGo = false;
                gCard_.BIgnoreStateChanges = false;
                gCard_.BChangedParamsWhileOnBattleField = false;
                gCard_.BActivateCardDissapearEffect = true;
                gCard_.BActivateDust = true;
                gCard_.BPreventInteraction = false;

                // The match history link is cleared only inside the GameCard branch, so in
                // simulation MatchHistoryLinkID stays as it was.
                if (bResetMatchHistory_)
                {
                    this_.MatchHistoryLinkID = 0;
                }

                gCard_.ShowGlow(false);
            }
        }

        /// <summary>
        /// Undoes abilities in both directions. It stops this card's passive influence on others,
        /// marks active changes on this card obsolete, and forgets the abilities applied on it. It
        /// also marks its own applied ability obsolete and drops delegates the card registered.
        /// Round-scoped delegates registered on the card are removed only when
        /// bClearRoundDelegateObjectsRegisteredOnMe_ is true.
        /// </summary>
        public static void ReverseAbilities( this IGameCard this_, bool bClearRoundDelegateObjectsRegisteredOnMe_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Clear Impact of ability passive changes
            this_.ClearMyPassiveAbilityEffectsOnOthers();

            // Clear Impact of ability on card changes
            this_.SetAllActiveChangesMadeByAbilitiesOnMeAsObsolete();

            // Delete Info about abilities applied on me
            this_.ClearActiveAbilitiesInfoFromMe();

            // Make my current applied ability obsolete
            this_.MakeMyCurrentAppliedAbilityObsolete();

            // Clearing this list in place is why ApplyImage and GetImage build new lists instead
            // of sharing one.
            this_.PassiveInfluenceManipulationTypes.Clear();

            // This removes delegates registered BY this card, while ResetCard separately removes
            // global delegates registered ON it.
            Ability.GlobalRegisteredDelegateObject.RemoveRegisteredBy(this_);

            // Round-scoped delegates on the card are optional. SendToGraveyardImplement passes
            // bDiedInBattle_ here through ResetCard, so they are kept when the card did not die in
            // battle.
            if (bClearRoundDelegateObjectsRegisteredOnMe_)
            {
                Ability.RoundRegisteredDelegateObject.RemoveRegisteredOn(this_);
            }

            // The view-side data and effects are cleared only for a GameCard in the real game.
            if (OpponentAI.InSimulatingMode == false && this_.IsMB("320 this_"))
            {
                GameCard gCard_ = (GameCard)this_;

                gCard_.ParamsForGrantedAbilityPresentorCardForEnlargedCard = null;

                // Removes visual affects by abilities on me
                gCard_.DestroyEffectsByAbilitiesOnMe();
            }
        }

        /// <summary>
        /// Looks up the ability this card currently has applied on the board. A passive one gets
        /// BDontDoPassivePass set instead of the affected cards being changed directly. The card's
        /// own blizzard, thunderstorm or fireball exemption is then dropped.
        /// </summary>
        public static void ClearMyPassiveAbilityEffectsOnOthers(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            AppliedAbility currentlyAppliedAbiltity_ = AppliedAbility.GetAbilityAppliedBy(this_);


            // if I'm currently giving a positive ability promise I won't give it anymore
            if (currentlyAppliedAbiltity_ != null && currentlyAppliedAbiltity_.MyAbility.IsPassive)
            {
                // A currently applied ability that is not passive is left untouched by this
                // method; MakeMyCurrentAppliedAbilityObsolete handles it.
                currentlyAppliedAbiltity_.BDontDoPassivePass = true;
            }

            // If I had a passive ability that disabled cards affected from blizzard thunderstorm or
            //  firball, now I undo this
            this_.BNotAffectedByBlizzardThunderstormOrFireball = false;
        }

        /// <summary>
        /// Marks the ability this card applied as obsolete. When the card has applied none, nothing
        /// happens.
        /// </summary>
        public static void MakeMyCurrentAppliedAbilityObsolete(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            AppliedAbility currentlyAppliedAbiltity_ = AppliedAbility.GetAbilityAppliedBy(this_);

            if (currentlyAppliedAbiltity_ != null)
            {
                currentlyAppliedAbiltity_.IsObsolete = true;
            }
        }

        /// <summary>
        /// A card counts as having an ability only if all of these hold: MyAbility is set, its
        /// Delegate is set, the Delegate is not Ability.NoAbilityDelegate, and the ability ID is
        /// not 54.
        /// </summary>
        public static bool GetBHasAbility(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            if (this_.MyAbility == null)
            {
                return false;
            }

            if (this_.MyAbility.Delegate == null)
            {
                return false;
            }

            if (this_.MyAbility.Delegate == Ability.NoAbilityDelegate)
            {
                return false;
            }

            // Ability ID 54 is listed as an exception, so such a card reports no ability even with
            // a real delegate.
            switch (this_.MyAbility.ID)
            {
                case 54:
                    {
                        return false;
                    }
            }

            return true;
        }
        /// <summary>
        /// Only cards on the battlefield are cleared at the start of a new round. A card elsewhere
        /// is left unchanged.
        /// </summary>
        public static void ResetForNewRound(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (GetInBattleField(this_))
            {
                // The pre-death event fires with the card as both source and target, before the
                // round is recorded and before the move to the graveyard.
                AbilityOnEvent.OnPreDeath(this_, this_);
                this_.DiedInRound = GameManager.GetInterfaceInstance().CurrentRound;
                // bDiedInBattle_ is false. In simulation this reaches SendToGraveyardImplement,
                // whose ResetCard then keeps round-registered delegates on the card.
                this_.SendToGraveyard(false, false, false);
            }
        }

        /// <summary>
        /// Fully resets the card, including abilities, round delegates and match history, then
        /// moves it to its owner's hand by zone ID.
        /// </summary>
        public static void ReturnToHand(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // The reset happens before the move, so the card enters the hand without any leftover
            // ability effects.
            this_.ResetCard(true, true, true);
            this_.SetDropZone(OwnerTools.GetHand(this_.Player).ID);
        }

        /// <summary>
        /// Convenience overload: it wraps the zone ID in a SetDropZoneParams with every other
        /// option at its default and runs the full SetDropZone below.
        /// </summary>
        public static void SetDropZone(this IGameCard this_, int id_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams() { dropZoneID = id_ };
            SetDropZone(this_, params_);
        }

        /// <summary>
        /// Decides whether an ability of affectingCard_ may act on this card. A card never affects
        /// itself, and a card without an ability affects nothing. A non-immune target can always be
        /// affected. An immune target can be affected only when bByingClickMode ends up true under
        /// the rules below.
        /// </summary>
        public static bool GetCanBeAffectedBy(this IGameCard this_, IGameCard affectingCard_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            if (affectingCard_ == null)
            {
                RWDebug.LogError("GameCard.GetCanBeAffectedBy: affectingCard_ is null!");
                return false;
            }

            // Card can't target itself
            if (affectingCard_ == this_)
            {
                return false;
            }

            if( affectingCard_.MyAbility == null)
            {
                return false;
            }


            // IsPassive and BWorkInActivePassToo are read from the affecting card's ability, not
            // from the target's.
            bool bByPassive = affectingCard_.MyAbility.IsPassive;
            bool bWorkInActivePassToo = affectingCard_.MyAbility.BWorkInActivePassToo;

            bool bByingClickMode = false;

            // If by choosing then we check by Ability Clicking
            if (affectingCard_.MyAbility.IsByChoosing)
            {
                Ability.ClickPermissions m = affectingCard_.MyAbility.MyClickPermissions;

                // For choosing abilities, the immuned click permission lets them reach immune
                // cards; otherwise only passive ones do.
                bByingClickMode = m.immuned ? true : bByPassive;
            }
            else
            {
                // For abilities that are not by choosing, only purely passive ones reach immune
                // cards. For example, an immune target, a passive ability with
                // BWorkInActivePassToo true and no choosing gives false here, so the method
                // returns false.
                bByingClickMode = bByPassive && !bWorkInActivePassToo;
            }


            // Immunity alone decides only when bByingClickMode is false.
            return ((this_.IsImmuned == false) || bByingClickMode);
        }

        /// <summary>
        /// Decides whether byCard_'s click ability may select this card. First the target may not
        /// be the clicking card, the ability must exist and must have click permissions, and those
        /// permissions must accept the card. An option card during its owner's turn is then
        /// accepted outright. Any other card must also pass GetCanBeAffectedBy.
        /// </summary>
        public static bool GetCanBeClickedBy(this IGameCard this_, IGameCard byCard_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            if (byCard_ == null)
            {
                RWDebug.LogError("GameCard.GetCanBeClickedBy: byCard_ is null!");
                return false;
            }

            // Card can't target itself
            if (byCard_ == this_)
            {
                return false;
            }

            if( byCard_.MyAbility == null)
            {
                return false;
            }


            // A missing click permissions object blocks clicking instead of allowing it.
            Ability.ClickPermissions m = byCard_.MyAbility.MyClickPermissions;

            if (m == null)
                return false;

            if (m.GetCanBeClicked(this_) == false)
                return false;


            // Option cards skip the immunity rules of GetCanBeAffectedBy, but only while it is
            // their owner's turn.
            if (this_.IsAvailableOptionCard && this_.GetIsOwnerTurn())
            {
                return true;
            }

            if (GetCanBeAffectedBy(this_, byCard_) == false)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Removes a card from play. Dummy cards go back to the pool without any reset. Other cards
        /// are reset and moved to the destroyed cards zone, and OnPostDeath fires when that move
        /// finishes. With bBurnBeforeGo_ in the real game, a GameCard first plays a burn effect and
        /// the move waits two seconds.
        /// </summary>
        public static void DestroyMe(this IGameCard this_, bool bBurnBeforeGo_ = false)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Dummies, meaning cards whose ID is -5, skip the reset and the post-death event
            // entirely.
            if (this_.GetIsDummy())
            {
                GameManagerFunctions.SendToPool(GameManager.GetInterfaceInstance(), this_);
            }
            else
            {
                // Deactivate my abilities and reset my card
                this_.ResetCard(true, true, true);

                // The move is set up with no animation, a forced hide and no smoothing of the
                // destination grid.
                GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams { dropZoneID = DestroyedCardsZone.Instance.ID, bAnimate = false, bForceHide = true, bSmoothDestinationGrid = false};

                // OnPostDeath runs when the drop zone change finishes, not when DestroyMe returns.
                // On the burn path that is at least the two-second delay later.
                params_.AddOnFinish( delegate
                {
                    AbilityOnEvent.OnPostDeath(this_);
                });


                // In simulation the burn path is never taken, so the move happens right away.
                if (bBurnBeforeGo_ && OpponentAI.InSimulatingMode == false)
                {
                    if( this_.IsMB("473 this_"))
                    {
                        GameCard mbCard_ = (GameCard)this_;

                        // The burn effect variant depends on whether the card is currently in a
                        // graveyard.
                        if( mbCard_.InGraveyard)
                        {
                            mbCard_.ActivateBurnCardEffectInGraveyard();
                        }
                        else
                        {
                            mbCard_.ActivateBurnCardEffect();
                        }

                        // Wait for Burn effect to Finish then set drop zone
                        GameManager.GMSetTimer( delegate
                        {
                            this_.SetDropZone(params_);

                            Game.EnlargedCardCamera.RemoveGameObject(mbCard_.gameObject);
                        }, 2.0f );
                    }
                    else
                    {
                        this_.SetDropZone(params_);
                    }
                }
                else
                {
                    // Without burning, a GameCard is taken off the enlarged card camera before the
                    // move, while the burn path does this only after the timer fires.
                    if (OpponentAI.InSimulatingMode == false && this_.IsMB("492 this_"))
                    {
                        GameCard mbCard_ = (GameCard)this_;
                        Game.EnlargedCardCamera.RemoveGameObject(mbCard_.gameObject);
                    }

                    this_.SetDropZone(params_);
                }
            }
        }

        /// <summary>
        /// Adds this play to the match data counters. cardsPlayed always goes up. Units and spells
        /// also bump their own counter, and the race picks at most one race counter. For example, a
        /// Humans hero adds to cardsPlayed and humanCardsPlayed only, because a hero is neither a
        /// unit nor a spell.
        /// </summary>
        static void AddPlayCardToMatchData(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "752 (IGameCard)"))
            {
                return;
            }

            // Adding summon data
            GameManager.IncrementValue(Constants.MatchDataKeys.cardsPlayed.ToString());

            // GetIsUnit means neither hero nor spell, so this branch and the next one never both
            // apply.
            if (this_.GetIsUnit())
            {
                GameManager.IncrementValue(Constants.MatchDataKeys.playUnits.ToString());
            }
            else if (this_.GetIsSpell())
            {
                GameManager.IncrementValue(Constants.MatchDataKeys.playSpells.ToString());
            }

            // Race data
            switch (this_.MyRace)
            {
                case global::Card.Race.Humans:
                    {
                        GameManager.IncrementValue(Constants.MatchDataKeys.humanCardsPlayed.ToString());
                        break;
                    }
                case global::Card.Race.Nature:
                    {
                        GameManager.IncrementValue(Constants.MatchDataKeys.natureCardsPlayed.ToString());
                        break;
                    }
                case global::Card.Race.Monsters:
                    {
                        GameManager.IncrementValue(Constants.MatchDataKeys.monsterCardsPlayed.ToString());
                        break;
                    }
                case global::Card.Race.Mercenaries:
                    {
                        GameManager.IncrementValue(Constants.MatchDataKeys.mercenaryCardsPlayed.ToString());
                        break;
                    }
                // Dwarves, and any race not listed, add no race counter.
                case global::Card.Race.Dwarves:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Entry point for playing a card. Match data is counted on the calling side, then the play
        /// runs locally in offline mode or goes to RWNetworkManager. bAfterDragDropRelease_ and the
        /// section override (default -4) are passed through unchanged.
        /// </summary>
        public static void PlayCardOnBothSides(this IGameCard this_, bool bAfterDragDropRelease_ = false, int overrideBattleFieldSectionID_ = -4)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            RWDebug.Log("PlayCardOnBothSides " + this_.Name);

            // Plays during the tutorial are not counted in match data.
            if (TutorialManager.InTutorialMode == false)
            {
                this_.AddPlayCardToMatchData();
            }

            // Offline play calls PlayCardImplement directly. Online play goes through
            // RWNetworkManager.PlayCard with the same arguments.
            if (GameManager.BOfflineMode)
            {
                this_.PlayCardImplement(bAfterDragDropRelease_, overrideBattleFieldSectionID_);
            }
            else
            {
                RWNetworkManager.PlayCard(this_, bAfterDragDropRelease_, overrideBattleFieldSectionID_);
            }
        }

        /// <summary>
        /// Sends a card choice made by this card's click ability. Offline it runs at once; online
        /// the option-card flag of clickedCard travels with the choice.
        /// </summary>
        public static void ChooseCardOnBothSides(this IGameCard this_, IGameCard clickedCard)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (GameManager.BOfflineMode)
            {
                this_.ChooseCardImplement(clickedCard);
            }
            else
            {
                // clickedCard is dereferenced here, so online choices need a non-null clicked
                // card.
                RWNetworkManager.ChooseCard(this_, clickedCard, clickedCard.IsAvailableOptionCard);
            }
        }

        /// <summary>
        /// Carries out a chosen click. It clears the interaction block, and in the real game it
        /// hides the cards button, resets grids for the opponent's card and counts a move. It runs
        /// the manager's pending extra action and removes the handled click entry. Debug builds
        /// record and log the choice. It then closes the click view, records the clicked card's
        /// unique ID and finally activates this card's ability on the clicked card.
        /// </summary>
        public static void ChooseCardImplement(this IGameCard this_, IGameCard clickedCard)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Allow interaction for abilities applied automatically no matter what
            this_.BPreventInteraction = false;

            // All of these view and move-counter steps are skipped in simulation.
            if (OpponentAI.InSimulatingMode == false)
            {
                HideCardsButton.Hide();

                // Grid positions are reset only when the choosing card belongs to the opponent.
                if (this_.GetIsMine() == false)
                {
                    GameManager.ResetGridsPositions();
                }

                GameManager.GetRealGameInstance().CurrentTurnMovesCounter++;
            }


            // The interface instance is fetched once here and reused for the extra action, the
            // pending click list and the clicked card IDs.
            IGameManager iManager = GameManager.GetInterfaceInstance();

            // If this was a special click requirement ability then we need to erase this effect
            iManager.ExecuteExtraActionForNextAbilityOnClick();


            // The current click parameters are taken from the manager and that same entry is
            // removed from PendingClickingAbilities, so it is not handled twice.
            GameManager.ClickAbilitiesParams clickParams = iManager.GetClickAbilityParams();

            // This click handled, remove it from the list
            iManager.PendingClickingAbilities.Remove(clickParams);

            if (RWDebug.IsDebug)
            {
                if (OpponentAI.InSimulatingMode == false && GameRecorder.IsPlaying == false)
                {
                    GameRecorder.GetCurrent().AddUnqiueID(clickedCard.GetUniqueID());
                }

                string chosenCardAbnormalDetails_ = string.Empty;

                if (clickedCard.MyAbility != null)
                {
                    chosenCardAbnormalDetails_ = this_.Name + " (Ability: " + this_.MyAbility.Name + ") chose " + clickedCard.Name + " (Ability: " + clickedCard.MyAbility.Name + ")";
                }
                else
                {
                    chosenCardAbnormalDetails_ = this_.Name + " (Ability: " + this_.MyAbility.Name + ") chose " + clickedCard.Name + " (Ability: Null)";
                }

                if(clickedCard.IsAvailableOptionCard)
                {
                    chosenCardAbnormalDetails_ += " ( An option Card In BattleFormation )";
                }

                RWDebug.GameStory(this_, clickedCard, chosenCardAbnormalDetails_);
            }

            // You've clicked, remove everything
            if (OpponentAI.InSimulatingMode == false)
            {
                GameManager.GetRealGameInstance().EndClickAbilitiesView();
            }

            // The count is taken before the new ID is added. If two cards were already clicked
            // this turn, ActivateOnClick receives 2 while the list now holds 3 IDs.
            int countInCurrentTurnBeforeNewClick_ = iManager.CurrentTurnClickedCardsUniqueIDs.Count;
            iManager.CurrentTurnClickedCardsUniqueIDs.Add(clickedCard.GetUniqueID());

            // The clicked ID stays recorded even when this guard returns early.
            if (this_.MyAbility == null)
            {
                RWDebug.LogError("GameCardFunctions.ChooseCardImplement: this_.MyAbility is null! this_ Details "+ this_.GetHistoryForDebuggingLog(true));
                return;
            }

            // GameCard.OnFinishClickSelection is handed to the ability as its completion callback.
            this_.MyAbility.ActivateOnClick(this_, clickedCard, countInCurrentTurnBeforeNewClick_, GameCard.OnFinishClickSelection);
        }

        public static void ChooseSectionOnBothSides(this IGameCard this_, IBattleFieldSection clickedSection)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (GameManager.BOfflineMode)
            {
                this_.ChooseSectionImplement(clickedSection);
            }
            else
            {
                RWNetworkManager.ChooseSection(this_, clickedSection);
            }
        }

        /// <summary>
        /// Carries out a section choice like ChooseCardImplement, but for battlefield sections. It
        /// clears the interaction block, runs the pending extra action and removes the handled
        /// click entry. In the real game it ends the click view and counts a move. It then starts
        /// the section click delegate for this card's ability ID as a coroutine.
        /// </summary>
        public static void ChooseSectionImplement(this IGameCard this_, IBattleFieldSection clickedSection)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Allow interaction for abilities applied automatically no matter what
            this_.BPreventInteraction = false;

            // Runs the same extra action as ChooseCardImplement does for card choices.
            GameManager.GetInterfaceInstance().ExecuteExtraActionForNextAbilityOnClick();

            // This click handled, remove it from the list
            GameManager.GetInterfaceInstance().PendingClickingAbilities.Remove(GameManager.GetInterfaceInstance().GetClickAbilityParams());



            // In debug builds the section's ID, not a card ID, goes into the game recorder.
            if (RWDebug.IsDebug)
            {
                if (OpponentAI.InSimulatingMode == false && GameRecorder.IsPlaying == false)
                {
                    GameRecorder.GetCurrent().AddUnqiueID(clickedSection.ID);
                }

                RWDebug.GameStory(this_, this_, this_.Name + " chose " + clickedSection.MyAffiliation);
            }

            // You've clicked, remove everything
            if (OpponentAI.InSimulatingMode == false)
            {
                GameManager.GetRealGameInstance().EndClickAbilitiesView();
                GameManager.GetRealGameInstance().CurrentTurnMovesCounter++;
            }

            // The delegate is looked up by ability ID, so this card's MyAbility must be set when a
            // section is chosen.
            BattleFieldSection.OnClickAbilityDelegate onClickDelegate_ = AbilityOnClick.GetOnClickBattleFieldDelegateByID(this_.MyAbility.ID);
            // The coroutine runs on the GameManager's MonoBehaviour for real game coroutines, so
            // the effect completes over frames after this method returns.
            GameManager.GetMBForRealGameCoroutines().StartCoroutine(onClickDelegate_(this_, clickedSection));
        }

        /// <summary>
        /// True when the card's Player equals the manager's CurrentPlayerTurn.
        /// </summary>
        public static bool GetIsOwnerTurn(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.Player == GameManager.GetInterfaceInstance().CurrentPlayerTurn;
        }

        /// <summary>
        /// This and the zone checks below ask the card's CurrentDropZone about its own kind through
        /// the DropZone extension methods.
        /// </summary>
        public static bool GetInBattleField(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.CurrentDropZone.GetIsBattleFieldSection();
        }
        public static bool GetInHand(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.CurrentDropZone.GetIsHand();
        }

        public static bool GetInActiveSpellsSection(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.CurrentDropZone.GetIsActiveSpellsSection();
        }

        public static bool GetInGraveyard(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.CurrentDropZone.GetIsGraveyard();
        }

        public static bool GetInDestroyedCardsArea(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.CurrentDropZone.GetIsDestroyedCardsZone();
        }

        public static bool GetInDeck(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.CurrentDropZone.GetIsDeck();
        }

        /// <summary>
        /// Only the reference changes here. The zone's card list is maintained by callers such as
        /// RemoveFromCurrentDropZone and SetDropZone.
        /// </summary>
        public static void SetCurrentDropZone(this IGameCard this_, IDropZone dropZOne_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.CurrentDropZone = dropZOne_;
        }

        public static void SetLastDropZone(this IGameCard this_, IDropZone dropZOne_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.LastDropZone = dropZOne_;
        }

        /// <summary>
        /// Disables the card for good: it reverses all ability effects, including round delegates
        /// registered on it, drops global delegates registered on it and removes its ability. The
        /// disableUnits statistic is counted only in the real game, outside the tutorial and when
        /// it is the local player's turn.
        /// </summary>
        public static void Paralyze(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.ReverseAbilities(true);
            Ability.GlobalRegisteredDelegateObject.RemoveRegisteredOn(this_);
            // With MyAbility null, GetBHasAbility and GetCanBeAffectedBy both report false for
            // this card afterwards.
            this_.MyAbility = null;

            // GetIsMyTurn is the manager's turn check, not this card's owner check, so the
            // statistic follows whose turn it is.
            if (OpponentAI.InSimulatingMode == false && GameManager.GetInterfaceInstance().GetIsMyTurn() && TutorialManager.InTutorialMode == false)
            {
                GameManager.IncrementValue(Constants.MatchDataKeys.disableUnits.ToString());
            }
        }


        // Please don't use this for Match Data > To evaluate the current situation
        public static int GetActiveAbilitiesPowerPointsGainOnMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return 0;
            }

            int ppGain_ = 0;

            foreach (AppliedAbility aa in this_.ActiveAbilitiesAppliedOnMe)
            {
                foreach (AppliedAbility.ActiveChange ac in aa.ActiveChanges)
                {
                    IGameCard e = ac.GetOnCard();

                    // Sums the deltas of AddPowerPointsToCard changes that target this card,
                    // across every active ability applied on it. For example, changes of +2 and -1
                    // on this card give 1, while a +3 change aimed at another card is skipped.
                    if (e != null && e == this_ && ac.action == Ability.Actions.AddPowerPointsToCard)
                    {
                        ppGain_ += ac.GetDelta();
                    }
                }
            }

            return ppGain_;
        }

        /// <summary>
        /// A null card yields 0.
        /// </summary>
        public static int GetUniqueID(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return 0;
            }

            return this_.UniqueID;
        }

        /// <summary>
        /// Returns the ID just assigned, or 0 when the card is null, so callers can chain the
        /// value.
        /// </summary>
        public static int SetUniqueID(this IGameCard this_, int uniqueID_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return 0;
            }

            int i_ = uniqueID_;
            this_.UniqueID = i_;
            return i_;
        }

        /// <summary>
        /// Totals the passive power point additions that the ability this card applied gives to the
        /// cards it affects. With onPlayer_ left at None every affected card counts; otherwise only
        /// that player's cards count. For example, additions of 2 on an own card and 1 on an enemy
        /// card give 3 with None and 2 with the own player.
        /// </summary>
        public static int GetPassiveAbilitiesPowerPointsGainFromMe(this IGameCard this_, UserObject.Owner onPlayer_ = UserObject.Owner.None)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return 0;
            }

            // Check if I have this card in my affected list in the applied ability
            AppliedAbility appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
            // The affected cards come from the applied ability, and the amounts come from that
            // same ability's PassivePowerPointsAdditionsOnCards.
            List<IGameCard> affcetedCards_ = AppliedAbility.GetCardsAffectedBy(appliedAbility_);

            int powerPointsResult_ = 0;

            foreach (IGameCard c in affcetedCards_)
            {
                if (onPlayer_ != UserObject.Owner.None && c.Player != onPlayer_)
                {
                    continue;
                }

                // A card with no recorded addition adds nothing to the total.
                if (appliedAbility_.PassivePowerPointsAdditionsOnCards.ContainsKey(c))
                {
                    powerPointsResult_ += appliedAbility_.PassivePowerPointsAdditionsOnCards[c];
                }
            }



            return powerPointsResult_;
        }


        /// <summary>
        /// Looks for a delegate of the given name registered on this card, first in the global list
        /// and then in the round list.
        /// </summary>
        public static bool GetHasRegisteredDelegateObjectOnMe(this IGameCard this_, Ability.RegisteredDelegateObject.DelegateName delegateName_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            if (Ability.GlobalRegisteredDelegateObject.List.Exists(item_ => (item_.MyDelegateName == delegateName_) && (item_.RegisteredOnCard == this_)))
            {
                return true;
            }

            if (Ability.RoundRegisteredDelegateObject.List.Exists(item_ => (item_.MyDelegateName == delegateName_) && (item_.RegisteredOnCard == this_)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Plays this card's ability. It records the played turn, marks the hero as used for hero
        /// cards, fires global on-activation delegates and runs the card's ability or the
        /// no-ability coroutine. In the real game it refreshes interaction permissions and hooks
        /// the match history update. It then stores the card as the last played card and notifies
        /// the tutorial when it is active.
        /// </summary>
        public static void ActivateAbility(this IGameCard this_, float delayAbilityFor = 0f)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // The turn is recorded before anything runs, so delegates triggered below already see
            // this card as played this turn.
            GameActions.SetPlayedTurn(this_, GameManager.GetInterfaceInstance().CurrentTurn);

            // If this is a hero card I've played ability
            if (this_.GetIsHero())
            {
                GameActions.SetUsedHero(this_.Player);
            }

            // Other cards' on-activation delegates run before this card's own ability.
            this_.GlobalOnAbilityActivated();

            // Activate it's own ability countering the affecting ones with the priority
            if (this_.MyAbility != null && this_.MyAbility.Delegate != null)
            {
                if (OpponentAI.InSimulatingMode == false && RWDebug.IsDebug)
                {
                    RWDebug.LogDevelopementOnly("Activating ability: " + this_.MyAbility.ID +"\nBy Card: \n"+ this_.GetCurrentParams().GetPrint());

                    RWDebug.GameStory(this_, this_, "activated " + this_.MyAbility.Name + " for " + this_.Name);
                }

                // delayAbilityFor goes to the ability's own Activate call.
                this_.MyAbility.Activate(this_, delayAbilityFor);

            }
            else
            {
                // Cards without a usable ability still run Ability.NoAbilityDelegate as a
                // coroutine, with the same delay.
                GameManager.GetMBForRealGameCoroutines().StartCoroutine(Ability.NoAbilityDelegate(this_, delayAbilityFor));
            }


            if (OpponentAI.InSimulatingMode == false)
            {
                GameCard.RefreshInteractionPermissions();

                if (this_.IsMB("1007 this_"))
                {
                    GameCard gCard_ = (GameCard)this_;

                    // Removing the handler before adding it keeps a single subscription of
                    // UpdateMatchHistory when the card activates more than once.
                    GManager.OnTurnEndAction -= gCard_.UpdateMatchHistory;
                    GManager.OnTurnEndAction += gCard_.UpdateMatchHistory;
                }
            }

            // LastPlayedCard is set in simulation too, after the ability has been started.
            GameManager.GetInterfaceInstance().LastPlayedCard = this_;

            if (OpponentAI.InSimulatingMode == false && TutorialManager.InTutorialMode)
            {
                TutorialManager.OnAbilityActivatedHandler(this_);
            }
        }

        /// <summary>
        /// Runs every global delegate of type OnAbilityActivated with this card. Those that end
        /// with an ActivationsCounter of 0 are then removed from the global list.
        /// </summary>
        public static void GlobalOnAbilityActivated(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Putting in a list that could be modified by the delegates
            List<Ability.GlobalRegisteredDelegateObject> temp_ = new List<Ability.GlobalRegisteredDelegateObject>();

            RWDebug.Log("GlobalRegisteredDelegateObject GlobalOnActivated");

            // Updating delegate changes
            foreach (Ability.GlobalRegisteredDelegateObject kf in Ability.GlobalRegisteredDelegateObject.List)
            {
                if (kf.MyType == Ability.RegisteredDelegateObject.Type.OnAbilityActivated)
                {
                    RWDebug.Log("Applying GlobalRegisteredDelegateObject OnAbilityActivated RegisteredByCard: " + kf.RegisteredByCard.Name + " UniqueID: " + kf.RegisteredByCard.GetUniqueID());

                    // Each matching delegate is activated with the card whose ability is being
                    // activated, not with the card that registered the delegate.
                    kf.Activate(this_);
                    temp_.Add(kf);
                }
            }

            // Removal waits until enumeration is over because a List<T> cannot change during
            // foreach. The Contains check skips entries that a delegate already removed.
            foreach (Ability.GlobalRegisteredDelegateObject de in temp_)
            {
                if (de.ActivationsCounter == 0 && Ability.GlobalRegisteredDelegateObject.List.Contains(de))
                {
                    Ability.GlobalRegisteredDelegateObject.List.Remove(de);
                }
            }
        }

        /// <summary>
        /// Builds a new Card.Params from the live fields (ID, race, name, affiliation, rarity,
        /// power) and the rest from DefaultParams. A card without an ability gets a freshly
        /// constructed, empty Ability.Params.
        /// </summary>
        public static Card.Params GetCurrentParams(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return null;
            }

            Ability.Params abilityParams_ = new Ability.Params();

            if (this_.MyAbility != null)
            {
                abilityParams_ = this_.MyAbility.GetCurrentParams();
            }

            // PowerPoints here is the current value, while amount, craft prices, information and
            // artist always come from DefaultParams.
            return new Card.Params(
                this_.ID,
                this_.MyRace,
                this_.Name,
                this_.MyAffiliation,
                this_.MyRarity,
                this_.DefaultParams.amount,
                abilityParams_,
                this_.PowerPoints,
                this_.DefaultParams.craftable,
                this_.DefaultParams.crafting_sell_price,
                this_.DefaultParams.crafting_buy_price,
                this_.DefaultParams.information,
                this_.DefaultParams.artist);
        }

        /// <summary>
        /// Runs every global delegate of type OnDrawingCardFromDeck with the drawn card, then
        /// removes those whose ActivationsCounter reached 0. SetDropZone calls this when a card
        /// moves from a deck to a hand on its logical path.
        /// </summary>
        public static void GlobalOnDrawingCardFromDeck(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Putting in a list that could be modified by the delegates
            List<Ability.GlobalRegisteredDelegateObject> temp_ = new List<Ability.GlobalRegisteredDelegateObject>();

            if (RWDebug.IsDebug)
            {
                RWDebug.Log("GlobalRegisteredDelegateObject GlobalOnDrawFromDeck");
            }

            // Updating delegate changes
            foreach (Ability.GlobalRegisteredDelegateObject iRegisteredDelegateObject_ in Ability.GlobalRegisteredDelegateObject.List)
            {
                if (RWUtils.IsNull(iRegisteredDelegateObject_, "1026 iRegisteredDelegateObject_"))
                    continue;

                if (iRegisteredDelegateObject_.MyType == Ability.RegisteredDelegateObject.Type.OnDrawingCardFromDeck)
                {
                    if (RWDebug.IsDebug)
                    {
                        RWDebug.Log("Applying GlobalRegisteredDelegateObject GlobalOnDrawFromDeck RegisteredByCard: " + iRegisteredDelegateObject_.RegisteredByCard.Name + " UniqueID: " + iRegisteredDelegateObject_.RegisteredByCard.GetUniqueID());
                    }

                    // The drawn card is the argument, so the registering card's ability reacts to
                    // whichever card was drawn.
                    iRegisteredDelegateObject_.Activate(this_);

                    temp_.Add(iRegisteredDelegateObject_);
                }                
            }

            // The cleanup pass runs only when some delegate actually fired.
            if (temp_.Count > 0)
            {
                foreach (Ability.GlobalRegisteredDelegateObject iItem_ in temp_)
                {
                    if (RWUtils.IsNull(iItem_, "1040 iItem_"))
                        continue;

                    // An entry a delegate already removed fails the Contains check and is not
                    // removed twice.
                    if (iItem_.ActivationsCounter == 0 && Ability.GlobalRegisteredDelegateObject.List.Contains(iItem_))
                    {
                        Ability.GlobalRegisteredDelegateObject.List.Remove(iItem_);
                    }
                }
            }
            
        }


        /// <summary>
        /// Prepares a card before power is recalculated for a turn. Power returns to its default,
        /// and passive influence records on both sides are cleared.
        /// </summary>
        public static void RefreshForNewTurnCalculation(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Active ability gains are not added back here; power is set straight to
            // DefaultParams.powerPoints.
            this_.ResetPowerPoints();
            this_.ClearPassiveAbilitiesInfoFromMe();
        }


        /// <summary>
        /// Sets power to the default value from DefaultParams, dropping every gain from abilities.
        /// </summary>
        public static void ResetPowerPoints(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.SetPowerPoints(this_.DefaultParams.powerPoints);
        }


        /// <summary>
        /// Sends the card to its owner's graveyard. Simulation uses the logical implementation
        /// directly. The real game swaps in the MonoBehaviour card and lets its view handle the
        /// move, which is the only path that receives bShowToBothPlayers_.
        /// </summary>
        public static void SendToGraveyard(this IGameCard this_, bool bDiedInBattle_ = true, bool bShowBeforeGo_ = false, bool bShowToBothPlayers_ = false)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (OpponentAI.InSimulatingMode)
            {
                // In simulation bShowToBothPlayers_ is not passed, because
                // SendToGraveyardImplement has no such parameter.
                this_.SendToGraveyardImplement(bDiedInBattle_, bShowBeforeGo_);
            }
            else
            {
                // A NoMBGameCard is swapped for its MonoBehaviour counterpart here, so the view
                // step has a GameObject to animate.
                this_ = this_.GetAsMB();

                if (this_.IsValid("1134 this_") && this_.IsMB("1136 this_"))
                {
                    ((GameCard)this_).SendToGraveyardView(bDiedInBattle_, bShowBeforeGo_, bShowToBothPlayers_);
                }
            }
        }

        /// <summary>
        /// Removes the card's ability: global delegates registered by this card go first, then its
        /// passive influence on others is stopped. Unlike Paralyze, active changes and delegates
        /// registered on the card stay.
        /// </summary>
        public static void ClearCurrentAbility(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1257"))
            {
                return;
            }

            Ability.GlobalRegisteredDelegateObject.RemoveRegisteredBy(this_);

            this_.ClearMyPassiveAbilityEffectsOnOthers();

            this_.MyAbility = null;
        }
        /// <summary>
        /// Resets the card, then moves it to its owner's graveyard without grid smoothing. In the
        /// real game, the view fitting and OnPostDeath run when the move finishes. DiedInRound is
        /// set after the SetDropZone call.
        /// </summary>
        public static void SendToGraveyardImplement(this IGameCard this_, bool bDiedInBattle_ = true, bool bShowBeforeGo_ = false)
        {
            if (RWUtils.IsNull(this_, "1266"))
            {
                return;
            }

            // Round-scoped delegates registered on the card are cleared only when it died in
            // battle, and the match history link is always reset.
            this_.ResetCard(bReverseAbilities_: true, bClearRoundDelegateObjectsRegisteredOnMe_: bDiedInBattle_, bResetMatchHistory_: true);

            // The target is the graveyard of the card's current Player, which SetOwner may have
            // changed.
            GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams { dropZoneID = OwnerTools.GetGraveyard(this_.Player).ID, bSmoothDestinationGrid = false};

            if (OpponentAI.InSimulatingMode == false)
            {
                // This view callback is registered before the OnPostDeath callback, and only in
                // the real game.
                params_.AddOnFinish(delegate
                {
                    if (this_.IsMB("1102 this_"))
                    {
                        GameCard gCard = ((GameCard)this_);

                        RWUtils.RemoveFromCurrentLayerCameraLayerList(gCard.gameObject);

                        if (bShowBeforeGo_ == false)
                        {
                            // The local position is zeroed only when the card was not shown before
                            // going, so a card that was shown keeps its position.
                            gCard.GetTransform().localPosition = Vector3.zero;
                        }

                        gCard.FitCardLayerAndDepthToGraveyard();

                        gCard.ScaleImmediately(Constants.GetCardGraveyardScale());
                        gCard.SetState(GameCard.State.NormalHidden);
                    }
                });
            }

            // In simulation SetDropZone runs the finish callbacks at once, so OnPostDeath sees
            // DiedInRound before it is updated below.
            params_.AddOnFinish(delegate
            {
                AbilityOnEvent.OnPostDeath(this_);
            });


            this_.SetDropZone(params_);
            // DiedInRound is written here as well as in ResetForNewRound, with the same round
            // value.
            this_.DiedInRound = GameManager.GetInterfaceInstance().CurrentRound;
        }


        /// <summary>
        /// Changes the card's owner. A GameCard in the hand refits its view to the hand in the real
        /// game; zone lists are not touched.
        /// </summary>
        public static void SetOwner(this IGameCard this_, UserObject.Owner player_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)")) return;

            this_.Player = player_;

            // GetInHand reads the current drop zone, which stays the same when the owner changes.
            if (OpponentAI.InSimulatingMode == false && this_.GetInHand() && this_.IsMB("1139 this_"))
            {
                ((GameCard)this_).FitStateToHand();
            }
        }

        /// <summary>
        /// Adds to the current power, and a negative value lowers it.
        /// </summary>
        public static void AddPowerPoints(this IGameCard this_, int powerPoints_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.PowerPoints += powerPoints_;
        }

        public static int GetPowerPoints(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return 0;
            }

            return this_.PowerPoints;
        }

        public static void SetPowerPoints(this IGameCard this_, int powerPoints_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.PowerPoints = powerPoints_;
        }


        /// <summary>
        /// Default power plus active ability gains on this card, leaving out passive gains. For
        /// example, a default of 3 with an active +2 gives 5 no matter what passive influences
        /// apply.
        /// </summary>
        public static int GetPowerPointsWithActiveGainOnly(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return 0;
            }

            if (RWUtils.IsNull(this_.DefaultParams, "1284 this_.DefaultParams"))
            {
                return 0;
            }

            // Active gains are summed by GetActiveAbilitiesPowerPointsGainOnMe, which counts only
            // changes aimed at this card.
            return (this_.DefaultParams.powerPoints + this_.GetActiveAbilitiesPowerPointsGainOnMe());
        }

        /// <summary>
        /// Moves the card into the section of its owner's battlefield that matches its current
        /// affiliation. The caller's params object gets the section ID written into it. When the
        /// card is already in that section, nothing moves.
        /// </summary>
        public static void RefreshBattleFieldSection(this IGameCard this_, GameCard.SetDropZoneParams params_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (RWUtils.IsNull(params_, "1179 params_"))
            {
                return;
            }

            IBattleFieldSection iSection_ = OwnerTools.GetBattleField(this_.Player).GetSection(this_.MyAffiliation);

            if (RWUtils.IsNull(iSection_, "1183 section_"))
            {
                return;
            }

            // The caller's dropZoneID is overwritten even when the early return below then skips
            // the move.
            params_.dropZoneID = iSection_.ID;

            // Already sitting in the matching section means no move, so no finish callbacks run
            // either.
            if (this_.CurrentDropZone != null && params_.dropZoneID == this_.CurrentDropZone.ID)
            {
                return;
            }

            SetDropZone(this_, params_);
        }

        /// <summary>
        /// Single-card form that wraps the card in a one-item list.
        /// </summary>
        public static void SendToMiddle(this IGameCard this_, bool toMiddle_, UserObject.Owner player_ = UserObject.Owner.None, System.Action onFinish_ = null, bool bForceAnimateGrid_ = false)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            List<IGameCard> cards_ = new List<IGameCard>();
            cards_.Add(this_);

            SendToMiddle(cards_, toMiddle_, player_, onFinish_, bForceAnimateGrid_);
        }

        /// <summary>
        /// Adds cards to or removes them from a middle grid: one player's grid when player_ is
        /// given, otherwise the shared grid in the manager. Simulation then runs onFinish_ at once.
        /// The real game passes everything to GameCard.SendToMiddleView for display.
        /// </summary>
        public static void SendToMiddle(List<IGameCard> cards_, bool bToMiddle_, UserObject.Owner player_ = UserObject.Owner.None, System.Action onFinish_ = null, bool bForceAnimateGrid_ = false)
        {
            if (RWUtils.IsNull(cards_, "cards_ List<IGameCard>"))
            {
                return;
            }

            if (RWDebug.IsDebug)
            {
                RWDebug.LogDevelopementOnly("GameCardFunctions.SendToMiddle: \n" + JsonUtil.ToPrint(cards_) + "\n bToMiddle_: " + bToMiddle_ + "\n player_: " + player_);
            }

            // An empty list is logged and rejected before any grid changes, and onFinish_ is not
            // called.
            if(cards_.Count == 0)
            {
                RWDebug.LogError("GameCardFunctions.SendToMiddle was called with an empty list of cards!");
                return;
            }

            // If on user only, apply changes on the user grid first
            if (player_ != UserObject.Owner.None)
            {
                // With a player given, only that player's middle grid changes and the shared grid
                // is left alone.
                if (bToMiddle_)
                {
                    OwnerTools.GetMiddleGrid(player_).AddRange(cards_);
                }
                else
                {
                    OwnerTools.GetMiddleGrid(player_).RemoveRange(cards_);
                }
            }
            else // Both Players
            {
                if (bToMiddle_)
                {
                    GameManager.GetInterfaceInstance().MiddleGrid.AddRange(cards_);
                }
                else
                {
                    GameManager.GetInterfaceInstance().MiddleGrid.RemoveRange(cards_);
                }
            }

            // In simulation onFinish_ runs synchronously before this method returns. In the real
            // game, when it runs is up to SendToMiddleView.
            if (OpponentAI.InSimulatingMode)
            {
                if (onFinish_ != null)
                {
                    onFinish_();
                }
            }
            else
            {
                GameCard.SendToMiddleView(cards_, bToMiddle_, player_, onFinish_, bForceAnimateGrid_);
            }
        }

        /// <summary>
        /// Picks the section matching this card's affiliation on its own battlefield, or on the
        /// opponent's when bMyBattleField_ is false.
        /// </summary>
        public static IBattleFieldSection GetFittingBattleFieldSection(this IGameCard this_, bool bMyBattleField_ = true)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return null;
            }

            // The opponent is derived from this card's Player, not from whose turn it is.
            UserObject.Owner creatorPlayer_ = (bMyBattleField_) ? this_.Player : this_.Player.GetOpponent();

            return OwnerTools.GetBattleField(creatorPlayer_).GetSection(this_.MyAffiliation);
        }

        /// <summary>
        /// Core move between drop zones. An ID of -1 becomes the card's fitting section. Entering a
        /// battlefield section changes affiliation. Simulation, or a non-MB card going to a deck,
        /// updates the zone lists right away. Every other case converts non-MB cards leaving the
        /// deck and lets the GameCard view perform the move.
        /// </summary>
        public static void SetDropZone(this IGameCard this_, GameCard.SetDropZoneParams params_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (params_ == null)
            {
                RWDebug.LogError("GameCard.SetDropZone: params_ is null!");
                return;
            }

            // -1 stands for "the fitting section of the card's own battlefield".
            if (params_.dropZoneID == -1)
            {
                params_.dropZoneID = this_.GetFittingBattleFieldSection().ID;
            }

            IDropZone dropZone_ = DropZone.GetByID(params_.dropZoneID);

            if (dropZone_ == null)
            {
                RWDebug.LogError("GameCard.SetDropZone: dropZone_ is null!");
                return;
            }

            // The card takes the affiliation of the section it enters, which later decides
            // GetIsHero, GetIsSpell and which section RefreshBattleFieldSection picks.
            if (DropZoneFunctions.GetIsBattleFieldSection(dropZone_))
            {
                Card.Affiliation newAffiliation_ = ((IBattleFieldSection)dropZone_).MyAffiliation;

                if (this_.MyAffiliation != newAffiliation_)
                {
                    this_.SetAffiliation(newAffiliation_);
                }
            }

            // The logical path serves the whole simulation, and also real-game NoMBGameCards that
            // go to a deck.
            if (OpponentAI.InSimulatingMode || (this_.GetIsNotMB() && DropZoneFunctions.GetIsDeck(dropZone_)))
            {
                if (this_.CurrentDropZone != null)
                {
                    this_.CurrentDropZone.RemoveCard(this_, false);
                }

                this_.SetLastDropZone(this_.CurrentDropZone);
                this_.SetCurrentDropZone(dropZone_);
                dropZone_.AddCard(this_, false, false, false);
                // On this path the finish callbacks run synchronously, before middle grid removal
                // and before the draw trigger.
                params_.ExecuteOnFinish();
                this_.RemoveFromMiddleGridsLists();

                // Detect drawing a card from the deck
                if (this_.LastDropZone != null && DropZoneFunctions.GetIsDeck(this_.LastDropZone) && DropZoneFunctions.GetIsHand(dropZone_))
                {
                    // LastDropZone was just set to the zone the card left, so this fires only for
                    // a deck-to-hand move.
                    this_.GlobalOnDrawingCardFromDeck();
                }
            }
            else
            {
                // NoMonobehaviorCards are allowed in deck only

                if (this_.GetIsNotMB() && DropZoneFunctions.GetIsDeck(dropZone_) == false)
                {
                    // Only a deck may hold a non-MB card in the real game, so any other target
                    // converts it first.
                    this_ = this_.GetAsMB();
                }

                // The move then happens in SetDropZoneView, so zone lists and finish callbacks
                // follow that view method's timing.
                if (this_.IsValid("1") && this_.IsMB("2"))
                {
                    ((GameCard)this_).SetDropZoneView(params_);
                }
            }
        }

        /// <summary>
        /// Creates a real GameCard to stand in for a non-MB card. The new card takes the same
        /// unique ID and zone references, and it replaces the old object in its current zone's card
        /// list. It is initialized with the same card ID and player and registered under the unique
        /// ID. Unique ID integrity is checked before and after.
        /// </summary>
        public static GameCard CreateMeAsMBAndGetIt(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return null;
            }

            int uniqueID_ = this_.GetUniqueID();

            global::Game.GameManager GManagerMB = RWUtils.GManagerMB;

            if (RWUtils.IsNull(GManagerMB, "1"))
            {
                return null;
            }

            // Checking before creation catches ID conflicts that existed already, apart from ones
            // this replacement might cause.
            GManagerMB.CheckGameCardsUniqueIDsIntegrity(true);

            GameCard mb_ = GameManagerFunctions.GetNewRealGameCardInstance(GManagerMB);

            if (RWUtils.IsNull(mb_, "2"))
                return null;

            // Giving the monobehavior the unqiueID of the nomonobehavior object so they are refering to the same object
            mb_.SetUniqueID(uniqueID_);

            // Only the references are copied. LastDropZone's card list, if it still holds the old
            // object, is not patched.
            mb_.SetCurrentDropZone(this_.CurrentDropZone);
            mb_.SetLastDropZone(this_.LastDropZone);

            // Replacing nomb with mb in the drop zone list
            if (mb_.CurrentDropZone != null)
            {
                IDropZone dz_ = mb_.CurrentDropZone;

                // FindIndex compares references and returns -1 when the old object is absent.
                // IsIndexValid then fails, and the list is left as it is.
                int cardIndex_ = dz_.Cards.FindIndex(dCard_ => dCard_ == this_);

                if (RWUtils.IsIndexValid(dz_.Cards, cardIndex_, "1370 dropZone_.Cards"))
                {
                    dz_.Cards[cardIndex_] = mb_;
                }
            }

            // Initialization happens after the zone list swap and before the unique ID is
            // registered to the new object.
            mb_.InitiateAfterCreation(this_.ID, this_.Player);

            // Registering under the same unique ID makes lookups by that ID return the new card
            // from here on.
            GManagerMB.SetGameCardToUniqueID(uniqueID_, mb_);

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory("A MonoBehavior card was created to replace a non MonoBehavior card. Details: " + mb_.GetHistoryForDebuggingLog(true));
            }

            GManagerMB.CheckGameCardsUniqueIDsIntegrity(true);

            return mb_;
        }


        /// <summary>
        /// Removes the card from each player's middle grid and from the shared one. Cards absent
        /// from a grid are passed to Remove all the same.
        /// </summary>
        public static void RemoveFromMiddleGridsLists(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Remove from user grids
            foreach (UserObject.Owner player_ in RWUtils.GetPlayers())
            {
                OwnerTools.GetMiddleGrid(player_).Remove(this_);
            }

            // Remove from global grid list
            GameManager.GetInterfaceInstance().MiddleGrid.Remove(this_);
        }

        /// <summary>
        /// Places a newly initialized card according to its dropZoneID. -2 only runs finish
        /// callbacks. -1 means the deck for spells and the battlefield section for other cards. -3
        /// means the active hero zone for heroes and the deck otherwise. Any other ID is a real
        /// zone, where graveyard and destroyed zones get a burn in the real game. Forced hiding is
        /// then applied unless a burn branch was taken.
        /// </summary>
        public static void SetDropZoneAfterInitialization(this IGameCard this_, GameCard.SetDropZoneParams setDropZoneParams_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            // Set only by the graveyard or destroyed zone branch, so cards sent there are not
            // forced to a hidden state at the end.
            bool bIgnoreForceHide_ = false;

            // -2 moves nothing and returns before the forced hide step.
            if (setDropZoneParams_.dropZoneID == -2)
            {
                setDropZoneParams_.ExecuteOnFinish();
                return;
            }
            else if (setDropZoneParams_.dropZoneID == -1)
            {
                // UNLESS IT'S A SPELL CARD!
                if (this_.GetIsSpell())
                {
                    // Spells given -1 go to their owner's deck without grid smoothing and are not
                    // marked summoned.
                    setDropZoneParams_.dropZoneID = OwnerTools.GetDeck(this_.Player).ID;
                    setDropZoneParams_.bSmoothDestinationGrid = false;
                    this_.SetDropZone(setDropZoneParams_);
                    return;
                }

                // Dummies (ID -5) are not marked summoned before going to the battlefield.
                if (this_.GetIsDummy() == false)
                {
                    this_.SetSummoned(true);
                }

                // For example, a unit with a given affiliation and ID -1 ends up in its owner's
                // battlefield section of that affiliation, already marked as summoned.
                setDropZoneParams_.dropZoneID = OwnerTools.GetBattleField(this_.Player).GetSection(this_.MyAffiliation).ID;

                this_.SetDropZone(setDropZoneParams_);
            }
            else if (setDropZoneParams_.dropZoneID == -3)
            {
                // For -3, heroes go to their owner's active hero zone and every other card to its
                // owner's deck.
                if (this_.GetIsHero())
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
                // In simulation every real zone ID is set directly, with no burn.
                if (OpponentAI.InSimulatingMode == false)
                {
                    // If graveyard do a burning pre effect
                    if (DropZoneFunctions.GetIsGraveyard(DropZone.GetByID(setDropZoneParams_.dropZoneID)) || DropZoneFunctions.GetIsDestroyedCardsZone(DropZone.GetByID(setDropZoneParams_.dropZoneID)) )
                    {
                        // Both the graveyard and the destroyed cards zone take the burn route.
                        bIgnoreForceHide_ = true;

                        if (this_.IsMB("1"))
                        {
                            GameCard gCard = ((GameCard)this_);

                            // The finish callbacks are chained onto the GameCard's next drop zone
                            // change, and no SetDropZone call is made here; Burn takes over from
                            // this point.
                            gCard.ExtraNextSetDropZoneOnFinish += setDropZoneParams_.ExecuteOnFinish;

                            ((GameCard)this_).Burn();
                        }
                        else
                        {
                            this_.SetDropZone(setDropZoneParams_);
                        }
                    }
                    else
                    {
                        this_.SetDropZone(setDropZoneParams_);
                    }
                }
                else
                {
                    this_.SetDropZone(setDropZoneParams_);
                }
                
            }

            // Forced hiding applies only to GameCards in the real game whose params ask for
            // bForceHide, and not after a burn.
            if (bIgnoreForceHide_ == false && OpponentAI.InSimulatingMode == false && setDropZoneParams_.bForceHide && this_.IsMB("2"))
            {
                ((GameCard)this_).SetState(GameCard.State.NormalHidden);
            }
        }

        /// <summary>
        /// Routes a played spell. Non-spells are logged and rejected. Simulation and non-MB cards
        /// go to the logical implementation, and GameCards in the real game go to their view
        /// method.
        /// </summary>
        public static void DealWithSpellCard(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }

            if (this_.GetIsSpell() == false)
            {
                RWDebug.LogError("2 card is not a spell!");
                return;
            }

            // In simulation the implementation is used even for GameCard objects.
            if (OpponentAI.InSimulatingMode)
            {
                DealWithSpellCardImplement(this_);
            }
            else if (this_.IsMB("3"))
            {
                ((GameCard)this_).DealWithSpellCardView();
            }
            else
            {
                DealWithSpellCardImplement(this_);
            }
        }

        /// <summary>
        /// A spell with an active ability is destroyed. Any other spell is put hidden, without
        /// animation, into its owner's active spells section.
        /// </summary>
        public static void DealWithSpellCardImplement(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }

            // MyAbility is read without a null check, so the spell must have an ability here.
            if (this_.MyAbility.IsActive)
            {
                this_.DestroyMe();
            }
            else
            {
                // A spell that is not active lands in the active spells section, where it stays in
                // play instead of being destroyed.
                GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams { dropZoneID = OwnerTools.GetBoard(this_.Player).MyActiveSpellsSection.ID, bAnimate = false, bSmoothDestinationGrid = false, bForceHide = true };

                this_.SetDropZone(params_);
            }
        }


        /// <summary>
        /// Logs an error when the card type does not fit the mode. In simulation the card must be
        /// exactly GameCardSM, and in the real game it must not be. Nothing is changed.
        /// </summary>
        public static void CheckCardIntegrity(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }

            // This is an exact type comparison, so a class derived from GameCardSM would be
            // reported in simulation.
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

        /// <summary>
        /// Hands this card to the manager, which starts the owner's click ability.
        /// </summary>
        public static void ActivateClickAbility(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            GameManager.GetInterfaceInstance().ActivateOwnerClickAbility(this_);
        }

        /// <summary>
        /// True if the card sits in the shared middle grid, its owner's grid or the opponent's
        /// grid. There is no null guard here, unlike the other checks.
        /// </summary>
        public static bool GetInMiddleGrid(this IGameCard this_)
        {
            return GameManager.GetInterfaceInstance().MiddleGrid.Cards.Contains(this_) || OwnerTools.GetMiddleGrid(this_.Player).Cards.Contains(this_) || OwnerTools.GetMiddleGrid(this_.Player.GetOpponent()).Cards.Contains(this_);
        }

        /// <summary>
        /// A card ID of -5 is what marks a dummy here. DestroyMe pools such cards and
        /// SetDropZoneAfterInitialization skips summoning them.
        /// </summary>
        public static bool GetIsDummy(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return (this_.ID == -5);
        }

        /// <summary>
        /// Unit is whatever is neither hero nor spell, judged only by affiliation.
        /// </summary>
        public static bool GetIsUnit(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return !this_.GetIsHero() && !this_.GetIsSpell();
        }

        public static bool GetIsHero(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return (this_.MyAffiliation == Card.Affiliation.Hero);
        }

        public static bool GetIsSpell(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return (this_.MyAffiliation == Card.Affiliation.Spell);
        }

        /// <summary>
        /// An is-check, so classes derived from NoMBGameCard count as non-MB too.
        /// </summary>
        public static bool GetIsNotMB(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return (this_ is Game.NoMBGameCard);
        }

        /// <summary>
        /// Returns whether the card is a GameCard. An empty logIfNotMB_ checks silently; any other
        /// text becomes the prefix of an error log when the check fails. Most callers pass short
        /// tags so that failures can be told apart.
        /// </summary>
        public static bool IsMB(this IGameCard this_, string logIfNotMB_ = "")
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            if (this_ == null)
            {
                if (logIfNotMB_ != string.Empty)
                {
                    RWDebug.LogError(logIfNotMB_ + " GetIsMB: IGameCard Is null!");
                }
                return false;
            }

            bool b = (this_ is GameCard);

            // The log is written only for a non-GameCard with a non-empty tag; a null card has
            // already returned false above.
            if ((!b) && (logIfNotMB_ != string.Empty))
            {
                RWDebug.LogError(logIfNotMB_ + " IGameCard Not Monobehavior!");
            }

            return b;
        }

        /// <summary>
        /// Adds the applied ability only once; repeated calls with the same object leave the list
        /// unchanged.
        /// </summary>
        public static void AddActiveAbilityAppliedOnMe(this IGameCard this_, AppliedAbility appliedAbility_)
        {

            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (this_.ActiveAbilitiesAppliedOnMe.Contains(appliedAbility_))
            {
                return;
            }

            this_.ActiveAbilitiesAppliedOnMe.Add(appliedAbility_);
        }

        /// <summary>
        /// Adds the influencing passive ability once, with the same duplicate guard as the active
        /// list.
        /// </summary>
        public static void AddPassiveAbilitiesCurrentlyInfluencingMe(this IGameCard this_, AppliedAbility appliedAbility_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            if (this_.PassiveAbilitiesCurrentlyInfluencingMe.Contains(appliedAbility_))
            {
                return;
            }

            this_.PassiveAbilitiesCurrentlyInfluencingMe.Add(appliedAbility_);
        }

        /// <summary>
        /// Checks the applied active abilities by ID first, then the passive ones currently
        /// influencing this card. Either match gives true.
        /// </summary>
        public static bool GetIsAlreadyHaveAbilityLikeThisAppliedOnMe(this IGameCard this_, int abilityID_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            foreach (AppliedAbility aa in this_.ActiveAbilitiesAppliedOnMe)
            {
                if (aa.MyAbility.ID == abilityID_)
                {
                    return true;
                }
            }

            if (this_.GetIsCurrentlyAffectedByPassiveAbilityID(abilityID_))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Entries whose MyAbility is null are skipped, not matched.
        /// </summary>
        public static bool GetIsCurrentlyAffectedByPassiveAbilityID(this IGameCard this_, int id_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return false;
            }

            return this_.PassiveAbilitiesCurrentlyInfluencingMe.Find(p => (p.MyAbility != null) && (p.MyAbility.ID == id_)) != null;
        }

        /// <summary>
        /// Clears passive influence on both sides. Each influencing ability forgets its power
        /// addition for this card, and then this card forgets the abilities.
        /// </summary>
        public static void ClearPassiveAbilitiesInfoFromMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            foreach(AppliedAbility iAppliedAbility_ in this_.PassiveAbilitiesCurrentlyInfluencingMe)
            {
                if(RWUtils.IsNull(iAppliedAbility_, "1569 iAppliedAbility_"))
                {
                    continue;
                }

                // Only this card's key is removed, so the ability's additions for other cards
                // stay.
                if(iAppliedAbility_.PassivePowerPointsAdditionsOnCards.ContainsKey(this_))
                {
                    iAppliedAbility_.PassivePowerPointsAdditionsOnCards.Remove(this_);
                }
            }

            // The list is cleared after the loop, so it is never changed while being enumerated.
            this_.PassiveAbilitiesCurrentlyInfluencingMe.Clear();
        }

        /// <summary>
        /// Empties both applied ability lists. Unlike ClearPassiveAbilitiesInfoFromMe, it leaves
        /// the passive abilities' power addition records untouched.
        /// </summary>
        public static void ClearAllAppliedAbilitiesForNewRound(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            this_.ClearActiveAbilitiesInfoFromMe();
            this_.PassiveAbilitiesCurrentlyInfluencingMe.Clear();
        }

        public static void ClearActiveAbilitiesInfoFromMe(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_"))
            {
                return;
            }

            this_.ActiveAbilitiesAppliedOnMe.Clear();
        }

        /// <summary>
        /// Marks as obsolete every active change aimed at this card, but only from abilities that
        /// are active or also work in the active pass; purely passive ones are skipped.
        /// </summary>
        public static void SetAllActiveChangesMadeByAbilitiesOnMeAsObsolete(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return;
            }

            foreach (AppliedAbility iAa_ in this_.ActiveAbilitiesAppliedOnMe)
            {
                if (iAa_ == null || iAa_.MyAbility == null)
                    continue;

                // Abilities that are only passive keep their changes here, since only the active
                // side is undone.
                if (iAa_.MyAbility.IsActive || iAa_.MyAbility.BWorkInActivePassToo)
                {
                    foreach (AppliedAbility.ActiveChange iAc_ in iAa_.ActiveChanges)
                    {
                        IGameCard onCard = iAc_.GetOnCard();

                        if (onCard != null && onCard == this_)
                        {
                            iAc_.isObsolete = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a readable card summary for logs: unique ID, player, ownership, MB status, the
        /// current params when defaults exist, then the drop zone history. The game story form fits
        /// on one line with " | " separators, and the full form uses line breaks and Unity
        /// rich-text colour tags.
        /// </summary>
        public static string GetHistoryForDebuggingLog(this IGameCard this_, bool bForGameStory_ = false)
        {
            if (RWUtils.IsNull(this_, "this_ (IGameCard)"))
            {
                return "Null";
            }

            // For example, with bForGameStory_ true the output reads like "UniqueID 12 | Player
            // ... | ..." on one line.
            string separator_ = (bForGameStory_ == false) ? "\n" : " | ";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
          
            sb.Append("UniqueID " + this_.GetUniqueID() + separator_);
            sb.Append("Player " + this_.Player + separator_);
            sb.Append("IsMIne " + this_.GetIsMine() + separator_);
            sb.Append("IsMB " + this_.IsMB() + separator_);

            // GetCurrentParams reads DefaultParams fields, so the params part is left out when
            // they are missing.
            if (this_.DefaultParams != null)
            {
                sb.Append(this_.GetCurrentParams().GetPrint(false, bForGameStory_) + separator_);
            }

            // The game story form uses plain text with spaces between history entries, while the
            // full form puts each entry on its own coloured line.
            if(bForGameStory_)
            {
                sb.Append("DropZoneHistory: ");
            }
            else
            {
                sb.Append("\n\n<color=Cyan>--------------DropZoneHistory------------------</color>\n\n");
            }
            

            foreach(string debugString_ in this_.HistoryForDebugging)
            {
                if (bForGameStory_)
                {
                    sb.Append(debugString_+"   ");
                }
                else
                {
                    sb.Append("<color=Cyan>" + debugString_ + "</color>\n");
                }
            }

            return sb.ToString();
        }
    }
}
