/*
 * Fills this object's SpriteRenderer at Awake with a sprite found by name in the asset bundle of
 * the chosen type, unless RWDebug.IsDebug is set, in which case the sprite assigned in the scene
 * is kept. The editor method does the reverse, recording the assigned sprite's name into
 * _spriteName and clearing the reference so the sprite must come from the bundle.
 */
using System;
using UnityEngine;

public class AssetBundleTextureLoader : MonoBehaviour
{
    [SerializeField]
    private RWAssetBundle.Type _type;
    [SerializeField]
    private string _spriteName;

    private SpriteRenderer _sprite;

    private void Awake()
    {
        _sprite = GetComponent<SpriteRenderer>();

        if (!RWDebug.IsDebug)
        {
            LoadSpriteFromAssetBundle();
        }

    }


    private void LoadSpriteFromAssetBundle()
    {
        AssetBundle assetBundle = RWAssetBundlesManager.GetAssetBundle(_type);

        if (RWUtils.IsNull(assetBundle, "1"))
        {
            return;
        }

        Sprite sprite = RWUtils.RWLoadAsset<Sprite>(assetBundle, _spriteName);

        if (RWUtils.IsNull(sprite, "2"))
        {
            return;
        }

        _sprite.sprite = sprite;
    }


    public void Editor_DisconnectSpriteConnectionAndSaveTheirNames()
    {
        _sprite = GetComponent<SpriteRenderer>();

        if (RWUtils.IsNull(_sprite, "1"))
        {
            return;
        }

        if (RWUtils.IsNull(_sprite.sprite, "2"))
        {
            return;
        }

        _spriteName = _sprite.sprite.name;
        _sprite.sprite = null;
    }
}
