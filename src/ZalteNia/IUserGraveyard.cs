namespace ZalteNia {
    /// <summary>
    /// A player's graveyard: the drop zone of the cards that died or were discarded.
    /// </summary>
    public interface IUserGraveyard : IDropZone {

    }
}
