/*
 * Enumerates the reasons a card can die, from being killed to being sacrificed.
 */
namespace ZalteNia
{
    public enum DeathReason {
        RoundChange,
        Redraw,
        Killed,
        NoPlaceInDestination,
        NoPlaceInDestinationFromBattleField,
        Discarded,
        Sacrificed
    }
}
