// Replacement for NGUI (global namespace): UISprite, a widget showing one sprite of an atlas; it holds the
// atlas and the sprite's name.
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}
