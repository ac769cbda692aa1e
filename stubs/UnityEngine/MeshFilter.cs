// Stand-in for the Unity engine: MeshFilter, which holds the mesh of an object. Reading mesh gives this filter
// its own copy of the shared mesh, as in Unity.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        #region Fields
        private Mesh _sharedMesh;
        private bool _bOwnsMesh;
        #endregion

        #region Properties
        public Mesh sharedMesh
        {
            get { return _sharedMesh; }
            set
            {
                _sharedMesh = value;
                _bOwnsMesh = false;
            }
        }

        public Mesh mesh
        {
            get
            {
                if (!_bOwnsMesh && _sharedMesh != null)
                {
                    Mesh copy = new Mesh();
                    copy.name = _sharedMesh.name + " Instance";
                    copy.vertices = _sharedMesh.vertices;
                    copy.triangles = _sharedMesh.triangles;
                    copy.uv = _sharedMesh.uv;
                    copy.colors = _sharedMesh.colors;
                    copy.bounds = _sharedMesh.bounds;
                    _sharedMesh = copy;
                    _bOwnsMesh = true;
                }
                return _sharedMesh;
            }
            set
            {
                _sharedMesh = value;
                _bOwnsMesh = true;
            }
        }
        #endregion
    }
}
