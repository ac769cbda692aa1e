/*
 * Asks the daily reward menu to flip its page when clicked.
 */
using UnityEngine;

namespace MainMenu
{
    public class DailyRewardFlipPageButton : Button3DBase
    {
        private void OnClick()
        {
            DailyRewardMenu.FlipPage();
        }
    }
}
