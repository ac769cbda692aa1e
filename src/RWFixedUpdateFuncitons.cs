/*
 * Calls RWFixedUpdate on every registered object each time RWFixedUpdateAll runs; registration
 * ignores null and repeats. The loop walks a snapshot of the registry, so callbacks may register
 * or unregister objects: ones removed during a step are skipped and ones added wait for the next
 * step.
 */
using System.Collections.Generic;

/// <summary>
/// The fixed-step twin of RWUpateFuncitons: registered IRWFixedUpdate objects get RWFixedUpdate
/// from MBInstance.FixedUpdate.
/// </summary>
public static class RWFixedUpdateFuncitons
{
    static readonly List<IRWFixedUpdate> _updates = new List<IRWFixedUpdate>();
    static readonly List<IRWFixedUpdate> _updatesThisStep = new List<IRWFixedUpdate>();

    public static void RWStartFixedUpdating(IRWFixedUpdate update_)
    {
        if (update_ == null)
        {
            RWDebug.LogWarning("RWStartFixedUpdating called with null");
            return;
        }
        if (_updates.Contains(update_))
        {
            return;
        }
        _updates.Add(update_);
        MBInstance instance_ = MBInstance.Instance;
    }

    public static void RWStopFixedUpdating(IRWFixedUpdate update_)
    {
        _updates.Remove(update_);
    }

    public static void RWFixedUpdateAll()
    {
        _updatesThisStep.Clear();
        _updatesThisStep.AddRange(_updates);
        foreach (IRWFixedUpdate iUpdate_ in _updatesThisStep)
        {
            if (!_updates.Contains(iUpdate_))
            {
                continue;
            }
            UnityEngine.Object unityObject_ = iUpdate_ as UnityEngine.Object;
            // A destroyed Unity object equals null through Unity's operator while the reference
            // itself is still set; such objects are dropped from the registry, and non-Unity
            // objects pass this check.
            if (!ReferenceEquals(unityObject_, null) && unityObject_ == null)
            {
                _updates.Remove(iUpdate_);
                continue;
            }
            iUpdate_.RWFixedUpdate();
        }
    }
}
