namespace Singleplayer
{
    /// <summary>
    /// The texts of the chosen campaign stage panel in the current language: the chapter's number,
    /// its title and its story text. They come from the UI texts
    /// (Scenes/Singleplayer/Campaign/Chapter{stage}); without one the number reads "Chapter N" and
    /// the title is the stage's opponent.
    /// </summary>
    public static class CampaignChosenStagePanelTexts
    {
        public static string ChapterNumber(int stage_)
        {
            string chapter_ = RWUIMultilanguageManager.GetString("Scenes", "Singleplayer", "Campaign", "Chapter");
            chapter_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(chapter_, "Chapter", string.Empty);
            return chapter_ + " " + stage_;
        }

        public static string ChapterTitle(int stage_)
        {
            string title_ = RWUIMultilanguageManager.GetString("Scenes", "Singleplayer", "Campaign", "Chapter" + stage_, "Title");
            return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(title_, CampaignGameTexts.GetNameForAIForCurrentStage(stage_), string.Empty);
        }

        public static string ChapterText(int stage_)
        {
            return RWUIMultilanguageManager.GetString("Scenes", "Singleplayer", "Campaign", "Chapter" + stage_, "Text");
        }
    }
}
