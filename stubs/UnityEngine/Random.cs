// Stand-in for the Unity engine: Random, a seeded xorshift128 generator as Unity's. Range(int, int) excludes
// the upper bound, Range(float, float) and value include it. InitState(seed) makes the sequence repeatable;
// without it the generator is seeded from the clock at start.
using System;

namespace UnityEngine
{
    public static class Random
    {
        /// <summary>The generator's whole state.</summary>
        private struct State
        {
            internal uint s0;
            internal uint s1;
            internal uint s2;
            internal uint s3;
        }

        #region Fields
        private static State s_state = Seeded(Environment.TickCount);
        #endregion

        #region State
        public static void InitState(int seed)
        {
            s_state = Seeded(seed);
        }

        private static State Seeded(int seed)
        {
            State st = new State();
            st.s0 = (uint)seed;
            st.s1 = st.s0 * 1812433253u + 1u;
            st.s2 = st.s1 * 1812433253u + 1u;
            st.s3 = st.s2 * 1812433253u + 1u;
            return st;
        }

        private static uint NextUInt()
        {
            uint t = s_state.s0 ^ (s_state.s0 << 11);
            s_state.s0 = s_state.s1;
            s_state.s1 = s_state.s2;
            s_state.s2 = s_state.s3;
            s_state.s3 = s_state.s3 ^ (s_state.s3 >> 19) ^ t ^ (t >> 8);
            return s_state.s3;
        }
        #endregion

        #region Values
        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value
        {
            get { return (NextUInt() & 0x7FFFFFu) / 8388607f; }
        }

        /// <summary>A float in [minInclusive, maxInclusive].</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        /// <summary>An int in [minInclusive, maxExclusive); minInclusive when the range is empty.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            if (maxExclusive > minInclusive)
            {
                return (int)(minInclusive + NextUInt() % (uint)((long)maxExclusive - minInclusive));
            }
            return (int)(minInclusive - NextUInt() % (uint)((long)minInclusive - maxExclusive));
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 direction = onUnitSphere;
                return direction * MathF.Cbrt(value);
            }
        }

        private static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, 2f * Mathf.PI);
                float r = MathF.Sqrt(1f - z * z);
                return new Vector3(r * MathF.Cos(angle), r * MathF.Sin(angle), z);
            }
        }
        #endregion
    }
}
