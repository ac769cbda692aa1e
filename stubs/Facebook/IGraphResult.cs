// Stand-in for the Facebook SDK for Unity: IGraphResult, the outcome of a Graph API call.
namespace Facebook.Unity
{
    public interface IGraphResult : IResult
    {
    }
}
