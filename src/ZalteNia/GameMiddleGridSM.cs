using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// Non-scene counterpart of GameMiddleGrid that only holds the card list.
    /// </summary>
    public class GameMiddleGridSM : IGameMiddleGrid
    {
        private List<IGameCard> _cards = new List<IGameCard>();

        public List<IGameCard> Cards { get => _cards; set => _cards = value; }
    }
}
