using System.Collections;
using UnityEngine;

namespace ZalteNia
{
    public static partial class GameCardFunctions
    {
        /// <summary>
        /// The scene card of this card: the card itself when it is one, otherwise a scene card
        /// made now to replace the logic-only card (a deck card that is drawn or shown). Null
        /// inside the AI simulation, which has no scene cards.
        /// </summary>
        public static GameCard GetOrCreateMB(this IGameCard this_)
        {
            if (RWUtils.IsNull(this_, "1")) return null;
            if (this_ is GameCard) return (GameCard)this_;
            return this_.CreateMeAsMBAndGetIt();
        }

        /// <summary>
        /// Plays the card on this side of the match (PlayCardOnBothSides sends it to the other side
        /// too). A unit goes to its lane (or the lane of overrideBattleFieldSectionID_) and its
        /// ability runs once it is there; a spell runs its ability and then goes to its owner's
        /// spells section (an active spell is destroyed); the hero runs its ability, which uses up
        /// the hero for the match. Abilities end the turn themselves; a card without one ends it
        /// here.
        /// </summary>
        /// <param name="bAfterDragDropRelease_">The player (or the AI in the player's place) played
        /// the card: this is the move of the turn. False for a card an ability plays.</param>
        /// <param name="bPlayedAutomatically_">The ability answers its own choices (AI play).</param>
        /// <param name="bNotFromHand_">The card comes from elsewhere than the hand (deck,
        /// graveyard, created), so it is shown before it goes.</param>
        /// <param name="extraDelayBeforeDealingWithSpellCard_">Seconds a spell stays after its
        /// ability started before it goes to the spells section.</param>
        /// <param name="bAlreadyShownBeforeGo_">The caller already showed the card.</param>
        public static void PlayCardImplement(this IGameCard this_, bool bAfterDragDropRelease_ = false,
            int overrideBattleFieldSectionID_ = Constants.GAMECARD.DONT_OVERRIDE_DROPZONE, bool bPlayedAutomatically_ = false,
            bool bNotFromHand_ = false, float extraDelayBeforeDealingWithSpellCard_ = 0f, bool bAlreadyShownBeforeGo_ = false)
        {
            if (RWUtils.IsNull(this_, "1")) return;

            IEnumerator routine_ = PlayCardImplementCoroutine(this_, bAfterDragDropRelease_, overrideBattleFieldSectionID_,
                bPlayedAutomatically_, bNotFromHand_, extraDelayBeforeDealingWithSpellCard_, bAlreadyShownBeforeGo_);

            if (BNorm)
                GameManager.MB.StartCoroutine(routine_);
            else
                RWUtils.RunSimCoroutine(routine_);
        }

