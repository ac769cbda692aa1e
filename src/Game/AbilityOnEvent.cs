/*
 * Dispatches card-specific reactions to game events by the ID of the card's ability: a power-point
 * change, the moments just before and just after death, and paralysis. OnPreDeath records a card's
 * gained power points and its current drop-zone section in PermanentExtraParams. OnPostDeath reads
 * those entries back to restore the points and resurrect the card into that section through
 * ResurrectUnit, so the pre-death call must come first for anything to be restored.
 * OnPostParalyzed leaves a flag in the same dictionary that changes how ability 3091 later handles
 * damage and resurrection. Visual steps and delays only run when BNorm is set; otherwise the state
 * changes happen at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game
{
    public class AbilityOnEvent : Ability
    {

        public AbilityOnEvent() { }

        /// <summary>
        /// Reacts to a change of powerPointsAdded_ on this_ caused by byCard_. Cards without an
        /// ability are ignored, and ability IDs other than the two cases below do nothing.
        /// </summary>
        public static void OnPowerPointsAdded(IGameCard byCard_, IGameCard this_, float powerPointsAdded_)
        {
            if (this_.MyAbility != null)
            {
                switch (this_.MyAbility.ID)
                {

                    case 102: //Rotting flesh

                        // Only a loss of power points, meaning a negative amount, spawns a new
                        // card; gains and zero are ignored.
                        if (powerPointsAdded_ < 0.0f)
                        {

                            // The new card is created from this_'s own card ID, so each loss
                            // yields one more card with the same ID.
                            IGameCard newCard = Delegates.CreateCard(this_, this_.ID, -1, true, true, false, true, true, null);
                            if (BNorm)
                            {
                                Action<GameCard> dummyCardVis = (GameCard dDummyCard_) =>
                                {
                                };
                                // The cast to GameCard below is only attempted after both checks
                                // pass; the card itself has already been created either way.
                                if(RWUtils.IsValid(newCard, "40 newCard_") && newCard.IsMB("42 newCard_"))
                                {
                                    GameCard newCardMb = newCard as GameCard;
                                    Delegates.ExecuteOnDummyCardInFuturePositionOnBattleField(newCardMb, dummyCardVis, 8);
                                    // The card is shown on a 0.3f timer, after the dummy-card step
                                    // above has been started.
                                    RWUtils.SetTimer(MB, ()=> 
                                    {
                                        GameActions.ShowCard(newCardMb);
                                    }, 0.3f);
                                }
                            }
                        }
                        break;

                    case 3091: //Yaggrasil, Worldcore //txt 112
                        // Once the paralysis flag set by OnPostParalyzed is present, this damage
                        // reaction no longer runs for the card.
                        if (!this_.PermanentExtraParams.ContainsKey(GameCard.PermanentExtraParamsType.Yaggrasil_BWasParalyzed))
                        {
                            // The flag is set on every call in this branch, even when no reduction
                            // is applied below.
                            this_.MyAbility.BWorkInActivePassToo = true;
                            // Only losses caused by another card count, and only while active-gain
                            // power is positive. Example: another card removes 2 points while
                            // GetPowerPointsWithActiveGainOnly() returns 4, so the card takes a
                            // further -5 from itself. If that -5 reaches this handler again,
                            // byCard_ equals this_ and no further reduction follows.
                            if (byCard_ != this_ && powerPointsAdded_ < 0.0f && this_.GetPowerPointsWithActiveGainOnly() > 0)
                            {
                                GameActions.AddPowerPointsToCard(this_, this_, -5);
                            }
                        }

                        break;

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// Captures, before the card dies, what OnPostDeath needs to bring it back. A card with no
        /// ability maps to ID -1 and matches no case.
        /// </summary>
        public static void OnPreDeath(IGameCard this_, IGameCard byCard_, bool bRoundChange_)
        {
            int id = this_.MyAbility == null ? -1 : this_.MyAbility.ID;
            switch (id)
            {
                case 218: //DOCTOR YANKUL, DRAKON EX-PERT


                    // The boolean is stored as an int because PermanentExtraParams holds int
                    // values; OnPostDeath turns it back with RWUtils.ToBool to decide whether to
                    // wait for the next round.
                    GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.DoctorYankul_BLastDeathDuoToRoundChange, RWUtils.ToInt(bRoundChange_));
                    GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.DoctorYankul_PowerPointsToAdd, this_.GetActiveAbilitiesPowerPointsGainOnMe());
                    // A card with no current drop zone stores -1 as its section.
                    int sectionID_toRevive = this_.CurrentDropZone == null ? -1 : this_.CurrentDropZone.ID;
                    GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.DoctorYankul_SectionIDToRessuractTo, sectionID_toRevive);

                    break;

                case 3091: //Yaggrasil, Worldcore //txt 112

                    // Unlike 218, no round-change flag is kept, so the resurrection path for 3091
                    // never defers to the next round.
                    GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.Yaggrasil_PowerPointsToAdd, this_.GetActiveAbilitiesPowerPointsGainOnMe());
                    int sectionID_toRevive_ = this_.CurrentDropZone == null ? -1 : this_.CurrentDropZone.ID;
                    GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.Yaggrasil_SectionIDToResurractTo, sectionID_toRevive_);

                    break;
            }
        }

        /// <summary>
        /// Runs after death and consumes the entries OnPreDeath wrote. Each step is skipped when
        /// RWUtils.IsKeyValid rejects its entry.
        /// </summary>
        public static void OnPostDeath(IGameCard this_)
        {
            int id = this_.MyAbility == null ? -1 : this_.MyAbility.ID;
            switch (id)
            {
                case 218: //DOCTOR YANKUL, DRAKON EX-PERT


                    this_.MyAbility.BWorkInActivePassToo = true;
                    Dictionary<GameCard.PermanentExtraParamsType, int> paramsToUse = this_.PermanentExtraParams;
                    if (RWUtils.IsKeyValid(paramsToUse, GameCard.PermanentExtraParamsType.DoctorYankul_PowerPointsToAdd, string.Empty))
                    {
                        int amOfPowerPoints = paramsToUse[GameCard.PermanentExtraParamsType.DoctorYankul_PowerPointsToAdd];
                        // PP is the card's current points plus the stored gain, and up to 3 of it,
                        // never below 0 for PP of 0 or more, is taken away. Example: stored 5 and
                        // current 4 give PP 9, deltaPP -3, finalAddition_ 2. Stored 0 and current
                        // 2 give PP 2, deltaPP -2, finalAddition_ -2.
                        int PP = this_.GetPowerPoints() + amOfPowerPoints;
                        int deltaPP = -1 * Mathf.Clamp(3, 0, PP);
                        int finalAddition_ = amOfPowerPoints + deltaPP;
                        // Nothing is applied when the result is exactly 0 or when the round-change
                        // entry is missing.
                        if (finalAddition_ != 0 && RWUtils.IsKeyValid(paramsToUse, GameCard.PermanentExtraParamsType.DoctorYankul_BLastDeathDuoToRoundChange, string.Empty))
                        {
                            bool bDuoToRoundChange = RWUtils.ToBool(paramsToUse[GameCard.PermanentExtraParamsType.DoctorYankul_BLastDeathDuoToRoundChange]);
                            // A death caused by the round change postpones the points to the start
                            // of the next round through AddOnNextRoundBeginAction; otherwise they
                            // are applied at once.
                            if (bDuoToRoundChange)
                            {
                                GameManager.GetInterfaceInstance().AddOnNextRoundBeginAction(() =>
                                {
                                    GameActions.AddPowerPointsToCard(this_, this_, finalAddition_);
                                });
                            }
                            else
                            {
                                GameActions.AddPowerPointsToCard(this_, this_, finalAddition_);
                            }
                        }
                    }


                    // Resurrection does not depend on the power-point step above. It only needs a
                    // stored section ID that resolves to a valid section.
                    if(RWUtils.IsKeyValid(paramsToUse, GameCard.PermanentExtraParamsType.DoctorYankul_SectionIDToRessuractTo, string.Empty))
                    {
                        int sectionToID = paramsToUse[GameCard.PermanentExtraParamsType.DoctorYankul_SectionIDToRessuractTo];
                        IBattleFieldSection section_ = BattleFieldSection.GetSectionByID(sectionToID);
                        if (RWUtils.IsValid(section_, "132"))
                        {
                            if (BNorm)
                            {
                                // With BNorm set, the resurrection waits on a 1f GameManager
                                // timer; otherwise it happens immediately.
                                GameManager.GMSetTimer(() => 
                                {
                                    ResurrectUnit(this_, section_);
                                }, 1f);
                            }
                            else
                            {
                                ResurrectUnit(this_, section_);
                            }
                        }
                    }
                    

                    break;

                case 3091: //SPECIAL Yaggrasil, Worldcore //txt 112

                    this_.MyAbility.BWorkInActivePassToo = true;
                    Dictionary<GameCard.PermanentExtraParamsType, int> params_ = this_.PermanentExtraParams;
                    // The opponent's dialogue bubble gets its message first. Everything after that
                    // runs inside the callback passed to ShowAbilitySpecialDialogue rather than in
                    // this method directly.
                    CampaignInGameDialogueManager.GetDialogueBubbleOpponent.SetDialogue
                        (CampaignDialogueBubble.MessageType.DragonRessurectionMessage);

                    CampaignInGameDialogueManager.ShowAbilitySpecialDialogue(() =>
                    {
                        if (RWUtils.IsKeyValid(params_, GameCard.PermanentExtraParamsType.Yaggrasil_PowerPointsToAdd, string.Empty))
                        {
                            int amOfPowerPoints = params_[GameCard.PermanentExtraParamsType.Yaggrasil_PowerPointsToAdd];
                            // Unlike 218, the stored gain is restored whole with no reduction, and
                            // it is skipped only when it is 0.
                            if(amOfPowerPoints != 0)
                            {
                                GameActions.AddPowerPointsToCard(this_, this_, amOfPowerPoints);
                            }
                        }


                        if (RWUtils.IsKeyValid(params_, GameCard.PermanentExtraParamsType.Yaggrasil_SectionIDToResurractTo, string.Empty))
                        {
                            int sectionToID = params_[GameCard.PermanentExtraParamsType.Yaggrasil_SectionIDToResurractTo];
                            IBattleFieldSection section_ = BattleFieldSection.GetSectionByID(sectionToID);
                            if (RWUtils.IsValid(section_, "132 section_"))
                            {
                                // For a card flagged by OnPostParalyzed, a handler on
                                // ExtraNextSetDropZoneOnFinish gives it a new Ability with ID 3091
                                // when that event fires. It is subscribed before ResurrectUnit
                                // calls SetDropZone.
                                if (params_.ContainsKey(GameCard.PermanentExtraParamsType.Yaggrasil_BWasParalyzed))
                                {
                                    this_.ExtraNextSetDropZoneOnFinish += () => 
                                    {
                                        this_.MyAbility = new Ability() { ID = 3091 };
                                    };
                                }
                                if (BNorm)
                                {
                                    GameManager.GMSetTimer(() =>
                                    {
                                        ResurrectUnit(this_, section_);
                                    }, 1f);
                                }
                                else
                                {
                                    ResurrectUnit(this_, section_);
                                }
                            }
                        }
                    });

                    break;
            }
        }


        /// <summary>
        /// Keys on the card ID this_.ID, not on the ability ID. It gives the card a new Ability
        /// with ID 3091 and sets the Yaggrasil_BWasParalyzed flag to 1. That flag stops the damage
        /// reaction in OnPowerPointsAdded and makes OnPostDeath reattach the ability after
        /// resurrection.
        /// </summary>
        public static void OnPostParalyzed(IGameCard this_, IGameCard byCard_)
        {
            if(this_.ID == 3091)
            {
                this_.MyAbility = new Ability() { ID = 3091 };
                this_.PermanentExtraParams[GameCard.PermanentExtraParamsType.Yaggrasil_BWasParalyzed] = 1;
            }
        }

        /// <summary>
        /// Moves this_ into section_ through GameActions.SetDropZone. With BNorm set and both
        /// objects passing IsMB, the card is first snapped as close as possible to the section and
        /// hidden, so it only reappears through the visual step after the move.
        /// </summary>
        private static void ResurrectUnit(IGameCard this_, IBattleFieldSection section_)
        {
            if (RWUtils.IsValid(section_, "171 section_"))
            {              
                if (BNorm && this_.IsMB("175 this_") && section_.IsMB("177 section_"))
                {
                    RWUtils.SnapAsCloseAsPossibleToSectinDestination(this_ as GameCard, section_ as BattleFieldSection);
                    GameActions.HideCard(this_ as GameCard);
                }
                GameActions.SetDropZone(this_, this_, section_.ID, false, true, false, false, true, true);
                if (BNorm && this_.IsMB("189 this_"))
                {
                    Action<GameCard> dummyCardVis = (GameCard dDummyCard_) =>
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Resurrection,
                            dDummyCard_);
                        GameManager.GMSetTimer(() =>
                        {
                            GameActions.ShowCard(this_ as GameCard);
                        }, 1f);                     
                    };
                    // The resurrection effect plays on a dummy card at the card's future position.
                    // The real card is shown from inside that callback on a 1f GameManager timer.
                    Delegates.ExecuteOnDummyCardInFuturePositionOnBattleField(this_ as GameCard, dummyCardVis, 6);
                }
            }
        }

    }
}
