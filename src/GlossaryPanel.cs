using UnityEngine;

/// <summary>
/// The glossary: the game's terms (abilities, card kinds) explained, a page at a time (children
/// named "Page0", "Page1" ...; clicking the panel turns the page).
/// </summary>
public class GlossaryPanel : MenuPanelSingleton<GlossaryPanel>
{
    private int _page;

    public int CurrentPage { get { return _page; } }

    public static void Show(bool bShow_)
    {
        if (!bShow_)
        {
            SimpleHide();
            return;
        }
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.SetPage(0);
            }
        });
    }

    private int GetPagesAmount()
    {
        int amount_ = 0;
        while (transform.Find("Page" + amount_) != null)
        {
            amount_++;
        }
        return amount_;
    }

    public void SetPage(int page_)
    {
        int amount_ = GetPagesAmount();
        _page = amount_ > 0 ? ((page_ % amount_) + amount_) % amount_ : 0;
        for (int i = 0; i < amount_; i++)
        {
            transform.Find("Page" + i).gameObject.SetActive(i == _page);
        }
    }

    private void OnClick()
    {
        SetPage(_page + 1);
    }

    protected override Vector3 GetShowPosition()
    {
        return Vector3.zero;
    }
}
