/// <summary>
/// Levels of the UI texts' paths (RWUIMultilanguageManager.GetString), by name.
/// </summary>
public static class KeysCodesLocalization
{
    public const string Scenes = "Scenes";
    public const string Game = "Game";
    public const string DeckHover = "DeckHover";
}
