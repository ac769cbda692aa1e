// Stand-in for the Facebook SDK for Unity: FacebookDelegate, the callback that gets a call's result.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
