// Stand-in for the Unity engine: RectTransform, the Transform of a rectangle (UI and text). Keeps size, anchors
// and pivot; rect is the rectangle around the pivot; nothing is laid out.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        #region Fields
        private Vector2 _sizeDelta = new Vector2(100f, 100f);
        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);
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

        public Vector2 anchorMin
        {
            get { return _anchorMin; }
            set { _anchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return _anchorMax; }
            set { _anchorMax = value; }
        }

        public Vector2 pivot
        {
            get { return _pivot; }
            set { _pivot = value; }
        }

        /// <summary>The position relative to the anchors (with the anchors together, the local position).</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            get { return new Rect(-_pivot.x * _sizeDelta.x, -_pivot.y * _sizeDelta.y, _sizeDelta.x, _sizeDelta.y); }
        }
        #endregion
    }
}
