using UnityEngine;

/// <summary>
/// Sits on the scene's NGUI root: the parent of the UI that is spawned at run time, and the panel
/// whose corners bound the screen. A scene without one gets an empty root on first use.
/// </summary>
public class RWUIRoot : MonoBehaviour
{
    static RWUIRoot _instance;

    public static Transform GetTransform()
    {
        return GetInstance().transform;
    }

    public static UIPanel GetPanel()
    {
        return GetInstance().GetComponent<UIPanel>();
    }

    static RWUIRoot GetInstance()
    {
        if (_instance == null)
        {
            RWDebug.LogWarning("RWUIRoot: none in scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ", creating one");
            _instance = new GameObject("UI Root").AddComponent<RWUIRoot>();
        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
