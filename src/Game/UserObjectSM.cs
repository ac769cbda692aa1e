/*
 * Base type that holds the owning player; the parameterless constructor leaves Player at its
 * default.
 */
namespace Game {

	public class UserObjectSM : IUserObject {

		public UserObjectSM() { 
        }
        public UserObjectSM(UserObject.Owner player_) {
            Player = player_;
        }
        public UserObject.Owner Player {
			get;
			set;
		}
	}
}
