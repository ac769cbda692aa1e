// Stand-in for the Unity engine: SpriteRenderer, shows a sprite with a tint and flips (draws nothing, keeps
// the values); its bounds are those of the sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        #region Fields
        private Sprite _sprite;
        private Color _color = Color.white;
        private bool _bFlipX;
        private bool _bFlipY;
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

        public bool flipX
        {
            get { return _bFlipX; }
            set { _bFlipX = value; }
        }

        public bool flipY
        {
            get { return _bFlipY; }
            set { _bFlipY = value; }
        }
        #endregion

        protected override Bounds LocalBounds()
        {
            return _sprite != null ? _sprite.bounds : base.LocalBounds();
        }
    }
}
