using UnityEngine;

/// <summary>
/// A screen-wide collider in front of everything that takes the clicks while it is enabled, so
/// nothing behind it can be clicked. EnableWithDifferentLayer moves it to another layer (for
/// example above the enlarged card) and DisableAndRestoreDefaultLayer puts it back. One blocker
/// lives in a scene, as the scene's own (so a scene loaded with the blocker on starts unblocked);
/// it is made the first time it is needed.
/// </summary>
public class ClickBlocker : MonoBehaviour
{
    private const string DEFAULT_LAYER = "Default";
    private static readonly Vector3 POSITION = new Vector3(0f, 0f, 1f);
    private static readonly Vector3 SIZE = new Vector3(10000f, 10000f, 0.01f);

    private static ClickBlocker instance;

    public static bool Enabled
    {
        get { return instance != null && instance.gameObject.activeSelf; }
        set
        {
            if (!value && instance == null)
            {
                return;
            }
            GetOrCreate().gameObject.SetActive(value);
        }
    }

    public static void EnableWithDifferentLayer(string layerName_)
    {
        ClickBlocker blocker_ = GetOrCreate();
        blocker_.gameObject.layer = LayerMask.NameToLayer(layerName_);
        blocker_.gameObject.SetActive(true);
    }

    public static void DisableAndRestoreDefaultLayer()
    {
        Enabled = false;
        if (instance != null)
        {
            instance.gameObject.layer = LayerMask.NameToLayer(DEFAULT_LAYER);
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// A click on the blocker is taken and goes nowhere.
    /// </summary>
    private void OnClick()
    {
        RWDebug.Log("ClickBlocker: click blocked");
    }

    private static ClickBlocker GetOrCreate()
    {
        if (instance == null)
        {
            GameObject blocker_ = new GameObject("ClickBlocker");
            blocker_.transform.position = POSITION;
            BoxCollider collider_ = blocker_.AddComponent<BoxCollider>();
            collider_.size = SIZE;
            blocker_.AddComponent<ClickBlocker>();
            blocker_.SetActive(false);
        }
        return instance;
    }
}
