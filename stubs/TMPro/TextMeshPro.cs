// Replacement for TextMesh Pro (namespace TMPro): TextMeshPro, the text component the game's objects carry
// (see TMP_Text).
namespace TMPro
{
    /// <summary>A text drawn by a mesh: its object has a MeshRenderer (callers reach it through GetComponent).</summary>
    [UnityEngine.RequireComponent(typeof(UnityEngine.MeshRenderer))]
    public class TextMeshPro : TMP_Text
    {
    }
}
