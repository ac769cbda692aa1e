// Stand-in for the Unity engine: Sprite, a blank placeholder for a picture cut from a texture; keeps its
// texture, rect and pixels-per-unit so that its size in world units (bounds) is real.
namespace UnityEngine
{
    public class Sprite : Object
    {
        #region Fields
        private Texture2D _texture;
        private Rect _rect = new Rect(0f, 0f, 100f, 100f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);
        private float _pixelsPerUnit = 100f;
        #endregion

        #region Properties
        public Texture2D texture
        {
            get { return _texture; }
        }

        public Rect rect
        {
            get { return _rect; }
        }

        public Vector2 pivot
        {
            get { return new Vector2(_pivot.x * _rect.width, _pivot.y * _rect.height); }
        }

        public float pixelsPerUnit
        {
            get { return _pixelsPerUnit; }
        }

        /// <summary>The sprite's box in its own units, around its pivot.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(_rect.width / _pixelsPerUnit, _rect.height / _pixelsPerUnit, 0f);
                Vector3 center = new Vector3((0.5f - _pivot.x) * size.x, (0.5f - _pivot.y) * size.y, 0f);
                return new Bounds(center, size);
            }
        }
        #endregion

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite sprite = new Sprite();
            sprite._texture = texture;
            sprite._rect = rect;
            sprite._pivot = pivot;
            sprite._pixelsPerUnit = pixelsPerUnit;
            sprite.name = texture != null ? texture.name : string.Empty;
            return sprite;
        }
    }
}
