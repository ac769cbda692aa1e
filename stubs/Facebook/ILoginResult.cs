// Stand-in for the Facebook SDK for Unity: ILoginResult, the outcome of a login with the token it gave.
namespace Facebook.Unity
{
    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }
}
