namespace ZalteNia
{
    public static class PlayCardFromAbilityTypeExtentions
    {
        /// <summary>
        /// These are cards played from cards, and as such, are the set of of cards that should cause drawn cards to be added to a single Animation Sequence
        /// </summary>
        /// <example>
        /// Stuff like "Draw a card. If it's a snake, play it"
        /// </example>
        public static bool GetBShouldConsiderAsPlayCard(this PlayCardFromAbilityType this_)
        {
            switch (this_)
            {
                case PlayCardFromAbilityType.Draw:
                case PlayCardFromAbilityType.Summon:
                case PlayCardFromAbilityType.Create:
                    return true;
                // Every other kind, including any value later added to the enum, counts as not
                // playing a card unless it is listed above.
                default:
                    return false;
            }
        }
    }
}
