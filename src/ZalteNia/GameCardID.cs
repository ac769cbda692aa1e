namespace ZalteNia
{
    /// <summary>
    /// Ids of single cards that the view treats in a special way.
    /// </summary>
    public static class GameCardID
    {
        /// <summary>
        /// The hero whose portrait leaves a smoke trail on its way to the hero socket. No card of
        /// the shipped card data is this hero, so the id is NO_CARD and the trail never plays.
        /// </summary>
        public const int CardBarrymore = Constants.GAMECARD.NO_CARD;
    }
}
