// Stand-in for the Facebook SDK for Unity: AccessToken, the signed-in player's token. Nobody signs in here, so CurrentAccessToken is null.
namespace Facebook.Unity
{
    public class AccessToken
    {
        private readonly string _tokenString;

        public AccessToken(string tokenString)
        {
            _tokenString = tokenString;
        }

        public static AccessToken CurrentAccessToken
        {
            get { return null; }
        }

        public string TokenString
        {
            get { return _tokenString; }
        }
    }
}
