// Stand-in for the Unity engine: ILocalUser, the player signed in to the platform's social service.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }

        string id { get; }

        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}
