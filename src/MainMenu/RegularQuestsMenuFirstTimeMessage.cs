namespace MainMenu
{
    /// <summary>
    /// Shown over the quests menu the first time a new player opens it: what the quests are. Its text
    /// is Scenes/MainMenu/RegularQuestsMenuFirstTime in the current language, or the English text when
    /// there is none; the player closes it.
    /// </summary>
    public class RegularQuestsMenuFirstTimeMessage : TextMessageSingleton<RegularQuestsMenuFirstTimeMessage>
    {
        protected override string MenuName { get { return "MainMenu"; } }
        protected override string TextKey { get { return "RegularQuestsMenuFirstTime"; } }
        protected override string EnglishText { get { return "Here are your Quests! Complete them to earn rewards, and new ones will come."; } }
    }
}
