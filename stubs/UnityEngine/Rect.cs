// Stand-in for the Unity engine: Rect, a 2D rectangle given by x, y, width and height.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        #region Fields
        private float _x;
        private float _y;
        private float _width;
        private float _height;
        #endregion

        public Rect(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        #region Properties
        public float x { get { return _x; } set { _x = value; } }
        public float y { get { return _y; } set { _y = value; } }
        public float width { get { return _width; } set { _width = value; } }
        public float height { get { return _height; } set { _height = value; } }

        public float xMin
        {
            get { return _x; }
            set { float old = xMax; _x = value; _width = old - _x; }
        }

        public float yMin
        {
            get { return _y; }
            set { float old = yMax; _y = value; _height = old - _y; }
        }

        public float xMax
        {
            get { return _x + _width; }
            set { _width = value - _x; }
        }

        public float yMax
        {
            get { return _y + _height; }
            set { _height = value - _y; }
        }
        #endregion

        public override string ToString()
        {
            // Here the numbers are formatted with the current culture, so under a culture with a
            // decimal comma a width of 1.5 prints as 1,50. Unity formats them with the invariant
            // culture.
            return "(x:" + _x.ToString("F2") + ", y:" + _y.ToString("F2") + ", width:" + _width.ToString("F2") + ", height:" + _height.ToString("F2") + ")";
        }
    }
}
