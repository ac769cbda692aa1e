// Stand-in for the Unity engine: Touch, one finger on the screen (set through Input.SetTouches).
namespace UnityEngine
{
    public struct Touch
    {
        #region Fields
        private Vector2 _position;
        private TouchPhase _phase;
        #endregion

        #region Properties
        public Vector2 position
        {
            get { return _position; }
            set { _position = value; }
        }

        public TouchPhase phase
        {
            get { return _phase; }
            set { _phase = value; }
        }
        #endregion
    }
}
