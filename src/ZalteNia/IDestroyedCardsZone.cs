namespace ZalteNia {
    /// <summary>
    /// The drop zone shared by both players (Owner.None) that takes cards removed from the match.
    /// </summary>
    public interface IDestroyedCardsZone : IDropZone {

    }
}
