namespace ZalteNia {
    /// <summary>
    /// The drop zone that holds a player's spell cards while they stay active on the board.
    /// </summary>
    public interface IUserActiveSpellsSection : IDropZone {

    }
}
