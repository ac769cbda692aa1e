using System.Collections;
using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// An ability effect registered by one card on another, run later when the game event of its
    /// Type happens. Cards are kept by unique ID and the routine by its DelegateName, so the object
    /// can be copied and written to JSON (RWJsonUtil) and still resolve to the same effect.
    /// </summary>
    public class AbilityRegisteredObject
    {
        /// <summary>
        /// ActivationsCounter value of a registration that never runs out.
        /// </summary>
        public const int AS_LONG_AS_ABILITY_IS_WORKING = 999;

        /// <summary>
        /// The game events a registration can wait for. The numbers are written to JSON, so a
        /// value must not change.
        /// </summary>
        public enum Type
        {
            OnPreAbilityActivation_OnDragCardRelease = 0,
            OnDrawingCardFromDeck = 1,
            OnPostTurnEnd = 2,
            OnRoundBegin = 3,
            OnRoundEnd = 4,
            OnPostAbilityActivation = 5,
            OnPreTurnEnd = 6,
            OnPreAbilityActivation_OnPlacedOnBattlefield = 7,
            OnActivePowerPointsAdded = 8,
            OnProcessEnemySoulsBeforePowerPointsEvaluation = 9,
        }

        #region Fields

        public int RegisteredByCardUniqueID, RegisteredOnCardUniqueID;
        public Type MyType;
        public List<int> ExtraParams = new List<int>();
        public AbilityRegisteredDelegates.DelegateName MyDelegateName;
        public int ActivationsCounter;

        #endregion

        #region Constructors

        public AbilityRegisteredObject() { }

        /// <summary>
        /// Copies the fields; ExtraParams is copied into a new list, so the copy can change its
        /// params without touching the source.
        /// </summary>
        public AbilityRegisteredObject(AbilityRegisteredObject object_)
        {
            if (object_ == null)
            {
                return;
            }

            RegisteredByCardUniqueID = object_.RegisteredByCardUniqueID;
            RegisteredOnCardUniqueID = object_.RegisteredOnCardUniqueID;
            MyType = object_.MyType;
            ExtraParams = object_.ExtraParams == null ? new List<int>() : new List<int>(object_.ExtraParams);
            MyDelegateName = object_.MyDelegateName;
            ActivationsCounter = object_.ActivationsCounter;
        }

        #endregion

        #region Main

        public void Initiate(IGameCard registeredBy_, IGameCard onCard_, AbilityRegisteredDelegates.DelegateName delegateName_, Type type_, int activationTimes_)
        {
            RegisteredByCardUniqueID = GameCardFunctions.GetUniqueID(registeredBy_);
            RegisteredOnCardUniqueID = GameCardFunctions.GetUniqueID(onCard_);
            MyDelegateName = delegateName_;
            MyType = type_;
            // The counter that Activate decrements; AS_LONG_AS_ABILITY_IS_WORKING never runs out.
            ActivationsCounter = activationTimes_;
        }

        #endregion

        #region Getters

        public IGameCard RegisteredByCard { get { return GameCard.GetByUniqueID(RegisteredByCardUniqueID); } }
        public IGameCard RegisteredOnCard { get { return GameCard.GetByUniqueID(RegisteredOnCardUniqueID); } }

        #endregion

        #region Activate

        public IEnumerator Activate()
        {
            return Activate(RegisteredOnCard, ExtraParams.ToArray());
        }

        /// <summary>
        /// Runs the registered routine for this_, the card the event happened to. A spent
        /// registration (counter at zero or below) does nothing; the caller removes spent ones.
        /// </summary>
        public IEnumerator Activate(IGameCard this_, params int[] params_)
        {
            if (ActivationsCounter <= 0)
            {
                yield break;
            }

            if (ActivationsCounter != AS_LONG_AS_ABILITY_IS_WORKING)
            {
                ActivationsCounter--;
            }

            AbilityRegisteredDelegates.RegisteredDelegate delegate_ = AbilityRegisteredDelegates.GetByName(MyDelegateName);
            if (delegate_ == null)
            {
                yield break;
            }

            // A registration written by a JSON load has no params of the event; its own ExtraParams
            // stand in then.
            if (params_ == null || params_.Length == 0)
            {
                params_ = ExtraParams.ToArray();
            }

            yield return delegate_(RegisteredByCard, RegisteredOnCard, this_, params_);
        }

        #endregion
    }
}
