/*
 * Base for per-player objects, storing only the owner they belong to.
 */
using ZalteNia;

namespace ZalteNia
{
    public class UserObjectSM : IUserObject
    {
        public UserObjectSM() { }
        public UserObjectSM(UserObject.Owner player_)
        {
            Player = player_;
        }
        public UserObject.Owner Player { get; set; }
    }
}
