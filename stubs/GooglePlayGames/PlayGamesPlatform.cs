// Stand-in for the Google Play Games plugin: PlayGamesPlatform. No Google service runs here: the player is
// never signed in (Social.localUser.Authenticate answers false), there is no server auth code (null) and the
// user's name, e-mail and id are empty.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        #region Fields
        private static PlayGamesPlatform s_instance;
        private static bool s_bDebugLogEnabled;
        private PlayGamesClientConfiguration _configuration;
        #endregion

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            _configuration = configuration;
        }

        #region Static
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
                }
                return s_instance;
            }
        }

        public static bool DebugLogEnabled
        {
            get { return s_bDebugLogEnabled; }
            set { s_bDebugLogEnabled = value; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            s_instance = new PlayGamesPlatform(configuration);
        }

        /// <summary>Makes this the platform behind Social (whose user stays signed out).</summary>
        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }
        #endregion

        #region User
        public string GetServerAuthCode()
        {
            return null;
        }

        public string GetUserDisplayName()
        {
            return string.Empty;
        }

        public string GetUserEmail()
        {
            return string.Empty;
        }

        public string GetUserId()
        {
            return string.Empty;
        }

        public void SignOut()
        {
        }
        #endregion
    }
}
