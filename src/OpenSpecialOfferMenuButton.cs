using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A button of the shop for one timed offer (its type is set on the button): shown while the offer
/// is available, it opens the offer's pop-up.
/// </summary>
public class OpenSpecialOfferMenuButton : Button3DBase
{
    private static readonly List<OpenSpecialOfferMenuButton> _all = new List<OpenSpecialOfferMenuButton>();

    [SerializeField]
    private VirtualGood.Type _type;

    public VirtualGood.Type MyType
    {
        get { return _type; }
        set { _type = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        _all.Add(this);
        ShowImplement(false);
    }

    private void OnDestroy()
    {
        _all.Remove(this);
    }

    public static void Show(VirtualGood.Type type_)
    {
        SetVisible(type_, true);
    }

    public static void Hide(VirtualGood.Type type_)
    {
        SetVisible(type_, false);
    }

    private static void SetVisible(VirtualGood.Type type_, bool bShow_)
    {
        foreach (OpenSpecialOfferMenuButton button_ in _all)
        {
            if (button_ != null && button_._type == type_)
            {
                button_.ShowImplement(bShow_);
            }
        }
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        SpecialOfferMenuPanel.Show(_type);
    }
}
