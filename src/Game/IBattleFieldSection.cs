/*
 * A drop zone section with an affiliation and two settable flags, one for unhallowed ground and
 * one for weather abilities.
 */
namespace Game
{
	public interface IBattleFieldSection : IDropZone
	{
		bool BHaveUnhallowedGroundOnMe {get; set;}
		bool BHaveWeatherAbilityOnMe {get; set;}
		Card.Affiliation MyAffiliation { get; }
	}
}
