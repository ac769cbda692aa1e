// Replacement for NGUI (global namespace): RealTime, the time in seconds since the start, not affected by
// Time.timeScale.
using UnityEngine;

public static class RealTime
{
    public static float time
    {
        get { return Time.realtimeSinceStartup; }
    }
}
