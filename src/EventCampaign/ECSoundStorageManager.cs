/*
 * Loads dialogue voice clips on demand. GetDialogueSound looks in a two-level cache, first by
 * level and then by message. On a miss it loads "EC_" plus the enum name from the AudioCampaign
 * bundle and stores the clip under that level. The asset name ignores the level, so the same
 * message asked for under two levels loads the same clip and caches it twice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EventCampaign
{
    /// <summary>
    /// The voice clips of the event campaign's dialogues, per level and message, loaded from the
    /// campaign audio bundle by the message's name and cached. Sibling of
    /// CampaignSoundStorageManager.
    /// </summary>
    public static class ECSoundStorageManager
    {
        /// <summary>
        /// The enum names are used to build asset names, so their exact spelling, case included,
        /// decides which clip loads; for example, level1PlayerWin1 loads "EC_level1PlayerWin1".
        /// </summary>
        public enum MessageTypeNumber
        {
            level1PlayerStart1,
            level1playerStart2,
            Level1opponentStart1,
            level1PlayerWin1,
            level1OpponentWin1,
            level1CutSceneInnkeeper1,
            level1CutSceneInnkeeper2,
            level1CutSceneAlchemist1,
            level1CutSceneAlchemist2,
            level2PlayerStart1,
            level2OpponentStart1,
            level2PlayerWin1,
            level2PlayerWin2,
            level2OpponentWin1,
            level2OpponentLose1,
            level2CutSceneInnkeeper1,
            level2CutSceneAlchemist1,
            level3PlayerStart1,
            level3OpponentStart1,
            level3PlayerWin1,
            level3OpponentWin1,
            level3OpponentLose1,
            level3CutSceneInnkeeper1,
            level3CutSceneAlchemist1,
            finishedLevel3CutSceneInnkeeper1,
            finishedLevel3CutSceneAlchemist1,
            finishedLevel3CutSceneAlchemist2,
        }

        /// <summary>
        /// Keyed by level, then by message. A level's inner dictionary is created only when its
        /// first clip is found.
        /// </summary>
        static Dictionary<int, Dictionary<MessageTypeNumber, AudioClip>> _loadedClips = new Dictionary<int, Dictionary<MessageTypeNumber, AudioClip>>();

        /// <summary>
        /// The clip of a message of a level ("EC_" + message name); null (logged) when the bundle
        /// lacks it.
        /// </summary>
        public static AudioClip GetDialogueSound(int level_, MessageTypeNumber message_)
        {
            Dictionary<MessageTypeNumber, AudioClip> levelClips_;
            AudioClip clip_;
            // A cached clip that has been destroyed compares equal to null and is loaded again.
            if (_loadedClips.TryGetValue(level_, out levelClips_) && levelClips_.TryGetValue(message_, out clip_) && clip_ != null)
            {
                return clip_;
            }

            AssetBundle bundle_ = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCampaign);
            if (RWUtils.IsNull(bundle_, "ECSoundStorageManager " + level_ + " " + message_))
            {
                // With no campaign audio bundle, null is returned and nothing is cached.
                return null;
            }

            clip_ = bundle_.RWLoadAsset<AudioClip>("EC_" + message_);
            if (clip_ == null)
            {
                RWDebug.LogError("ECSoundStorageManager.GetDialogueSound: no clip for level " + level_ + " " + message_);
                // A missing clip is not cached, so every later call searches the bundle again.
                return null;
            }

            if (!_loadedClips.ContainsKey(level_))
            {
                _loadedClips[level_] = new Dictionary<MessageTypeNumber, AudioClip>();
            }
            _loadedClips[level_][message_] = clip_;
            return clip_;
        }
    }
}
