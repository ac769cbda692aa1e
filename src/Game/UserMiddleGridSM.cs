/*
 * Non-scene middle grid: an owned plain object whose card list starts empty and can be replaced.
 */
using System.Collections.Generic;

namespace Game
{
	public class UserMiddleGridSM : UserObjectSM, IUserMiddleGrid
	{
		private List<IGameCard> _cards = new List<IGameCard>();

		public UserMiddleGridSM(UserObject.Owner player_) : base (player_)
		{
		}

		public List<IGameCard> Cards 
		{
			get 
			{
				return _cards;
			}
			set 
			{
				_cards = value;
			}
		}
	}
}
