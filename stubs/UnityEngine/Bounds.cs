// Stand-in for the Unity engine: Bounds, an axis-aligned box given by centre and size (extents = size / 2).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds
    {
        #region Fields
        private Vector3 _center;
        private Vector3 _extents;
        #endregion

        public Bounds(Vector3 center, Vector3 size)
        {
            _center = center;
            _extents = size * 0.5f;
        }

        #region Properties
        public Vector3 center
        {
            get { return _center; }
            set { _center = value; }
        }

        public Vector3 size
        {
            get { return _extents * 2f; }
            set { _extents = value * 0.5f; }
        }

        public Vector3 extents
        {
            get { return _extents; }
            set { _extents = value; }
        }

        public Vector3 min
        {
            get { return _center - _extents; }
            set { SetMinMax(value, max); }
        }

        public Vector3 max
        {
            get { return _center + _extents; }
            set { SetMinMax(min, value); }
        }
        #endregion

        #region Methods
        public void SetMinMax(Vector3 min, Vector3 max)
        {
            _extents = (max - min) * 0.5f;
            _center = min + _extents;
        }

        public void Encapsulate(Vector3 point)
        {
            SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
        }

        public void Encapsulate(Bounds bounds)
        {
            Encapsulate(bounds.min);
            Encapsulate(bounds.max);
        }
        #endregion

        public override string ToString()
        {
            return "Center: " + _center + ", Extents: " + _extents;
        }
    }
}
