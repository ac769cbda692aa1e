// Stand-in for the Google Play Games plugin: PlayGamesClientConfiguration, the settings the client starts
// with, made by its Builder. No Google service is reached, so the settings change nothing.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        /// <summary>Collects the settings, then Build makes the configuration.</summary>
        public class Builder
        {
            public Builder RequestServerAuthCode(bool forceRefresh)
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
