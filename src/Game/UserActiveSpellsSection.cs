/*
 * A drop zone for active spells that adds nothing to DropZone.
 */
namespace Game
{
    public class UserActiveSpellsSection : DropZone, IUserActiveSpellsSection
    {
        
    }
}
