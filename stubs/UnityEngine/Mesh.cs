// Stand-in for the Unity engine: Mesh, a placeholder that keeps the vertices, triangles and colours it is given
// and works out its bounds from the vertices (nothing is drawn).
namespace UnityEngine
{
    public class Mesh : Object
    {
        #region Fields
        private Vector3[] _vertices = new Vector3[0];
        private int[] _triangles = new int[0];
        private Vector2[] _uv = new Vector2[0];
        private Color[] _colors = new Color[0];
        private Bounds _bounds;
        #endregion

        #region Properties
        public Vector3[] vertices
        {
            get { return (Vector3[])_vertices.Clone(); }
            set
            {
                _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone();
                RecalculateBounds();
            }
        }

        public int vertexCount
        {
            get { return _vertices.Length; }
        }

        public int[] triangles
        {
            get { return (int[])_triangles.Clone(); }
            set { _triangles = value == null ? new int[0] : (int[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])_uv.Clone(); }
            set { _uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        public Color[] colors
        {
            get { return (Color[])_colors.Clone(); }
            set { _colors = value == null ? new Color[0] : (Color[])value.Clone(); }
        }

        public Bounds bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }
        #endregion

        #region Methods
        public void Clear()
        {
            _vertices = new Vector3[0];
            _triangles = new int[0];
            _uv = new Vector2[0];
            _colors = new Color[0];
            _bounds = new Bounds();
        }

        public void RecalculateBounds()
        {
            if (_vertices.Length == 0)
            {
                _bounds = new Bounds();
                return;
            }
            Bounds b = new Bounds(_vertices[0], Vector3.zero);
            foreach (Vector3 v in _vertices)
            {
                b.Encapsulate(v);
            }
            _bounds = b;
        }

        public void RecalculateNormals()
        {
        }
        #endregion
    }
}
