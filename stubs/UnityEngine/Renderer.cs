// Stand-in for the Unity engine: Renderer, the part that would draw an object. It draws nothing and keeps its
// values: enabled, materials (reading material gives this renderer its own copy of the shared one, as in
// Unity), sorting layer and order. bounds is the world box of what it shows (LocalBounds, scaled and moved by
// the transform).
namespace UnityEngine
{
    public class Renderer : Component
    {
        #region Fields
        private bool _bEnabled = true;
        private Material[] _sharedMaterials = new Material[0];
        private bool _bOwnsMaterial;
        private int _sortingOrder;
        private string _sortingLayerName = "Default";
        #endregion

        #region Properties
        public bool enabled
        {
            get { return _bEnabled; }
            set { _bEnabled = value; }
        }

        public Material sharedMaterial
        {
            get { return _sharedMaterials.Length > 0 ? _sharedMaterials[0] : null; }
            set
            {
                SetFirst(value);
                _bOwnsMaterial = false;
            }
        }

        /// <summary>This renderer's own material: the first read copies the shared one.</summary>
        public Material material
        {
            get
            {
                Material shared = sharedMaterial;
                if (!_bOwnsMaterial && shared != null)
                {
                    Material copy = new Material(shared);
                    copy.name = shared.name + " (Instance)";
                    SetFirst(copy);
                    _bOwnsMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                SetFirst(value);
                _bOwnsMaterial = true;
            }
        }

        public int sortingOrder
        {
            get { return _sortingOrder; }
            set { _sortingOrder = value; }
        }

        public string sortingLayerName
        {
            get { return _sortingLayerName; }
            set { _sortingLayerName = value ?? "Default"; }
        }

        /// <summary>The world-space box: LocalBounds scaled, rotated and moved by the transform.</summary>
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

        #region Helpers
        /// <summary>The box of what this renderer shows, in its own space (empty for a bare renderer).</summary>
        protected virtual Bounds LocalBounds()
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }

        private void SetFirst(Material value)
        {
            if (_sharedMaterials.Length == 0)
            {
                _sharedMaterials = new Material[1];
            }
            _sharedMaterials[0] = value;
        }
        #endregion
    }
}
