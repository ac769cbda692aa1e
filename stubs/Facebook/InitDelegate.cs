// Stand-in for the Facebook SDK for Unity: InitDelegate, called when FB.Init has finished.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
}
