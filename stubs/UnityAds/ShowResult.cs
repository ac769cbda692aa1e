// Stand-in for Unity Ads: ShowResult, how the showing of an ad ended.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
