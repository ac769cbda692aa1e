/*
 * Null-tolerant helpers for lists, dictionaries and nullable values: null input gives empty
 * results, default values or false instead of throwing, and many helpers log through RWDebug when
 * given a non-empty logIfError_ label. Copies are shallow unless lists or clones are named, and
 * finders return the first match in enumeration order.
 */
using System;
using System.Collections.Generic;
using DeckBuilder;

public static partial class RWUtils
{
    #region Lists

    /// <summary>
    /// A new list with the same items (empty for null).
    /// </summary>
    public static List<T> GetCopy<T>(this List<T> this_)
    {
        // Shallow: the new list shares its items with the source.
        return this_ == null ? new List<T>() : new List<T>(this_);
    }

    /// <summary>
    /// Shallow like the list GetCopy; a null source gives an empty dictionary.
    /// </summary>
    public static Dictionary<K, V> GetCopy<K, V>(this Dictionary<K, V> this_)
    {
        return this_ == null ? new Dictionary<K, V>() : new Dictionary<K, V>(this_);
    }

    /// <summary>
    /// A new dictionary whose lists are new lists too.
    /// </summary>
    public static Dictionary<K, List<V>> GetCopyWithLists<K, V>(this Dictionary<K, List<V>> this_)
    {
        Dictionary<K, List<V>> result_ = new Dictionary<K, List<V>>();
        if (this_ == null)
        {
            return result_;
        }
        foreach (KeyValuePair<K, List<V>> iPair_ in this_)
        {
            // Each list goes through GetCopy, so a null list value becomes an empty list; the
            // items are shared, not cloned.
            result_[iPair_.Key] = GetCopy(iPair_.Value);
        }
        return result_;
    }

    /// <summary>
    /// A new list of clones of the items.
    /// </summary>
    public static List<T> GetCopyWithClones<T>(this List<T> this_) where T : ICloneable
    {
        List<T> result_ = new List<T>();
        if (this_ == null)
        {
            return result_;
        }
        foreach (T iItem_ in this_)
        {
            // Null items stay default(T) instead of being cloned, so positions match the source.
            result_.Add(iItem_ == null ? default(T) : (T)iItem_.Clone());
        }
        return result_;
    }

    /// <summary>
    /// Puts value_ at index_, growing the list with default items when it is shorter.
    /// </summary>
    public static void SetElement<T>(this List<T> this_, int index_, T value_)
    {
        // Bad input is logged and ignored rather than thrown.
        if (this_ == null || index_ < 0)
        {
            RWDebug.LogError("SetElement: list null or index_ < 0, index_: " + index_);
            return;
        }
        // Example: count 2 and index_ 4 add three defaults at 2, 3 and 4, then index 4 is
        // overwritten, leaving count 5.
        while (this_.Count <= index_)
        {
            this_.Add(default(T));
        }
        this_[index_] = value_;
    }

    /// <summary>
    /// Returns on the first item enumerated; null or empty gives default, logged only with a
    /// non-empty logIfError_. A first item equal to default looks the same as an empty sequence.
    /// </summary>
    public static T GetFirst<T>(this IEnumerable<T> this_, string logIfError_ = "")
    {
        if (this_ != null)
        {
            foreach (T iItem_ in this_)
            {
                return iItem_;
            }
        }
        if (logIfError_ != string.Empty)
        {
            RWDebug.LogError(logIfError_ + " GetFirst: no item in " + typeof(T));
        }
        return default(T);
    }

    public static T GetLast<T>(this List<T> this_, string logIfError_ = "")
    {
        // Passes index -1 for a null list, and Count - 1 is also -1 for an empty one, so Get
        // receives an invalid index in both cases.
        return Get(this_, this_ == null ? -1 : this_.Count - 1, logIfError_);
    }

    public static List<T> GetAsOneItemList<T>(this T this_)
    {
        // A missing value (null) gives an empty list, not a list holding null.
        return this_ == null ? new List<T>() : new List<T>() { this_ };
    }

