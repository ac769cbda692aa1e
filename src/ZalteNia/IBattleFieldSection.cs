/*
 * A drop zone for one battlefield section, giving its affiliation and two settable effect flags.
 */
namespace ZalteNia
{
    public interface IBattleFieldSection : IDropZone
    {
        bool BHaveUnhallowedGroundOnMe { get; set; }
        bool BHaveWeatherAbilityOnMe { get; set; }
        Card.Affiliation MyAffiliation { get; }
    }
}
