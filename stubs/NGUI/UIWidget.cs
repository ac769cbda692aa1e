// Replacement for NGUI (global namespace): UIWidget, the base of NGUI's drawn elements. Nothing is drawn here;
// it holds the values the scripts set and read: colour, alpha, depth, size and pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public int width = 100;
    public int height = 100;

    /// <summary>The alpha of color.</summary>
    public float alpha
    {
        get { return color.a; }
        set
        {
            Color color_ = color;
            color_.a = value;
            color = color_;
        }
    }
}
