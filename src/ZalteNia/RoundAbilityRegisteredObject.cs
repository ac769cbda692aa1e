using System.Collections;
using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// A registration that waits for a round to begin or end (Type.OnRoundBegin or
    /// Type.OnRoundEnd). GameManagerFunctions calls OnRoundBegin and OnRoundEnd.
    /// </summary>
    public class RoundAbilityRegisteredObject : AbilityRegisteredObject
    {
        public RoundAbilityRegisteredObject() { }

        public RoundAbilityRegisteredObject(AbilityRegisteredObject object_) : base(object_) { }

        public RoundAbilityRegisteredObject GetCopy()
        {
            return new RoundAbilityRegisteredObject(this);
        }

        #region Main

        public static void Add(RoundAbilityRegisteredObject delegateObject_)
        {
            List.Add(delegateObject_);
        }

        #endregion

        #region Getters

        public static List<RoundAbilityRegisteredObject> List
        {
            get
            {
                return GameManager.GetInterfaceInstance().RoundRegisteredDelegateObjects;
            }
        }

        /// <summary>
        /// True only when both the delegate name and the card it is on match.
        /// </summary>
        public static bool Contains(IGameCard onCard_, AbilityRegisteredDelegates.DelegateName delegateName_)
        {
            int uniqueID_ = GameCardFunctions.GetUniqueID(onCard_);
            return List.Exists(dObject_ => dObject_.MyDelegateName == delegateName_ && dObject_.RegisteredOnCardUniqueID == uniqueID_);
        }

        #endregion

        #region Remove

        public static void RemoveRegisteredOn(IGameCard card_)
        {
            int uniqueID_ = GameCardFunctions.GetUniqueID(card_);
            List<RoundAbilityRegisteredObject> dObjects_ = List.FindAll(item_ => item_.RegisteredOnCardUniqueID == uniqueID_);
            foreach (RoundAbilityRegisteredObject dObject_ in dObjects_)
            {
                List.Remove(dObject_);
            }
        }

        #endregion

        #region Round Delegates

        public static void OnRoundBegin()
        {
            OnRound(Type.OnRoundBegin);
        }

        public static void OnRoundEnd()
        {
            OnRound(Type.OnRoundEnd);
        }

        private static void OnRound(Type type_)
        {
            if (List.Count == 0)
            {
                return;
            }

            // The loop runs over a snapshot because an activated routine may add to or remove
            // from the shared list. fired_ keeps only the registrations of this round type.
            List<RoundAbilityRegisteredObject> fired_ = new List<RoundAbilityRegisteredObject>();
            List<RoundAbilityRegisteredObject> dObjects_ = new List<RoundAbilityRegisteredObject>(List);
            foreach (RoundAbilityRegisteredObject dObject_ in dObjects_)
            {
                if (dObject_.MyType != type_)
                {
                    continue;
                }

                IEnumerator routine_ = dObject_.Activate();
                if (Ability.BNorm)
                {
                    Ability.MB.StartCoroutine(routine_);
                }
                else
                {
                    RWUtils.RunSimCoroutine(routine_);
                }

                fired_.Add(dObject_);
            }

            // Spent registrations are dropped after all have fired; Contains covers one that a
            // routine already removed. Permanent (999) registrations never reach zero and stay.
            foreach (RoundAbilityRegisteredObject item_ in fired_)
            {
                if (item_.ActivationsCounter == 0 && List.Contains(item_))
                {
                    List.Remove(item_);
                }
            }
        }

        #endregion
    }
}
