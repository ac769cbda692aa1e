namespace Adventure
{
    /// <summary>
    /// Explains a click on the disabled restart button: no restarts are left until the reset timer
    /// gives a new one. Its text is Scenes/Adventure/RestartDisabledMessage in the current language, or
    /// the English text when there is none; the player closes it.
    /// </summary>
    public class RestartAdventureDisabledMessage : TextMessageSingleton<RestartAdventureDisabledMessage>
    {
        protected override string MenuName { get { return "Adventure"; } }
        protected override string TextKey { get { return "RestartDisabledMessage"; } }
        protected override string EnglishText { get { return "You have no restarts left. A new one comes when the timer runs out."; } }
    }
}
