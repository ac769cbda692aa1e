using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class RWUtils
{
    #region Safe access

    /// <summary>
    /// getter_(this_), or default(R) when this_ is null (logged when logIfError_ is given).
    /// </summary>
    public static R Get<T, R>(this T this_, string logIfError_, Func<T, R> getter_)
    {
        if (this_.IsNull(logIfError_) || getter_ == null)
        {
            return default(R);
        }
        return getter_(this_);
    }
    public static R Get<T, R>(this T this_, Func<T, R> getter_)
    {
        return Get(this_, string.Empty, getter_);
    }
    public static R Get<T, R>(this T this_, Func<T, R> getter_, string logIfError_)
    {
        return Get(this_, logIfError_, getter_);
    }

    /// <summary>
    /// The value under key_, or default(V) when the dictionary is null or lacks the key.
    /// </summary>
    public static V Get<K, V>(this Dictionary<K, V> this_, K key_, string logIfError_ = "")
    {
        if (IsKeyNotValid(this_, key_, logIfError_))
        {
            return default(V);
        }
        return this_[key_];
    }

    /// <summary>
    /// The element at index_, or returnIfFailed_ when the list is null, the index is out of range
    /// or the slot holds null.
    /// </summary>
    public static T Get<T>(this List<T> this_, int index_, string logIfError_ = "", T returnIfFailed_ = default(T))
    {
        if (this_.IsIndexNotValid(index_, logIfError_))
        {
            return returnIfFailed_;
        }
        return this_[index_];
    }

    public static T Get<T>(this T[] this_, int index_, string logIfError_ = "", T returnIfFailed_ = default(T))
    {
        if (this_.IsIndexNotValid(index_, logIfError_))
        {
            return returnIfFailed_;
        }
        return this_[index_];
    }

    /// <summary>
    /// The index_'th element of a JSON array, or null when there is none.
    /// </summary>
    public static JSONObject Get(this JSONObject this_, int index_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_) || this_.list.IsIndexNotValid(index_, logIfError_))
        {
            return null;
        }
        return this_.list[index_];
    }

    /// <summary>
    /// Runs action_ on this_ unless it is null (logged when logIfError_ is given); true when it ran.
    /// </summary>
    public static bool Do<T>(this T this_, string logIfError_, Action<T> action_)
    {
        if (this_.IsNull(logIfError_) || action_ == null)
        {
            return false;
        }
        action_(this_);
        return true;
    }
    public static bool Do<T>(this T this_, Action<T> action_)
    {
        return Do(this_, string.Empty, action_);
    }

    /// <summary>
    /// Runs action_ and logs an exception it throws instead of letting it through.
    /// </summary>
    public static bool Try(this string logIfError_, Action action_)
    {
        try
        {
            if (action_ != null)
            {
                action_();
            }
            return true;
        }
        catch (Exception exception_)
        {
            RWDebug.LogError(logIfError_ + " exception: " + exception_);
            return false;
        }
    }

    /// <summary>
    /// Try for code about this_: the log names it when action_ throws.
    /// </summary>
    public static bool Try<T>(this T this_, string logIfError_, Action action_)
    {
        return Try(logIfError_ + " (" + this_ + ")", action_);
    }

    /// <summary>
    /// Runs action_ and hands back the exception it threw, or null when it ran through.
    /// </summary>
    public static Exception Try(Action action_)
    {
        try
        {
            if (action_ != null)
            {
                action_();
            }
            return null;
        }
        catch (Exception exception_)
        {
            return exception_;
        }
    }

    public static void Run<T1, T2>(this Action<T1, T2> this_, T1 t1_, T2 t2_)
    {
        if (this_ != null)
        {
            this_(t1_, t2_);
        }
    }

    #endregion

    #region Checks

    /// <summary>
    /// Whether this_ is the value_ (for enums and other values).
    /// </summary>
    public static bool Is<T>(this T this_, T value_) where T : struct
    {
        return EqualityComparer<T>.Default.Equals(this_, value_);
    }

    /// <summary>
    /// The enum value named by the string, or returnIfFailed_ when it names none.
    /// </summary>
    public static T GetAsEnum<T>(this string this_, T returnIfFailed_) where T : struct
    {
        return GetAsEnum(this_, string.Empty, returnIfFailed_);
    }

    public static bool IsNotNull<T>(this T this_, string logIfError_ = "")
    {
        return IsValid(this_, logIfError_);
    }

    /// <summary>
    /// IsValid that always logs a null as a warning, with the caller's type.
    /// </summary>
    public static bool IsValidLog<T>(this T this_)
    {
        return IsValid(this_, "IsValidLog " + typeof(T).Name, LogType.Warning);
    }

    /// <summary>
    /// True (and logged as an error) when value_ is false: used to stop code that must not run here.
    /// </summary>
    public static bool IsFalse(bool value_, string logIfError_ = "")
    {
        if (!value_ && logIfError_ != string.Empty)
        {
            RWDebug.LogError(logIfError_);
        }
        return !value_;
    }

    public static bool IsNullOrEmpty<T>(this List<T> this_, string logIfError_ = "")
    {
        return IsEmptry(this_, logIfError_);
    }

    public static bool IsKeyValid<K, V>(this Dictionary<K, V> this_, K key_, string logIfError_ = "")
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " Dictionary<" + typeof(K) + ", " + typeof(V) + "> is null! key_: " + key_);
            }
            return false;
        }
        if (key_ == null || !this_.ContainsKey(key_))
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " Dictionary<" + typeof(K) + ", " + typeof(V) + "> has no key_: " + key_);
            }
            return false;
        }
        return true;
    }
    public static bool IsKeyNotValid<K, V>(this Dictionary<K, V> this_, K key_, string logIfError_ = "")
    {
        return IsKeyValid(this_, key_, logIfError_) == false;
    }

    #endregion
}
