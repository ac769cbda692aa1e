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

        #region Methods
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
