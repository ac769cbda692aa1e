// Stand-in for the Facebook SDK for Unity: HttpMethod, the verbs of a Graph API call.
namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}
