using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pictures that depend on game data: card and hero avatars (from the race's avatar bundles),
/// league icons, reward icons and the chest glow materials. Loaded from the asset bundles by name
/// and cached until UnloadAllTextures, which scenes call when they are left.
/// </summary>
public static class TexturesStorageManager
{
    #region Types

    /// <summary>
    /// Where an avatar is shown; each place has its own cut of the picture.
    /// </summary>
    public enum AvatarType
    {
        Normal,
        Small,
        Campaign,
        Tutorial,
        Deck,
        DeckBuilderChosenHero,
    }

    #endregion


    #region Properties

    static Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();
    static Dictionary<string, Material> _materials = new Dictionary<string, Material>();

    #endregion


    #region Avatars

    /// <summary>
    /// The avatar of a card or hero ("Avatar_ID" plus the cut's suffix), from the avatar bundle of
    /// its race: heroes from the heroes bundle, units and spells from the cards bundle.
    /// Mercenaries (and races without a bundle) use the mercenaries cards bundle.
    /// </summary>
    public static Sprite GetAvatarTexture(int id_, AvatarType type_, Card.Race race_, bool bIsSpell_ = false, bool bIsHero_ = false)
    {
        bool bHero_ = bIsHero_ || type_ == AvatarType.Deck || type_ == AvatarType.DeckBuilderChosenHero;
        string name_ = "Avatar_" + id_ + GetAvatarSuffix(type_);
        return GetSprite(GetAvatarBundle(race_, bHero_), name_);
    }

    static string GetAvatarSuffix(AvatarType type_)
    {
        switch (type_)
        {
            case AvatarType.Small: return "_Small";
            case AvatarType.Campaign: return "_Campaign";
            case AvatarType.Tutorial: return "_Tutorial";
            case AvatarType.Deck: return "_Deck";
            case AvatarType.DeckBuilderChosenHero: return "_ChosenHero";
            default: return string.Empty;
        }
    }

    static RWAssetBundle.Type GetAvatarBundle(Card.Race race_, bool bHero_)
    {
        switch (race_)
        {
            case Card.Race.Humans:
                return bHero_ ? RWAssetBundle.Type.AvatarsHumansHeroes : RWAssetBundle.Type.AvatarsHumansCards;
            case Card.Race.Monsters:
                return bHero_ ? RWAssetBundle.Type.AvatarsMonstersHeroes : RWAssetBundle.Type.AvatarsMonstersCards;
            case Card.Race.Nature:
                return bHero_ ? RWAssetBundle.Type.AvatarsNatureHeroes : RWAssetBundle.Type.AvatarsNatureCards;
            default:
                return RWAssetBundle.Type.AvatarsMercenariesCards;
        }
    }

    #endregion


    #region Icons

    /// <summary>
    /// The league's icon; UnRanked shows the game's logo.
    /// </summary>
    public static Sprite GetLeagueIcon(League.Name league_)
    {
        string name_;
        switch (league_)
        {
            case League.Name.Bronze: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.BRONZE; break;
            case League.Name.Silver: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.SILVER; break;
            case League.Name.Gold: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.GOLD; break;
            case League.Name.Master: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.MASTER; break;
            case League.Name.Diamond: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.DIAMOND; break;
            case League.Name.Archon: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.ARCHON; break;
            default: name_ = Constants.LEAGUE_ICON_SPRITE_NAMES.LOGO_IXVENEX; break;
        }
        return GetSprite(RWAssetBundle.Type.Global_Texture, name_);
    }

    /// <summary>
    /// The icon of a day of the daily reward calendar: the kind of its reward (the chest's own for
    /// a chest) in the day's state.
    /// </summary>
    public static Sprite GetDailyRewardGridItemIcon(MainMenu.DailyRewardGridItem.Type type_, DailyRewardBundle bundle_)
    {
        if (bundle_ == null)
        {
            return null;
        }
        string reward_ = bundle_.rewardType == RewardBundle.RewardType.Chest
            ? bundle_.GetFirstVirtualGoodType().ToString()
            : bundle_.rewardType.ToString();
        return GetSprite(RWAssetBundle.Type.Global_Texture_MainMenu, "DailyReward_" + reward_ + "_" + type_);
    }

    /// <summary>
    /// The small icon of one reward item (gold, runes, XP, a chest, a card or a card back).
    /// </summary>
    public static Sprite GetSmallRewardIconSprite(RWReward.Params reward_)
    {
        if (reward_ == null)
        {
            return null;
        }
        string name_ = "SmallReward_" + reward_.type;
        if (reward_.type == RWReward.Type.Chest)
        {
            name_ += "_" + reward_.virtualGoodType;
        }
        return GetSprite(RWAssetBundle.Type.Global_Texture, name_);
    }

    /// <summary>
    /// The material that lights a chest's icon with an orange glow.
    /// </summary>
    public static Material GetChestIconOrangeGlowMaterial(VirtualGood.Type type_)
    {
        return GetMaterial(RWAssetBundle.Type.Global_Texture_MainMenu, "ChestIcon_OrangeGlow_" + type_);
    }

    #endregion


    #region Cache

    public static void UnloadAllTextures()
    {
        _sprites = new Dictionary<string, Sprite>();
        _materials = new Dictionary<string, Material>();
    }

    static Sprite GetSprite(RWAssetBundle.Type bundleType_, string name_)
    {
        string key_ = bundleType_ + "/" + name_;
        Sprite sprite_;
        if (_sprites.TryGetValue(key_, out sprite_) && sprite_ != null)
        {
            return sprite_;
        }

        sprite_ = LoadAsset<Sprite>(bundleType_, name_);
        if (sprite_ != null)
        {
            _sprites[key_] = sprite_;
        }
        return sprite_;
    }

    static Material GetMaterial(RWAssetBundle.Type bundleType_, string name_)
    {
        string key_ = bundleType_ + "/" + name_;
        Material material_;
        if (_materials.TryGetValue(key_, out material_) && material_ != null)
        {
            return material_;
        }

        material_ = LoadAsset<Material>(bundleType_, name_);
        if (material_ != null)
        {
            _materials[key_] = material_;
        }
        return material_;
    }

    static T LoadAsset<T>(RWAssetBundle.Type bundleType_, string name_) where T : Object
    {
        AssetBundle bundle_ = RWAssetBundlesManager.GetAssetBundle(bundleType_);
        if (RWUtils.IsNull(bundle_, "TexturesStorageManager " + bundleType_))
        {
            return null;
        }
        return bundle_.RWLoadAsset<T>(name_);
    }

    #endregion
}
