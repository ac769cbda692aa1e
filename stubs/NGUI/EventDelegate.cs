// Replacement for NGUI (global namespace): EventDelegate, a callback that NGUI components (UIInput, UITweener)
// keep in lists and execute: either a parameterless delegate, or a named parameterless method of a
// MonoBehaviour called by reflection (private methods too). A one-shot delegate leaves its list once executed.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    #region Fields
    Callback _callback;
    MonoBehaviour _target;
    string _methodName;
    bool _bOneShot;
    #endregion

    #region Construction
    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        _target = target;
        _methodName = methodName;
    }
    #endregion

    /// <summary>False when the delegate has nothing to call, or its target object was destroyed.</summary>
    bool BIsValid
    {
        get
        {
            if (_callback != null)
            {
                UnityEngine.Object owner_ = _callback.Target as UnityEngine.Object;
                return ReferenceEquals(owner_, null) || owner_ != null;
            }
            return _target != null && !string.IsNullOrEmpty(_methodName);
        }
    }

    /// <summary>Calls the delegate or the named method. Returns false when there was nothing to call.</summary>
    public bool Execute()
    {
        if (!BIsValid)
        {
            return false;
        }
        if (_callback != null)
        {
            _callback();
            return true;
        }
        MethodInfo method_ = FindMethod(_target.GetType(), _methodName);
        if (method_ == null)
        {
            Debug.LogError("EventDelegate: " + _target.GetType() + " has no parameterless method " + _methodName);
            return false;
        }
        method_.Invoke(_target, null);
        return true;
    }

    /// <summary>Adds a delegate for callback to list; a oneShot delegate is removed once executed.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        EventDelegate delegate_ = new EventDelegate(callback) { _bOneShot = oneShot };
        list.Add(delegate_);
        return delegate_;
    }

    /// <summary>Executes every delegate of the list (one-shot ones are removed first); a list changed while it
    /// runs is read from a copy.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate delegate_ in list.ToArray())
        {
            if (delegate_ == null)
            {
                continue;
            }
            if (delegate_._bOneShot)
            {
                list.Remove(delegate_);
            }
            delegate_.Execute();
        }
    }

    static MethodInfo FindMethod(Type type_, string methodName_)
    {
        for (Type current_ = type_; current_ != null; current_ = current_.BaseType)
        {
            MethodInfo method_ = current_.GetMethod(methodName_, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (method_ != null)
            {
                return method_;
            }
        }
        return null;
    }
}
