using UnityEngine;

/// <summary>
/// Keeps its object (what the tutorial needs across its scenes) alive through scene loads until
/// the login scene destroys it with DestroyMe. A second copy destroys itself.
/// </summary>
public class TutorialDontDestroyOnLoad : MonoBehaviour
{
    private static TutorialDontDestroyOnLoad instance;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void DestroyMe()
    {
        if (instance == null)
        {
            return;
        }

        Destroy(instance.gameObject);
        instance = null;
    }
}
