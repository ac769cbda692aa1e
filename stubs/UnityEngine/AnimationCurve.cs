// Stand-in for the Unity engine: AnimationCurve, a curve through keyframes. Evaluate interpolates between the
// two keys around the time with a cubic Hermite spline (the keys' out/in tangents; an infinite tangent holds the
// value, a stepped curve), and before the first or after the last key follows preWrapMode/postWrapMode
// (Clamp/Once/ClampForever hold the end value, Loop repeats, PingPong goes back and forth), as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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
            this.keys = keys;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd)
            {
                return new AnimationCurve(new Keyframe(timeStart, valueStart));
            }
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd)
            {
                return new AnimationCurve(new Keyframe(timeStart, valueStart));
            }
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return Linear(timeStart, value, timeEnd, value);
        }
        #endregion

        #region Properties
        public Keyframe[] keys
        {
            get { return _keys.ToArray(); }
            set
            {
                _keys = new List<Keyframe>(value ?? new Keyframe[0]);
                _keys.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length
        {
            get { return _keys.Count; }
        }

        public Keyframe this[int index]
        {
            get { return _keys[index]; }
        }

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

        #region Keys
        /// <summary>Adds a key with smooth tangents; -1 if a key is already at that time.</summary>
        public int AddKey(float time, float value)
        {
            int index = AddKey(new Keyframe(time, value));
            if (index >= 0)
            {
                SmoothTangents(index, 0f);
            }
            return index;
        }

        public int AddKey(Keyframe key)
        {
            for (int i = 0; i < _keys.Count; i++)
            {
                if (_keys[i].time == key.time)
                {
                    return -1;
                }
            }
            int at = 0;
            while (at < _keys.Count && _keys[at].time < key.time)
            {
                at++;
            }
            _keys.Insert(at, key);
            return at;
        }

        public int MoveKey(int index, Keyframe key)
        {
            _keys.RemoveAt(index);
            int at = AddKey(key);
            return at;
        }

        public void RemoveKey(int index)
        {
            _keys.RemoveAt(index);
        }

        public void SmoothTangents(int index, float weight)
        {
            Keyframe k = _keys[index];
            float tangent = 0f;
            if (index > 0 && index < _keys.Count - 1)
            {
                Keyframe prev = _keys[index - 1];
                Keyframe next = _keys[index + 1];
                tangent = (next.value - prev.value) / (next.time - prev.time);
            }
            else if (index > 0)
            {
                Keyframe prev = _keys[index - 1];
                tangent = (k.value - prev.value) / (k.time - prev.time);
            }
            else if (index < _keys.Count - 1)
            {
                Keyframe next = _keys[index + 1];
                tangent = (next.value - k.value) / (next.time - k.time);
            }
            k.inTangent = tangent;
            k.outTangent = tangent;
            _keys[index] = k;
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
