/// <summary>
/// Push notifications (OneSignal): the device's push id is stored on the server with the player,
/// so the server can reach the device. The id comes from the push service when it registers the
/// device (OnIdsAvailable); InitiateInfo sends it once the player is logged in.
/// </summary>
public static class RWOneSignalManager
{
    static string _pushPlayerId = string.Empty;
    static bool _bInfoRequested;

    /// <summary>
    /// Called after login: sends the device's push id to the server now, or as soon as the push
    /// service gives it.
    /// </summary>
    public static void InitiateInfo()
    {
        _bInfoRequested = true;
        SendIfReady();
    }

    /// <summary>
    /// The push service's registration of this device.
    /// </summary>
    public static void OnIdsAvailable(string pushPlayerId_)
    {
        _pushPlayerId = pushPlayerId_ ?? string.Empty;
        SendIfReady();
    }

    static void SendIfReady()
    {
        if (!_bInfoRequested)
        {
            return;
        }
        if (string.IsNullOrEmpty(_pushPlayerId))
        {
            if (RWDebug.IsDebug) RWDebug.Log("RWOneSignalManager: no push id for this device yet");
            return;
        }
        ZalteNiaSparksManager.SetOneSignalPlayerId(_pushPlayerId);
    }
}
