// Replacement for NGUI (global namespace): UISpriteData, one sprite of an atlas: its name and its rectangle in
// the atlas texture, in pixels.
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}
