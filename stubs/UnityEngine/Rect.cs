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

        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y)
        {
        }

        #region Properties
        public static Rect zero { get { return new Rect(0f, 0f, 0f, 0f); } }

        public float x { get { return _x; } set { _x = value; } }
        public float y { get { return _y; } set { _y = value; } }
        public float width { get { return _width; } set { _width = value; } }
        public float height { get { return _height; } set { _height = value; } }

        public Vector2 position
        {
            get { return new Vector2(_x, _y); }
            set { _x = value.x; _y = value.y; }
        }

        public Vector2 size
        {
            get { return new Vector2(_width, _height); }
            set { _width = value.x; _height = value.y; }
        }

        public Vector2 center
        {
            get { return new Vector2(_x + _width / 2f, _y + _height / 2f); }
            set { _x = value.x - _width / 2f; _y = value.y - _height / 2f; }
        }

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

        #region Methods
        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }

        public bool Contains(Vector3 point)
        {
            return Contains(new Vector2(point.x, point.y));
        }

        public bool Overlaps(Rect other)
        {
            return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;
        }
        #endregion

        public override string ToString()
        {
            return "(x:" + _x.ToString("F2") + ", y:" + _y.ToString("F2") + ", width:" + _width.ToString("F2") + ", height:" + _height.ToString("F2") + ")";
        }
    }
}
