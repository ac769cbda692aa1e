/*
 * Ownership and concrete-type checks for any IUserObject.
 */
namespace ZalteNia
{
    public static class UserObjectFunctions
    {
        /// <summary>
        /// With no GameManager, every object counts as mine.
        /// </summary>
        public static bool IsMine(this IUserObject this_)
        {
            return GameManager.Me == null || this_.Player == RWNetworkManager.GetMyPlayer();
        }

        /// <summary>
        /// A null object yields false; an object that is not a MonoBehaviour is logged with the
        /// given prefix unless the prefix is empty.
        /// </summary>
        public static bool IsMB(this IUserObject this_, string logIfNotMB_ = "")
        {
            if (RWUtils.IsNull(this_, logIfNotMB_))
            {
                return false;
            }

            bool result = this_ is UnityEngine.MonoBehaviour;

            if ((!result) && (logIfNotMB_ != string.Empty))
            {
                RWDebug.LogError(logIfNotMB_ + " " + this_.GetType() + " not a Monobehavior!");
            }

            return result;
        }
    }
}
