// Stand-in for the Unity engine: Screen, a 1920x1080 window unless SetResolution changed it; as Unity's desktop
// player, the size set is kept in the player's prefs (its "Screenmanager Resolution" keys) for the next start.
namespace UnityEngine
{
    public static class Screen
    {
        #region Properties
        public static int width
        {
            get { return PlayerPrefs.GetInt("Screenmanager Resolution Width", 1920); }
        }

        public static int height
        {
            get { return PlayerPrefs.GetInt("Screenmanager Resolution Height", 1080); }
        }
        #endregion

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            PlayerPrefs.SetInt("Screenmanager Resolution Width", width);
            PlayerPrefs.SetInt("Screenmanager Resolution Height", height);
        }
    }
}
