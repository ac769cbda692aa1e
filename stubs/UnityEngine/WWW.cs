// Stand-in for the Unity engine: WWW, the old way to fetch a URL. No network is used: the request is answered
// when made, through the same road as UnityWebRequest (its Handler hook, a file of this machine, an http server
// of this machine, else the error "offline"). On failure error holds the reason and text is empty. Handler is
// the same hook as UnityWebRequest.Handler.
using System;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        #region Fields
        private readonly string _url;
        private readonly byte[] _bytes;
        private readonly string _error;
        private AssetBundle _assetBundle;
        #endregion

        #region Hook
        /// <summary>The in-process answerer of requests (the same one as UnityWebRequest.Handler).</summary>
        public static Func<string, string, string> Handler
        {
            get { return UnityWebRequest.Handler; }
            set { UnityWebRequest.Handler = value; }
        }
        #endregion

        public WWW(string url)
        {
            _url = url;
            WebTransport.Response response = WebTransport.Fetch(url);
            _bytes = response.BOk ? response.Data : new byte[0];
            _error = response.BOk ? null : response.Error;
        }

        #region Properties
        public override bool keepWaiting
        {
            get { return false; }
        }

        /// <summary>The reason the request failed; null when it succeeded.</summary>
        public string error
        {
            get { return _error; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes); }
        }

        /// <summary>The body as an AssetBundle; null when the request failed.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (_assetBundle == null && _error == null)
                {
                    _assetBundle = AssetBundle.FromData(Caching.BundleName(_url), _bytes);
                }
                return _assetBundle;
            }
        }
        #endregion

        /// <summary>Gives tex the size of the downloaded PNG or JPEG; a body that is neither leaves it as it was.</summary>
        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex != null && _error == null)
            {
                tex.LoadImage(_bytes);
            }
        }
    }
}
