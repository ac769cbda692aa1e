using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// A registration that lives in the game manager's global list for the whole match, until its
    /// counter runs out or its cards leave play. GameManagerFunctions.GlobalRegisteredEvent and
    /// GameCardFunctions.ActivateGlobalRegisteredDelegate run the entries of each Type.
    /// </summary>
    public class GlobalAbilityRegisteredObject : AbilityRegisteredObject
    {
        public GlobalAbilityRegisteredObject() { }

        public GlobalAbilityRegisteredObject(AbilityRegisteredObject object_) : base(object_) { }

        public GlobalAbilityRegisteredObject GetCopy()
        {
            return new GlobalAbilityRegisteredObject(this);
        }

        #region Main

        public static void Add(GlobalAbilityRegisteredObject delegateObject_)
        {
            List.Add(delegateObject_);
        }

        #endregion

        #region Getters

        /// <summary>
        /// The list of the current game manager, real game or simulation.
        /// </summary>
        public static List<GlobalAbilityRegisteredObject> List
        {
            get
            {
                return GameManager.GetInterfaceInstance().GlobalRegisteredDelegateObjects;
            }
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes everything this card registered. The matches are gathered first so removal does
        /// not disturb the search.
        /// </summary>
        public static void RemoveRegisteredBy(IGameCard card_)
        {
            int uniqueID_ = GameCardFunctions.GetUniqueID(card_);
            List<GlobalAbilityRegisteredObject> dObjects_ = List.FindAll(item_ => item_.RegisteredByCardUniqueID == uniqueID_);
            foreach (GlobalAbilityRegisteredObject dObject_ in dObjects_)
            {
                List.Remove(dObject_);
            }
        }

        public static void RemoveRegisteredOn(IGameCard card_)
        {
            int uniqueID_ = GameCardFunctions.GetUniqueID(card_);
            List<GlobalAbilityRegisteredObject> dObjects_ = List.FindAll(item_ => item_.RegisteredOnCardUniqueID == uniqueID_);
            foreach (GlobalAbilityRegisteredObject dObject_ in dObjects_)
            {
                List.Remove(dObject_);
            }
        }

        #endregion
    }
}
