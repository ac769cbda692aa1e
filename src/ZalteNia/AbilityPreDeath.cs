/*
 * Runs as a card is about to die. It records the death reason, fires a global reaction for
 * sacrifices, then runs the handler for the card's ability. The resurrecting handlers write the
 * target section, whether the death came from a round change and, when needed, the ability ID into
 * PermanentExtraParams; AbilityOnPostDeath reads these later to bring the card back. An extension
 * method sorts death reasons into battle deaths and others.
 */
namespace ZalteNia
{
    using System;
    using UnityEngine;

    public static class DeathReasonExtentions
    {
        /// <summary>
        /// True for Killed, NoPlaceInDestinationFromBattleField, Discarded and Sacrificed.
        /// NoPlaceInDestination and any other reason count as not dying in battle.
        /// </summary>
        public static bool GetBDiedInBattle(this DeathReason this_)
        {
            switch (this_)
            {
                case DeathReason.Killed:
                case DeathReason.NoPlaceInDestinationFromBattleField:
                case DeathReason.Discarded:
                case DeathReason.Sacrificed:
                    return true;
                case DeathReason.NoPlaceInDestination:
                default:
                    return false;
            }
        }
    }

    public class AbilityOnPreDeath
    {
        public static bool BNorm { get { return Ability.BNorm; } }

        public static MonoBehaviour MB { get { return Ability.MB; } }

        /// <summary>
        /// The death reason is stored first so post-death handlers can read it. The global event
        /// fires even when the card has no ability or no handler.
        /// </summary>
        public static void Activate(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }

            Action<IGameCard, IGameCard, DeathReason> action = null;

            GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.LastDeathReason, (int)reason_);

            if (this_.MyAbility != null)
            {
                action = GetDelegate(this_.MyAbility.ID);
            }
            GlobalEvent(this_, byCard_, reason_);
            if (action == null)
            {
                return;
            }

            action(this_, byCard_, reason_);
        }

        public static Action<IGameCard, IGameCard, DeathReason> GetDelegate(int id_)
        {
            Action<IGameCard, IGameCard, DeathReason> action = null;
            switch (id_)
            {
                case (int)Ability.MyData.DrYankul:
                    action = DoctorYankul;
                    break;
                case (int)Ability.MyData.SwampLurker:
                    action = SwampLurker;
                    break;
                case (int)Ability.MyData.GorgaChieftan:
                    action = GorgaChieftan;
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
                case (int)Ability.MyData.Yaggrasil:
                    action = Yaggrasil;
                    break;
                default:
                    break;
            }

            return action;
        }

        private static void GorgaChieftan(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            if (BNorm && UserObjectFunctions.IsMB(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GorgaChieftan, this_);
            }

            var param = GameCard.PermanentExtraParamsType.ExtraPermanentPowerPoints;
            // Adds 5 to the stored extra permanent power at each death, so the bonus builds up: a
            // stored 5 becomes 10.
            this_.PermanentExtraParams[param] = 5 + RWUtils.Get(this_.PermanentExtraParams, param);
        }

        private static void GlobalEvent(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            // Only sacrifices trigger it. Each other battlefield card with the BlackMarshesLizard
            // ability gains 4 points; its effect plays 1 second later and its visuals refresh 1
            // second after that.
            if (reason_ != DeathReason.Sacrificed)
            {
                return;
            }

            foreach (IGameCard iCard_ in GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me))
            {
                if (iCard_.MyAbility == null)
                {
                    continue;
                }

                if (GameCardFunctions.RWEquals(this_, iCard_))
                {
                    continue;
                }

                int id = iCard_.MyAbility.ID;
                switch (id)
                {
                    case (int)Ability.MyData.BlackMarshesLizard:
                        GameActions.AddPowerPointsToCard(iCard_, iCard_, 4, false);
                        if (BNorm)
                        {
                            RWUtils.SetTimer(1f, () =>
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BlackMarshesLizard, iCard_);
                                RWUtils.SetTimer(1f, () => GameActions.RefreshVisualEffects(iCard_));
                            });
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        private static void DoctorYankul(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            if (Resurraction(this_, byCard_, reason_))
            {
                // Stores the power gained from active abilities at death; the post-death handler
                // restores it and bases its penalty on it.
                GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.PowerPointsToAdd, GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(this_));
            }
        }

        private static void SwampLurker(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            // Only a sacrifice makes this card store resurrection data.
            if (reason_ != DeathReason.Sacrificed)
            {
                return;
            }

            if (Resurraction(this_, byCard_, reason_))
            {
            }
        }

        private static void ElderSistersCampaign(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            Resurraction(this_, byCard_, reason_);
        }
        
        private static void PrimordialWatcherCampaign(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            Resurraction(this_, byCard_, reason_);
        }

        private static void TheLadyOfTheLakeCampaign(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            Resurraction(this_, byCard_, reason_);
        }

        private static void Yaggrasil(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            if (Resurraction(this_, byCard_, reason_))
            {
                // Holds the turn end until the post-death dialogue callback clears it, and stores
                // the gain that the callback adds back.
                GameManager.MeMB.BHoldTurnEnd = true;
                GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.PowerPointsToAdd, GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(this_));
            }
        }
 
        /// <summary>
        /// Writes the data that AbilityOnPostDeath.Resurraction reads. It returns true on every
        /// path, so the callers' conditions always pass.
        /// </summary>
        private static bool Resurraction(IGameCard this_, IGameCard byCard_, DeathReason reason_)
        {
            //// Support of getting to battle field after summoning sickness, since the ability is no longer active on the Battlefield!
            int sectionID = -1;
            // A death outside a battlefield section stores -1, which the post-death side treats as
            // a request to search for a fitting section.
            if (this_.CurrentDropZone.IsBattleFieldSection())
            {
                sectionID = this_.CurrentDropZone.ID;
            }
            else
            {
                sectionID = -1;
            }

            GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.SectionIDToResurractTo, sectionID);
            // Stored as 1 or 0. The post-death side uses it to defer the resurrection to the start
            // of the next turn.
            GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.BLastDeathDueToRoundChange, RWUtils.ToInt(reason_ == DeathReason.RoundChange));

            // When the card's own ID differs from its ability's ID, the ability ID is saved so
            // that post-death Activate reapplies it before choosing a handler.
            if (this_.ID != RWUtils.Get(this_.MyAbility, "81", (x) => x.ID))
            {
                GameActions.SetPermanentExtraParamsToCard(this_, GameCard.PermanentExtraParamsType.AbilityIDToAssignOnNextPostDeath, this_.MyAbility.ID);
            }

            return true;
        }
    }
}
