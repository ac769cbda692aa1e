// Stand-in for the Unity engine: Material, a placeholder that keeps its shader and the values set on it
// (floats, colours, textures, texture offsets and scales, keywords; nothing is drawn). color is the "_Color"
// property and mainTexture "_MainTex", as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        #region Fields
        private Shader _shader;
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> _scales = new Dictionary<string, Vector2>();
        private readonly HashSet<string> _keywords = new HashSet<string>();
        #endregion

        #region Constructors
        /// <summary>
        /// Unity's Material has no parameterless constructor; this one takes whatever Shader.Find
        /// returns for "Standard".
        /// </summary>
        public Material() : this(Shader.Find("Standard"))
        {
        }

        public Material(Shader shader)
        {
            _shader = shader;
            name = string.Empty;
        }

        /// <summary>A copy of source with all its values.</summary>
        public Material(Material source)
        {
            _shader = source._shader;
            name = source.name;
            _floats = new Dictionary<string, float>(source._floats);
            _colors = new Dictionary<string, Color>(source._colors);
            _textures = new Dictionary<string, Texture>(source._textures);
            _offsets = new Dictionary<string, Vector2>(source._offsets);
            _scales = new Dictionary<string, Vector2>(source._scales);
            _keywords = new HashSet<string>(source._keywords);
        }
        #endregion

        #region Properties
        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }
        #endregion

        #region Values
        public void SetFloat(string propertyName, float value)
        {
            _floats[propertyName] = value;
        }

        private void SetColor(string propertyName, Color value)
        {
            _colors[propertyName] = value;
        }

        private Color GetColor(string propertyName)
        {
            Color value;
            return _colors.TryGetValue(propertyName, out value) ? value : Color.white;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            _textures[propertyName] = value;
        }

        private Texture GetTexture(string propertyName)
        {
            Texture value;
            return _textures.TryGetValue(propertyName, out value) ? value : null;
        }

        public void SetTextureOffset(string propertyName, Vector2 value)
        {
            _offsets[propertyName] = value;
        }

        public void SetTextureScale(string propertyName, Vector2 value)
        {
            _scales[propertyName] = value;
        }
        #endregion

        #region Keywords
        public void EnableKeyword(string keyword)
        {
            _keywords.Add(keyword);
        }
        #endregion
    }
}
