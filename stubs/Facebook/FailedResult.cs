// Stand-in for the Facebook SDK for Unity: the one kind of result this stand-in gives: a call that did not reach Facebook (not signed in),
// with an error text or a cancel and no answer fields.
using System.Collections.Generic;

namespace Facebook.Unity
{
    internal sealed class FailedResult : ILoginResult, IGraphResult, IAppInviteResult
    {
        private readonly string _error;
        private readonly bool _bCancelled;

        internal FailedResult(string error, bool bCancelled)
        {
            _error = error;
            _bCancelled = bCancelled;
        }

        public string Error
        {
            get { return _error; }
        }

        public bool Cancelled
        {
            get { return _bCancelled; }
        }

        public IDictionary<string, object> ResultDictionary
        {
            get { return null; }
        }

        public string RawResult
        {
            get { return string.Empty; }
        }

        public AccessToken AccessToken
        {
            get { return null; }
        }

        public override string ToString()
        {
            return _bCancelled ? "Facebook: cancelled" : "Facebook: " + _error;
        }
    }
}
