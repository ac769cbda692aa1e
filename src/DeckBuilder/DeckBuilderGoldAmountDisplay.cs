/*
 * Shows the player's gold from the user profile through one static instance, the last one to run
 * Awake, which starts hidden. Refresh sets the amount at once, RefreshWithAnimation animates to
 * it, and Show refreshes before showing or hiding; each of them does nothing when there is no
 * instance.
 */
using UnityEngine;


namespace DeckBuilder
{
    public class DeckBuilderGoldAmountDisplay : AmountDisplayBase
    {
        private static DeckBuilderGoldAmountDisplay instance;
        private void Awake()
        {
            instance = this;
            Show(false);

        }
        public static void Refresh()
        {
            if (RWUtils.IsNull(instance, "19 instance"))
                return;

            instance.SetAmountInternal(UserProfile.CurrentData.MyPlayerParams.Gold);
        }

        public static void RefreshWithAnimation()
        {
            if (RWUtils.IsNull(instance, "25 instance"))
                return;

            instance.AnimateToAmountInternal(UserProfile.CurrentData.MyPlayerParams.Gold);
        }


        public static void Show(bool bShow_)
        {
            if (RWUtils.IsNull(instance, "31 instance"))
                return;

            Refresh();
            instance.ShowInternal(bShow_);
        }
    }
}
