// Stand-in for the Unity engine: Touch, one finger on the screen (set through Input.SetTouches).
namespace UnityEngine
{
    public struct Touch
    {
        #region Fields
        private int _fingerId;
        private Vector2 _position;
        private Vector2 _deltaPosition;
        private TouchPhase _phase;
        private int _tapCount;
        #endregion

        #region Properties
        public int fingerId
        {
            get { return _fingerId; }
            set { _fingerId = value; }
        }

        public Vector2 position
        {
            get { return _position; }
            set { _position = value; }
        }

        public Vector2 deltaPosition
        {
            get { return _deltaPosition; }
            set { _deltaPosition = value; }
        }

        public TouchPhase phase
        {
            get { return _phase; }
            set { _phase = value; }
        }

        public int tapCount
        {
            get { return _tapCount; }
            set { _tapCount = value; }
        }
        #endregion
    }
}
