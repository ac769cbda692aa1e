/*
 * Static entry points for spawning and removing visual effects. Each entry point returns without
 * doing anything when OpponentAI reports simulating mode or another thread, so AI simulation never
 * touches scene objects.
 */
using static ZalteNia.VisualEffectsManager;

namespace ZalteNia
{
    public static class EffectFunctions
    {
        /// <summary>
        /// Holds None and ActivateVisualEffect only. DestroyVisualEffect and
        /// DestroyVisualEffectZone have no entries.
        /// </summary>
        public enum Name
        {
            None,
            ActivateVisualEffect
        }

        public static void ActivateVisualEffect(VisualEffect effect)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                return;
            }

            if (effect == null)
            {
                RWDebug.LogError("EffectFunctions.ActivateVisualEffect: effect is null! ");
                return;
            }

            // Spawn comes from the static import of VisualEffectsManager.
            Spawn(effect);
        }

        public static void DestroyVisualEffect(VisualEffect effect)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                return;
            }

            if (effect == null)
            {
                RWDebug.LogError("EffectFunctions.DestroyVisualEffect: effect is null!");
                return;
            }

            // The destroy is routed through VisualEffectsManager.Instance via Do.
            VisualEffectsManager.Instance.Do("20", x =>
            {
                x.DestroyEffect(effect);
            });
        }

        /// <summary>
        /// Removes the zone for one affiliation and owner pair. Unlike the other two methods, it
        /// takes no effect and does no null check.
        /// </summary>
        public static void DestroyVisualEffectZone(Card.Affiliation affiliation_, UserObject.Owner player_)
        {
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                return;
            }

            VisualEffectsManager.Instance.Do("26", x =>
            {
                x.DestroyEffectZone(affiliation_, player_);
            });
        }
    }
}
