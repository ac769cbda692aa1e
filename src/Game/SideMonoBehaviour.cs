/*
 * Base for components placed on either the local player's side or the opponent's, mapping the
 * serialized _side to an owner value and back through RWUtils.Me and RWUtils.Opponent.
 */
using UnityEngine;

namespace Game
{
    public abstract class SideMonoBehaviour : MonoBehaviour
    {
        public enum Side
        {
            Mine,
            Opponent
        }

        [SerializeField] protected Side _side;

        protected bool IsMine
        {
            get { return GetOwner() == RWUtils.Me; }
        }

        protected UserObject.Owner GetOwner()
        {
            if (_side == Side.Mine)
            {
                return RWUtils.Me;
            }

            return RWUtils.Opponent;
        }

        protected static Side GetSideByOwner(UserObject.Owner player_)
        {
            // Any owner other than RWUtils.Me counts as Opponent.
            return player_ == RWUtils.Me ? Side.Mine : Side.Opponent;
        }
    }
}
