using System.Collections.Generic;

/// <summary>
/// One central update loop: registered IRWUpdate objects get RWUpdate once a frame from
/// MBInstance.Update, instead of each holding its own Unity Update.
/// </summary>
public static class RWUpateFuncitons
{
    static readonly List<IRWUpdate> _updates = new List<IRWUpdate>();
    static readonly List<IRWUpdate> _updatesThisFrame = new List<IRWUpdate>();

    /// <summary>
    /// Registers update_ once; a second call for the same object is ignored.
    /// </summary>
    public static void RWStartUpdating(IRWUpdate update_)
    {
        if (update_ == null)
        {
            RWDebug.LogWarning("RWStartUpdating called with null");
            return;
        }
        if (_updates.Contains(update_))
        {
            return;
        }
        _updates.Add(update_);
        update_.IsUpdating = true;
        // Makes sure the host that calls RWUpdateAll exists.
        MBInstance instance_ = MBInstance.Instance;
    }

    public static void RWStopUpdating(IRWUpdate update_)
    {
        if (_updates.Remove(update_))
        {
            update_.IsUpdating = false;
        }
    }

    /// <summary>
    /// Calls RWUpdate on every registered object. Objects added during the loop start next frame;
    /// objects removed during the loop are skipped; destroyed Unity objects are dropped.
    /// </summary>
    public static void RWUpdateAll()
    {
        _updatesThisFrame.Clear();
        _updatesThisFrame.AddRange(_updates);
        foreach (IRWUpdate iUpdate_ in _updatesThisFrame)
        {
            if (!_updates.Contains(iUpdate_))
            {
                continue;
            }
            UnityEngine.Object unityObject_ = iUpdate_ as UnityEngine.Object;
            if (!ReferenceEquals(unityObject_, null) && unityObject_ == null)
            {
                _updates.Remove(iUpdate_);
                continue;
            }
            iUpdate_.RWUpdate();
        }
    }
}
