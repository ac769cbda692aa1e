// Replacement for TextMesh Pro (namespace TMPro): TMP_Text, the base of the text components. Nothing is drawn;
// it holds the text, colour (alpha is the colour's alpha), font and size limit set on it. ForceMeshUpdate lays
// the text out as one quad per character on a fixed-width grid (one line), so that code which reads or bends
// the character quads (textInfo) has vertices to work on.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        /// <summary>Width and height of one character quad in ForceMeshUpdate's layout.</summary>
        const float CHARACTER_SIZE = 1f;

        #region Values
        public string text = string.Empty;
        public Color color = Color.white;
        public TMP_FontAsset font;
        public float fontSizeMax = 72f;
        /// <summary>Set to make ForceMeshUpdate build the quads again.</summary>
        public bool havePropertiesChanged;

        public float alpha
        {
            get { return color.a; }
            set
            {
                Color color_ = color;
                color_.a = value;
                color = color_;
            }
        }

        /// <summary>The object's RectTransform (it takes the place of the Transform when first asked for).</summary>
        public RectTransform rectTransform
        {
            get
            {
                RectTransform rectTransform_ = transform as RectTransform;
                if (rectTransform_ == null)
                {
                    rectTransform_ = gameObject.AddComponent<RectTransform>();
                }
                return rectTransform_;
            }
        }
        #endregion

        #region Mesh
        TMP_TextInfo _textInfo = new TMP_TextInfo();
        string _laidOutText;

        /// <summary>The characters and their quads from the last ForceMeshUpdate.</summary>
        public TMP_TextInfo textInfo
        {
            get { return _textInfo; }
        }

        /// <summary>Lays the current text out again when it or its properties changed.</summary>
        public void ForceMeshUpdate()
        {
            string text_ = text ?? string.Empty;
            if (!havePropertiesChanged && text_ == _laidOutText)
            {
                return;
            }
            havePropertiesChanged = false;
            _laidOutText = text_;

            TMP_TextInfo info_ = new TMP_TextInfo();
            info_.characterCount = text_.Length;
            info_.characterInfo = new TMP_CharacterInfo[text_.Length];
            int visibleCount_ = 0;
            foreach (char char_ in text_)
            {
                if (!char.IsWhiteSpace(char_))
                {
                    visibleCount_++;
                }
            }
            Vector3[] vertices_ = new Vector3[visibleCount_ * 4];
            int vertexIndex_ = 0;
            float left_ = -text_.Length * CHARACTER_SIZE / 2f;
            for (int iChar_ = 0; iChar_ < text_.Length; iChar_++)
            {
                bool bVisible_ = !char.IsWhiteSpace(text_[iChar_]);
                float x_ = left_ + iChar_ * CHARACTER_SIZE;
                info_.characterInfo[iChar_] = new TMP_CharacterInfo
                {
                    isVisible = bVisible_,
                    vertexIndex = bVisible_ ? vertexIndex_ : 0,
                    materialReferenceIndex = 0,
                    baseLine = 0f
                };
                if (!bVisible_)
                {
                    continue;
                }
                // Bottom-left, top-left, top-right, bottom-right: 0 and 2 are opposite corners.
                vertices_[vertexIndex_ + 0] = new Vector3(x_, 0f, 0f);
                vertices_[vertexIndex_ + 1] = new Vector3(x_, CHARACTER_SIZE, 0f);
                vertices_[vertexIndex_ + 2] = new Vector3(x_ + CHARACTER_SIZE, CHARACTER_SIZE, 0f);
                vertices_[vertexIndex_ + 3] = new Vector3(x_ + CHARACTER_SIZE, 0f, 0f);
                vertexIndex_ += 4;
            }
            info_.meshInfo = new TMP_MeshInfo[] { new TMP_MeshInfo { vertices = vertices_ } };
            _textInfo = info_;
        }

        /// <summary>Uploads the (possibly changed) quads of textInfo; nothing is drawn here.</summary>
        public void UpdateVertexData()
        {
        }
        #endregion
    }
}
