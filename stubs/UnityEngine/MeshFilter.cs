// Stand-in for the Unity engine: MeshFilter, which holds the mesh of an object.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        #region Fields
        private Mesh _sharedMesh;
        #endregion

        public Mesh sharedMesh
        {
            get { return _sharedMesh; }
            set { _sharedMesh = value; }
        }
    }
}
