// Replacement for TextMesh Pro (namespace TMPro): TextMeshPro, the text component the game's objects carry
// (see TMP_Text).
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