    /// <summary>
    /// Boxes value types; references come back unchanged.
    /// </summary>
    public static object AsObject<T>(this T this_)
    {
        return this_;
    }

    /// <summary>
    /// Removes items from the end until at most amount_ are left.
    /// </summary>
    public static void TrimToAmount<T>(this List<T> this_, int amount_)
    {
        if (this_ == null || this_.Count <= amount_)
        {
            return;
        }
        // Example: count 5 and amount_ 3 remove two items from index 3. A negative amount_ counts
        // as 0 and empties the list.
        this_.RemoveRange(Math.Max(0, amount_), this_.Count - Math.Max(0, amount_));
    }

    public static void AddRangeNoDuplicates<T>(List<T> this_, IEnumerable<T> items_)
    {
        if (this_ == null || items_ == null)
        {
            return;
        }
        foreach (T iItem_ in items_)
        {
            // Checked against the growing list, so repeats within items_ are dropped too; each
            // check is a linear search.
            if (!this_.Contains(iItem_))
            {
                this_.Add(iItem_);
            }
        }
    }

    public static void RemoveItemsThatAreNotInOtherList<T>(List<T> this_, List<T> other_)
    {
        if (this_ == null)
        {
            return;
        }
        // A null other_ removes every item.
        this_.RemoveAll(x => other_ == null || !other_.Contains(x));
    }

    public static void MoveToEndOfList<T>(List<T> this_, T item_)
    {
        // Remove takes only the first occurrence and reports whether it found one, so an absent
        // item leaves the list untouched.
        if (this_ == null || !this_.Remove(item_))
        {
            return;
        }
        this_.Add(item_);
    }

    /// <summary>
    /// Removes repeated items, keeping the first of each.
    /// </summary>
    public static void CleanDuplicates<T>(List<T> this_)
    {
        if (this_ == null)
        {
            return;
        }
        HashSet<T> seen_ = new HashSet<T>();
        // HashSet.Add gives false for a value already seen, so every later repeat is removed while
        // first ones keep their place; T needs matching Equals and GetHashCode.
        this_.RemoveAll(x => !seen_.Add(x));
    }

    /// <summary>
    /// Shuffles the list in place (Fisher-Yates, with Unity's random).
    /// </summary>
    public static void Randomize<T>(this List<T> this_)
    {
        if (this_ == null)
        {
            return;
        }
        for (int i = this_.Count - 1; i > 0; i--)
        {
            // Integer Range excludes its upper bound, so i + 1 lets slot i keep its own item; j_
            // only ever falls in 0..i.
            int j_ = UnityEngine.Random.Range(0, i + 1);
            T swap_ = this_[i];
            this_[i] = this_[j_];
            this_[j_] = swap_;
        }
    }

    /// <summary>
    /// A random item of the list (default when it is empty).
    /// </summary>
    public static T GetRandomValueFromEnum<T>(this List<T> this_)
    {
        if (this_ == null || this_.Count == 0)
        {
            RWDebug.LogError("GetRandomValueFromEnum: empty list of " + typeof(T));
            return default(T);
        }
        // The upper bound is exclusive, so the index is always within 0..Count-1.
        return this_[UnityEngine.Random.Range(0, this_.Count)];
    }

    /// <summary>
    /// Up to count_ items from index_ on; fewer when the list ends first.
    /// </summary>
    public static List<T> RWGetRange<T>(List<T> this_, int index_, int count_)
    {
        // An index at or past the end gives an empty list; a negative one is raised to 0
        // afterwards. Example: count 5, index_ 3 and count_ 10 take GetRange(3, 2).
        if (this_ == null || index_ >= this_.Count)
        {
            return new List<T>();
        }
        index_ = Math.Max(0, index_);
        return this_.GetRange(index_, Math.Min(count_, this_.Count - index_));
    }

