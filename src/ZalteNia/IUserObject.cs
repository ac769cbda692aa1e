/*
 * Ties an object to a player through a settable Owner value.
 */
namespace ZalteNia {
    public interface IUserObject {
        UserObject.Owner Player { get; set; }
    }
}
