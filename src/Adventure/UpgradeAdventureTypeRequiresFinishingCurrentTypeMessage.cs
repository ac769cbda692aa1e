namespace Adventure
{
    /// <summary>
    /// Explains a click on the disabled upgrade button: the current adventure's stages must all be
    /// finished first. Its text is Scenes/Adventure/UpgradeRequiresFinishingMessage in the current
    /// language, or the English text when there is none; the player closes it.
    /// </summary>
    public class UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage : TextMessageSingleton<UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage>
    {
        protected override string MenuName { get { return "Adventure"; } }
        protected override string TextKey { get { return "UpgradeRequiresFinishingMessage"; } }
        protected override string EnglishText { get { return "Finish every stage of your current adventure before you upgrade it."; } }
    }
}
