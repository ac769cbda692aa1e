/*
 * Card event hooks for affiliation change, round begin, immunity, paralysis and initiation by
 * another ability. Each hook returns early on a null card or a missing ability, then dispatches on
 * an ability ID. BNorm and MB are forwarded from Ability. When BNorm is set, effects are staged
 * with RWUtils.SetTimer, MB coroutines or delayed turn actions. Otherwise the same state changes
 * happen at once, or through RWUtils.RunSimCoroutine.
 */
using System;

namespace ZalteNia
{
    public static class AbilityOnEvent
    {
        public static bool BNorm => Ability.BNorm;
        public static UnityEngine.MonoBehaviour MB => Ability.MB;

        public static void OnPostAffiliationChange(IGameCard this_)
        {
            if(this_.IsNull("1"))
                return;

            if (this_.MyAbility == null)
                return;

            int id_ = this_.MyAbility.ID;
            switch (id_)
            {
                case 255:
                {
                    if(BNorm)
                    {
                        // The game is held while the first timer runs; timer 1 releases the hold
                        // and plays the visual, and timer 2 then adds 5 points, so the gain lands
                        // after the effect. Without BNorm the 5 points are added immediately.
                        GameManager.BHoldGame = true;
                        RWUtils.SetTimer(1, () =>
                        {
                            GameManager.BHoldGame = false;
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TaurChampion, this_);
                        });

                        RWUtils.SetTimer(2, () =>
                        {
                            GameActions.AddPowerPointsToCard(this_, this_, 5);
                        });
                    }
                    else
                    {
                        GameActions.AddPowerPointsToCard(this_, this_, 5);
                    }
                    
                    break;
                }
            }
        }

        public static void OnRoundBegin(IGameCard this_)
        {
            if (this_.IsNull("1"))
                return;

            if (this_.MyAbility == null)
                return;

            switch (this_.MyAbility.ID)
            {
                // IDs 4 and 215 take the same steps and differ only in the points given to the
                // player, 2 against 4; the active hero is marked used after the gain.
                case 4:
                    {
                        GameActions.AddToHistoryForAbilityActivation(this_);
                        GameActions.SetBWorkInActivePassToo(this_, true);

                        GameActions.AddPowerPointsToPlayer(this_, this_.Player, 2);
                        OwnerTools.GetActiveHero(this_.Player).SetUsed();
                        break;
                    }
                case 215:
                    {
                        GameActions.AddToHistoryForAbilityActivation(this_);
                        GameActions.SetBWorkInActivePassToo(this_, true);

                        GameActions.AddPowerPointsToPlayer(this_, this_.Player, 4);
                        OwnerTools.GetActiveHero(this_.Player).SetUsed();
                        break;
                    }
            }
        }

        public static void OnPostImmuned(IGameCard this_)
        {
            if (this_.IsNull("1"))
                return;

            // Only the null check applies here; the immuned card's own ability is not needed,
            // because the reaction comes from other cards.
            OnPostImmunedGlobalEvent(this_);
        }
        private static void OnPostImmunedGlobalEvent(IGameCard this_)
        {
            // Each other battlefield card with ability 245 gains 2 power points, with false as the
            // fourth argument, and becomes immune if it is not already. The card that raised the
            // event is skipped through RWEquals, so a 245 card does not react to its own immunity.
            foreach (IGameCard iCard_ in GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me))
            {
                if (iCard_.MyAbility == null)
                    continue;
                if (this_.RWEquals(iCard_))
                    continue;

                switch (iCard_.MyAbility.ID)
                {
                    case 245:
                        {
                            GameActions.AddPowerPointsToCard(iCard_, iCard_, 2, false);
                            
                            if (BNorm)
                            {
                                RWUtils.SetTimer(1, () =>
                                {
                                    GameActions.ActivateEffectFromTo(this_, iCard_, VisualEffectsManager.VisualEffectType.ElvenAristrocat, UserObject.Owner.None, false);
                                });
                                
                                // IsImmuned is checked when the timers are set up, not when they
                                // fire; the immunity is applied by a nested timer after the visual
                                // refresh.
                                if (!iCard_.IsImmuned)
                                {
                                    RWUtils.SetTimer(1, () =>
                                    {
                                        GameActions.RefreshVisualEffects(iCard_);
                                        RWUtils.SetTimer(1, () =>
                                        {
                                            GameActions.SetImmuned(iCard_, iCard_, true, false);
                                        });
                                            
                                    });
                                }
                            }
                            else
                            {
                                if (!iCard_.IsImmuned)
                                    GameActions.SetImmuned(iCard_, iCard_, true, false);
                            }
                            
                            
                            break;
                        }
                }
            }
        }

        public static void OnPostParalyzed(IGameCard this_)
        {
            if (this_.IsNull("1"))
                return;

            if (this_.MyAbility == null)
                return;

            switch (this_.MyAbility.ID)
            {
                case 3091:
                    {
                        // ID 3091 swaps in a new, blank Ability carrying only the same ID, then
                        // records BWasParalyzed; ID 54 records the flag and keeps its ability.
                        this_.MyAbility = new Ability();
                        this_.MyAbility.ID = 3091;
                        GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.BWasParalyzed,
                            true.ToInt());

                        break;
                    }
                case 54:
                    {
                        GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.BWasParalyzed,
                            true.ToInt());
                        break;
                    }
            }
        }

        public static void OnPostInitiate(IGameCard card_, int fromId_)
        {
            // A fromId_ of 0 means no source ability, so nothing happens.
            if (fromId_ == 0)
                return;

            switch (fromId_)
            {
                case 3182:
                case 3183:
                case 3184:
                {
                    // Fallback passed to the creation routine: it queues one more attempt, without
                    // a fallback, for the next round begin.
                    Action onNoPlace_ = () =>
                    {
                        GameManagerFunctions.AddToNextOnRoundBeginAction(GameManager.Me, () =>
                        {
                            if (BNorm)
                                MB.StartCoroutine(AbilityDelegates.CreateElederSisterCampaignAndRegister(card_, fromId_));
                            else
                                RWUtils.RunSimCoroutine(AbilityDelegates.CreateElederSisterCampaignAndRegister(card_, fromId_));
                        });
                    };
                    
                    Action f = () =>
                    {
                        if(BNorm)
                            MB.StartCoroutine(AbilityDelegates.CreateElederSisterCampaignAndRegister(card_, fromId_, onNoPlace_));
                        else
                            RWUtils.RunSimCoroutine(AbilityDelegates.CreateElederSisterCampaignAndRegister(card_, fromId_, onNoPlace_));
                    };
                    
                    // With BNorm the attempt is queued among the pre-end-turn actions as a
                    // DelayAction with 3; otherwise it runs immediately.
                    if(BNorm)
                        GameManager.MeMB.OnNextPreEndTurnActions.Add(new GameManager.DelayAction(f, 3));
                    else
                        f();
                    
                    break;
                }
            }
        }
    }
}
