using System.Threading;
using UnityEngine;

/// <summary>
/// A persistent MonoBehaviour that static code runs its coroutines on. It is created on first use,
/// survives scene loads, and also drives the RWUpdate and RWFixedUpdate dispatchers.
/// </summary>
public class MBInstance : MonoBehaviour
{
    static MBInstance _instance;

    /// <summary>
    /// The thread that loaded the scripts is Unity's main thread.
    /// </summary>
    static int _mainThreadId = Thread.CurrentThread.ManagedThreadId;

    /// <summary>
    /// False on the AI's worker threads and on network callbacks that come off the main thread.
    /// </summary>
    public static bool IsMainThread
    {
        get { return Thread.CurrentThread.ManagedThreadId == _mainThreadId; }
    }

    public static MBInstance Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gameObject_ = new GameObject("MBInstance");
                _instance = gameObject_.AddComponent<MBInstance>();
            }
            return _instance;
        }
    }

    #region Unity Methods

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            RWDebug.LogWarning("MBInstance already exists, destroying the new one: " + name);
            Destroy(gameObject);
            return;
        }
        _instance = this;
        _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        RWUpateFuncitons.RWUpdateAll();
    }

    void FixedUpdate()
    {
        RWFixedUpdateFuncitons.RWFixedUpdateAll();
    }

    void OnApplicationQuit()
    {
        RWSceneEventsManager.IsQuitingGame = true;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    #endregion
}
