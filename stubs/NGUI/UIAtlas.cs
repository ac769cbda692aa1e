// Replacement for NGUI (global namespace): UIAtlas, a texture holding many sprites: the material that draws it
// and the list of its sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    /// <summary>The texture of the sprite material.</summary>
    public Texture texture
    {
        get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; }
    }

    /// <summary>Tells the sprites of this atlas that its texture or sprite list changed. Nothing is drawn
    /// here, so there is nothing to rebuild.</summary>
    public void MarkAsChanged()
    {
    }
}
