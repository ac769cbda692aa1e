/*
 * Menu button that opens the season match history menu on click and hides itself at start while
 * BTwitchBotOn is set.
 */
using UnityEngine;

namespace Multiplayer
{
    public class OpenSeasonMatchHistoryMenuButton : Button3DBase
    {
        protected override void Start()
        {
            base.Start();
            if ( ZalteNia.GamePlaySettingsManager.BTwitchBotOn )
            {
                ShowImplement( false );
            }
        }

        private void OnClick()
        {
            SeasonMatchHistoryMenu.Show();
        }
    }
}
