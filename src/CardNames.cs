/// <summary>
/// Names of cards that the balance-simulation decks (SimulationDecksAgainstCampaignAI) list by
/// name, cast to the card id. Their ids are kept in one range of their own (900 and up): the
/// server's card data (cards.json and its texts) holds them as plain Mercenaries units with no
/// ability, under these names.
/// </summary>
public enum CardNames
{
    StormTroll = 901,
    LifeCrystal = 902,
    DarkSoul = 903,
    DreamBandit = 904,
    BCAcolyte = 905,
    Vexasaur = 906,
    ShortswordBrigand = 907,
    Sentinel = 908,
    Leviatroll = 909,
    LawlessSwordsman = 910,
    Freeblade = 911,
    NaRuto = 912,
    BakedTroll = 913,
}
