/*
 * Keeps static caches of loaded AudioClip assets and frees them in bulk: the unload method passes
 * each cached unit clip, named clip and the _vsSound clip to Resources.UnloadAsset, then sets
 * fresh empty caches so later loads refill them.
 */
using System.Collections.Generic;
using ZalteNia;
using UnityEngine;
using ZalteNia.UserControllers.UserAvatars;

public static partial class SoundsStorageManager
{
    public static void UnloadAllUnitPlaceOnBattleFieldSounds()
    {
        foreach (var unit in _loadedUnitsClips.Values)
        {
            foreach (var audioUnitClips in unit.Values)
            {
                Resources.UnloadAsset(audioUnitClips);
            }
        }

        foreach (var audioClip in _audioClips.Values)
        {
            Resources.UnloadAsset(audioClip);
        }

        _audioClips = new Dictionary<string, AudioClip>();

        _loadedUnitsClips = new Dictionary<int, Dictionary<int, AudioClip>>();
        // Unity's bool conversion is false for a null or destroyed object, so UnloadAsset is
        // skipped when no clip is held.
        if (_vsSound)
        {
            Resources.UnloadAsset(_vsSound);
        }

        _vsSound = null;
    }

    #region Sounds

    /// <summary>
    /// Two-level cache where each outer int key holds its own int-keyed set of clips.
    /// </summary>
    private static Dictionary<int, Dictionary<int, AudioClip>> _loadedUnitsClips =
        new Dictionary<int, Dictionary<int, AudioClip>>();

    private static Dictionary<int, Dictionary<HeroEmoteType, Dictionary<int, AudioClip>>> _loadedHeroEmotesClips =
        new Dictionary<int, Dictionary<HeroEmoteType, Dictionary<int, AudioClip>>>();

    private static Dictionary<string, AudioClip> _audioClips = new Dictionary<string, AudioClip>();

    #endregion
}
