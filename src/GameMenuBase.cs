using UnityEngine;

/// <summary>
/// Manager of a pre-match menu scene (one instance per type, kept in _instance from Awake until
/// OnDestroy). It lists the player's playable decks as deck tiles to choose from.
/// </summary>
public abstract class GameMenuBase<T> : MonoBehaviour where T : GameMenuBase<T>
{
    protected static T _instance;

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

    /// <summary>
    /// Creates a tile for each playable deck of the player, in the player's order; the player
    /// picks one by clicking it.
    /// </summary>
    protected void InitiateDecks()
    {
        GameDecksPanel.CreateDecks();
    }
}
