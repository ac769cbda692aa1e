// Replacement for TextMesh Pro (namespace TMPro): TMP_CharacterInfo, one laid-out character: whether it has a
// quad, where its four vertices start in its mesh, which mesh, and its baseline.
namespace TMPro
{
    public struct TMP_CharacterInfo
    {
        public bool isVisible;
        public int vertexIndex;
        public int materialReferenceIndex;
        public float baseLine;
    }
}
