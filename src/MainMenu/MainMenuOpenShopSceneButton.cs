/*
 * Shows the button's VFX child only while the player can buy at least one gold chest. The check
 * runs at Start and whenever RefreshVFX is called, and RefreshVFX needs the registered instance.
 * Tester returns that instance.
 */
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The main menu's shop button: it glows (its child named "VFX") while the player has the
    /// gold for a chest.
    /// </summary>
    public class MainMenuOpenShopSceneButton : MainMenuOpenSceneButton
    {
        private static MainMenuOpenShopSceneButton instance;

        public static MainMenuOpenShopSceneButton Tester { get { return instance; } }

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        protected override void Start()
        {
            base.Start();
            RefreshVFXInternal();
        }

        public static bool GetBCanBuyAChest()
        {
            // Returns at the first chest type the player can buy; with no chest types the result
            // is false.
            foreach (VirtualGood.Type type_ in VirtualGood.ChestsForGoldTypes)
            {
                if (RWPlayer.Me.CanBuy(type_))
                {
                    return true;
                }
            }
            return false;
        }

        public static void RefreshVFX()
        {
            if (instance == null)
            {
                return;
            }
            instance.RefreshVFXInternal();
        }

        private void RefreshVFXInternal()
        {
            // The first child whose name contains "VFX" is toggled; without such a child nothing
            // changes.
            Transform vfx_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "VFX");
            if (vfx_ != null)
            {
                vfx_.gameObject.SetActive(GetBCanBuyAChest());
            }
        }
    }
}
