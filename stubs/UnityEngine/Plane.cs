// Stand-in for the Unity engine: Plane, a normal and a distance from the origin, with Raycast.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Plane
    {
        #region Fields
        private Vector3 _normal;
        private float _distance;
        #endregion

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            _normal = inNormal.normalized;
            _distance = -Vector3.Dot(_normal, inPoint);
        }

        public Plane(Vector3 inNormal, float d)
        {
            _normal = inNormal.normalized;
            _distance = d;
        }

        #region Properties
        public Vector3 normal
        {
            get { return _normal; }
            set { _normal = value; }
        }

        public float distance
        {
            get { return _distance; }
            set { _distance = value; }
        }
        #endregion

        #region Methods
        public float GetDistanceToPoint(Vector3 point)
        {
            return Vector3.Dot(_normal, point) + _distance;
        }

        public bool GetSide(Vector3 point)
        {
            return GetDistanceToPoint(point) > 0f;
        }

        /// <summary>Distance along the ray to the plane; false (and 0) when the ray is parallel, negative
        /// distance and false when the plane is behind the ray.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, _normal);
            float ndot = -Vector3.Dot(ray.origin, _normal) - _distance;
            if (Mathf.Approximately(vdot, 0f))
            {
                enter = 0f;
                return false;
            }
            enter = ndot / vdot;
            return enter > 0f;
        }
        #endregion
    }
}
