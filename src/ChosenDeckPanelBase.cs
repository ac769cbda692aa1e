using TMPro;
using UnityEngine;

/// <summary>
/// Panel of a pre-match menu showing the chosen deck: its hero avatar, name, race and the player's
/// level with that race. One instance per type.
/// </summary>
public abstract class ChosenDeckPanelBase<T> : MBSingleton<T> where T : ChosenDeckPanelBase<T>
{
    #region Fields
    [SerializeField]
    protected TextMeshPro textMesh_name;
    [SerializeField]
    protected TextMeshPro _textMesh_race;
    [SerializeField]
    protected TextMeshPro _textMesh_level;
    [SerializeField]
    protected SpriteRenderer _avatarSpriteRenderer;
    [SerializeField]
    protected GameObject _avatarWithEffects;

    protected Deck _deck;
    protected Person.RaceInfo _race;
    #endregion

    #region Initiate
    /// <summary>
    /// Shows the avatar of the deck's hero.
    /// </summary>
    protected void InitiateAvatar(Deck deck_)
    {
        if (RWUtils.IsNull(deck_, "InitiateAvatar deck_"))
        {
            return;
        }
        Sprite avatar_ = TexturesStorageManager.GetAvatarTexture(deck_.HeroID, TexturesStorageManager.AvatarType.Deck, deck_.Race, false, true);
        if (_avatarSpriteRenderer != null)
        {
            _avatarSpriteRenderer.sprite = avatar_;
        }
    }

    /// <summary>
    /// Takes the player's progress with the deck's race and shows the deck's info.
    /// </summary>
    protected void InitiateBasicInfo()
    {
        if (RWUtils.IsNull(_deck, "InitiateBasicInfo _deck"))
        {
            return;
        }
        _race = RWPlayer.Me != null ? RWUtils.Get(RWPlayer.Me.PlayerRaces, _deck.Race) : null;
        InitiateBasicInfoImplement();
    }

    /// <summary>
    /// Shows the deck's name and race and the level in _race.
    /// </summary>
    protected void InitiateBasicInfoImplement()
    {
        if (RWUtils.IsNull(_deck, "InitiateBasicInfoImplement _deck"))
        {
            return;
        }
        if (textMesh_name != null)
        {
            textMesh_name.RWSetTextMultilanguage(_deck.Name, "ChosenDeckPanel name");
        }
        if (_textMesh_race != null)
        {
            _textMesh_race.RWSetTextMultilanguage(_deck.Race.GetMultilanguageString(), "ChosenDeckPanel race");
        }
        if (_textMesh_level != null)
        {
            _textMesh_level.RWSetText(_race != null ? _race.level : 0, "ChosenDeckPanel level");
        }
    }

    /// <summary>
    /// Shows the texts again in the current language.
    /// </summary>
    protected void RefreshTextsToFitCurrentLanguageProtected()
    {
        if (_deck == null)
        {
            return;
        }
        InitiateBasicInfoImplement();
    }

    protected void ShowAvatarSpriteRenderer(bool bShow_)
    {
        if (_avatarSpriteRenderer != null)
        {
            _avatarSpriteRenderer.gameObject.SetActive(bShow_);
        }
    }

    protected void ShowAvatarWithEffects(bool bShow_)
    {
        RWUtils.SetActiveSafe(_avatarWithEffects, bShow_);
    }
    #endregion
}
