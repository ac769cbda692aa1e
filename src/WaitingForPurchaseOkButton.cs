/// <summary>
/// The OK button of the waiting-for-purchase message, reached through a static instance set in
/// Awake that SetEnabled uses. A click does nothing when the button is disabled or the message is
/// not valid. While a purchase is loading, only a PayPal purchase can be closed: a notification
/// that the purchase is still in progress is shown, if a notification manager exists, and then the
/// panel is closed. Once the message reports success or failure, a click closes the panel.
/// </summary>
public class WaitingForPurchaseOkButton : TweenPanelCloseButton, IRWAutoTester
{
    //####################################################################################################################################
    // PUBLIC INTERFACE

    #region PUBLIC INTERFACE

    public static IRWAutoTester Tester {
        get {
            return instance;
        }
    }

    #endregion


    //####################################################################################################################################
    // PRIVATE

    #region PRIVATE

    private static WaitingForPurchaseOkButton instance;


    protected override void Awake() {
        base.Awake();

        instance = this;
    }

    public static void SetEnabled(bool bEnabled_) {
        if (RWUtils.IsNull(instance, "26 instance")) {
            return;
        }

        instance.SetEnabledInternal(bEnabled_);
    }

    private void SetEnabledInternal(bool bEnabled_) {
        SetState(bEnabled_ ? State.None : State.Disabled);
    }

    public override void OnClick() {
        if (CurrentState == State.Disabled) {
            return;
        }

        if (WaitingForPurchaseToFinishMessage.IsValid == false) {
            return;
        }
        
        if (WaitingForPurchaseToFinishMessage.IsLoading) {
            Constants.VirtualGoodBuyType buyType = RWPurchaseManager.CurrentBuyType;
            if (buyType == Constants.VirtualGoodBuyType.paypal) {
                if (NotificationManager.instance != null) {
                    string title        = RWUIMultilanguageManager.GetString("Scenes", "Shop", "PurchaseingInProcessTitle");
                    string description  = RWUIMultilanguageManager.GetString("Scenes", "Shop", "PurchaseingInProcessDescription");
                    NotificationManager.instance.Setup(new Notification(title, description));
                }

                base.OnClick();
            }
        }
        else if (WaitingForPurchaseToFinishMessage.IsSuccess) {
            base.OnClick();
        }
        else if (WaitingForPurchaseToFinishMessage.IsFailed) {
            base.OnClick();
        }
    }

    #endregion
}
