// Stand-in for the Facebook SDK for Unity: FB, the SDK's entry point. Init finishes at once (IsInitialized true) and calls back; nobody
// signs in: IsLoggedIn stays false, a login answers as cancelled, Graph calls and invites answer with the
// error "not logged in". Every callback runs before the call returns. Nothing reaches Facebook.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        internal const string NotLoggedInError = "not logged in";

        /// <summary>The calls of the mobile SDK.</summary>
        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                if (callback != null)
                {
                    callback(new FailedResult(NotLoggedInError, false));
                }
            }
        }

        #region Fields
        private static bool s_bInitialized;
        #endregion

        #region State
        public static bool IsInitialized
        {
            get { return s_bInitialized; }
        }

        public static bool IsLoggedIn
        {
            get { return false; }
        }
        #endregion

        #region Calls
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            s_bInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (callback != null)
            {
                callback(new FailedResult(null, true));
            }
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            if (callback != null)
            {
                callback(new FailedResult(NotLoggedInError, false));
            }
        }
        #endregion
    }
}
