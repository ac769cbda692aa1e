// Stand-in for the Unity engine: SystemInfo, what the device offers (a plain desktop).
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int maxTextureSize
        {
            get { return 8192; }
        }
    }
}
