/*
 * One row of an RWDropDownMenu. Initiate is called by the menu on every fill. It picks which of
 * four background renderers matches the row's position, clears the hover highlight, and stores the
 * row's text and callback. NGUI hover and click messages drive the highlight. A click updates the
 * parent menu's selection, closes the menu and passes the row's text to the callback.
 */
using System;
using TMPro;
using UnityEngine;

public class RWDropDownMenuOption : MonoBehaviour
{
    public enum Type
    {
        Top,
        Middle,
        Bottom,
        Single
    }
    
    [SerializeField]
    Renderer _renderer_Top;
    [SerializeField]
    Renderer _renderer_middle;
    [SerializeField]
    Renderer _renderer_bottom;
    [SerializeField]
    Renderer _renderer_single;
    [SerializeField]
    Renderer _renderer_innerPartHover;
    [SerializeField]
    TextMeshPro _textMesh_text;

    Action<string> _onClick;
    RWDropDownMenu _menuParent;
    bool _bMouseIsOverMe;
    string _text;

    public void Initiate (RWDropDownMenu menuParent_ ,Type type_ , string text_ , Action<string> onClick_ )
    {
        // All shape renderers are turned off first because a pooled row may still show the shape
        // from its previous use.
        RWUtils.SetEnabled(_renderer_Top, false, "23");
        RWUtils.SetEnabled(_renderer_middle, false, "24");
        RWUtils.SetEnabled(_renderer_bottom, false, "25");
        RWUtils.SetEnabled(_renderer_single, false, "26");
        RWUtils.SetEnabled(_renderer_innerPartHover, false, "27");



        RWUtils.SetEnabled(_renderer_innerPartHover, false, "30");

        _menuParent = menuParent_;

        switch (type_)
        {
            case Type.Top:
                RWUtils.SetEnabled(_renderer_Top, true, "36");
                break;
            case Type.Middle:
                RWUtils.SetEnabled(_renderer_middle, true, "37");
                break;
            case Type.Bottom:
                RWUtils.SetEnabled(_renderer_bottom, true, "38");
                break;
            case Type.Single:
                RWUtils.SetEnabled(_renderer_single, true, "39");
                break;
        }

        _text = text_;
        RWUtils.RWSetTextMultilanguage(_textMesh_text, text_, "42");
        _onClick = onClick_;
    }

    public string GetText ()
    {
        return _text;
    }

    public void SetActive (bool bActive_)
    {
        gameObject.SetActive(bActive_);
    }

    private void OnHover (bool isOver)
    {
        if (_bMouseIsOverMe == isOver)
        {
            return;
        }
        _bMouseIsOverMe = isOver;
        SetHover(isOver);
    }

    private void SetHover (bool bHover_)
    {
        RWUtils.SetEnabled(_renderer_innerPartHover, bHover_, "67");
    }

    private void OnClick ()
    {
        if (RWUtils.IsValid(_menuParent, "72 _menuParent"))
        {
            // The parent's label update and closing happen before the callback, so the callback
            // runs with the menu already closed and showing this text.
            _menuParent.SetSelectedOption(this);
            _menuParent.ShowContent(false);
        }
        // Clears the highlight so the row does not still show it when the menu opens again.
        SetHover(false);
        if (_onClick != null)
        {
            _onClick( _text );
        }
    }
}