        private static IEnumerator PlayCardImplementCoroutine(IGameCard this_, bool bAfterDragDropRelease_,
            int overrideBattleFieldSectionID_, bool bPlayedAutomatically_, bool bNotFromHand_,
            float extraDelayBeforeDealingWithSpellCard_, bool bAlreadyShownBeforeGo_)
        {
            IGameManager gameManager_ = GManager;
            int uniqueID_ = this_.GetUniqueID();
            bool bHasAbilityDelegate_ = GetBHasAbilityDelegate(this_);

            if (RWDebug.IsDebug)
                RWDebug.Log("GameCardFunctions.PlayCardImplement: " + this_.Name + " UniqueID " + uniqueID_ + " Player " + this_.Player);

            if (bPlayedAutomatically_)
                this_.SetBPlayAutomatically(true);

            if (bAfterDragDropRelease_)
                gameManager_.SetBCurrentPlayerAlreadyMadeAMove(true);

            if (BNorm)
            {
                GameCard.RefreshInteractionPermissions();
                if (bAfterDragDropRelease_)
                    PassButton.SetBPassButtonCanBeClickedByHuman(false);

                if (bNotFromHand_ && !bAlreadyShownBeforeGo_)
                {
                    GameCard mbCard_ = this_.GetOrCreateMB();
                    if (mbCard_ != null)
                    {
                        this_ = mbCard_;
                        GameActions.SendToShowBeforeGo(mbCard_);
                        yield return CoroutinesYieldsCollection.GetForDuration(Constants.GAMECARD.DURATIN_BEFORE_GO);
                    }
                }
            }

            if (this_.IsHero())
            {
                // The hero stays in its zone; playing it is using its ability.
                this_.ActivateAbility();
                if (BNorm && this_.IsMB())
                    ((GameCard)this_).RefreshCurrentDropZone();
            }
            else if (this_.IsSpell())
            {
                this_.ActivateAbility();

                if (BNorm && extraDelayBeforeDealingWithSpellCard_ > 0f)
                    yield return CoroutinesYieldsCollection.GetForDuration(extraDelayBeforeDealingWithSpellCard_);

                // The ability may have moved the spell already (for example back to a hand).
                this_ = GameCard.GetByUniqueID(uniqueID_) ?? this_;
                if (this_.InHand() || this_.CurrentDropZone == null || this_.GetInDeck())
                    this_.DealWithSpellCard();
            }
            else
            {
                IBattleFieldSection section_ = GetSectionToPlayOn(this_, overrideBattleFieldSectionID_);
                if (section_ == null)
                {
                    RWDebug.LogError("GameCardFunctions.PlayCardImplement: no battlefield section to place " + this_.Name + " on!");
                    GameActions.EndTurn();
                    yield break;
                }

                if (this_.CurrentDropZone != section_)
                {
                    bool bPlaced_ = false;
                    GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams
                    {
                        dropZoneID = section_.ID,
                    };
                    params_.AddOnFinish(() => bPlaced_ = true);
                    this_.SetDropZone(params_);

                    if (BNorm)
                        yield return RWUtils.WaitWhile(0.1f, 5f, "PlayCardImplement " + uniqueID_, () => !bPlaced_);

                    // A logic-only card was replaced by its scene card on the way.
                    this_ = GameCard.GetByUniqueID(uniqueID_) ?? this_;
                }

                if (BNorm)
                    yield return this_.GlobalOnPreAbilityActivationOnPlacedOnBattlefield();
                else
                    RWUtils.RunSimCoroutine(this_.GlobalOnPreAbilityActivationOnPlacedOnBattlefield());

                this_.ActivateAbility();
            }

            gameManager_.RecalculateCardsPowerPoints();
            if (BNorm)
                GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);

            // Abilities end the turn themselves; a card without an ability has nothing that would.
            // On screen the end waits a moment, so the hooks that run around an activation are
            // over first.
            if (!bHasAbilityDelegate_)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    yield return RWUtils.WaitWhile(0.1f, 10f, "PlayCardImplement end " + uniqueID_, () => gameManager_.BAbilityDelegatesInProgress);
                }
                GameActions.EndTurn();
            }
        }

        /// <summary>
        /// The lane a unit is played on: the one asked for, the one an ability stored on the card,
        /// the one the unit already stands in (an ability plays it again), or else the lane of its
        /// affiliation on its owner's side.
        /// </summary>
        private static IBattleFieldSection GetSectionToPlayOn(IGameCard this_, int overrideBattleFieldSectionID_)
        {
            IBattleFieldSection section_ = null;

            if (overrideBattleFieldSectionID_ != Constants.GAMECARD.DONT_OVERRIDE_DROPZONE)
                section_ = BattleFieldSection.GetSectionByID(overrideBattleFieldSectionID_);

            GameCard.ExtraParamsType key_ = GameCard.ExtraParamsType.OverrideBattleFieldSectionID;
            if (section_ == null && this_.ExtraParams.ContainsKey(key_))
            {
                section_ = BattleFieldSection.GetSectionByID(this_.ExtraParams[key_]);
                this_.ExtraParams.Remove(key_);
            }

            if (section_ == null && this_.InBattleField())
                section_ = this_.CurrentDropZone as IBattleFieldSection;

            if (section_ == null)
                section_ = this_.GetBattleFieldSectionToPlaceOn();

            return section_;
        }

        private static bool GetBHasAbilityDelegate(IGameCard this_)
        {
            if (this_.MyAbility == null) return false;
            AbilityDelegates.AbilityDelegate delegate_ = this_.MyAbility.Delegate;
            if (delegate_ == null) return false;
            return delegate_ != (AbilityDelegates.AbilityDelegate)AbilityDelegates.NoAbilityDelegate;
        }
    }
}
