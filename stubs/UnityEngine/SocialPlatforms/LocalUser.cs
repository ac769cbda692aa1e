// Stand-in for the Unity engine: the local user of Social. No social service runs here: the user is not signed
// in and every Authenticate answers false (at once).
using System;

namespace UnityEngine.SocialPlatforms
{
    internal sealed class LocalUser : ILocalUser
    {
        public string userName
        {
            get { return string.Empty; }
        }

        public string id
        {
            get { return string.Empty; }
        }

        public bool authenticated
        {
            get { return false; }
        }

        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
