/*
 * Gives static access to one display of the rune balance, read from UserProfile.CurrentData. The
 * latest Awake takes the slot and shows the balance at once. Static calls made before any Awake
 * just return.
 */
using UnityEngine;

public class UserRunesAmountDisplay : AmountDisplayBase
{
    private static UserRunesAmountDisplay instance;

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

        Refresh();
    }

    public static void Refresh()
    {
        if (RWUtils.IsNull(instance, "1"))
        {
            return;
        }

        instance.SetAmountInternal(UserProfile.CurrentData.MyPlayerParams.Runes);
    }

    public static void RefreshWithAnimation()
    {
        if (RWUtils.IsNull(instance, "2"))
        {
            return;
        }

        instance.AnimateToAmountInternal(UserProfile.CurrentData.MyPlayerParams.Runes, 1.0f, null);
    }

    public static void Show(bool bShow_)
    {
        if (RWUtils.IsNull(instance, "3"))
        {
            return;
        }

        // Refreshes first so the panel appears with the current balance.
        Refresh();

        instance.ShowInternal(bShow_);
    }
}
