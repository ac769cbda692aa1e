// Stand-in for the Unity engine: RectTransform, the Transform of a rectangle (UI and text). Keeps its size;
// nothing is laid out.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        #region Fields
        private Vector2 _sizeDelta = new Vector2(100f, 100f);
        #endregion

        internal RectTransform()
        {
        }

        #region Properties
        public Vector2 sizeDelta
        {
            get { return _sizeDelta; }
            set { _sizeDelta = value; }
        }
        #endregion
    }
}
