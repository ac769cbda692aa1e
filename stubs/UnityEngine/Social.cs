// Stand-in for the Unity engine: Social, the platform's social service. Its local user is never signed in
// (see SocialPlatforms.LocalUser).
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser s_localUser = new LocalUser();

        public static ILocalUser localUser
        {
            get { return s_localUser; }
        }
    }
}
