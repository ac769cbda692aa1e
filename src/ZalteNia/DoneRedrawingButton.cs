/*
 * A 3D button that ends card redrawing, ignored in spectate mode or before the carousel is
 * initiated; the last awakened instance is exposed as an auto-tester.
 */
using ZalteNia;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
public class DoneRedrawingButton : Button3DBase, IRWAutoTester
{
    private static DoneRedrawingButton instance;
    public static IRWAutoTester Tester => instance;
    
    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    private void OnClick()
    {
        if (GameManager.BSpectateMode) return;
        if (RedrawCardsCarousel.BInitiated == false) return;
        
        RedrawCardsCarousel.DoneRedrawing();
    }
}
}
