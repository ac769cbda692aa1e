/*
 * A 3D button whose OnClick opens the serialized _address with Application.OpenURL.
 */
using UnityEngine;
using TMPro;

public class OpenInternetLink : Button3DBase
{
    [SerializeField] private string _address;

    [SerializeField] private TextMeshPro _textMesh_text;
    [SerializeField] private Color _normalColor = Color.white;
    [SerializeField] private Color _hoverColor = Color.white;


    void OnClick()
    {
        Application.OpenURL(_address);
    }
}
