// Stand-in for Unity Ads: ShowOptions, what to call when an ad has been shown.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
