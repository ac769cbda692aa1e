using System.Collections.Generic;

namespace ZalteNia {
    public interface IDropZone : IUserObject {
        List<IGameCard> Cards { get; set; }

        int MaxCardsLimit { get; set; }

        int ID { get; set; }

        /// <summary>
        /// Optional flags default to true: smooth move, include Z, refresh grid.
        /// </summary>
        void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true);

        void RemoveCard(IGameCard card_, bool bUpdateGrid_);
    }
}
