/*
 * Holds three shared animation curves in a static instance, assigned when Awake runs.
 */
using UnityEngine;

public class GlobalAnimationCurves : MonoBehaviour {

	public AnimationCurve BounceCurve;
    public AnimationCurve TweenIn;
    public AnimationCurve TweenOut;

    static public GlobalAnimationCurves Instance;
	void Awake()
	{
		Instance = this;
	}
}
