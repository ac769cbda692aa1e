// Stand-in for the Unity engine: Collider, the shape that clicks and touches hit (no physics runs here); keeps
// enabled, and bounds is its world box.
namespace UnityEngine
{
    public class Collider : Component
    {
        #region Fields
        private bool _bEnabled = true;
        #endregion

        #region Properties
        public bool enabled
        {
            get { return _bEnabled; }
            set { _bEnabled = value; }
        }

        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds();
                Transform t = transform;
                if (t == null)
                {
                    return local;
                }
                Vector3 extents = local.extents;
                Bounds world = new Bounds(t.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = local.center + new Vector3((i & 1) == 0 ? -extents.x : extents.x, (i & 2) == 0 ? -extents.y : extents.y, (i & 4) == 0 ? -extents.z : extents.z);
                    world.Encapsulate(t.TransformPoint(corner));
                }
                return world;
            }
        }
        #endregion

        /// <summary>The shape's box in its own space.</summary>
        protected virtual Bounds LocalBounds()
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
    }
}
