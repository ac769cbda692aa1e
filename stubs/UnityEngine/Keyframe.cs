// Stand-in for the Unity engine: Keyframe, one point of an AnimationCurve (time, value and the slopes into and
// out of it).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Holds no inWeight, outWeight or weightedMode, which Unity's Keyframe also has; only these
    /// four values are kept.
    /// </summary>
    [Serializable]
    public struct Keyframe
    {
        #region Fields
        private float _time;
        private float _value;
        private float _inTangent;
        private float _outTangent;
        #endregion

        public Keyframe(float time, float value) : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            _time = time;
            _value = value;
            _inTangent = inTangent;
            _outTangent = outTangent;
        }

        #region Properties
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }

        public float value
        {
            get { return _value; }
            set { _value = value; }
        }

        public float inTangent
        {
            get { return _inTangent; }
            set { _inTangent = value; }
        }

        public float outTangent
        {
            get { return _outTangent; }
            set { _outTangent = value; }
        }
        #endregion
    }
}
