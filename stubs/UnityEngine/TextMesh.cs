// Stand-in for the Unity engine: TextMesh, a 3D text that keeps its text (draws nothing).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        #region Fields
        private string _text = string.Empty;
        #endregion

        #region Properties
        public string text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }
        #endregion
    }
}
