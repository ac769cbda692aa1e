// Stand-in for the Unity engine: Time, the clock of the frame loop. Engine.Step(dt) advances it: time and
// deltaTime are scaled by timeScale; realtimeSinceStartup and unscaled* advance by the frame's dt, so a test
// can run many seconds of game time quickly on the simulated clock.
namespace UnityEngine
{
    public static class Time
    {
        #region Fields
        private static float s_timeScale = 1f;
        private static float s_fixedDeltaTime = 0.02f;
        #endregion

        #region Properties
        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float realtimeSinceStartup { get; private set; }

        public static int frameCount { get; private set; }

        public static float timeSinceLevelLoad
        {
            get { return time - s_levelLoadTime; }
        }

        public static float timeScale
        {
            get { return s_timeScale; }
            set
            {
                if (value < 0f)
                {
                    Engine.LogError("Time.timeScale is out of range. Needs to be between 0 and 100.");
                    return;
                }
                s_timeScale = value;
            }
        }

        public static float fixedDeltaTime
        {
            get { return s_fixedDeltaTime; }
            set { s_fixedDeltaTime = value; }
        }
        #endregion

        #region Frame loop
        private static float s_levelLoadTime;

        /// <summary>Called by Engine at the start of each frame with the frame's unscaled duration.</summary>
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * s_timeScale;
            time += deltaTime;
        }

        /// <summary>Called by SceneManager when a scene has loaded.</summary>
        internal static void MarkLevelLoad()
        {
            s_levelLoadTime = time;
        }
        #endregion
    }
}
