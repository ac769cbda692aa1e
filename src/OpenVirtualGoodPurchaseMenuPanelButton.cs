/*
 * Shop button for one virtual good type. It shows the good's original gold price, a discount badge
 * when the player has a discount, and a glow while the player can buy it, and it opens the
 * purchase panel for that type on click. Each instance adds itself to a static list in Awake and
 * removes itself in OnDestroy, so RefreshAllGlows can recompute every glow and Get can find the
 * button for a type. The virtual good is looked up on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class OpenVirtualGoodPurchaseMenuPanelButton : Button3DBase , IRWAutoTester
{
    //MEMBERS
    [SerializeField]
    private VirtualGood.Type _type;
    [SerializeField]
    private TextMeshPro _priceText;
    [SerializeField]
    private GameObject _discount;
    [SerializeField]
    private GameObject _glow;
    [SerializeField]
    private TextMeshPro _discountPercentage;
    [SerializeField]
    private TextMeshPro _discountPrice;

    private VirtualGood _virtualGood;


    //PROPERTIES
    public static List<OpenVirtualGoodPurchaseMenuPanelButton> All
    {
        get
        {
            return _list;
        }
    }

    /// <summary>
    /// Shared by all instances; it holds the buttons whose Awake finished and that were not yet
    /// destroyed.
    /// </summary>
    private static List<OpenVirtualGoodPurchaseMenuPanelButton> _list = new List<OpenVirtualGoodPurchaseMenuPanelButton>();























    //METHODS

    protected override void Awake()
    {
        base.Awake();

        // Discount runs before price and both read MyVirtualGood, so the first call does the
        // lookup.
        InitiateDiscount();
        InitiatePrice();
        RefreshGlow();

        _list.Add( this );
    }

    public static void RefreshAllGlows()
    {
        foreach ( var x in _list )
        {
            // Unity's overloaded == is true for destroyed components, so such entries are skipped
            // rather than refreshed.
            if ( x == null ) continue;

            x.RefreshGlow();
        }
    }

    private void RefreshGlow()
    {
        _glow.SetActiveWithLog( RWPlayer.Me.CanBuy( _type ) , "1" );
    }

    private void OnDestroy()
    {
        _list.Remove( this );
    }

    public static OpenVirtualGoodPurchaseMenuPanelButton Get( VirtualGood.Type type_ )
    {
        // Returns the first registered button with this type, or null when none is registered.
        return _list.Find( x => x._type == type_ );
    }

    public VirtualGood MyVirtualGood
    {
        get
        {
            // The lookup is repeated on each access while it yields null.
            if ( _virtualGood == null )
            {
                _virtualGood = VirtualGood.All.Get( _type, "1" );
            }

            return _virtualGood;
        }
    }

    private void OnClick()
    {
        VirtualGoodPurchaseMenuPanel.Show( _type );
    }

    protected void SetPriceText( float price_ )
    {
        _priceText.RWSetText( price_.AsObject() , "1" );
    }

    private void InitiatePrice()
    {
        if (MyVirtualGood.IsNull("1")) return;

        SetPriceText( MyVirtualGood.GetOriginalGoldPrice() );
    }

    private void InitiateDiscount()
    {
        // Without a virtual good, neither the badge nor its texts are touched.
        if (MyVirtualGood == null) return;

        if (RWPlayer.Me.HasDiscount( MyVirtualGood.type ) )
        {
            ShowDiscount( true );

            BuyVirtualGoodGoldButton.AssignDiscountValuesToTexts( _discountPrice , _discountPercentage , MyVirtualGood );
        }
        else
        {
            ShowDiscount( false );
        }
    }

    public void ShowDiscount( bool bShow_ )
    {
        _discount.SetActiveSafe( bShow_ );
    }

    /// <summary>
    /// Editor helper that fills the glow and price fields from children whose names contain the
    /// given strings.
    /// </summary>
    [ContextMenu( "Get All GameObjects States And Gold Text" )]
    protected void Editor_GetAllGameObjectsStatesAndGoldText()
    {
        Editor_GetAllGameObjectsStates();
        _glow =                     transform.Editor_GetChildThatContainsStringInName( "vfx_ChestFrame_BorderGlow").gameObject;
        _priceText =    transform.Editor_GetChildThatContainsStringInName( "textMesh Gold").GetComponentSafe<TextMeshPro>(); 
    }

    [ContextMenu( "Get All Discount GameObjects" )]
    protected void Editor_GetAllDiscountGameObjects()
    {
        _discount = transform.Editor_GetChildThatContainsStringInName("Discount").GetGameObjectSafe();
        _discountPercentage = _discount.Editor_GetChildThatContainsStringInName("textMesh DiscountTag").GetComponent<TextMeshPro>();
        _discountPrice = _discount.Editor_GetChildThatContainsStringInName("textMesh NewPrice").GetComponent<TextMeshPro>();
    }



}  
