// Replacement for TextMesh Pro (namespace TMPro): TMP_FontAsset, a font; a placeholder asset (loaded through
// Resources and set on texts), with no glyphs.
namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object
    {
    }
}
