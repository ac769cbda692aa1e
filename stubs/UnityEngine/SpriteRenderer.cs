// Stand-in for the Unity engine: SpriteRenderer, shows a sprite with a tint (draws nothing, keeps the values);
// its bounds are those of the sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        #region Fields
        private Sprite _sprite;
        private Color _color = Color.white;
        #endregion

        #region Properties
        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }
        #endregion

        protected override Bounds LocalBounds()
        {
            return _sprite != null ? _sprite.bounds : base.LocalBounds();
        }
    }
}
