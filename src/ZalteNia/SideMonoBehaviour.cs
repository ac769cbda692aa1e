/*
 * Keeps one registered component per side, mine or opponent, for each derived type T, so callers
 * can fetch the component for a player owner. Awake registers under the serialized side and
 * replaces any earlier one.
 */
using System.Collections.Generic;

namespace ZalteNia
{
    public abstract class SideMonoBehaviour<T> : UnityEngine.MonoBehaviour where T : SideMonoBehaviour<T>
    {
        public enum Side
        {
            Mine,
            Opponent,
        }

        [UnityEngine.SerializeField] protected Side _side;
        /// <summary>
        /// Static in a generic class, so each closed type T has its own dictionary.
        /// </summary>
        private static Dictionary<Side, T> _dictionary = new Dictionary<Side, T>();

        protected virtual void Awake()
        {
            _dictionary[_side] = this as T;
        }

        private void OnDestroy()
        {
            T current;
            // The reference check stops an older, destroyed component from removing a newer
            // registration for the same side.
            if (_dictionary.TryGetValue(_side, out current) && ReferenceEquals(current, this))
                _dictionary.Remove(_side);
        }

        public static T Get(UserObject.Owner player_)
        {
            var side = GetSideByOwner(player_);
            return RWUtils.Get(_dictionary, side, "1");
        }

        protected bool IsMine { get { return OwnerTools.IsMe(GetOwner()); } }
        protected UserObject.Owner GetOwner()
        {
            return _side == Side.Mine ? RWUtils.Me : RWUtils.Opponent;
        }

        protected static Side GetSideByOwner(UserObject.Owner player_)
        {
            return player_ == RWUtils.Me ? Side.Mine : Side.Opponent;
        }
    }
}
