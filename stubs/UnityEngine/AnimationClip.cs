// Stand-in for the Unity engine: AnimationClip, a placeholder with a length in seconds (0 for a blank clip),
// a frame rate and a wrap mode; it moves nothing.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        #region Fields
        private float _length;
        private float _frameRate = 60f;
        private WrapMode _wrapMode = WrapMode.Default;
        private bool _bLegacy = true;
        #endregion

        #region Properties
        /// <summary>Not in Unity's API as a setter: lets the start program or a test give a clip a duration.</summary>
        public float length
        {
            get { return _length; }
            set { _length = value; }
        }

        public float frameRate
        {
            get { return _frameRate; }
            set { _frameRate = value; }
        }

        public WrapMode wrapMode
        {
            get { return _wrapMode; }
            set { _wrapMode = value; }
        }

        public bool legacy
        {
            get { return _bLegacy; }
            set { _bLegacy = value; }
        }
        #endregion
    }
}
