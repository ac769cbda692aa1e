/*
 * Hooks that run around a power-point change on a card, chosen by the card's ability ID.
 * ManipulatePowerPointsAddition can replace the amount before it is applied, and OnAdded reacts
 * after the change. Both pass through or do nothing when the card has no ability or no matching
 * handler. The handlers treat a negative amount as damage, and all but SkeletonSquad ignore damage
 * the card dealt to itself.
 */
namespace ZalteNia
{
    using System;
    using UnityEngine;

    public static class AbilityOnPowerPointsAdded
    {
        public static bool BNorm { get { return Ability.BNorm; } }

        public static MonoBehaviour MB { get { return Ability.MB; } }

        /// <summary>
        /// Returns the amount to actually apply, which is unchanged unless the card's ability has a
        /// manipulation handler.
        /// </summary>
        public static int ManipulatePowerPointsAddition(IGameCard byCard_, IGameCard this_, int powerPointsAdded_)
        {
            Func<IGameCard, IGameCard, int, int> action = null;
            if (this_.MyAbility != null)
            {
                action = GetManipulationDelegate(this_.MyAbility.ID);
            }
            if (action == null)
            {
                return powerPointsAdded_;
            }
            return action(byCard_, this_, powerPointsAdded_);
        }

        public static void OnAdded(IGameCard byCard_, IGameCard this_, int powerPointsAdded_)
        {
            Action<IGameCard, IGameCard, int> action = null;
            if (this_.MyAbility != null)
            {
                action = GetAdditionDelegate(this_.MyAbility.ID);
            }
            if (action == null)
            {
                return;
            }
            action(byCard_, this_, powerPointsAdded_);
        }

        public static Func<IGameCard, IGameCard, int, int> GetManipulationDelegate(int id_)
        {
            Func<IGameCard, IGameCard, int, int> action = null;
            switch (id_)
            {
                case (int)Ability.MyData.Onslaught:
                    action = Onslaught;
                    break;
                default:
                    break;
            }

            return action;
        }

        public static Action<IGameCard, IGameCard, int> GetAdditionDelegate(int id_)
        {
            Action<IGameCard, IGameCard, int> action = null;
            switch (id_)
            {
                case (int)Ability.MyData.BearonTheEarthbreaker:
                    action = BearonTheEarthbreaker;
                    break;
                case (int)Ability.MyData.Yaggrasil:
                    action = Yaggrasil;
                    break;
                case (int)Ability.MyData.SkeletonSquad:
                    action = SkeletonSquad;
                    break;
                default:
                    break;
            }

            return action;
        }

        /// <summary>
        /// Turns damage from another card into a gain: -4 dealt by another card becomes +3. Gains
        /// and self-dealt damage pass through unchanged.
        /// </summary>
        private static int Onslaught(IGameCard byCard_, IGameCard this_, int powerPointsAdded_)
        {
            //// If I got damaged
            if (powerPointsAdded_ >= 0)
            {
                return powerPointsAdded_;
            }

            //// Damage dealing card is me
            if (GameCardFunctions.RWEquals(byCard_, this_))
            {
                return powerPointsAdded_;
            }

            return 3;
        }

        /// <summary>
        /// When another card damages it and it has no paralyzed marker, the card loses 4 more
        /// points, but only if its power counting active gains alone is above zero.
        /// </summary>
        private static void BearonTheEarthbreaker(IGameCard byCard_, IGameCard this_, int powerPointsAdded_)
        {
            //// If I got damaged
            if (powerPointsAdded_ >= 0)
            {
                return;
            }

            //// Damage dealing card is me
            if (GameCardFunctions.RWEquals(byCard_, this_))
            {
                return;
            }

            if (this_.PermanentExtraParams.ContainsKey(GameCard.PermanentExtraParamsType.BWasParalyzed))
            {
                return;
            }

            this_.MyAbility.BWorkInActivePassToo = true;

            if (GameCardFunctions.GetPowerPointsWithActiveGainOnly(this_) > 0)
            {
                var addPowerPoint = new Action(() =>
                {
                    // The card is its own source here. If this change reaches OnAdded again, the
                    // self-dealt check above stops a second reaction.
                    GameActions.AddPowerPointsToCard(this_, this_, -4, true);
                }
                );

                if (BNorm)
                {
                    // Holds the game across three 1.5-second steps (effect, then reduction, then
                    // release), 4.5 seconds in all. Outside BNorm the reduction applies at once.
                    GameManager.BHoldGame = true;
                    RWUtils.SetTimer(1.5f, () =>
                    {
                        if (BNorm)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BaeronEarthbreakerPassive, this_);
                        }
                        RWUtils.SetTimer(1.5f, () =>
                        {
                            RWUtils.Run(addPowerPoint);
                            RWUtils.SetTimer(1.5f, () =>
                            {
                                GameManager.BHoldGame = false;
                            });
                        });
                    });
                }
                else
                {
                    RWUtils.Run(addPowerPoint);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as BearonTheEarthbreaker, but the card loses 5 points
        /// immediately, with no visual effect and no hold.
        /// </summary>
        private static void Yaggrasil(IGameCard byCard_, IGameCard this_, int powerPointsAdded_)
        {
            //// If I got damaged
            if (powerPointsAdded_ >= 0)
            {
                return;
            }

            //// Damage dealing card is me
            if (GameCardFunctions.RWEquals(byCard_, this_))
            {
                return;
            }

            if (this_.PermanentExtraParams.ContainsKey(GameCard.PermanentExtraParamsType.BWasParalyzed))
            {
                return;
            }

            this_.MyAbility.BWorkInActivePassToo = true;

            if (GameCardFunctions.GetPowerPointsWithActiveGainOnly(this_) > 0)
            {
                GameActions.AddPowerPointsToCard(this_, this_, -5, true);
            }
        }

        /// <summary>
        /// Any damage, including self-dealt, creates a new card with this card's ID through
        /// AbilityDelegates.CreateCard. The visual part runs only in BNorm mode and only when there
        /// was room on the board.
        /// </summary>
        private static void SkeletonSquad(IGameCard byCard_, IGameCard this_, int powerPointsAdded_)
        {
            //// Only after the Skeleton Squad ability was damaged
            if (powerPointsAdded_ >= 0)
            {
                return;
            }

            // Checked before the copy is created, so it reflects the board as it was without the
            // copy.
            bool bHasPlace = this_.MyAffiliation.GetBHasAvailablePlaceOnTheBattlefieldForPlayer(this_.Player);
            IGameCard newCard_ = AbilityDelegates.CreateCard(this_, this_.ID, -1, true, true, false, true, true);

            if (BNorm)
            {
                if (bHasPlace)
                {
                    Action<GameCard> action = (dDummyCard_) =>
                    {
                        // The reborn effect plays 0.6 seconds after the dummy is ready, and the
                        // copy is shown 1.6 seconds after scheduling.
                        RWUtils.SetTimer(0.6f, () =>
                        {
                            if (BNorm)
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SkeletonSquadReborn, newCard_);
                            }
                        });
                    };

                    if (UserObjectFunctions.IsMB(newCard_, "42 newCard_"))
                    {
                        GameCard newCardMb_ = (GameCard)newCard_;
                        AbilityDelegates.ExecuteOnDummyCardInFuturePositionOnBattleField(newCardMb_, action, 8f, "47 case_102");

                        RWUtils.SetTimer(MB, () => GameActions.ShowCard(newCardMb_), 1.6f);
                    }
                }
            }
        }
    }
}
