// Stand-in for the Unity engine: AnimationClip, a placeholder with a length in seconds (0 for a blank clip); it
// moves nothing.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        #region Fields
        private float _length;
        #endregion

        #region Properties
        /// <summary>Not in Unity's API as a setter: lets the start program or a test give a clip a duration.</summary>
        public float length
        {
            get { return _length; }
            set { _length = value; }
        }
        #endregion
    }
}
