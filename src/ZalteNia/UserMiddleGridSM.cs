/*
 * Middle-grid state without a scene object: it holds only a card list, passes the owner to its
 * base, and the shared grid extension methods work on it through IUserMiddleGrid.
 */
using System.Collections.Generic;
using UnityEngine;
namespace ZalteNia
{
	public class UserMiddleGridSM : UserObjectSM, IUserMiddleGrid, IUserObject
	{

		public List<IGameCard> Cards
		{
			get
			{
				return this._cards;
			}
			set
			{
				this._cards = value;
			}
		}

		public UserMiddleGridSM(UserObject.Owner player_) : base(player_)
		{
		}

		private List<IGameCard> _cards = new List<IGameCard>();
	}
}
