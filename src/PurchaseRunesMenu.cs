/*
 * Rune purchase menu panel kept as a static instance. Awake stores it, and Show creates one
 * through StorageManager when none exists, then animates it in. Its show position depends on
 * whether the game runs on desktop.
 */
using UnityEngine;
using TMPro;

public class PurchaseRunesMenu : MenuPanel
{
    [SerializeField]
    private TweenPosition _textTweenPosition;

    private TextMeshPro _textMesh_text;

    private static PurchaseRunesMenu instance;






















    protected override void Awake()
    {
        base.Awake();

        instance = this;
    }

    public static void Show()
    {
        if ( instance == null )
        {
            instance = StorageManager.CreateGeneric< PurchaseRunesMenu >( false , false );    
        }

        // If creation yields nothing, Show stops here.
        if ( instance.IsNull( "1" ) ) return;

        instance.ShowInternal();
    }

    private void ShowInternal( )
    {       
        ShowAnimate(true);   
    }    
    
    protected override Vector3 GetShowPosition()
    {
        if ( RWUtils.IsDesktop )
        {
            return Constants.PURCHASE_RUNES_MENU_POSITION_PC;
        }
        else
        {
            return Constants.PURCHASE_RUNES_MENU_POSITION_MOBILE;
        }
    }
}
