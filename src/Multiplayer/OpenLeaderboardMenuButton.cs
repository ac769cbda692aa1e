/*
 * Menu button that opens the leaderboard menu on click and hides itself at start while
 * BTwitchBotOn is set.
 */
using UnityEngine;

namespace Multiplayer
{
    public class OpenLeaderboardMenuButton : Button3DBase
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
            LeaderboardMenu.Show();
        }
    }
}
