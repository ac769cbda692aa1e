/*
 * Distinguishes whether a match was won regularly or by force.
 */
namespace ZalteNia
{
    public enum WinnerType
    {
        Regular,
        Forced
    }
}
