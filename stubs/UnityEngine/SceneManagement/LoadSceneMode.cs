// Stand-in for the Unity engine: LoadSceneMode, whether a scene load replaces the loaded scenes or adds to them.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
