// Replacement for GoKit (global namespace): GoTween, moves the named int/float properties of a target object
// (by reflection) from their values at the start to the configured end values, linearly over duration seconds,
// then calls the config's onComplete. Int properties take the rounded value.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GoTween : AbstractGoTween
{
    class Animated
    {
        internal PropertyInfo Property;
        internal double StartValue;
        internal double EndValue;
        internal bool BIsInt;
    }

    #region Fields
    internal readonly object Target;
    readonly float _duration;
    readonly Action<AbstractGoTween> _onComplete;
    readonly List<Animated> _animated = new List<Animated>();
    float _elapsed;
    #endregion

    internal GoTween(object target_, float duration_, GoTweenConfig config_)
    {
        Target = target_;
        _duration = duration_;
        _onComplete = config_.OnCompleteAction;
        foreach (GoTweenConfig.Property property_ in config_.Properties)
        {
            PropertyInfo info_ = target_.GetType().GetProperty(property_.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info_ == null || !info_.CanRead || !info_.CanWrite)
            {
                Debug.LogError("GoTween: " + target_.GetType() + " has no readable and writable property " + property_.Name);
                continue;
            }
            _animated.Add(new Animated
            {
                Property = info_,
                StartValue = Convert.ToDouble(info_.GetValue(target_)),
                EndValue = property_.EndValue,
                BIsInt = property_.BIsInt
            });
        }
    }

    public override void complete()
    {
        if (state != GoTweenState.Running)
        {
            return;
        }
        _elapsed = _duration;
        Finish();
    }

    internal override void Update(float deltaTime)
    {
        if (state != GoTweenState.Running)
        {
            return;
        }
        UnityEngine.Object unityTarget_ = Target as UnityEngine.Object;
        if (!ReferenceEquals(unityTarget_, null) && unityTarget_ == null)
        {
            destroy();
            return;
        }
        _elapsed += deltaTime;
        if (_elapsed >= _duration)
        {
            Finish();
            return;
        }
        Apply(_elapsed / _duration);
    }

    void Finish()
    {
        Apply(1f);
        state = GoTweenState.Complete;
        Go.Remove(this);
        if (_onComplete != null)
        {
            _onComplete(this);
        }
    }

    void Apply(float factor_)
    {
        foreach (Animated animated_ in _animated)
        {
            double value_ = animated_.StartValue + (animated_.EndValue - animated_.StartValue) * factor_;
            object boxed_;
            if (animated_.BIsInt)
            {
                boxed_ = Convert.ChangeType((long)Math.Round(value_), animated_.Property.PropertyType);
            }
            else
            {
                boxed_ = Convert.ChangeType(value_, animated_.Property.PropertyType);
            }
            animated_.Property.SetValue(Target, boxed_);
        }
    }
}
