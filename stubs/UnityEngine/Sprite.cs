// Stand-in for the Unity engine: Sprite, a blank placeholder for a picture cut from a texture; keeps its
// texture, rect and pivot so that its size in world units (100 pixels a unit) is real for SpriteRenderer.bounds.
namespace UnityEngine
{
    public class Sprite : Object
    {
        #region Fields
        private Texture2D _texture;
        private Rect _rect = new Rect(0f, 0f, 100f, 100f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);
        private const float PixelsPerUnit = 100f;
        #endregion

        #region Properties
        /// <summary>The sprite's box in its own units, around its pivot.</summary>
        internal Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(_rect.width / PixelsPerUnit, _rect.height / PixelsPerUnit, 0f);
                Vector3 center = new Vector3((0.5f - _pivot.x) * size.x, (0.5f - _pivot.y) * size.y, 0f);
                return new Bounds(center, size);
            }
        }
        #endregion

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite._texture = texture;
            sprite._rect = rect;
            sprite._pivot = pivot;
            sprite.name = texture != null ? texture.name : string.Empty;
            return sprite;
        }
    }
}
