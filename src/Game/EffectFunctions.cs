/*
 * Thin wrappers that spawn or remove visual effects through VisualEffectsManager, each returning
 * early while the opponent AI is simulating so that simulated moves produce no visuals. A null
 * effect is logged and ignored rather than passed on.
 */
namespace Game
{
	using ObjectSerialization;

    public static class EffectFunctions
    {
        	public enum Name
			{
			None,
			ActivateVisualEffect
	}
        public static void ActivateVisualEffect(VisualEffectsManager.VisualEffect effect)
        {
            // Checked before the null test, so a null effect during simulation is not logged.
            if (OpponentAI.InSimulatingMode)
            {
                return;
            }
            if(effect == null)
             {
                RWDebug.LogError("EffectFunctions.ActivateVisualEffect: effect is null! ");
                return;
             }
            VisualEffectsManager.Spawn(effect);
        }
        public static void DestroyVisualEffect(VisualEffectsManager.VisualEffect effect)
        {
            if(OpponentAI.InSimulatingMode){return;}
            if(effect == null)
            {
               RWDebug.LogError("EffectFunctions.DestroyVisualEffect: effect is null!"); 
               return;
            }
            VisualEffectsManager.Instance.DestroyEffect(effect);
        }
        public static void DestroyVisualEffectZone(Card.Affiliation affiliation_, UserObject.Owner player_)
        {
            if (OpponentAI.InSimulatingMode) { return; }
            // Removes effects by affiliation and owner rather than by instance, so there is no
            // effect argument to null-check.
            VisualEffectsManager.Instance.DestroyEffectZone(affiliation_, player_);
        }
    }
}
