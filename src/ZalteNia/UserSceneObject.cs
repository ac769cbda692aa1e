using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// A fixed part of the game board that belongs to one side (drop zones, hero socket, power
    /// points display ...). The scene is laid out for the local player being Player1; when the
    /// local player is Player2, GameManager.LoadPlayer2Positions calls LoadPlayer2Position on every
    /// scene object so that each side's objects swap to the other half of the board.
    /// </summary>
    public class UserSceneObject : UserObject
    {
        #region FieldsAndProps
        /// <summary>
        /// The local transform to use when the local player is Player2. Stored in the scene; without it the position is mirrored through the board's centre.
        /// </summary>
        [SerializeField] private bool _bHasPlayer2Position = false;
        [SerializeField] private Vector3 _player2LocalPosition;
        [SerializeField] private Vector3 _player2LocalEulerAngles;

        private bool _bLoadedPlayer2Position = false;
        private Vector3 _player1LocalPosition;
        private Vector3 _player1LocalEulerAngles;
        #endregion

        #region Methods
        protected override void Awake()
        {
            base.Awake();
            _player1LocalPosition = transform.localPosition;
            _player1LocalEulerAngles = transform.localEulerAngles;
        }

        /// <summary>
        /// Moves this object to its place for a match seen by Player2. Calling it again does
        /// nothing, so the board is never turned twice.
        /// </summary>
        public void LoadPlayer2Position()
        {
            if (_bLoadedPlayer2Position)
            {
                return;
            }
            _bLoadedPlayer2Position = true;

            if (_bHasPlayer2Position)
            {
                transform.localPosition = _player2LocalPosition;
                transform.localEulerAngles = _player2LocalEulerAngles;
            }
            else
            {
                // The two halves of the board mirror each other: the other side's place is the
                // same point turned half way round the board's centre.
                transform.localPosition = new Vector3(-_player1LocalPosition.x, -_player1LocalPosition.y, _player1LocalPosition.z);
                transform.localEulerAngles = _player1LocalEulerAngles + new Vector3(0f, 0f, 180f);
            }
        }

        #endregion
    }
}
