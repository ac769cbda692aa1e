// Stand-in for the Facebook SDK for Unity: HideUnityDelegate, called when a Facebook window would hide or show the game.
namespace Facebook.Unity
{
    public delegate void HideUnityDelegate(bool isUnityShown);
}
