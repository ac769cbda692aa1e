// Stand-in for the Unity engine: Camera. Renders nothing, but keeps its settings and does Unity's projection
// maths between world, screen (pixels of the whole Screen) and viewport (0..1) for a perspective camera (field
// of view) or an orthographic one (half-height orthographicSize), from its transform. main is the first active,
// enabled camera tagged "MainCamera".
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        #region Fields
        private float _depth;
        private float _fieldOfView = 60f;
        private bool _bOrthographic;
        private float _orthographicSize = 5f;
        private float _nearClipPlane = 0.3f;
        private float _farClipPlane = 1000f;
        private float _aspect = -1f;
        #endregion

        #region Cameras
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera camera = (Camera)o;
                    if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
        #endregion

        #region Settings
        public float depth
        {
            get { return _depth; }
            set { _depth = value; }
        }

        public float fieldOfView
        {
            get { return _fieldOfView; }
            set { _fieldOfView = value; }
        }

        public bool orthographic
        {
            get { return _bOrthographic; }
            set { _bOrthographic = value; }
        }

        public float orthographicSize
        {
            get { return _orthographicSize; }
            set { _orthographicSize = value; }
        }

        public float nearClipPlane
        {
            get { return _nearClipPlane; }
            set { _nearClipPlane = value; }
        }

        public float farClipPlane
        {
            get { return _farClipPlane; }
            set { _farClipPlane = value; }
        }

        /// <summary>Width over height: the screen's unless set.</summary>
        public float aspect
        {
            get { return _aspect > 0f ? _aspect : (float)pixelWidth / pixelHeight; }
            set { _aspect = value; }
        }

        /// <summary>
        /// Always the whole Screen here, and private. Unity's public pixelWidth and pixelHeight
        /// follow the camera's own viewport rect, so aspect and every screen conversion below
        /// ignore that rect in this stub.
        /// </summary>
        private int pixelWidth
        {
            get { return Screen.width; }
        }

        private int pixelHeight
        {
            get { return Screen.height; }
        }
        #endregion

        #region Projection
        /// <summary>Half the view's height at distance 1 (perspective) or in world units (orthographic).</summary>
        private float HalfHeight()
        {
            return _bOrthographic ? _orthographicSize : Mathf.Tan(_fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// <summary>
        /// Private in this stub, as are ViewportToWorldPoint, ViewportPointToRay and
        /// ViewportToScreenPoint. Unity makes all four public, so here other code reaches them only
        /// through the screen-space methods.
        /// </summary>
        private Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight();
            float halfWidth = halfHeight * aspect;
            float x;
            float y;
            if (_bOrthographic)
            {
                x = p.x / halfWidth;
                y = p.y / halfHeight;
            }
            else
            {
                float z = p.z == 0f ? 0.000001f : p.z;
                x = p.x / (z * halfWidth);
                y = p.y / (z * halfHeight);
            }
            return new Vector3((x + 1f) * 0.5f, (y + 1f) * 0.5f, p.z);
        }

        /// <summary>The world point at viewport (x, y) and z world units in front of the camera.</summary>
        private Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float x = position.x * 2f - 1f;
            float y = position.y * 2f - 1f;
            float halfHeight = HalfHeight();
            float halfWidth = halfHeight * aspect;
            Vector3 local = _bOrthographic
                ? new Vector3(x * halfWidth, y * halfHeight, position.z)
                : new Vector3(x * halfWidth * position.z, y * halfHeight * position.z, position.z);
            return transform.position + transform.rotation * local;
        }

        private Ray ViewportPointToRay(Vector3 position)
        {
            float x = position.x * 2f - 1f;
            float y = position.y * 2f - 1f;
            float halfHeight = HalfHeight();
            float halfWidth = halfHeight * aspect;
            Quaternion rotation = transform.rotation;
            if (_bOrthographic)
            {
                Vector3 origin = transform.position + rotation * new Vector3(x * halfWidth, y * halfHeight, _nearClipPlane);
                return new Ray(origin, rotation * Vector3.forward);
            }
            Vector3 direction = rotation * new Vector3(x * halfWidth, y * halfHeight, 1f);
            return new Ray(transform.position + direction * _nearClipPlane, direction);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }

        private Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
        #endregion
    }
}
