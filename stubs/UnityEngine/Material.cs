// Stand-in for the Unity engine: Material, a placeholder that keeps its shader and the values set on it
// (floats, colours, textures, texture offsets and scales, keywords) so that they read back (nothing is drawn).
// color is the "_Color" property and mainTexture "_MainTex", as in Unity.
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
        private int _renderQueue = 2000;
        #endregion

        #region Constructors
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
            _renderQueue = source._renderQueue;
        }
        #endregion

        #region Properties
        public Shader shader
        {
            get { return _shader; }
            set { _shader = value; }
        }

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

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale("_MainTex"); }
            set { SetTextureScale("_MainTex", value); }
        }

        public int renderQueue
        {
            get { return _renderQueue; }
            set { _renderQueue = value; }
        }
        #endregion

        #region Values
        public bool HasProperty(string propertyName)
        {
            return _floats.ContainsKey(propertyName) || _colors.ContainsKey(propertyName) || _textures.ContainsKey(propertyName);
        }

        public void SetFloat(string propertyName, float value)
        {
            _floats[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            float value;
            return _floats.TryGetValue(propertyName, out value) ? value : 0f;
        }

        public void SetInt(string propertyName, int value)
        {
            _floats[propertyName] = value;
        }

        public int GetInt(string propertyName)
        {
            return (int)GetFloat(propertyName);
        }

        public void SetColor(string propertyName, Color value)
        {
            _colors[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            Color value;
            return _colors.TryGetValue(propertyName, out value) ? value : Color.white;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            _textures[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture value;
            return _textures.TryGetValue(propertyName, out value) ? value : null;
        }

        public void SetTextureOffset(string propertyName, Vector2 value)
        {
            _offsets[propertyName] = value;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 value;
            return _offsets.TryGetValue(propertyName, out value) ? value : Vector2.zero;
        }

        public void SetTextureScale(string propertyName, Vector2 value)
        {
            _scales[propertyName] = value;
        }

        public Vector2 GetTextureScale(string propertyName)
        {
            Vector2 value;
            return _scales.TryGetValue(propertyName, out value) ? value : Vector2.one;
        }
        #endregion

        #region Keywords
        public void EnableKeyword(string keyword)
        {
            _keywords.Add(keyword);
        }

        public void DisableKeyword(string keyword)
        {
            _keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return _keywords.Contains(keyword);
        }
        #endregion
    }
}
