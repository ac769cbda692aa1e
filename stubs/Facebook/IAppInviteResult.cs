// Stand-in for the Facebook SDK for Unity: IAppInviteResult, the outcome of an app invite.
namespace Facebook.Unity
{
    public interface IAppInviteResult : IResult
    {
    }
}
