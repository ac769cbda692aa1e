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

    /// <summary>
    /// A pre-match menu lists the player's decks: when the scene's manager has not filled the grid
    /// already, the panel does it.
    /// </summary>
    void Start()
    {
        if (_grid != null && _grid.transform.childCount == 0)
        {
            CreateDecks();
        }
    }

    /// <summary>
    /// Creates a tile for each playable deck of the player, in the player's order; the player
    /// picks one by clicking it.
    /// </summary>
    public static void CreateDecks()
    {
        GameDeck.ResetStaticVariables();
        if (StorageGameMenu.Instance == null)
        {
            StorageManager.InstantiateGameMenuResources();
        }

        if (UserProfile.CurrentData == null || UserProfile.CurrentData.Decks == null)
        {
            RWDebug.LogWarning("GameDecksPanel.CreateDecks: the player has no decks");
            return;
        }

        foreach (Deck deck_ in UserProfile.CurrentData.Decks)
        {
            if (deck_ == null || !deck_.GetIsPlayable())
            {
                continue;
            }
            GameDeck.Create(deck_);
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
