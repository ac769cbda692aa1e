/*
 * Declares the delegate signatures and enums nested in the partial Ability class, so AbilityLogic,
 * which derives from Ability, can use them without qualification. Most delegates return
 * IEnumerator and can therefore run as coroutines, while the logic and drag-release delegates
 * return nothing.
 */
using System.Collections;

namespace Game
{
    public partial class Ability
    {
        /// <summary>
        /// delayAbilityBy defaults to 0, so callers that pass no delay get none.
        /// </summary>
        public delegate IEnumerator AbilityDelegate(IGameCard this_, float delayAbilityBy = 0f);

        public delegate void AbilityLogicDelegate(IGameCard this_, bool bFirst_);

        public delegate IEnumerator AbilityPassiveDelegate(IGameCard this_);

        /// <summary>
        /// Receives the card whose affiliation changes, the chosen affiliation and the drop-zone
        /// parameters for that change.
        /// </summary>
        public delegate IEnumerator ExtraActionsForChangeAffiliationDelegate(IGameCard onCard_, Card.Affiliation chosenAffiliation_, GameCard.SetDropZoneParams params_);

        /// <summary>
        /// Takes both the owning card and the clicked card, plus an onFinish callback for the
        /// handler to call.
        /// </summary>
        public delegate IEnumerator OnClickAbilityDelegate(IGameCard this_, IGameCard clicked_card_, System.Action onFinish);

        public delegate void OnDragRelease(IGameCard this_);

        public enum Actions
        {
            AddPowerPointsToPlayer,
            AddPowerPointsToCard,
            SetAbility,
            SetOwner,
            SetDropZone,
            ForceExtraTurns,
            SetNextTurnsAsUnPassable,
            ForcePlaySpellCard,
            SetRarity,
            SetImmuned,
            SetNotAffectedByWeather,
            SetParalyzed,
            Initiate,
            SetAffiliation,
            SetGrantedAbilityPresentorCardForEnlargedCard,
            SetInfluenceMethod,
            MatchHistoryInfluenceCardOnly,
        }

        /// <summary>
        /// None is listed first, so it is the default value of this enum, as it is for
        /// InfluenceMethod.
        /// </summary>
        public enum ActivationMethod
        {
            None,
            Automatically,
            ByChoosing,
        }

        public enum ApplyingOrder
        {
            Normal,
            PostNormal,
            PowerPointsDepended,
        }

        public enum InfluenceMethod
        {
            None,
            Active,
            Passive,
        }
    }
}
