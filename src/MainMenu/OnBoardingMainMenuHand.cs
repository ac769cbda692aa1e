/*
 * Points an animated hand at a main-menu control during onboarding. Show(Target) creates the
 * component on first use and puts it on the "Menus" layer for CollectDailyReward or the "UI" layer
 * for every other target. It then hands the target's int to OnBoardingHandBase, which plays the
 * clip that InitiateAnimations registered for it. Hide forwards to the base's hide.
 */
using UnityEngine;

namespace MainMenu
{
    public class OnBoardingMainMenuHand : OnBoardingHandBase
    {
        public enum Target
        {
            None,
            Singleplayer,
            Shop,
            ShopOpenChest,
            Deckbuilder,
            DailyRewardMenu,
            CollectDailyReward
        }

        static OnBoardingMainMenuHand instance = null;
        public static bool IsVisible { get { return instance && instance._isVisible; } }

        void OnDestroy()
        {
            // Clears the static reference only while it still points at this object, so a newer
            // instance is not lost when an older one is destroyed.
            if (instance == this)
                instance = null;
        }

        protected override void InitiateAnimations()
        {
            _animations[(int)Target.Singleplayer] = "MainMenu_SinglePlayer_PressHand";
            _animations[(int)Target.Shop] = "MainMenu_Shop_PressHand";
            _animations[(int)Target.ShopOpenChest] = "MainMenu_ShopOpenChest_PressHand";
            _animations[(int)Target.Deckbuilder] = "MainMenu_Deckbuilder_PressHand";
            _animations[(int)Target.DailyRewardMenu] = "MainMenu_DailyRewardMenu_PressHand";
            // This clip name depends on the platform; on mobile it becomes
            // "MainMenu_CollectDailyReward_PressHand_Mobile". Target.None gets no entry, so
            // showing None activates the hand without playing a clip.
            _animations[(int)Target.CollectDailyReward] = "MainMenu_CollectDailyReward_PressHand" + ((!RWUtils.IsMobile) ? "_PC" : "_Mobile");
        }

        public static void Show(Target target_)
        {
            // Show is the only place in this class that sets instance. Hide never creates one.
            if(instance == null)
                instance = StorageManager.CreateGenericMultiPlatform<OnBoardingMainMenuHand>(false, false);

            if (instance.IsNull("1"))
                return;

            instance.ShowInternal(target_);
        }

        void ShowInternal(Target target_)
        {
            if(target_ == Target.CollectDailyReward)
                RWUtils.SetLayer(gameObject, "Menus", true);
            else
                RWUtils.SetLayer(gameObject, "UI", true);

            ShowProtected((int)target_);
        }


        public static void Hide()
        {
            if (instance.IsNull("1"))
                return;

            instance.HideProtected();
        }
    }

}
