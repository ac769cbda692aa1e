using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// A text of a scene that shows one UI string (path of RWUIMultilanguageManager) in the current
/// language; UpdateAllTexts rewrites every such text after the language changes. Without a string
/// in the language the text keeps what the scene gave it.
/// </summary>
public class RWUIMultilanguageText : MonoBehaviour
{
    static readonly List<RWUIMultilanguageText> _all = new List<RWUIMultilanguageText>();

    public static void UpdateAllTexts()
    {
        foreach (RWUIMultilanguageText text_ in _all.ToArray())
        {
            if (text_ != null)
            {
                text_.UpdateText();
            }
        }
    }

    [SerializeField] string[] _path = new string[0];
    TextMeshPro _textMesh;
    string _defaultText;

    void Awake()
    {
        _textMesh = GetComponent<TextMeshPro>();
        _defaultText = _textMesh != null ? _textMesh.text : string.Empty;
        _all.Add(this);
        UpdateText();
    }

    void OnDestroy()
    {
        _all.Remove(this);
    }

    public void UpdateText()
    {
        if (_textMesh == null || _path == null || _path.Length == 0)
        {
            return;
        }
        string text_ = RWUIMultilanguageManager.GetString(_path);
        _textMesh.RWSetTextMultilanguage(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, _defaultText), "RWUIMultilanguageText", null, true);
    }
}
