// Replacement for GoKit (global namespace): Go, starts tweens and runs them on the engine's frame loop (a hidden
// object, kept across scenes, whose Update advances every running tween by Time.deltaTime).
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour
{
    static Go _instance;
    static readonly List<AbstractGoTween> _tweens = new List<AbstractGoTween>();

    /// <summary>Starts tweening target's properties as config_ says, over duration seconds.</summary>
    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        EnsureRunner();
        GoTween tween_ = new GoTween(target, duration, config);
        _tweens.Add(tween_);
        return tween_;
    }

    /// <summary>Destroys every running tween of target, without calling their onComplete.</summary>
    public static void killAllTweensWithTarget(object target)
    {
        foreach (AbstractGoTween tween_ in _tweens.ToArray())
        {
            GoTween goTween_ = tween_ as GoTween;
            if (goTween_ != null && ReferenceEquals(goTween_.Target, target))
            {
                tween_.destroy();
            }
        }
    }

    internal static void Remove(AbstractGoTween tween_)
    {
        _tweens.Remove(tween_);
    }

    static void EnsureRunner()
    {
        if (_instance != null)
        {
            return;
        }
        GameObject runner_ = new GameObject("GoKit");
        DontDestroyOnLoad(runner_);
        _instance = runner_.AddComponent<Go>();
    }

    void Update()
    {
        float delta_ = Time.deltaTime;
        foreach (AbstractGoTween tween_ in _tweens.ToArray())
        {
            tween_.Update(delta_);
        }
    }
}
