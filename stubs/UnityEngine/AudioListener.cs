// Stand-in for the Unity engine: AudioListener, the ears of the scene; hears nothing, keeps the master volume
// and pause flag.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        #region Fields
        private static float s_volume = 1f;
        private static bool s_bPause;
        #endregion

        public static float volume
        {
            get { return s_volume; }
            set { s_volume = Mathf.Clamp01(value); }
        }

        public static bool pause
        {
            get { return s_bPause; }
            set { s_bPause = value; }
        }
    }
}
