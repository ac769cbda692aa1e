/*
 * A 3D button that opens a profile menu during a match. It is hidden in spectate mode, and also
 * outside debugging mode when the last match was not multiplayer or against a bot.
 */
using UnityEngine;

namespace ZalteNia
{
    public class OpenOpponentProfileMenuButton : Button3DBase
    {
        [SerializeField] private GameObject _nameBackgroundForSingleplayer;

        protected override void Awake()
        {
            base.Awake();

            if (GameManager.BSpectateMode)
            {
                ShowImplement(false);
            }
            else if (!GameManager.BDebuggingMode &&
                     !RWUtils.IsMultiplayerOrBot(RWPlayer.Me.LastMatchType))
            {
                ShowImplement(false);
            }
            
            // This must run after the hiding above, because it reads the visibility that was just
            // set. The singleplayer name background shows exactly when the button is hidden.
            RWUtils.SetActiveWithLog(_nameBackgroundForSingleplayer, !IsVisibleProtected, "1");
        }

        private void OnClick()
        {
            if (!RWUtils.IsMultiplayerOrBot(RWPlayer.Me.LastMatchType))
            {
                return;
            }
            // In debugging mode this shows the player's own profile instead of the opponent's.
            if (GameManager.BDebuggingMode)
            {
                ProfileMenu.Show(RWPlayer.Me);
            }
            else
            {
                ProfileMenu.Show(GameManager.Opponent);
            }
        }
    }
}
