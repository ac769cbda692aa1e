// Stand-in for the Unity engine: UnityWebRequest. No network is used: SendWebRequest answers at once through
// WebTransport (the in-process Handler hook, a file of this machine, an http server of this machine, else the
// error "offline"). Handler (not a Unity API) is set by the in-process game-server stand-in to answer the
// game's HTTP calls: it gets the URL and the posted text (null for GET) and returns the body, or null to let
// the request go on as above.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3,
            DataProcessingError = 4
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        #region Fields
        private static Func<string, string, string> s_handler;
        private string _url;
        private string _method;
        private string _postData;
        private DownloadHandler _downloadHandler;
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        private Result _result = Result.InProgress;
        private string _error;
        private long _responseCode;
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
        public UnityWebRequest(string url, string method)
        {
            _url = url;
            _method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, object uploadHandler)
        {
            _url = url;
            _method = method;
            _downloadHandler = downloadHandler;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandler(), null);
        }

        public static UnityWebRequest Post(string uri, string postData)
        {
            UnityWebRequest request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandler(), null);
            request._postData = postData ?? string.Empty;
            return request;
        }

        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return GetAssetBundle(uri, 0u);
        }

        public static UnityWebRequest GetAssetBundle(string uri, uint crc)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null);
        }

        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, hash, crc), null);
        }
        #endregion

        #region Properties
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string method
        {
            get { return _method; }
            set { _method = value; }
        }

        public DownloadHandler downloadHandler
        {
            get { return _downloadHandler; }
            set { _downloadHandler = value; }
        }

        public bool isDone
        {
            get { return _bDone; }
        }

        public Result result
        {
            get { return _result; }
        }

        public bool isNetworkError
        {
            get { return _result == Result.ConnectionError; }
        }

        public bool isHttpError
        {
            get { return _result == Result.ProtocolError; }
        }

        public string error
        {
            get { return _error; }
        }

        public long responseCode
        {
            get { return _responseCode; }
        }

        public float downloadProgress
        {
            get { return _bDone ? 1f : (_operation == null ? -1f : 0f); }
        }

        public ulong downloadedBytes
        {
            get { return _downloadHandler == null ? 0ul : (ulong)_downloadHandler.data.Length; }
        }

        public float uploadProgress
        {
            get { return _bDone ? 1f : 0f; }
        }
        #endregion

        #region Sending
        public void SetRequestHeader(string name, string value)
        {
            _headers[name] = value;
        }

        public string GetResponseHeader(string name)
        {
            return null;
        }

        /// <summary>Sends the request; it is answered before this returns, so the operation is already done.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_operation != null)
            {
                return _operation;
            }
            _operation = new UnityWebRequestAsyncOperation(this);
            DownloadHandlerAssetBundle bundleHandler = _downloadHandler as DownloadHandlerAssetBundle;
            byte[] cached = bundleHandler != null && bundleHandler.Hash.isValid ? Caching.Read(_url, bundleHandler.Hash) : null;
            if (cached != null)
            {
                _result = Result.Success;
                _responseCode = 200;
                bundleHandler.Receive(_url, cached);
            }
            else
            {
                WebTransport.Response response = WebTransport.Fetch(_url, _method == kHttpVerbPOST ? _postData ?? string.Empty : null);
                _responseCode = response.ResponseCode;
                if (response.BOk)
                {
                    _result = Result.Success;
                    if (_downloadHandler != null)
                    {
                        _downloadHandler.Receive(_url, response.Data);
                    }
                }
                else
                {
                    _result = response.ResponseCode >= 400 ? Result.ProtocolError : Result.ConnectionError;
                    _error = response.Error;
                }
            }
            _bDone = true;
            _operation.Complete();
            return _operation;
        }

        public void Abort()
        {
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
