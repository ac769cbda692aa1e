// Stand-in for the Unity engine: DownloadHandler, the body a UnityWebRequest received.
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        #region Fields
        internal byte[] _data = new byte[0];
        internal bool _bDone;
        #endregion

        #region Properties
        public byte[] data
        {
            get { return _data; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_data); }
        }

        public bool isDone
        {
            get { return _bDone; }
        }
        #endregion

        /// <summary>Called when the body has arrived.</summary>
        internal virtual void Receive(string url, byte[] body)
        {
            _data = body ?? new byte[0];
            _bDone = true;
        }
    }
}
