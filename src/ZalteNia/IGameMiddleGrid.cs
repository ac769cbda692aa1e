/*
 * Exposes the settable list of cards on the game's middle grid.
 */
using System.Collections.Generic;

namespace ZalteNia {
    public interface IGameMiddleGrid {
        List<IGameCard> Cards { get; set; }
    }
}
