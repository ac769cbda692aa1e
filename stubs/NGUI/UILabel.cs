// Replacement for NGUI (global namespace): UILabel, a widget showing a text; it holds the text.
public class UILabel : UIWidget
{
    public string text = string.Empty;
}
