/*
 * Supplies a card delegate whose enumerator yields nothing, plus static accessors forwarding to
 * Ability.
 */
using System.Collections;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        static bool BNorm { get { return Ability.BNorm; } }
        static UnityEngine.MonoBehaviour MB { get { return Ability.MB; } }
        static int NO_ABILITY { get { return -1; } }

        #region No Ability
        public static IEnumerator NoAbilityDelegate(IGameCard this_)
        {
            // The loop never runs, so enumeration ends at once; the unreachable yield only makes
            // this method an iterator.
            while(false)
                yield return NO_ABILITY;
        }
        #endregion
    }
}
