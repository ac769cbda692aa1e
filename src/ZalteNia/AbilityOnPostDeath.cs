/*
 * Brings a dead card back onto the battlefield, using values its pre-death handler stored in the
 * card's PermanentExtraParams. Activate first reapplies any stored ability ID, then runs the
 * post-death handler for the card's ability ID. Each handler calls Resurraction, which picks the
 * target section, and ResurrectUnit, which places the card and plays the effect. In BNorm mode a
 * shared static counter spaces out resurrections and holds the game until all of them finish;
 * ResetStaticVariables clears it. Outside BNorm the card is placed at once and the finish callback
 * is chained onto its next drop-zone completion.
 */
namespace ZalteNia
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class AbilityOnPostDeath
    {
        /// <summary>
        /// Counts BNorm resurrections that have started but not finished. It sets how far apart
        /// their start timers are, and BHoldGame is released only when it drops back to zero.
        /// </summary>
        private static int _currentlyResurrectingCounter = 0;

        public static bool BNorm { get { return Ability.BNorm; } }

        public static MonoBehaviour MB { get { return Ability.MB; } }

        public static void ResetStaticVariables()
        {
            _currentlyResurrectingCounter = 0;
        }

        /// <summary>
        /// Stops without effect when BNorm is on and the game has ended, or when the card or its
        /// ability is null. The ability check uses the ability the card held at death, before any
        /// stored replacement is applied.
        /// </summary>
        public static void Activate(IGameCard this_)
        {
            if (BNorm && GameManager.MeMB.BGameHasEnded)
            {
                return;
            }

            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }
            if (RWUtils.IsNull(this_.MyAbility))
            {
                return;
            }

            //// Assign the pre assinged abilities (if there was any)
            if (this_.PermanentExtraParams.ContainsKey(GameCard.PermanentExtraParamsType.AbilityIDToAssignOnNextPostDeath))
            {
                // The pre-death side stores this ID when the card's ID differs from its ability
                // ID. Setting the ability back here means the dispatch below uses the restored
                // ability.
                int abilityID = RWUtils.Use(this_.PermanentExtraParams, GameCard.PermanentExtraParamsType.AbilityIDToAssignOnNextPostDeath);
                GameActions.SetAbility(this_, this_, abilityID, true, true);
            }

            Action<IGameCard> action = GetDelegate(this_.MyAbility.ID);
            if (action == null)
            {
                return;
            }

            action(this_);
        }

        /// <summary>
        /// The three Elder Sisters IDs share one handler. Any unlisted ID gives null, which
        /// Activate treats as nothing to do.
        /// </summary>
        public static Action<IGameCard> GetDelegate(int id_)
        {
            Action<IGameCard> action = null;
            switch (id_)
            {
                case (int)Ability.MyData.DrYankul:
                    action = DoctorYankul;
                    break;
                case (int)Ability.MyData.SwampLurker:
                    action = SwampLurker;
                    break;
                case (int)Ability.MyData.Yaggrasil:
                    action = Yaggrasil;
                    break;
                case (int)Ability.MyData.ElderSistersUnitCampaign:
                case (int)Ability.MyData.ElderSistersHeroCampaign:
                case (int)Ability.MyData.ElderSistersMapCampaign:
                    action = ElderSistersCampaign;
                    break;
                case (int)Ability.MyData.PrimordialWatcherUnitCampaign:
                    action = PrimordialWatcherCampaign;
                    break;
                case (int)Ability.MyData.TheLadyOfTheLakeUnitCampaign:
                    action = TheLadyOfTheLakeCampaign;
                    break;
                default:
                    break;
            }

            return action;
        }

        private static void SwampLurker(IGameCard this_)
        {
            // Resurrects only when the last death reason, recorded by AbilityOnPreDeath.Activate,
            // was Killed.
            if (RWUtils.Get(this_.PermanentExtraParams, GameCard.PermanentExtraParamsType.LastDeathReason) != (int)DeathReason.Killed)
            {
                return;
            }
            if (this_.MyAbility == null)
            {
                return;
            }
            this_.MyAbility.BWorkInActivePassToo = true;

            // Runs as the resurrection's finish callback, so the 2-point bonus is added once the
            // card is back on the board, with the card as its own source.
            Action action = () =>
            {
                GameActions.AddPowerPointsToCard(this_, this_, 2, true);
                if (BNorm)
                {
                    GameActions.RefreshVisualEffects(this_);
                }
            };

            AbilityOnPostDeath.Resurraction(this_, action, null, VisualEffectsManager.VisualEffectType.SwampLurker, 1.75f);
        }

        /// <summary>
        /// Restores the power gained from active abilities at death, stored as PowerPointsToAdd by
        /// the pre-death handler, then subtracts up to 3. If that value is not valid, the card is
        /// resurrected with no adjustment.
        /// </summary>
        private static void DoctorYankul(IGameCard this_)
        {
            if (this_.MyAbility == null)
            {
                return;
            }
            this_.MyAbility.BWorkInActivePassToo = true;

            var extraParams = this_.PermanentExtraParams;
            Action action = null;
            if (RWUtils.IsKeyValid(extraParams, GameCard.PermanentExtraParamsType.PowerPointsToAdd))
            {
                int powerPointsToAdd = RWUtils.Use(extraParams, GameCard.PermanentExtraParamsType.PowerPointsToAdd);
                int powerPoints = this_.DefaultParams.powerPoints + powerPointsToAdd;
                // The penalty is the negative of default power plus restored gain, clamped to
                // 0..3. Default 2 with 4 restored gives 6, clamped to 3, so -3; default 1 with 0
                // restored gives -1; a negative sum gives 0.
                int extraAddition = -1 * Mathf.Clamp(powerPoints, 0, 3);

                var addBaseDelta = new Action(() =>
                {
                    GameActions.AddPowerPointsToCard(this_, this_, powerPointsToAdd, true);
                    this_.LastPowerPointsValue = GameCardFunctions.GetPowerPoints(this_);
                }
                );

                bool bRoundChange = RWUtils.ToBool(RWUtils.Get(extraParams, GameCard.PermanentExtraParamsType.BLastDeathDueToRoundChange));

                // On an ordinary death the gain is restored at once. After a round-change death it
                // waits for the finish callback, which in BNorm mode runs only after the
                // resurrection deferred to the next turn completes.
                if (!bRoundChange)
                {
                    RWUtils.Run(addBaseDelta);
                }

                action += () =>
                {
                    if (bRoundChange)
                    {
                        RWUtils.Run(addBaseDelta);
                    }

                    GameActions.AddPowerPointsToCard(this_, this_, extraAddition, true);

                    if (BNorm)
                    {
                        GameActions.RefreshVisualEffects(this_);
                    }
                };
            }

            AbilityOnPostDeath.Resurraction(this_, action, null, VisualEffectsManager.VisualEffectType.DrYankul);
        }

        private static void ElderSistersCampaign(IGameCard this_)
        {
            // Resurrects with the standard effect and runs the campaign register call once the
            // card is back; the two handlers below follow the same pattern.
            AbilityOnPostDeath.Resurraction(this_, () =>
            {
                AbilityDelegates.TheElderSistersUnitCampaignRegister(this_);
            }
            , null, VisualEffectsManager.VisualEffectType.Resurrection);
        }

        private static void PrimordialWatcherCampaign(IGameCard this_)
        {
            AbilityOnPostDeath.Resurraction(this_, () =>
            {
                AbilityDelegates.ThePrimordialWatcherUnitCampaignRegister(this_);
            }
            , null, VisualEffectsManager.VisualEffectType.Resurrection);
        }

        private static void TheLadyOfTheLakeCampaign(IGameCard this_)
        {
            AbilityOnPostDeath.Resurraction(this_, () =>
            {
                AbilityDelegates.TheLadyOfTheLakeUnitCampaignRegister(this_);
            }
            , null, VisualEffectsManager.VisualEffectType.Resurrection);
        }

        /// <summary>
        /// Acts only in BNorm mode. It starts the opponent's dialogue and a special dialogue whose
        /// callback adds the stored PowerPointsToAdd and clears BHoldTurnEnd, which the pre-death
        /// handler set. The dialogue starts before Resurraction, whether or not a section is later
        /// found.
        /// </summary>
        private static void Yaggrasil(IGameCard this_)
        {
            if (!BNorm)
            {
                return;
            }

            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }

            if (this_.MyAbility == null)
            {
                return;
            }
            this_.MyAbility.BWorkInActivePassToo = true;

            var params_ = this_.PermanentExtraParams;

            RWUtils.Do(CampaignInGameDialogueManager.DialogueBubbleOpponent, GameManager.BDebuggingMode ? string.Empty : "1", (x) => x.SetDialogue(CampaignDialogueBubble.MessageType.DragonRessurectionMessage));
            CampaignInGameDialogueManager.ShowAbilitySpecialDialogue(() =>
            {
                var param = GameCard.PermanentExtraParamsType.PowerPointsToAdd;
                if (RWUtils.IsKeyValid(params_, param))
                {
                    int pp = params_[param];
                    if (pp != 0)
                    {
                        GameActions.AddPowerPointsToCard(this_, this_, pp, true);
                    }
                }
                GameManager.MeMB.BHoldTurnEnd = false;
            }
            );

            Resurraction(this_, null, () =>
            {
                // For one specific card ID that carries the paralyzed marker, the Yaggrasil
                // ability is set again after the next drop-zone placement finishes. Being in
                // onSuccess, this happens only when a placeable section was found.
                if (this_.ID == 3091 && params_.ContainsKey(GameCard.PermanentExtraParamsType.BWasParalyzed))
                {
                    this_.ExtraNextSetDropZoneOnFinish += () => { this_.MyAbility = new Ability() { ID = (int)Ability.MyData.Yaggrasil }; };
                }
            }, VisualEffectsManager.VisualEffectType.Resurrection);
        }

        /// <summary>
        /// A null card or ability runs onFinish at once; the other early returns leave both
        /// callbacks unrun. onSuccess runs synchronously as soon as a placeable section is found,
        /// before any delay, while onFinish runs after the card has been shown.
        /// </summary>
        private static void Resurraction(IGameCard this_, Action onFinish_ = null, Action onSuccess_ = null, VisualEffectsManager.VisualEffectType overwriteEffect_  = VisualEffectsManager.VisualEffectType.Resurrection, float delayBeforeShowCard_ = 1f)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                RWUtils.Run(onFinish_);
                return;
            }
            if (this_.MyAbility == null)
            {
                RWUtils.Run(onFinish_);
                return;
            }

            var params_ = this_.PermanentExtraParams;

            // With no stored section no resurrection is pending, so the round-change flag and
            // stored gain are removed rather than left for a later death.
            if (RWUtils.IsKeyNotValid(params_, GameCard.PermanentExtraParamsType.SectionIDToResurractTo))
            {
                params_.Remove(GameCard.PermanentExtraParamsType.BLastDeathDueToRoundChange);
                params_.Remove(GameCard.PermanentExtraParamsType.PowerPointsToAdd);
                return;
            }

            if (RWUtils.IsKeyNotValid(params_, GameCard.PermanentExtraParamsType.BLastDeathDueToRoundChange, "2"))
            {
                return;
            }
            int sectionIDToResurractTo = RWUtils.Use(params_, GameCard.PermanentExtraParamsType.SectionIDToResurractTo, "3");
            // -1 is stored by the pre-death side when the card did not die in a battlefield
            // section. In that case a fitting section is searched for instead of being looked up
            // by ID.
            bool bAutoSearch = sectionIDToResurractTo == -1;
            IBattleFieldSection section_ = null;
            if (bAutoSearch)
            {
                section_ = GameCardFunctions.GetFittingBattleFieldSection(this_, true);
            }
            else
            {
                section_ = BattleFieldSection.GetSectionByID(sectionIDToResurractTo, true);
            }
            bool bStartTurn = RWUtils.ToBool(RWUtils.Use(params_, GameCard.PermanentExtraParamsType.BLastDeathDueToRoundChange));

            if (RWUtils.IsNull(section_, "132"))
            {
                return;
            }
            if (!BattleFieldSectionFunctions.GetCanBePlacedOn(section_))
            {
                return;
            }

            RWUtils.Run(onSuccess_);

            if (BNorm)
            {
                Action<float> do_ = (delay_) =>
                {
                    // The counter is incremented before the timer is set, so the first pending
                    // resurrection waits 2 seconds, a second concurrent one 4, and so on.
                    _currentlyResurrectingCounter++;
                    GameManager.BHoldGame = true;
                    GameManager.GMSetTimer(() =>
                    {
                        ResurrectUnit(this_, section_, overwriteEffect_, delayBeforeShowCard_, () =>
                       {
                           RWUtils.Run(onFinish_);

                           // delay_ is 1 second for turn-start resurrections and 2 otherwise. Only
                           // the resurrection that brings the counter back to zero releases
                           // BHoldGame.
                           RWUtils.SetTimer(delay_, () =>
                           {
                               _currentlyResurrectingCounter--;
                               if (_currentlyResurrectingCounter == 0)
                               {
                                   GameManager.BHoldGame = false;
                               }
                           });

                       });
                    }, _currentlyResurrectingCounter * 2);
                };

                // Round-change deaths are deferred to the next pre-begin-turn action; other deaths
                // are scheduled at once.
                if (bStartTurn)
                {
                    GameManager.MeMB.OnNextPreBeginTurnAction += () => 
                    {
                        do_.Invoke(1f);
                    };
                }
                else
                {
                    RWUtils.Run(do_, 2f);
                }
            }
            else
            {
                // No timers run here: onFinish is chained onto the card's next drop-zone
                // completion, and ResurrectUnit gets no callback of its own.
                this_.ExtraNextSetDropZoneOnFinish += onFinish_;
                AbilityOnPostDeath.ResurrectUnit(this_, section_, overwriteEffect_, delayBeforeShowCard_);
            }
        }

        /// <summary>
        /// onFinish runs at once for a null section or outside BNorm. Otherwise it runs
        /// delayBeforeShowCard_ plus 1 second after the effect starts on the dummy card.
        /// </summary>
        private static void ResurrectUnit(IGameCard this_, IBattleFieldSection section_, VisualEffectsManager.VisualEffectType overwriteEffect_, float delayBeforeShowCard_, Action onFinish_ = null)
        {
            if (RWUtils.IsNull(section_, "1"))
            {
                RWUtils.Run(onFinish_);
                return;
            }

            if (BNorm)
            {
                // The card is snapped near the section and hidden, so it reappears only when
                // ShowCard runs after the effect.
                BattleFieldSection mbSection_ = RWUtils.Cast<BattleFieldSection>(section_, "3");
                RWUtils.Do(RWUtils.Cast<GameCard>(this_, "2"), (x) => RWUtils.SnapAsCloseAsPossibleToSectionDestination(x, mbSection_));
                GameActions.HideCard(this_);
            }

            // Negative power is raised to 0 before placement, so a card killed by damage does not
            // return with a deficit.
            if (this_.PowerPoints < 0)
            {
                this_.PowerPoints = 0;
            }

            GameActions.SetDropZone(this_, this_, section_.ID, false, true, false, false, true, true);

            //// Visual Effect:
            if (BNorm && UserObjectFunctions.IsMB(this_, "188 this_"))
            {
                GameCard mbThis_ = RWUtils.Cast<GameCard>(this_, "190");
                if (RWUtils.IsNull(mbThis_, "191"))
                {
                    return;
                }
                var action = new Action<GameCard>((dDummyCard_) =>
                {
                    if (overwriteEffect_ != VisualEffectsManager.VisualEffectType.Resurrection)
                    {
                        GameActions.ActivateVisualEffect(overwriteEffect_, dDummyCard_);
                    }
                    else
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Resurrection, dDummyCard_);
                    }

                    // After delayBeforeShowCard_ (1 second by default, 1.75 for SwampLurker), the
                    // power displays and board totals are recalculated before the card is shown,
                    // so it appears with its current value.
                    GameManager.GMSetTimer(() =>
                    {
                        mbThis_.RefreshPowerPointsDisplay();

                        RWUtils.Do(OwnerTools.GetBoardMB(this_.Player), "197", (x) => UserBoardFunctions.RecalculateCardsPowerPoints(x));
                        GameManager.MeMB.RefreshTotalPowerPointsDisplay(true);

                        GameActions.ShowCard(this_);

                        GameManager.GMSetTimer(() =>
                        {
                            GameActions.RefreshVisualEffects(mbThis_);
                            RWUtils.Run(onFinish_);
                        }
                        , 1f);

                    }
                    , delayBeforeShowCard_);
                }
                );

                AbilityDelegates.ExecuteOnDummyCardInFuturePositionOnBattleField(mbThis_, action, 6f);
            }
            else
            {
                RWUtils.Run(onFinish_);
            }
        }
    }
}
