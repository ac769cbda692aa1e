// Stand-in for Steamworks.NET's SteamManager sample script (global namespace): starts the Steam API. Steam
// does not run here, so Initialized is always false.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized
    {
        get { return false; }
    }
}
