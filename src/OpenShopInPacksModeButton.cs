/*
 * Singleton button that loads the shop scene with its buy buttons forced into packs mode. Show
 * gets the instance from the base class, passing the type's name and the global prefabs bundle.
 * Initiate then stores the type, runs a countdown in the time-left text that hides the button when
 * it ends, and places the button for desktop or mobile.
 */
using UnityEngine;
using TMPro;

public class OpenShopInPacksModeButton : Button3DBaseSingleton< OpenShopInPacksModeButton >
{
    [SerializeField]
    private TextMeshPro _timeLeft;

    private VirtualGood.Type _type;

    public static void Show( VirtualGood.Type type_ )
    {
        var instance_ = ShowProtectedStatic( type_.ToString() , RWAssetBundle.Type.GlobalPrefabs );
        instance_.Initiate( type_ );
    }

    private void Initiate( VirtualGood.Type type_ )
    {
        _type = type_;

        double timeLeft_ = RWTimedOffer.GetTimeLeft( _type );
        // With no time left no countdown starts, so the button stays shown and its text is left
        // unchanged.
        if (timeLeft_ > 0)
        {
            RWUtils.CountDownFromSeconds( _timeLeft , this , timeLeft_ , () =>
            {
                ShowImplement( false );
            } );
        }

        transform.localPosition = GetShowPosition();
    }

    private void OnClick()
    {
        Shop.ShopBuyButtonsTweener.ForceModeOnNextSceneLoad = Shop.ShopBuyButtonsTweener.Mode.Packs;
        RWUtils.LoadSceneWithFade(Constants.GetShopSceneName(), BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
    }

    private Vector3 GetShowPosition()
    {
        if (RWUtils.IsDesktop)
        {
            return Constants.OPEN_SHOP_IN_PACKS_MODE_PC;
        }
        else
        {
            return Constants.OPEN_SHOP_IN_PACKS_MODE_MOBILE;
        }
    }
}
