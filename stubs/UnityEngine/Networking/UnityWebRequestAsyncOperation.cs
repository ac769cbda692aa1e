// Stand-in for the Unity engine: UnityWebRequestAsyncOperation, what SendWebRequest returns; a coroutine yields
// it until the request is done.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
