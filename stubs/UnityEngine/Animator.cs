// Stand-in for the Unity engine: Animator, the state-machine animation player; moves nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Returns the animated values to their defaults; there are none here.</summary>
        public void Rebind()
        {
        }
    }
}
