namespace EventCampaign
{
    /// <summary>
    /// Event campaign specific in-game texts: the boss heroes' names, descriptions and history
    /// tickets, and the computer's name per stage. Only English texts exist; other languages get
    /// the English text.
    /// </summary>
    public static class ECGameTexts
    {
        /// <summary>
        /// Hero name for a boss hero id; string.Empty for an unlisted id.
        /// </summary>
        public static string GetHeroNameForCurrentLanguage(int id_)
        {
            switch (id_)
            {
                case (int)ZalteNia.MasterAbilityData.ID.EventCampaignHero_Broodmother:
                    return "Broodmother";
                case (int)ZalteNia.MasterAbilityData.ID.EventCampaignHero_Felcaster:
                    return "Felcaster";
                case (int)ZalteNia.MasterAbilityData.ID.EventCampaignHero_DanaraStormborn:
                    return "Danara Stormborn";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The boss heroes are permanent passives that act whenever a card is dropped.
        /// </summary>
        public static string GetDescriptionForCurrentLanguage(int id_)
        {
            if (GetHeroNameForCurrentLanguage(id_).Length == 0)
            {
                return string.Empty;
            }
            return "<b>Passive:</b> Event boss. Its power works whenever a card is played.";
        }

        public static string GetAbilityHistoryTicketForCurrentLanguage(int id_)
        {
            string name_ = GetHeroNameForCurrentLanguage(id_);
            if (name_.Length == 0)
            {
                return string.Empty;
            }
            return name_ + ": Passive activated.";
        }

        /// <summary>
        /// The computer is named after the boss hero of the stage; "AI" outside the stages.
        /// </summary>
        public static string GetNameForAIForCurrentStage(int stage_)
        {
            System.Collections.Generic.List<int> deck_ = ECCards.GetCardsForAIDeckForStage(stage_);
            if (deck_.Count == 0)
            {
                return "AI";
            }
            string name_ = GetHeroNameForCurrentLanguage(deck_[0]);
            return name_.Length > 0 ? name_ : "AI";
        }
    }
}
