// Stand-in for the Unity engine: AnimationCurve, a curve through keyframes. Evaluate interpolates between the
// two keys around the time with a cubic Hermite spline (the keys' out/in tangents; an infinite tangent holds the
// value, a stepped curve), and before the first or after the last key follows preWrapMode/postWrapMode
// (Clamp/Once/ClampForever hold the end value, Loop repeats, PingPong goes back and forth), as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keys are copied and sorted by time on construction; Evaluate returns 0 with no keys and the
    /// one key's value with one, maps a time outside the key range back into it (a zero span gives
    /// the first key's time), then finds the first key at or after the time and blends it with the
    /// key before, scaling both tangents by the time gap between the two.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        #region Fields
        private List<Keyframe> _keys = new List<Keyframe>();
        private WrapMode _preWrapMode = WrapMode.ClampForever;
        private WrapMode _postWrapMode = WrapMode.ClampForever;
        #endregion

        #region Constructors
        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            _keys = new List<Keyframe>(keys ?? new Keyframe[0]);
            _keys.Sort((a, b) => a.time.CompareTo(b.time));
        }
        #endregion

        #region Properties
        public WrapMode preWrapMode
        {
            get { return _preWrapMode; }
            set { _preWrapMode = value; }
        }

        public WrapMode postWrapMode
        {
            get { return _postWrapMode; }
            set { _postWrapMode = value; }
        }
        #endregion

        #region Evaluate
        public float Evaluate(float time)
        {
            if (_keys.Count == 0)
            {
                return 0f;
            }
            if (_keys.Count == 1)
            {
                return _keys[0].value;
            }
            float start = _keys[0].time;
            float end = _keys[_keys.Count - 1].time;
            if (time < start)
            {
                time = Wrap(time, start, end, _preWrapMode);
            }
            else if (time > end)
            {
                time = Wrap(time, start, end, _postWrapMode);
            }
            if (time <= start)
            {
                return _keys[0].value;
            }
            if (time >= end)
            {
                return _keys[_keys.Count - 1].value;
            }
            int i = 1;
            while (i < _keys.Count - 1 && _keys[i].time < time)
            {
                i++;
            }
            return Hermite(_keys[i - 1], _keys[i], time);
        }

        private static float Wrap(float time, float start, float end, WrapMode mode)
        {
            float span = end - start;
            if (span <= 0f)
            {
                return start;
            }
            switch (mode)
            {
                case WrapMode.Loop:
                    return start + Mathf.Repeat(time - start, span);
                case WrapMode.PingPong:
                    return start + Mathf.PingPong(time - start, span);
                default:
                    return Mathf.Clamp(time, start, end);
            }
        }

        private static float Hermite(Keyframe k0, Keyframe k1, float time)
        {
            float dt = k1.time - k0.time;
            if (dt <= 0f)
            {
                return k1.value;
            }
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
            {
                return k0.value;
            }
            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            float m0 = k0.outTangent * dt;
            float m1 = k1.inTangent * dt;
            return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * m0 + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * m1;
        }
        #endregion
    }
}
