/*
 * Coroutine handlers that run once an ability is aimed at a clicked card or at a battle-formation
 * option card. Each takes the acting card, the clicked card and a callback, in the shape of
 * OnClickAbilityDelegate. Most apply one effect through GameActions, such as a power change,
 * immunity, an ownership move or a delegate registration, then call GameActions.EndTurn and yield
 * nothing, so they finish in one step. Visual effects and UI calls run only when BNorm is set,
 * while the game-state changes run either way. FortuneTelling and Unhallowed_Ground_I instead
 * store the chosen option on the acting card and start a further click step without ending the
 * turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using OptionType = ZalteNia.GameCard.TurnExtraParamsListType;

namespace ZalteNia
{
    public partial class AbilityOnClickDelegates
    {
        /// <summary>
        /// Signature shared by the handlers below; they are coroutines so the caller can start them
        /// through either MB.StartCoroutine or RWUtils.RunSimCoroutine.
        /// </summary>
        public delegate IEnumerator OnClickAbilityDelegate(IGameCard this_, IGameCard clicked_card_, Action onFinish);

        #region AbilityOnClickMethods
        private static IEnumerator WarriorsDream(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect, clicked_card_);
            }

            // The bonus depends on the target's affiliation: an Agility card gains 5 points and
            // any other card gains 3, with the acting card passed as the source.
            int n = clicked_card_.MyAffiliation == Card.Affiliation.Agility ? 5 : 3;
            GameActions.AddPowerPointsToCard(this_, clicked_card_, n);

            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator Quartermaster(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect, clicked_card_);
            }

            // Same pattern as WarriorsDream with smaller amounts: an Agility target gains 3 and
            // any other target gains 2.
            int n = clicked_card_.MyAffiliation == Card.Affiliation.Agility ? 3 : 2;
            GameActions.AddPowerPointsToCard(this_, clicked_card_, n);

            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator ManticoreOfTheOcean(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            // Nothing changes now; a delegate keyed AncientManticore is registered against the
            // clicked card to fire at round end.
            GameActions.RegisterRoundDelegateObject(this_, clicked_card_, AbilityRegisteredDelegates.DelegateName.AncientManticore, AbilityRegisteredObject.Type.OnRoundEnd);

            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator DreadLord(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Dreaddon, clicked_card_);
            }

            // Compares player totals: if the clicked card's owner has more power points than the
            // acting card's owner, the card loses 10, otherwise it loses 4, ties included; e.g.
            // totals of 20 against 15 give -10, and 15 against 15 give -4.
            int n = OwnerTools.GetPowerPoints(clicked_card_.Player) > OwnerTools.GetPowerPoints(this_.Player) ? 10 : 4;
            GameActions.AddPowerPointsToCard(this_, clicked_card_, -n);


            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator GhostRiders(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            GameActions.SetImmuned(this_, clicked_card_, true, true);

            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator ElementalForceAir(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            // Option cards are removed first, and the number is then read from the clicked option
            // card through the reference already held.
            GameManagerFunctions.RemoveOptionCards(GameManager.Me);

            int n = clicked_card_.BattleFormationOptionNumber;

            GameActions.AddToHistoryForAbilityActivation(this_);

            // Option 1 lets the card keep working on an active pass and registers a global
            // AirElemental hook on pre-ability-activation and drag release, with 999 as the last
            // argument; any other number only plays the second visual effect.
            if(n == 1)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AirElementalPassiveOne, this_);
                }

                GameActions.SetBWorkInActivePassToo(this_, true);
                GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.AirElemental, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AirElementalPassiveTwo, this_);
                }
            }

            if (BNorm)
            {
                GameActions.SetDescriptionAsBattlefieldOption(this_, n);
            }
            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator MountainDwarfs(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            // Power is added only when the target is not Mythical, belongs to the acting player
            // and has at most 6 power points; the amount added is its
            // GetPowerPointsWithActiveGainOnly value, so a 5-point card whose active-gain value is
            // 5 ends at 10. Immunity is granted in every case.
            if (clicked_card_.MyRarity != Card.Rarity.Mythical && clicked_card_.Player == this_.Player && clicked_card_.GetPowerPoints() <= 6)
            {
                GameActions.AddPowerPointsToCard(this_, clicked_card_, clicked_card_.GetPowerPointsWithActiveGainOnly());
            }

            GameActions.SetImmuned(this_, clicked_card_, true, true);
            GameActions.EndTurn();

            yield break;
        }

        private static IEnumerator Frostmage(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            int n = -3;
            // The penalty grows from -3 to -8 while any active spell card passes IsValid("1") and
            // carries ability ID 117.
            if(GameManagerFunctions.GetAllActiveSpellCards(RWUtils.GManager).Exists(x => x.IsValid("1") && x.MyAbility != null && x.MyAbility.ID == 117))
            {
                n = -8;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FrostmageEffect, clicked_card_);
            }



            GameActions.AddPowerPointsToCard(this_, clicked_card_, n);
            GameActions.EndTurn();

            yield break;
        }

        private static IEnumerator Graveyard(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            // Ownership moves to the acting card's player before the drop zone is set to that
            // player's graveyard ID.
            GameActions.SetOwner(this_, clicked_card_, this_.Player, false);
            GameActions.SetDropZone(this_, clicked_card_, OwnerTools.GetGraveyard(this_.Player).ID);

            if(BNorm)
            {
                // On the acting card's own side, the graveyard panel of the opponent of
                // clicked_card_.Player is closed; on the other side, the waiting message is
                // hidden.
                if (this_.IsMine())
                    OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(clicked_card_.Player)).CloseAndAffectHideButton();
                else
                    WaitingForOtherPlayerToChooseFromGraveyardMessage.Hide();
            }

            GameActions.EndTurn();
            yield break;
        }

        private static IEnumerator FortuneTelling(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            // The option number is read before the option cards are removed and is stored in
            // TurnExtraParams under BattleFormationOption, so the follow-up click step can use it.
            int n = clicked_card_.BattleFormationOptionNumber;
            GameManagerFunctions.RemoveOptionCards(GameManager.Me);
            this_.TurnExtraParams[GameCard.TurnExtraParamsType.BattleFormationOption] = n;

            // The next click is limited to battlefield cards of the three affiliations added to
            // the entry returned by Get(true, "2"), with Mythical cards excluded through
            // extraCardCondition; these permissions replace the ability's current ones.
            var p_clicks = new Ability.ClickPermissions();
            p_clicks.allowed_battleField_cards.Get(true, "2").Do(x =>
            {
                x.Add(Card.Affiliation.Strength);
                x.Add(Card.Affiliation.Agility);
                x.Add(Card.Affiliation.Intelligence);
            });
            p_clicks.extraCardCondition = x => x.MyRarity != Card.Rarity.Mythical;

            this_.MyAbility.MyClickPermissions = p_clicks;

            // The wrong-click callback plays a hero effect only when BNorm is set and is null
            // otherwise; TryClickCard then starts the follow-up selection, so the turn stays open.
            Action onWrongClicked = BNorm ? (Action)(() =>
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, this_.Player.GetActiveHero().HeroCard);
            }) : null;

            AbilityDelegates.TryClickCard(this_, null, onWrongClicked);

            yield break;
        }

        private static IEnumerator Unhallowed_Ground_I(IGameCard this_, IGameCard clicked_card_, Action onFinish)
        {
            GameManagerFunctions.RemoveOptionCards(RWUtils.GManager);
            
            // A fresh list replaces any earlier choice; only options 1 and 2 are recorded, so any
            // other number leaves the list empty.
            this_.TurnExtraParamsList[OptionType.UnhallowedGroundChosenOption] = new List<int>();
            switch (clicked_card_.BattleFormationOptionNumber)
            {
                case 1: this_.TurnExtraParamsList[OptionType.UnhallowedGroundChosenOption].Add(1); break;
                case 2: this_.TurnExtraParamsList[OptionType.UnhallowedGroundChosenOption].Add(2); break;
            }

            // The battlefield-section click routine runs on MB when BNorm is set and through
            // RWUtils.RunSimCoroutine otherwise; this handler returns at once without waiting for
            // it.
            if (BNorm)
                MB.StartCoroutine(
                    AbilityOnClick.Try_ClickAbilityRoutineForBattleFieldSection(this_, null)
                );
            else
                RWUtils.RunSimCoroutine(
                    AbilityOnClick.Try_ClickAbilityRoutineForBattleFieldSection(this_, null)
                );

            yield break;
        }
        #endregion
    }
}