    /// <summary>
    /// True when both lists hold the same items the same number of times, in any order.
    /// </summary>
    public static bool GetIsListHaveEqualVariables<T>(List<T> list1_, List<T> list2_)
    {
        if (list1_ == null || list2_ == null)
        {
            // Two nulls are equal; a null and a list never are.
            return list1_ == list2_;
        }
        if (list1_.Count != list2_.Count)
        {
            return false;
        }
        List<T> rest_ = new List<T>(list2_);
        foreach (T iItem_ in list1_)
        {
            // Each match removes one copy, so counts must agree: [1,1,2] against [1,2,2] fails on
            // the second 1.
            if (!rest_.Remove(iItem_))
            {
                return false;
            }
        }
        return true;
    }

    public static List<TTo> CastList<TFrom, TTo>(List<TFrom> this_) where TFrom : TTo
    {
        // The constraint TFrom : TTo makes each cast an upcast or boxing conversion.
        return this_ == null ? new List<TTo>() : this_.ConvertAll(x => (TTo)x);
    }

    public static List<T> ToList<T>(this IEnumerable<T> this_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return new List<T>();
        }
        // Copies the sequence into a new list even when it already is a list.
        return new List<T>(this_);
    }

    /// <summary>
    /// The dictionary's values as a list.
    /// </summary>
    public static List<V> ToList<K, V>(this Dictionary<K, V> this_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return new List<V>();
        }
        // Values come in the dictionary's enumeration order.
        return new List<V>(this_.Values);
    }

    public static bool Contains<T>(IEnumerable<T> this_, T item_)
    {
        if (this_ == null)
        {
            return false;
        }
        foreach (T iItem_ in this_)
        {
            // EqualityComparer<T>.Default compares null items without throwing.
            if (EqualityComparer<T>.Default.Equals(iItem_, item_))
            {
                return true;
            }
        }
        return false;
    }

    public static T Find<T>(IEnumerable<T> this_, Predicate<T> match_)
    {
        if (this_ != null && match_ != null)
        {
            foreach (T iItem_ in this_)
            {
                if (match_(iItem_))
                {
                    return iItem_;
                }
            }
        }
        // A null sequence or predicate, or no match, all give default(T).
        return default(T);
    }

    /// <summary>
    /// The first value of an id-keyed dictionary that matches (default when none).
    /// </summary>
    public static V Find<V>(Dictionary<int, V> this_, Predicate<V> match_)
    {
        // A null dictionary passes null on as the values, which gives default.
        return Find<V>(this_ == null ? null : this_.Values, match_);
    }

    /// <summary>
    /// The first item of the list stored under key_, or returnIfFailed_ when there is none.
    /// </summary>
    public static T Get<K, T>(this Dictionary<K, List<T>> this_, K key_, T returnIfFailed_) where T : struct
    {
        List<T> list_ = Get(this_, key_);
        return list_ == null || list_.Count == 0 ? returnIfFailed_ : list_[0];
    }

    public static int FindIndex<T>(IList<T> this_, T item_)
    {
        // IndexOf gives -1 for an absent item, the same as for a null list.
        return this_ == null ? -1 : this_.IndexOf(item_);
    }

    public static List<int> GetIDs(this List<Card.Params> this_)
    {
        return this_ == null ? new List<int>() : this_.ConvertAll(x => x.id);
    }

    public static List<int> GetIDs(this List<IDeckBuilderCard> this_)
    {
        return this_ == null ? new List<int>() : this_.ConvertAll(x => x.ID);
    }

    #endregion

    #region Dictionaries

    public static void ForEachValue<K, V>(this Dictionary<K, V> this_, Action<V> action_)
    {
        if (this_ == null || action_ == null)
        {
            return;
        }
        // Runs over a copy of the values, so action_ may add or remove entries; values added
        // meanwhile are not visited.
        foreach (V iValue_ in new List<V>(this_.Values))
        {
            action_(iValue_);
        }
    }

    /// <summary>
    /// The first value that matches (default when none).
    /// </summary>
    public static V Find<K, V>(this Dictionary<K, V> this_, Predicate<V> match_)
    {
        return Find<V>(this_ == null ? null : this_.Values, match_);
    }

    /// <summary>
    /// The first key and value pair that matches (a default pair when none).
    /// </summary>
    public static KeyValuePair<K, V> Find<K, V>(this Dictionary<K, V> this_, Predicate<KeyValuePair<K, V>> match_)
    {
        // A dictionary enumerates as KeyValuePair items, so the explicit type argument sends it to
        // the sequence Find with the pair predicate.
        return Find<KeyValuePair<K, V>>(this_, match_);
    }

    public static V FindValue<K, V>(this Dictionary<K, V> this_, Predicate<V> match_)
    {
        // Same result as Find with a value predicate.
        return Find(this_, match_);
    }

    /// <summary>
    /// The values that match, as a list.
    /// </summary>
    public static List<V> FindAll<K, V>(this Dictionary<K, V> this_, Predicate<V> match_)
    {
        List<V> result_ = new List<V>();
        if (this_ == null || match_ == null)
        {
            return result_;
        }
        foreach (V iValue_ in this_.Values)
        {
            if (match_(iValue_))
            {
                result_.Add(iValue_);
            }
        }
        return result_;
    }

    public static List<V> FindAllValues<K, V>(this Dictionary<K, V> this_, Predicate<V> match_)
    {
        return FindAll(this_, match_);
    }

    /// <summary>
    /// Whether any key and value pair matches.
    /// </summary>
    public static bool Exist<K, V>(Dictionary<K, V> this_, Predicate<KeyValuePair<K, V>> match_)
    {
        if (this_ == null || match_ == null)
        {
            return false;
        }
        // Stops at the first matching pair.
        foreach (KeyValuePair<K, V> iPair_ in this_)
        {
            if (match_(iPair_))
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region Conversions

    public static int ToInt(this bool this_)
    {
        return this_ ? 1 : 0;
    }

    public static bool ToBool(this int this_)
    {
        // Any non-zero value, negative ones too, reads as true.
        return this_ != 0;
    }

    public static int ToInt(this int? this_, string logIfError_ = "", int returnIfNull_ = 0)
    {
        // Logs an error only for a non-empty logIfError_, so an empty label marks a null as
        // expected; returnIfNull_ is returned then.
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " ToInt: value is null");
            }
            return returnIfNull_;
        }
        return this_.Value;
    }

    public static int ToInt(this long? this_, string logIfError_ = "", int returnIfNull_ = 0)
    {
        // A null routes through the int? overload for the same logging; a value outside int range
        // keeps only its low 32 bits in the default unchecked context, so 4294967297 gives 1.
        return this_ == null ? ToInt((int?)null, logIfError_, returnIfNull_) : (int)this_.Value;
    }

    public static long ToLong(this long? this_, string logIfError_ = "", long returnIfNull_ = 0L)
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " ToLong: value is null");
            }
            return returnIfNull_;
        }
        return this_.Value;
    }

    /// <summary>
    /// A missing or negative count reads as 0.
    /// </summary>
    public static long ToLongOnlyPositive(this long? this_, string logIfError_ = "")
    {
        // A null becomes 0 here, logged as an error when labelled; a negative value is logged only
        // as a warning and clamped, so -5 gives 0.
        long value_ = ToLong(this_, logIfError_, 0L);
        if (value_ < 0L)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogWarning(logIfError_ + " ToLongOnlyPositive: negative value " + value_);
            }
            return 0L;
        }
        return value_;
    }

    public static double ToDouble(this double? this_, string logIfError_ = "", double returnIfNull_ = 0d)
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " ToDouble: value is null");
            }
            return returnIfNull_;
        }
        return this_.Value;
    }

    public static float ToFloat(this float? this_, string logIfError_ = "", float returnIfNull_ = 0f)
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " ToFloat: value is null");
            }
            return returnIfNull_;
        }
        return this_.Value;
    }

    public static bool ToBool(this bool? this_, string logIfError_ = "", bool returnIfNull_ = false)
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " ToBool: value is null");
            }
            return returnIfNull_;
        }
        return this_.Value;
    }

    #endregion
}
