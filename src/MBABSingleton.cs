using UnityEngine;

/// <summary>
/// A MonoBehaviour with one instance per type, reached through Instance from Awake until the
/// object is destroyed.
/// </summary>
public abstract class MBABSingleton<T> : MonoBehaviour where T : MBABSingleton<T>
{
    private static T _instance;

    public static T Instance { get { return _instance; } }

    protected virtual void Awake()
    {
        _instance = (T)this;
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
