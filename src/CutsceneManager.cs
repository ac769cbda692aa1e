/// <summary>
/// Whether a story cutscene is due in the current scene (only the event campaign has them). While
/// one is, the panels that would cover it are skipped.
/// </summary>
public static class CutsceneManager
{
    public static bool BShouldShow
    {
        get { return EventCampaign.ECManager.BCutsceneAhead; }
    }
}
