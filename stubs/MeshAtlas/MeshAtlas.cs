// Replacement for the MeshAtlas asset (global namespace): a component that shows one sprite of an atlas on a
// mesh. Nothing is drawn; it holds the sprite's name, its colour and its scale (the scale is the object's
// local scale).
using UnityEngine;

public class MeshAtlas : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;

    public Vector3 scale
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }
}
