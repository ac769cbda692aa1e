namespace MainMenu
{
    /// <summary>
    /// Shown over the journey menu the first time a new player opens it: what the journey is. Its text
    /// is Scenes/MainMenu/JourneyMenuFirstTime in the current language, or the English text when there
    /// is none; the player closes it.
    /// </summary>
    public class JourneyMenuFirstTimeMessage : TextMessageSingleton<JourneyMenuFirstTimeMessage>
    {
        protected override string MenuName { get { return "MainMenu"; } }
        protected override string TextKey { get { return "JourneyMenuFirstTime"; } }
        protected override string EnglishText { get { return "This is your Journey! Finish its quests one after another and collect a reward for each."; } }
    }
}
