// Stand-in for the GameSparks SDK: GameSparksSettings, the SDK's project settings. The key is the first one
// that ZalteNiaSparksCallbacksManager.SetupEnvironment knows; no address made from it is ever contacted:
// the SDK and the HTTP callbacks go to the in-process server stand-in.
public static class GameSparksSettings
{
    static GameSparksSettings()
    {
        GameSparks.Core.ServiceCalls.GSCallbacksStandIn.Install();
    }

    public static string ApiKey = "YOUR_API_KEY_1";

    public static string ApiSecret = string.Empty;

    public static string Credential = "device";

    public static bool PreviewBuild = false;

    public static bool DebugBuild = false;
}
