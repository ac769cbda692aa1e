using System;

/// <summary>
/// The player's gold counter. Set by the most recent Awake, so only the latest counter is driven
/// by the static methods; it shows the current balance from its first frame.
/// </summary>
public class UserGoldAmountViewer : AmountDisplayBase
{
    private static UserGoldAmountViewer instance;

    public static bool IsValid
    {
        get
        {
            return instance != null;
        }
    }

    private void Awake()
    {
        instance = this;

        if (UserProfile.CurrentData != null && UserProfile.CurrentData.MyPlayerParams != null)
        {
            SetAmountInternal(UserProfile.CurrentData.MyPlayerParams.Gold);
        }
    }

    /// <summary>
    /// Counts up or down to the current balance in a second; onFinish_ runs at the end.
    /// </summary>
    public static void RefreshWithAnimation(Action onFinish_ = null)
    {
        if (RWUtils.IsNull(instance, "UserGoldAmountViewer instance"))
        {
            RWUtils.Run(onFinish_);
            return;
        }

        instance.AnimateToAmountInternal(UserProfile.CurrentData.MyPlayerParams.Gold, 1.0f, onFinish_);
    }
}
