using UnityEngine;

/// <summary>
/// The social part of the interface, created once ("Social") and kept across scenes: it holds the
/// friends panel (FriendListMenu). The friend list is refreshed only while it exists.
/// </summary>
public class SocialMenu : MonoBehaviour
{
    public static SocialMenu Instance { get; private set; }

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
