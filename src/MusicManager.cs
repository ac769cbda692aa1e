/// <summary>
/// Switches the background music between the menus (no game music) and the game (GameMusic's
/// random tracks).
/// </summary>
public static class MusicManager
{
    public enum MusicType
    {
        Menu,
        Game,
    }

    public static MusicType Current { get; private set; }

    /// <summary>
    /// Fades the game music in for Game and out for Menu.
    /// </summary>
    public static void FadeTo(MusicType type_)
    {
        Current = type_;
        GameMusic.Fade(type_ == MusicType.Game);
    }

    public static void StopMusic()
    {
        Current = MusicType.Menu;
        GameMusic.Deactivate();
    }
}
