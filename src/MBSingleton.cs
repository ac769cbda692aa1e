using UnityEngine;

/// <summary>
/// A MonoBehaviour with one instance per type, kept in _instance from Awake until OnDestroy.
/// </summary>
public abstract class MBSingleton<T> : MonoBehaviour where T : MBSingleton<T>
{
    public static T _instance;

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
