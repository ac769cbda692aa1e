/// <summary>
/// Names of cards that the balance-simulation decks (SimulationDecksAgainstCampaignAI) list by
/// name, cast to the card id. The card data that the repository holds (ability tables, sounds,
/// campaign cards) names none of these cards, so their ids are kept in one range of their own
/// (900 and up, which no card of the data uses) until the card data that names them is added;
/// a deck built from them then finds no card params for these entries.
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
