using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// MonoBehaviour base for everything in a match that belongs to a side: cards, drop zones, hand
    /// grids and the other scene objects. Player is set in the scene (or by the code that creates
    /// the object) and says which side owns it; UserObjectSM is the plain twin used by the AI
    /// simulation.
    /// </summary>
    public class UserObject : MonoBehaviour, IUserObject
    {
        /// <summary>
        /// The two sides of a match. The players are 0 and 1, as the network moves, the match
        /// images and the coin toss send them as numbers ((Owner)Random.Range(0, 2), index 0 is
        /// Player1); None is neither. Me, Enemy and P1 are older names kept as aliases of the scene
        /// sides: the scene's first side (the bottom one before LoadPlayer2Positions turns the
        /// board) is Player1. Enum.GetValues lists the aliases too, so iterate over
        /// RWUtils.GetPlayers() rather than over this enum.
        /// </summary>
        public enum Owner
        {
            Player1 = 0,
            Player2 = 1,
            None = 2,
            Me = Player1,
            Enemy = Player2,
            P1 = Player1
        }

        #region FieldsAndProps
        [SerializeField] private Owner _player = Owner.None;

        public Owner Player
        {
            get { return _player; }
            set { _player = value; }
        }
        #endregion

        #region Methods
        protected virtual void Awake()
        {
        }
        #endregion
    }
}
