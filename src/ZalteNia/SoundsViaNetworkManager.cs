using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The sounds that abilities start and stop during a match (one-shots and loops). Abilities run
    /// on both players' clients, so each client plays them for itself. Each sound has its own
    /// AudioSource, made on first use on the managers' object.
    /// </summary>
    public static class SoundsViaNetworkManager
    {
        public enum SoundType
        {
            Terror_Knight_SFX_Start,
            Terror_Knight_SFX_Loop,
            Terror_Knight_SFX_End,
            ManaLeech_CardDeckLoop_SFX,
            Yaggrasil_SFX,
        }

        static readonly Dictionary<SoundType, AudioSource> _sources = new Dictionary<SoundType, AudioSource>();

        /// <summary>
        /// Plays the sound once at the sound effects volume.
        /// </summary>
        public static void PlaySound(SoundType type_)
        {
            AudioSource source_ = GetSource(type_);
            if (source_ == null)
            {
                return;
            }
            source_.loop = false;
            source_.volume = SoundElement.BShouldPlay ? VolumeSlider.GetValue(VolumeSlider.Type.SFX) : 0f;
            source_.Play();
        }

        /// <summary>
        /// Starts the sound as a loop from silence and raises it to the sound effects volume at
        /// speed_ (volume per second).
        /// </summary>
        public static void FadeSoundIn(SoundType type_, float speed_)
        {
            AudioSource source_ = GetSource(type_);
            if (source_ == null)
            {
                return;
            }
            source_.loop = true;
            source_.volume = 0f;
            source_.Play();
            if (SoundElement.BShouldPlay)
            {
                source_.Fade(MBInstance.Instance, true, speed_, null, VolumeSlider.Type.SFX);
            }
        }

        /// <summary>
        /// Lowers the sound to silence at speed_ and then stops it.
        /// </summary>
        public static void FadeSoundOut(SoundType type_, float speed_)
        {
            AudioSource source_;
            if (!_sources.TryGetValue(type_, out source_) || source_ == null || !source_.isPlaying)
            {
                return;
            }
            source_.Fade(MBInstance.Instance, false, speed_, () =>
            {
                if (source_ != null)
                {
                    source_.Stop();
                }
            }, VolumeSlider.Type.SFX);
        }

        static AudioSource GetSource(SoundType type_)
        {
            AudioSource source_;
            if (_sources.TryGetValue(type_, out source_) && source_ != null)
            {
                return source_;
            }

            AudioClip clip_ = SoundsStorageManager.GetSound(type_.ToString(), RWAssetBundle.Type.AudioSFX);
            if (RWUtils.IsNull(clip_, "SoundsViaNetworkManager " + type_) || MBInstance.Instance == null)
            {
                return null;
            }

            source_ = MBInstance.Instance.gameObject.AddComponent<AudioSource>();
            source_.playOnAwake = false;
            source_.clip = clip_;
            _sources[type_] = source_;
            return source_;
        }
    }
}
