namespace ZalteNia
{
    /// <summary>
    /// Values that stand for "none" in the recorded history of a match: UNDEFINED is no ability
    /// id, NEUTRAL is no drop zone (a card that came from nowhere or went out of the match).
    /// </summary>
    public static class NORRETO
    {
        public const int UNDEFINED = -1;
        public const int NEUTRAL = -3;
    }
}
