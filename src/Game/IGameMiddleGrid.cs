/*
 * Minimal contract for a middle grid that exposes a settable card list.
 */
using System.Collections.Generic;

namespace Game
{
	public interface IGameMiddleGrid 
	{
		List<IGameCard> Cards {get; set;}
	}
}
