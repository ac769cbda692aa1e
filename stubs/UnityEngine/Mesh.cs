// Stand-in for the Unity engine: Mesh, a blank shape placeholder that keeps its bounds (nothing is drawn).
namespace UnityEngine
{
    public class Mesh : Object
    {
        #region Fields
        private Bounds _bounds;
        #endregion

        public Bounds bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }
    }
}
