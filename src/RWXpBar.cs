/*
 * Shows experience progress as a filled bar and an "amount/target" label, animated with a GoKit
 * tween. Setup fixes the level bounds and start value and draws them. Begin tweens the Xp property
 * to xpDestination over timeForXpAnimate, and every step redraws through setXpBar. When the tween
 * completes, onFinished runs. StopEnd can end the animation early, or run onFinished directly if
 * no tween exists yet.
 */
using System;
using TMPro;
using UnityEngine;

public class RWXpBar : MonoBehaviour
{
    [SerializeField]
    MeshRenderer meshRendererXp;

    [SerializeField]
    TextMeshPro textMeshXp;

    public Action onFinished;
    Action<AbstractGoTween> onFinishedTween;

    public GoTween FlowTween;
    float startAtXp;
    long xpToNextLevel;
    long xpToLastLevel;
    long xpDestination;
    public bool Stopped = false;
    [SerializeField]
    float timeForXpAnimate = 1;

    public void Setup(long startAtXp, long xpToNextLevel, long xpToLastLevel, long xpDestination, Action onFinished = null)
    {
        // Stops any tween still animating this bar from an earlier Setup.
        Go.killAllTweensWithTarget(this);

        this.startAtXp = startAtXp;
        this.xpToNextLevel = xpToNextLevel;
        this.xpToLastLevel = xpToLastLevel;
        this.xpDestination = xpDestination;
        SetXpText(startAtXp, xpToNextLevel);

        // When both bounds are equal, the bar shows full, which avoids a division by zero.
        float xpPercent = xpToNextLevel != xpToLastLevel ? calculateXpPercent(startAtXp, xpToNextLevel, xpToLastLevel) : 100;
        SetBarValue(xpPercent);

        // Set complete action
        this.onFinished = onFinished;
    }

    void SetBarValue(float value_)
    {
        if (RWUtils.IsNull(meshRendererXp, "1"))
        {
            return;
        }

        RWUtils.Do(meshRendererXp.material, "2", x =>
        {
            x.SetFloat("_Loader", value_);
        });
    }

    void SetXpText(float amount_, float outOf_)
    {
        RWUtils.RWSetText(textMeshXp, amount_.ToString() + "/" + outOf_.ToString(), "1");
    }

    public void StopEnd()
    {
        Stopped = true;
        if (FlowTween == null)
        {

            if (onFinished != null)
            {
                onFinished();
            }
        }
        else
        {
            // Forces a running tween to its end state instead of waiting for it.
            if (FlowTween.state != GoTweenState.Complete && FlowTween.state != GoTweenState.Destroyed)
            {
                FlowTween.complete();
            }
        }
    }

    public void Begin()
    {
        onFinishedTween = OnAnimationFinished;

        GoTweenConfig con = new GoTweenConfig()
            .floatProp("Xp", xpDestination)
            .onComplete(onFinishedTween);
        FlowTween = Go.to(this, timeForXpAnimate, con);
        // If StopEnd was called before Begin, Stopped is already set, so the new tween is
        // completed at once.
        if (Stopped)
        {
            StopEnd();
        }
    }

    void OnAnimationFinished(AbstractGoTween tween_)
    {
        onFinishedTween -= OnAnimationFinished;
        if (onFinished != null)
        {
            onFinished();
        }
    }

    // This is the field that is the target of the tween.
    public float Xp
    {
        get
        {
            return startAtXp;
        }
        set
        {
            startAtXp = value;
            setXpBar();
        }
    }
    void setXpBar()
    {
        float xpPercent = xpToNextLevel != xpToLastLevel ? calculateXpPercent(startAtXp, xpToNextLevel, xpToLastLevel) : 100;
        SetBarValue(xpPercent);
        // The cast drops the tween's fractional part; for example, 149.7 shows as 149.
        SetXpText((int)startAtXp, xpToNextLevel);
    }

    private float calculateXpPercent(float xp , long xpToNextLevel , long xpToLastLevel)
    {
        // Example: xp 150, last level 100 and next level 200 give (150-100)/(200-100)*100 = 50.
        return (xp - xpToLastLevel) / ((float)xpToNextLevel - xpToLastLevel) * 100;
    }
}
