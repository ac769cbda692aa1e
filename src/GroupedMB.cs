using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pass in an int or something to group the objects by.
/// If T does not inherit from GroupedMB<T>, you failed
/// </summary>
public abstract class GroupedMB<T> : MonoBehaviour where T : GroupedMB<T>
{
    /// <summary>
    /// Only the entry that still points at this object is removed on destroy, so a newer object
    /// under the same key keeps its slot.
    /// </summary>
    private string _key;
    protected abstract System.Type GetEnumType();

    void Awake()
    {
        SetType(GetEnumType()); 

        _dictionary[_key] = this as T;
    }

    private void SetType(System.Type enum_)
    {
        _key = enum_.ToString();
        _key = _key.Replace(".", "_");
    }
    private static Dictionary<string, T> _dictionary = new Dictionary<string, T>();
    void OnDestroy()
    {
        if (_dictionary.Get(_key, string.Empty) == this)
        {
            _dictionary.Remove(_key);
        }
    }
}
