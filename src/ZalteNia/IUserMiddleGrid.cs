/*
 * Exposes the settable card list of one player's middle grid.
 */
using System.Collections.Generic;

namespace ZalteNia
{
    public interface IUserMiddleGrid : IUserObject
    {
        List<IGameCard> Cards { get; set; }
    }
}
