namespace ZalteNia
{
    /// <summary>
    /// How an ability put a card into play; implicit numbering shifts if values are inserted.
    /// </summary>
    public enum PlayCardFromAbilityType {
        Draw,
        SetAbility,
        Create,
        Summon,
        Initiate,
        Duplicated,
        Command,
        /// <summary>
        /// The card replaced another one that changed into it.
        /// </summary>
        Metamorphosis
    }
}
