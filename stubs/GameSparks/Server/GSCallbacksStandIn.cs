// Stand-in for the game server's HTTP callbacks (the "/callback/<key>/<NAME>/<code>" addresses that
// ZalteNiaSparksCallbacksManager builds) and for its bundle downloads (the addresses of the server's asset bundle
// lists): the engine stand-in's WWW hands such a request here instead of
// the network, and the body answered is computed by the in-process server stand-in. No address is ever
// contacted.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;

namespace GameSparks.Core.ServiceCalls
{
    public static class GSCallbacksStandIn
    {
        static Func<string, string, string> _installedHandler;

        /// <summary>
        /// Hooks Answer into the engine stand-in's web requests (UnityWebRequest.Handler, which WWW shares),
        /// in front of any hook already there; requests that are not callbacks go on to that hook. Called
        /// by GS and GameSparksSettings on first use; calling it again changes nothing while the hook is
        /// still in place.
        /// </summary>
        public static void Install()
        {
            Func<string, string, string> current_ = UnityEngine.Networking.UnityWebRequest.Handler;
            if (current_ != null && current_ == _installedHandler) return;
            Func<string, string, string> previous_ = current_;
            _installedHandler = (url_, postData_) => Answer(url_, postData_) ?? (previous_ == null ? null : previous_(url_, postData_));
            UnityEngine.Networking.UnityWebRequest.Handler = _installedHandler;
        }

        /// <summary>
        /// The body that the server answers to a callback URL or to an address of its bundle lists (postData_ is
        /// ignored: every callback the game calls is a GET), or null when url_ is neither.
        /// </summary>
        public static string Answer(string url_, string postData_)
        {
            if (string.IsNullOrEmpty(url_)) return null;
            string bundle_ = GSServerStandIn.Instance.AnswerAssetBundle(url_);
            if (bundle_ != null) return bundle_;
            int at_ = url_.IndexOf("/callback/", StringComparison.Ordinal);
            if (at_ < 0) return null;

            string path_ = url_.Substring(at_ + "/callback/".Length);
            string query_ = string.Empty;
            int q_ = path_.IndexOf('?');
            if (q_ >= 0)
            {
                query_ = path_.Substring(q_ + 1);
                path_ = path_.Substring(0, q_);
            }
            // <api key>/<callback name>/<callback code>
            string[] parts_ = path_.Split('/');
            if (parts_.Length < 2) return null;
            NameValueCollection args_ = HttpUtility.ParseQueryString(query_);
            return GSServerStandIn.Instance.Shared(() => GSServerStandIn.Instance.AnswerCallback(parts_[1], args_));
        }
    }
}
