// Replacement for TextMesh Pro (namespace TMPro): TMP_TextInfo, the laid-out characters of a text and the
// vertices of their quads (see TMP_Text.ForceMeshUpdate).
namespace TMPro
{
    public class TMP_TextInfo
    {
        public int characterCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[] { new TMP_MeshInfo { vertices = new UnityEngine.Vector3[0] } };
    }
}
