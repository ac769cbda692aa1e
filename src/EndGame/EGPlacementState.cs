namespace EndGame
{
    /// <summary>
    /// The result of one placement match; InQueue is a match not played yet.
    /// </summary>
    public enum EGPlacementState
    {
        InQueue,
        Won,
        Lost,
        Draw,
    }
}
