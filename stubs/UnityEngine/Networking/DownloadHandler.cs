// Stand-in for the Unity engine: DownloadHandler, the body a UnityWebRequest received.
namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        #region Fields
        private byte[] _data = new byte[0];
        #endregion

        public byte[] data
        {
            get { return _data; }
        }

        /// <summary>Called when the body has arrived.</summary>
        internal virtual void Receive(string url, byte[] body)
        {
            _data = body ?? new byte[0];
        }
    }
}
