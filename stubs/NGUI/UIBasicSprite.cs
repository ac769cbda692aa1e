// Replacement for NGUI (global namespace): UIBasicSprite, a widget that shows a picture; it holds how the
// picture is flipped.
public class UIBasicSprite : UIWidget
{
    public enum Flip
    {
        Nothing,
        Horizontally,
        Vertically,
        Both
    }

    public Flip flip = Flip.Nothing;
}
