using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player's profile: name, status, rating and league, games and wins (all, multiplayer,
/// singleplayer, adventure, friendly battles), minutes played and each race's level. It shows the
/// player's own profile, or another player's (the opponent's in a game). The texts go to labels
/// that are children named after the value: "DisplayName", "Status", "Rating", "League",
/// "AllGames", "AllWins", "MultiplayerGames", "MultiplayerWins", "SingleplayerGames",
/// "SingleplayerWins", "AdventureGames", "AdventureWins", "BattleGames", "MinutesPlayed" and
/// "Level" + race name.
/// </summary>
public class ProfileMenu : MenuPanelSingleton<ProfileMenu>
{
    #region static

    /// <summary>
    /// The player shown last.
    /// </summary>
    public static Person Shown { get; private set; }

    /// <summary>
    /// Shows the player's own profile.
    /// </summary>
    public static void Show()
    {
        Show(RWPlayer.Me);
    }

    public static void Show(Person person_)
    {
        if (person_ == null)
        {
            person_ = RWPlayer.Me;
        }
        Shown = person_;
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.Fill(person_);
            }
        });
    }

    /// <summary>
    /// Creates the menu hidden, so tools can show it later in a sequence.
    /// </summary>
    public static void CreateIfNeededButNotForShowing()
    {
        if (_instance != null)
        {
            return;
        }
        ProfileMenu created_ = StorageManager.CreateGenericMultiPlatform<ProfileMenu>();
        if (_instance == null)
        {
            _instance = created_;
        }
    }

    #endregion

    private readonly Dictionary<string, UILabel> _labels = new Dictionary<string, UILabel>();

    protected override void Awake()
    {
        base.Awake();
        foreach (UILabel label_ in GetComponentsInChildren<UILabel>(true))
        {
            _labels[label_.gameObject.name] = label_;
        }
    }

    /// <summary>
    /// The values of person_ as they are shown, keyed by label name.
    /// </summary>
    public static Dictionary<string, string> GetTexts(Person person_)
    {
        Dictionary<string, string> texts_ = new Dictionary<string, string>();
        texts_["DisplayName"] = string.IsNullOrEmpty(person_.DisplayName) ? person_.UserName : person_.DisplayName;
        texts_["Status"] = TextManager.getStatusText(person_.playerStatus);
        texts_["Rating"] = person_.GetRatingDisplayString();
        texts_["League"] = person_.GetLeagueName().ToString();
        texts_["AllGames"] = person_.GetAllGames().ToString();
        texts_["AllWins"] = person_.GetAllWins().ToString();
        texts_["MultiplayerGames"] = person_.GetAllMultiplayerGames().ToString();
        texts_["MultiplayerWins"] = person_.GetAllMultiplayerWins().ToString();
        texts_["SingleplayerGames"] = person_.GetAllSingleplayerGames().ToString();
        texts_["SingleplayerWins"] = person_.GetAllSingleplayerWins().ToString();
        texts_["AdventureGames"] = person_.GetAllAdventureGames().ToString();
        texts_["AdventureWins"] = person_.GetAdventureWins().ToString();
        texts_["BattleGames"] = person_.GetAllBattleGames().ToString();
        texts_["MinutesPlayed"] = person_.GetAllMinutesPlayed().ToString();
        if (person_.PlayerRaces != null)
        {
            foreach (KeyValuePair<Card.Race, Person.RaceInfo> race_ in person_.PlayerRaces)
            {
                if (race_.Value != null)
                {
                    texts_["Level" + race_.Key] = race_.Value.level.ToString();
                }
            }
        }
        return texts_;
    }

    private void Fill(Person person_)
    {
        foreach (KeyValuePair<string, string> text_ in GetTexts(person_))
        {
            UILabel label_;
            if (_labels.TryGetValue(text_.Key, out label_) && label_ != null)
            {
                label_.text = text_.Value;
            }
        }
        RWDebug.Log("ProfileMenu: " + person_.DisplayName);
    }

    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsMobile ? Constants.SETTINGS_MENU_POSITION_MOBILE : Constants.SETTINGS_MENU_POSITION_PC;
    }
}
