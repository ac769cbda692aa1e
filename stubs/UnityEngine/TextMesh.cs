// Stand-in for the Unity engine: TextMesh, a 3D text that keeps its text and colour (draws nothing).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        #region Fields
        private string _text = string.Empty;
        private Color _color = Color.white;
        private int _fontSize;
        #endregion

        #region Properties
        public string text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        public int fontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        #endregion
    }
}
