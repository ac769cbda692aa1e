// Stand-in for the Unity engine: Screen, a fixed 1920x1080 window (the start program or a test may change it
// with SetResolution).
namespace UnityEngine
{
    public static class Screen
    {
        #region Fields
        private static int s_width = 1920;
        private static int s_height = 1080;
        #endregion

        #region Properties
        public static int width
        {
            get { return s_width; }
        }

        public static int height
        {
            get { return s_height; }
        }
        #endregion

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
        }
    }
}
