// Stand-in for the Unity engine: Ray, an origin and a normalised direction.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Ray
    {
        #region Fields
        private Vector3 _origin;
        private Vector3 _direction;
        #endregion

        public Ray(Vector3 origin, Vector3 direction)
        {
            _origin = origin;
            _direction = direction.normalized;
        }

        #region Properties
        public Vector3 origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        public Vector3 direction
        {
            get { return _direction; }
            set { _direction = value.normalized; }
        }
        #endregion

        public Vector3 GetPoint(float distance)
        {
            return _origin + _direction * distance;
        }

        public override string ToString()
        {
            return "Origin: " + _origin + ", Dir: " + _direction;
        }
    }
}
