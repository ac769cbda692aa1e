using UnityEngine;

/// <summary>
/// The spinning circle shown while the game waits (a server answer, a scene load). One circle
/// lives across scenes; it is made blank (no art) the first time it is needed.
/// </summary>
public class LoadingCircle : MonoBehaviour
{
    private const float DEGREES_PER_SECOND = 360f;

    private static LoadingCircle instance;

    public static bool IsVisible { get { return instance != null && instance.gameObject.activeSelf; } }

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

    private void Update()
    {
        transform.Rotate(0f, 0f, -DEGREES_PER_SECOND * Time.unscaledDeltaTime);
    }

    public static void Show()
    {
        GetOrCreate().gameObject.SetActive(true);
    }

    public static void Hide()
    {
        if (instance == null)
        {
            return;
        }
        instance.gameObject.SetActive(false);
    }

    private static LoadingCircle GetOrCreate()
    {
        if (instance == null)
        {
            GameObject circle_ = new GameObject("LoadingCircle");
            DontDestroyOnLoad(circle_);
            circle_.AddComponent<LoadingCircle>();
        }
        return instance;
    }
}
