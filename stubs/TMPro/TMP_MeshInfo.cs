// Replacement for TextMesh Pro (namespace TMPro): TMP_MeshInfo, the vertices of the character quads of one
// material of a text.
namespace TMPro
{
    public struct TMP_MeshInfo
    {
        public UnityEngine.Vector3[] vertices;
    }
}
