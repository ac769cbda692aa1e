/*
 * Serves audio clips from static caches and loads each one from an asset bundle on first request.
 * Clips requested by name are cached in a dictionary keyed by that name. Three fixed clips each
 * have their own field. Private helpers read unit and hero emote clips that are already loaded in
 * nested dictionaries, and pick which bundle holds a card's sounds.
 */
using UnityEngine;

public static partial class SoundsStorageManager
{
    private static AudioClip _vsSound;
    private static AudioClip _heroesAnimationsSound;
    private static AudioClip _unitHitBattlefieldOnDropSound;

    /// <summary>
    /// Only reads the cache and never loads anything. A missing id or a missing random key both
    /// give null.
    /// </summary>
    private static AudioClip FindLoadedClipForIDAndRandom(int id_, int random_)
    {
        if (_loadedUnitsClips.ContainsKey(id_))
        {
            if (_loadedUnitsClips[id_].ContainsKey(random_))
            {
                return _loadedUnitsClips[id_][random_];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Whatever the bundle lookup returns is stored under the name, including null. A failed load
    /// is therefore cached, and later calls for that name return null without trying again.
    /// </summary>
    public static AudioClip GetSound(string name_, RWAssetBundle.Type assetBundleType_)
    {
        if (_audioClips.ContainsKey(name_))
        {
            return _audioClips[name_];
        }

        _audioClips[name_] = RWUtils.GetFromAssetBundle<AudioClip>(name_, assetBundleType_, false);

        return _audioClips[name_];
    }

    /// <summary>
    /// Walks three nested levels, id then emote type then index. A miss at any level returns null.
    /// </summary>
    private static AudioClip FindLoadedHeroEmoteClipForID(int id_, ZalteNia.UserControllers.UserAvatars.HeroEmoteType type_, int index_)
    {
        if (_loadedHeroEmotesClips.ContainsKey(id_))
        {
            if (_loadedHeroEmotesClips[id_].ContainsKey(type_))
            {
                if (_loadedHeroEmotesClips[id_][type_].ContainsKey(index_))
                {
                    return _loadedHeroEmotesClips[id_][type_][index_];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    public static AudioClip GetVSSound()
    {
        // The field is tested for null, so a failed load leaves it empty and the next call tries
        // again. This differs from GetSound, which keeps the null.
        if (_vsSound == null)
        {
            AssetBundle bundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioGameVsAnnouncer);

            if (RWUtils.IsNull(bundle, "1"))
            {
                return null;
            }

            _vsSound = RWUtils.RWLoadAsset<AudioClip>(bundle, "Innkeeper_Versus");
        }

        return _vsSound;
    }

    public static AudioClip GetVSHeroesAnimationsSound()
    {
        if (_heroesAnimationsSound == null)
        {
            AssetBundle bundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioGameVsAnnouncer);

            if (RWUtils.IsNull(bundle, "1"))
            {
                return null;
            }

            _heroesAnimationsSound = RWUtils.RWLoadAsset<AudioClip>(bundle, "Heroes_revealed_before_animating_to_their_slots_SFX");
        }

        return _heroesAnimationsSound;
    }

    public static AudioClip GetUnitHitBattlefieldOnDropSound()
    {
        if (_unitHitBattlefieldOnDropSound == null)
        {
            // Unlike the two announcer clips, this one comes from the SFX bundle.
            AssetBundle bundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioSFX);

            if (RWUtils.IsNull(bundle, "1"))
            {
                return null;
            }

            _unitHitBattlefieldOnDropSound = RWUtils.RWLoadAsset<AudioClip>(bundle, "Card_Short_Drop_On_Battlefield_3");
        }

        return _unitHitBattlefieldOnDropSound;
    }

    /// <summary>
    /// Returns the announcer bundle for heroes, the cards bundle for the four listed races, and
    /// null for any other race or for an id without card params.
    /// </summary>
    private static AssetBundle GetProperUnitAssetBundle(int id_)
    {
        Card.Params cardParams = RWUtils.Get(Card.CardsParamsCollection, id_, string.Empty);

        if (RWUtils.IsNull(cardParams, "62"))
        {
            return null;
        }

        // The hero check runs before the race switch, so a hero's race is never looked at.
        if (cardParams.IsHero)
        {
            return RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioGameVsAnnouncer);
        }

        switch (cardParams.race)
        {
            case Card.Race.Humans:
                return RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCards);
            case Card.Race.Nature:
                return RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCards);
            case Card.Race.Monsters:
                return RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCards);
            case Card.Race.Mercenaries:
                return RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCards);
        }

        return null;
    }
}
