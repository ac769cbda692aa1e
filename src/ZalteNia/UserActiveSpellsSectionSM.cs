/*
 * Simulated active-spells zone; the DropZoneSM constructor assigns its ID and registers it.
 */
namespace ZalteNia {

public class UserActiveSpellsSectionSM : DropZoneSM, IUserActiveSpellsSection {
	public UserActiveSpellsSectionSM(UserObject.Owner player_) : base(player_) {
		
	}
}
}
