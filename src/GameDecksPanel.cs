using UnityEngine;

/// <summary>
/// The scrolling list of the player's decks before a match: GameDeck tiles are added to its grid
/// and forward their drags and scrolls to its scroll view. The static accessors read the panel
/// that woke last and are null without one.
/// </summary>
public class GameDecksPanel : MonoBehaviour
{
    [SerializeField] private UIScrollView _scrollView = null;
    [SerializeField] private UIPanel _panel = null;
    [SerializeField] private UIGrid _grid = null;

    private static GameDecksPanel instance;

    public static UIScrollView ScrollView { get { return instance ? instance._scrollView : null; } }
    public static UIPanel Panel { get { return instance ? instance._panel : null; } }
    public static UIGrid Grid { get { return instance ? instance._grid : null; } }

    void Awake()
    {
        instance = this;

        // Unset links are taken from this object and its children.
        if (_scrollView == null) _scrollView = GetComponentInChildren<UIScrollView>();
        if (_panel == null) _panel = GetComponentInChildren<UIPanel>();
        if (_grid == null) _grid = GetComponentInChildren<UIGrid>();
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
