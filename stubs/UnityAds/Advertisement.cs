// Stand-in for Unity Ads: Advertisement. No ad service runs here: no placement is ever
// ready, and Show shows nothing and answers Failed through resultCallback at once.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return false;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(ShowResult.Failed);
            }
        }
    }
}
