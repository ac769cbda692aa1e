/*
 * A minimal snapshot that only records which player an object belongs to.
 */
namespace Game {
	public class UserObjectImage 
	{
		public UserObject.Owner Player;

		public UserObjectImage() {

		}

		public UserObjectImage(UserObject.Owner player_) {

			this.Player = player_;

		}

	}
}
