// Stand-in for the Google Play Games plugin: PlayGamesClientConfiguration, the settings the client starts
// with, made by its Builder. Kept only; no Google service is reached.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        /// <summary>Collects the settings, then Build makes the configuration.</summary>
        public class Builder
        {
            private bool _bRequestServerAuthCode;
            private bool _bForceRefresh;

            public Builder RequestServerAuthCode(bool forceRefresh)
            {
                _bRequestServerAuthCode = true;
                _bForceRefresh = forceRefresh;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(_bRequestServerAuthCode, _bForceRefresh);
            }
        }

        private readonly bool _bRequestServerAuthCode;
        private readonly bool _bForceRefresh;

        private PlayGamesClientConfiguration(bool bRequestServerAuthCode, bool bForceRefresh)
        {
            _bRequestServerAuthCode = bRequestServerAuthCode;
            _bForceRefresh = bForceRefresh;
        }

        public bool IsRequestingAuthCode
        {
            get { return _bRequestServerAuthCode; }
        }

        public bool IsForcingRefresh
        {
            get { return _bForceRefresh; }
        }
    }
}
