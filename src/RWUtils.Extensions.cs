/*
 * More null-tolerant extensions: list access and a stable sort, filtering of card ids through
 * their Card.Params, lookups from ids to drop zones and applied abilities, small Transform and
 * fade helpers, and conversion of string-keyed server dictionaries into enum-keyed ones. Bad input
 * is mostly logged and answered with an empty or default result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;

public static partial class RWUtils
{
    #region List extensions

    public static T GetByIndex<T>(this List<T> this_, int index_)
    {
        return Get(this_, index_, "GetByIndex");
    }

    public static bool TryGetByIndex<T>(this List<T> this_, int index_, out T item_)
    {
        // out parameters must be set on every path, so item_ starts as default for the
        // invalid-index return.
        item_ = default(T);
        if (this_.IsIndexNotValid(index_))
        {
            return false;
        }
        item_ = this_[index_];
        return true;
    }

    public static bool Has<T>(this List<T> this_, Predicate<T> match_)
    {
        // A null list or predicate gives false rather than throwing.
        return this_ != null && match_ != null && this_.Exists(match_);
    }

    /// <summary>
    /// Runs action_ on every item.
    /// </summary>
    public static void GetMulti<T>(this List<T> this_, Action<T> action_)
    {
        if (this_ != null && action_ != null)
        {
            this_.ForEach(action_);
        }
    }

    public static bool NotIn<T>(this T this_, params T[] values_)
    {
        // A null values_ counts as containing nothing, so the result is true; Array.IndexOf uses
        // default equality.
        return values_ == null || Array.IndexOf(values_, this_) < 0;
    }

    /// <summary>
    /// Sorts in place by key_, keeping the order of items with equal keys.
    /// </summary>
    public static void RWSort<T>(this List<T> this_, Func<T, int> key_)
    {
        if (this_ == null || key_ == null)
        {
            return;
        }
        // List.Sort is not stable, so each item carries its original index as a tiebreaker: A, B,
        // C with keys 2, 1, 2 sort to B, A, C.
        List<KeyValuePair<int, T>> indexed_ = new List<KeyValuePair<int, T>>();
        for (int i = 0; i < this_.Count; i++)
        {
            indexed_.Add(new KeyValuePair<int, T>(i, this_[i]));
        }
        indexed_.Sort((a_, b_) =>
        {
            // key_ runs on every comparison, so it should be cheap and give the same value for the
            // same item.
            int compare_ = key_(a_.Value).CompareTo(key_(b_.Value));
            return compare_ != 0 ? compare_ : a_.Key.CompareTo(b_.Key);
        });
        for (int i = 0; i < indexed_.Count; i++)
        {
            this_[i] = indexed_[i].Value;
        }
    }

    #endregion

    #region Card ids

    /// <summary>
    /// The unit card ids of the list.
    /// </summary>
    public static List<int> GetOnlyUnits(this List<int> this_)
    {
        // Ids are kept when their Card.Params report IsUnit; GetOnlySpells does the same with
        // IsSpell.
        return FilterCardIDs(this_, x => x.IsUnit);
    }

    public static List<int> GetOnlySpells(this List<int> this_)
    {
        return FilterCardIDs(this_, x => x.IsSpell);
    }

    static List<int> FilterCardIDs(List<int> ids_, Predicate<Card.Params> match_)
    {
        List<int> result_ = new List<int>();
        if (ids_ == null)
        {
            return result_;
        }
        foreach (int iID_ in ids_)
        {
            Card.Params params_ = Card.CardsParamsCollection.Get(iID_, "FilterCardIDs");
            // Ids whose params are not found are skipped, so the result can be shorter than ids_;
            // order and repeats are kept.
            if (params_ != null && match_(params_))
            {
                result_.Add(iID_);
            }
        }
        return result_;
    }

    /// <summary>
    /// The drop zone of the running match with this id.
    /// </summary>
    public static IDropZone GetByID(this int this_)
    {
        return DropZone.GetByID(this_);
    }

    public static List<int> GetUnqiueIDs(this List<AppliedAbility> this_)
    {
        return this_ == null ? new List<int>() : this_.ConvertAll(x => x.UniqueID);
    }

    public static List<AppliedAbility> GetAppliedAbilitiesFromUnqiueIDs(this List<int> this_)
    {
        List<AppliedAbility> result_ = new List<AppliedAbility>();
        if (this_ == null)
        {
            return result_;
        }
        foreach (int iUniqueID_ in this_)
        {
            AppliedAbility applied_ = AppliedAbility.GetByUniqueID(iUniqueID_);
            // Unique ids that no longer resolve are dropped.
            if (applied_ != null)
            {
                result_.Add(applied_);
            }
        }
        return result_;
    }

    #endregion

    #region Unity extensions

    public static void SnapToEnd(this AnimationState this_)
    {
        if (this_ != null)
        {
            // normalizedTime 1 puts the state at the end of its clip.
            this_.normalizedTime = 1f;
        }
    }

    public static void SetLocalPositionY(this Transform this_, float y_)
    {
        if (this_.IsNull("SetLocalPositionY"))
        {
            return;
        }
        // localPosition is a struct copy, so the changed copy must be assigned back.
        Vector3 position_ = this_.localPosition;
        position_.y = y_;
        this_.localPosition = position_;
    }

    public static void AddLocalPositionX(this Transform this_, float x_)
    {
        if (this_.IsNull("AddLocalPositionX"))
        {
            return;
        }
        // Adds to the current local x only; y and z stay.
        this_.localPosition += new Vector3(x_, 0f, 0f);
    }

    public static void AddLocalPositionZ(this Transform this_, float z_)
    {
        if (this_.IsNull("AddLocalPositionZ"))
        {
            return;
        }
        this_.localPosition += new Vector3(0f, 0f, z_);
    }

    /// <summary>
    /// The item whose world position is nearest to this object's (null for an empty list).
    /// </summary>
    public static T GetClosest<T>(this GameObject this_, List<T> items_) where T : Component
    {
        if (this_ == null || items_ == null)
        {
            return null;
        }
        T closest_ = null;
        float bestDistance_ = float.MaxValue;
        Vector3 position_ = this_.transform.position;
        foreach (T iItem_ in items_)
        {
            if (iItem_ == null)
            {
                continue;
            }
            // Squared distance orders the same as distance without a square root; only a strictly
            // smaller value replaces the best, so ties keep the earlier item, and null items are
            // skipped.
            float distance_ = (iItem_.transform.position - position_).sqrMagnitude;
            if (distance_ < bestDistance_)
            {
                bestDistance_ = distance_;
                closest_ = iItem_;
            }
        }
        return closest_;
    }

    public static Vector3 GetScale(this Component this_, string logIfError_ = "")
    {
        // A missing component reads as scale one.
        return this_.IsNull(logIfError_) ? Vector3.one : this_.transform.localScale;
    }

    /// <summary>
    /// Fades the sprite's alpha to alpha_ over duration_ seconds, on mb_.
    /// </summary>
    public static Coroutine Fade(this SpriteRenderer this_, MonoBehaviour mb_, float alpha_, float duration_, Action onFinish_ = null)
    {
        return FadeSprite(this_, mb_, alpha_, duration_, onFinish_);
    }

    /// <summary>
    /// Fades the source in to the volume the player set for volumeType_, or out to 0.
    /// </summary>
    public static Coroutine Fade(this AudioSource this_, MonoBehaviour mb_, bool bFadeIn_, float speed_, Action onFinish_, VolumeSlider.Type volumeType_)
    {
        if (this_.IsNull("Fade source_") || mb_.IsNull("Fade mb_"))
        {
            return null;
        }
        // The fade-in target is read from VolumeSlider when the fade starts; fading out always
        // targets 0. The coroutine belongs to mb_, so it ends if mb_ is destroyed or its object
        // deactivated.
        return mb_.StartCoroutine(FadeAudioCoroutine(this_, bFadeIn_ ? VolumeSlider.GetValue(volumeType_) : 0f, speed_, onFinish_));
    }

    #endregion

    #region Dictionaries from server data

    /// <summary>
    /// The entries whose keys name values of TEnum, with their values as TValue; others are
    /// skipped (logged when logIfError_ is given).
    /// </summary>
    public static Dictionary<TEnum, TValue> GetAsEnumsAndValues<TEnum, TValue>(this IDictionary<string, object> this_, string logIfError_ = "") where TEnum : struct
    {
        Dictionary<TEnum, TValue> result_ = new Dictionary<TEnum, TValue>();
        if (this_.IsNull(logIfError_))
        {
            return result_;
        }
        // Keys are parsed with Enum.TryParse, which is case-sensitive here and also takes numeric
        // strings, so "3" maps to the value 3 even when no member has it. Values go through
        // Convert.ChangeType under Try, and two keys parsing to the same value leave the later
        // one.
        foreach (KeyValuePair<string, object> iPair_ in this_)
        {
            TEnum key_;
            if (!Enum.TryParse(iPair_.Key, out key_))
            {
                if (logIfError_ != string.Empty)
                {
                    RWDebug.LogError(logIfError_ + " GetAsEnumsAndValues: " + iPair_.Key + " is no " + typeof(TEnum));
                }
                continue;
            }
            (logIfError_ + " GetAsEnumsAndValues " + iPair_.Key).Try(() => result_[key_] = (TValue)Convert.ChangeType(iPair_.Value, typeof(TValue)));
        }
        return result_;
    }

    #endregion
}
