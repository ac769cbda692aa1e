using UnityEngine;

/// <summary>
/// Base of the components that hold a scene's tween curves as fields set in the scene (see
/// GameAnimationCurves).
/// </summary>
public abstract class AnimationCurves : MonoBehaviour
{
}
