// Replacement for GoKit (global namespace): GoTweenConfig, what a tween does: the int and float properties it
// moves (by name, to an end value) and what it calls when complete. Each method returns the config, so calls
// chain.
using System;
using System.Collections.Generic;

public class GoTweenConfig
{
    internal class Property
    {
        internal string Name;
        internal double EndValue;
        internal bool BIsInt;
    }

    internal readonly List<Property> Properties = new List<Property>();
    internal Action<AbstractGoTween> OnCompleteAction;

    public GoTweenConfig floatProp(string propertyName, float endValue)
    {
        Properties.Add(new Property { Name = propertyName, EndValue = endValue, BIsInt = false });
        return this;
    }

    public GoTweenConfig intProp(string propertyName, int endValue)
    {
        Properties.Add(new Property { Name = propertyName, EndValue = endValue, BIsInt = true });
        return this;
    }

    public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
    {
        OnCompleteAction = onComplete;
        return this;
    }
}
