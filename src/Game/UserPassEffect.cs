/*
 * Marker subclass; it inherits Show from UserSceneEffect and adds nothing.
 */
namespace Game
{
    public class UserPassEffect : UserSceneEffect
    {
    }
}
