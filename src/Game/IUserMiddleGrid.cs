using System.Collections.Generic;

namespace Game
{
	/// <summary>
	/// Owned per player and implemented by both UserMiddleGrid and UserMiddleGridSM.
	/// </summary>
	public interface IUserMiddleGrid : IUserObject
	{
		List<IGameCard> Cards {get; set;}
	}
}
