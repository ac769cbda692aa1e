// Stand-in for the Unity engine: SendMessageOptions, whether SendMessage logs an error when no component
// of the object has the method.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
