// Stand-in for the Unity engine: UnityWebRequest, here the download of an asset bundle. No network is used:
// SendWebRequest answers at once through WebTransport (the in-process Handler hook, a file of this machine, an
// http server of this machine, else the error "offline"). Handler (not a Unity API) is set by the in-process
// game-server stand-in to answer the game's HTTP calls: it gets the URL and the posted text (null for GET) and
// returns the body, or null to let the request go on as above.
using System;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        #region Fields
        private static Func<string, string, string> s_handler;
        private readonly string _url;
        private readonly DownloadHandler _downloadHandler;
        private string _error;
        private bool _bNetworkError;
        private bool _bDone;
        private UnityWebRequestAsyncOperation _operation;
        #endregion

        #region Hook
        /// <summary>Answers requests in-process: (url, posted text or null) gives the body, or null when it does not answer.</summary>
        public static Func<string, string, string> Handler
        {
            get { return s_handler; }
            set { s_handler = value; }
        }
        #endregion

        #region Construction
        private UnityWebRequest(string url, DownloadHandler downloadHandler)
        {
            _url = url;
            _downloadHandler = downloadHandler;
        }

        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return new UnityWebRequest(uri, new DownloadHandlerAssetBundle(new Hash128()));
        }

        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
        {
            return new UnityWebRequest(uri, new DownloadHandlerAssetBundle(hash));
        }
        #endregion

        #region Properties
        public DownloadHandler downloadHandler
        {
            get { return _downloadHandler; }
        }

        public bool isNetworkError
        {
            get { return _bNetworkError; }
        }

        public string error
        {
            get { return _error; }
        }

        public float downloadProgress
        {
            get { return _bDone ? 1f : (_operation == null ? -1f : 0f); }
        }

        public ulong downloadedBytes
        {
            get { return _downloadHandler == null ? 0ul : (ulong)_downloadHandler.data.Length; }
        }
        #endregion

        #region Sending
        /// <summary>Sends the request; it is answered before this returns, so the operation is already done. A
        /// bundle version already in Caching's folder is taken from there.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_operation != null)
            {
                return _operation;
            }
            _operation = new UnityWebRequestAsyncOperation();
            DownloadHandlerAssetBundle bundleHandler = _downloadHandler as DownloadHandlerAssetBundle;
            byte[] cached = bundleHandler != null && bundleHandler.Hash.isValid ? Caching.Read(_url, bundleHandler.Hash) : null;
            if (cached != null)
            {
                bundleHandler.Receive(_url, cached);
            }
            else
            {
                WebTransport.Response response = WebTransport.Fetch(_url);
                if (response.BOk)
                {
                    _downloadHandler.Receive(_url, response.Data);
                }
                else
                {
                    _bNetworkError = true;
                    _error = response.Error;
                }
            }
            _bDone = true;
            _operation.Complete();
            return _operation;
        }
        #endregion
    }
}
