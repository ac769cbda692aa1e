using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The anchor of the MainMenu scene. Reaching the main menu ends the modes of the scenes that
    /// lead to games (campaign, adventure, event), and saves a Facebook picture address that came
    /// in before the player was signed in.
    /// </summary>
    public class MainMenuManager : MonoBehaviour
    {
        /// <summary>
        /// Set when the Facebook picture address arrived before sign-in; the main menu saves it.
        /// </summary>
        public static bool BShouldSaveFaceBookPictureURL;

        private void Awake()
        {
            ResetStaticVariablesForOfflineScenes();
            ResetGameModes();
        }

        private void Start()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InTheMainMenu);
            RWTimedOffer.OnSceneLoaded(Constants.SceneName.MainMenu);
            MainMenuOnBoardingManager.HandleNewUserIfNeeded();

            // Automatic network debugging (the twitch bot) goes straight on to matchmaking.
            if (ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode)
            {
                RWUtils.LoadSceneWithFade(Constants.GetMultiplayerSceneName());
            }

            if (BShouldSaveFaceBookPictureURL && FriendListMenu.userPictureURL != null)
            {
                BShouldSaveFaceBookPictureURL = false;
                RWPlayerScriptDataManager.SetString(RWPlayerScriptDataManager.Type.FacebookPictureURL, FriendListMenu.userPictureURL);
                RWFacebookManager.TryDownloadFacebookPicture();
            }
        }

        /// <summary>
        /// Clears what the menu scenes keep between visits: the escape lock, the chosen decks of
        /// the game menus and the map marks.
        /// </summary>
        public static void ResetStaticVariablesForOfflineScenes()
        {
            EscMenuManager.ResetStaticVariables();
            GameDeck.ResetStaticVariables();
            MapStageMarkBase.ResetStaticVariables();
        }

        /// <summary>
        /// Clears all game state of the signed-in player (on log out): the modes and stages, the
        /// friendly challenge and the in-game statics.
        /// </summary>
        public static void ResetStaticVariablesForGames()
        {
            ResetGameModes();
            Singleplayer.CampaignManager.ResetStaticVariables();
            Adventure.AdventureManager.ResetStaticVariables();
            EventCampaign.ECManager.ResetStaticVariables();
            FriendlyChallenge.FCManager.ResetStaticVariables();
            ZalteNia.GameManager.ResetStaticVariables();
            OneTimeMessagesManager.ResetStaticVariables();
            BShouldSaveFaceBookPictureURL = false;
        }

        /// <summary>
        /// Ends the modes (the tutorial's too); the stages stay, so the maps reopen where the player was.
        /// </summary>
        private static void ResetGameModes()
        {
            Singleplayer.SingleplayerManager.ResetStaticVariables();
            TutorialManager.ResetStaticVariables();
            OnBoardingSPGameManager.ResetStaticVariables();
            Adventure.AdventureManager.LeaveAdventure();
            EventCampaign.ECManager.LeaveEventCampaign();
        }
    }
}
