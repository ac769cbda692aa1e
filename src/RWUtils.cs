/*
 * Extension helpers for the game: converting serializable classes to and from GameSparks GSData
 * through Unity's JsonUtility, null and bounds checks on lists, arrays, strings and Unity objects,
 * and null-tolerant wrappers for GameObjects, AudioSources, component lookups and delegates. Most
 * checks take a logIfError_ prefix, and an empty prefix usually silences the log while the result
 * stays the same, so each caller decides whether a miss is an error. IsValid is the core null test
 * behind IsNull, Is, Cast, AreValid and most of the wrappers. Other groups convert card lists
 * between concrete and interface types, parse strings or ints into enums, run bounded loops and
 * restartable coroutine timers, fade alpha frame by frame, and sum card power points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameSparks.Core;
using ZalteNia;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using DeckBuilder;

public static partial class RWUtils
{
    #region Class<->GSData

    /// <summary>
    /// Deserializes the JSON text of a GSData into T. A null or destroyed source returns
    /// default(T), after IsNull has logged it when a prefix is given.
    /// </summary>
    public static T GetClass<T>(this GSData this_, string logIfError_ = "") 
    {
        if (this_.IsNull(logIfError_))
        {
            return default(T);
        }

        // class_ is declared outside the lambda so the lambda can assign it. If the parse inside
        // Try does not complete, class_ is returned still holding default(T).
        T class_ = default(T);
        Try(logIfError_, () =>
        {
            class_ = JsonUtility.FromJson<T>(this_.JSON);
        });
        return class_;
    }
    /// <summary>
    /// Serializes any object with JsonUtility and wraps the JSON in a GSRequestData, which is
    /// returned as a GSData. A null input yields a new empty GSData, not null.
    /// </summary>
    public static GSData GetGSData<T>(this T this_, string logIfError_ = "")    
    {
        if (this_.IsNull(logIfError_))
        {
            return new GSData();
        }

        string stringData_ = string.Empty;
        // data_ is only assigned inside Try, so it stays null if serialization does not complete,
        // and callers can then receive null.
        GSData data_ = null;
        Try(logIfError_, () =>
        {
            stringData_ = JsonUtility.ToJson(this_);
            data_ = new GSRequestData(stringData_);
        });
        return data_;
    }

    #endregion

    #region Array<>, List<> Index Utility

    //--------------------------------------------------------------------------------------------
    //GSData
    public static bool IsKeyValid(this GSData this_, string key_, string logIfError_ = "")
    {
        // A null GSData is logged even when logIfError_ is empty, while a missing key is logged
        // only when a prefix is given.
        if (this_ == null)
        {
            RWDebug.LogError(logIfError_ + " this_ (GSData) is null!");
            return false;
        }
        if (this_.ContainsKey(key_) == false)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " GSData this_.ContainsKey(key_) == false key_: " + key_);
            }
            return false;
        }
        return true;
    }
    //--------------------------------------------------------------------------------------------

    //--------------------------------------------------------------------------------------------
    //List<>
    public static bool IsIndexNotValid<T>(this List<T> this_, int index_, string logIfError_ = "")
    {
        // Plain negation of IsIndexValid, so a null list, an out-of-range index and a null element
        // all count as not valid.
        return IsIndexValid(this_, index_, logIfError_) == false;
    }

    /// <summary>
    /// A null list counts as empty and returns true. Nothing is logged unless a prefix is given.
    /// </summary>
    public static bool IsEmptry<T>(this List<T> this_, string logIfError_ = "")
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " this_ == null! ");
            }
            return true;
        }
        if (this_.Count == 0)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " list is empty!");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// The checks run in order: null list, negative index, index past the end, then null element. A
    /// true result therefore means an item is actually present at index_. For value-type T the
    /// element test can never fail.
    /// </summary>
    public static bool IsIndexValid<T>(this List<T> this_, int index_, string logIfError_ = "")
    {
        if (this_ == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " this_ == null! index_: " + index_);
            }
            return false;
        }
        if (index_ < 0)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " index_ < 0! index_: " + index_ + " this_.Count: " + this_.Count);
            }
            return false;
        }
        // Rejects an index at or past Count. Example: with Count 3, index 2 passes because 3 < 3
        // is false, and index 3 fails because 3 < 4.
        if (this_.Count < (index_ + 1))
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " this_.Count < index_+1! index_: " + index_ + " this_.Count: " + this_.Count);
            }
            return false;
        }
        if (this_[index_] == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " this_[index_] == null index_: " + index_ + " this_.Count: " + this_.Count);
            }
            return false;
        }
        return true;
    }
    //--------------------------------------------------------------------------------------------

    //--------------------------------------------------------------------------------------------
    //Array[]
    public static bool IsIndexValidForMultilanguage<T>(this T[] this_, int index_, string logIfError_ = "")
    {
        // Uses the array checks with warnings instead of errors for a negative or out-of-range
        // index. A null element is still logged as an error.
        return IsIndexValid(this_, index_, logIfError_, true);
    }
    public static bool IsIndexNotValid<T>(this T[] this_, int index_, string logIfError_ = "", bool bUseWarningInsteadOfError_ = false)
    {
        return this_.IsIndexValid(index_, logIfError_, bUseWarningInsteadOfError_) == false;
    }
    public static bool IsIndexValid<T>(this T[] this_, int index_, string logIfError_ = "", bool bUseWarningInsteadOfError_ = false)
    {
        // Unlike the list overload, a null array returns false without logging anything.
        if (this_ == null)
        {
            return false;
        }

        if (index_ < 0)
        {
            if (logIfError_ != string.Empty)
            {
                string line_ = logIfError_ + " T " + typeof(T) + " index_ < 0! index_: " + index_ + " this_.Length: " + this_.Length;
                if (bUseWarningInsteadOfError_)
                {
                    RWDebug.LogWarning(line_);
                }
                else
                {
                    RWDebug.LogError(line_);
                }
            }
            return false;
        }
        if (this_.Length < (index_ + 1))
        {
            if (logIfError_ != string.Empty)
            {
                string line_ = logIfError_ + " T " + typeof(T) + " this_.Length < index_+1! index_: " + index_ + " this_.Length: " + this_.Length;
                if (bUseWarningInsteadOfError_)
                {
                    RWDebug.LogWarning(line_);
                }
                else
                {
                    RWDebug.LogError(line_);
                }
            }
            return false;
        }
        // A null element is always logged as an error, whatever bUseWarningInsteadOfError_ says.
        if (this_[index_] == null)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " T " + typeof(T) + " this_[index_] == null index_: " + index_ + " this_.Length: " + this_.Length);
            }
            return false;
        }
        return true;
    }
    //--------------------------------------------------------------------------------------------

    #endregion

    #region VALIDITY CHECK
    //--------------------------------------------------------------------------------------------
    public static bool HasContent(this string this_, string logIfError_ = "")
    {
        // Inverse of GetIsNullOrEmpty. A null or empty string is logged as an error when a prefix
        // is given.
        if (GetIsNullOrEmpty(this_, logIfError_))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks each argument in order and stops at the first null. The log prefix is the index
    /// followed by logIfError_. Example: a null second argument with "Init" gives the prefix
    /// "1Init".
    /// </summary>
    public static bool AreValid<T>(string logIfError_ = "", params T[] objects_)
    {
        for (int i = 0; i < objects_.Length; ++i)
        {
            // Because the index is always prepended, the prefix is never empty, so a null argument
            // is logged even when logIfError_ is empty.
            if (objects_[i].IsNull(i + logIfError_))
            {
                return false;
            }
        } 
        return true;
    }

    public static bool AreNotValid<T>(string logIfError_ = "", params T[] objects_)
    {
        // True as soon as any argument is null, using the same logging as AreValid.
        return AreValid(logIfError_, objects_) == false;
    }

    /// <summary>
    /// Generic T compares with reference equality, not Unity's overloaded ==, so a destroyed
    /// UnityEngine.Object still looks non-null here. On the main thread its ToString returning
    /// "null" marks it as null as well. Any other object whose ToString is exactly "null" is also
    /// treated as null.
    /// </summary>
    public static bool IsValid<T>(this T this_, string logIfError_ = "", LogType logType_ = LogType.Error)
    {
        bool bIsNull = false;

        //Added to fix "MissingReferenceException: The object of type 'Transform' has been destroyed but you are still trying to access it.""
        if (ZalteNia.GameManager.IsMainThread)
        {
            // ToString is only called when GameManager.IsMainThread is true. Off the main thread,
            // only the plain reference test is made.
            bIsNull = this_ == null || ((this_.ToString() == "null"));
        }
        else
        {
            bIsNull = this_ == null; 
        }

        if (bIsNull)
        {
            if (logIfError_ != string.Empty)
            {
                string line_ = logIfError_ + " " + typeof(T) + " null";
                // Assert and Exception are logged as errors, and any other LogType logs nothing.
                // The method returns false in every case.
                switch (logType_)
                {
                    case LogType.Error: RWDebug.LogError(line_); break;
                    case LogType.Warning: RWDebug.LogWarning(line_); break;
                    case LogType.Log: RWDebug.Log(line_); break;
                    case LogType.Assert: RWDebug.LogError(line_); break;
                    case LogType.Exception: RWDebug.LogError(line_); break;
                    default: break;
                }
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Lets callers pass a label that is not a string, such as a number. It is converted with
    /// ToString before the string overload runs.
    /// </summary>
    public static bool IsNull<T>(this T this_, object logIfError_)
    {
        return IsNull(this_, logIfError_.ToString());
    }
    /// <summary>
    /// Negated IsValid with the default Error log type.
    /// </summary>
    public static bool IsNull<T>(this T this_, string logIfError_ = "")
    {
        return IsValid(this_, logIfError_) == false;
    }
    //--------------------------------------------------------------------------------------------
    //For multilanguage
    public static string GetOtherStringIfNullOrEmptyForMultilanguage(this string _stringToCheck, string _stringIfNull, string _debugIdentifier = "")
    {
        // Returns the fallback when the string is null or empty. It always logs a warning, even
        // when _debugIdentifier is empty.
        if (string.IsNullOrEmpty(_stringToCheck))
        {
            RWDebug.LogWarning(_debugIdentifier + " string is null or empty! returning [ " + _stringIfNull + " ] instead.");
            return _stringIfNull;
        }
        return _stringToCheck;
    }

    //--------------------------------------------------------------------------------------------
    //Casting
    public static T Cast<T>(this object this_, string logIfError_ = "")
    {
        // Is<T> has already rejected null and mismatched types, so the cast only runs when it
        // succeeds. Otherwise default(T) is returned: null for reference types, 0 for numeric
        // value types.
        if (Is<T>(this_, logIfError_))
        {
            return (T)this_;
        }
        return default(T);
    }    
    //--------------------------------------------------------------------------------------------
    public static void BlockScreenWithLoadingCircle(bool bBlock_)
    {
        // Sets UICamera.ignoreAllEvents and the loading circle together. A call with true needs a
        // later call with false to restore input and hide the circle.
        UICamera.ignoreAllEvents = bBlock_;
        if (bBlock_)
        {
            LoadingCircle.Show();
        }
        else
        {
            LoadingCircle.Hide();
        }
    }
    public static Dictionary<string, string> GetAsDictionary(this JSONObject this_, string logIfError_ = "")
    {
        // An invalid JSONObject gives a new empty dictionary, so callers can iterate over the
        // result without a null check.
        if (this_.IsValid(logIfError_) == false)
        {
            return new Dictionary<string, string>();
        }
        return this_.ToDictionary();
    }
    public static bool Is_Not<T>(this object this_, string logIfError_ = "")
    {
        return Is<T>(this_, logIfError_) == false;
    }
    /// <summary>
    /// A null value fails first, logged through IsNull. The is test accepts T itself, derived types
    /// and implemented interfaces.
    /// </summary>
    public static bool Is<T>(this object this_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return false;
        }
        if (this_ is T)
        {
            return true;
        }
        // A type mismatch logs the actual runtime type next to the requested one.
        if (logIfError_ != string.Empty)
        {
            RWDebug.LogError(logIfError_ + " this_ Type is " + this_.GetType() + " and not " + typeof(T));
        }
        return false;
    }
    public static bool GetIsNullOrEmptyForMultilanguage(this string this_, string logIfError_ = "")
    {
        // Same test as GetIsNullOrEmpty, but a non-empty prefix logs a warning instead of an
        // error.
        if (string.IsNullOrEmpty(this_))
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogWarning(logIfError_ + " string is null or empty!");
            }
            return true;
        }
        return false;
    }
    public static bool GetIsNullOrEmpty(this string this_, string logIfError_ = "")
    {
        if (string.IsNullOrEmpty(this_))
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " string is null or empty!");
            }
            return true;
        }
        return false;
    }
    //--------------------------------------------------------------------------------------------
    //Action<T>
    public static void Run(this Action this_)
    {
        // Invokes the delegate only when it is non-null, so callers can pass an unset callback.
        if (this_ != null)
        {
            this_();
        }
    }
    public static void Run<T>(this Action<T> this_, T t_)
    {
        if (this_ != null)
        {
            this_(t_);
        }
    }
    //--------------------------------------------------------------------------------------------
    //Scenes
    public static void LoadSceneWithFade(string sceneName_)
    {
        // Uses the fade duration given by BlackSpriteCover.GetDurationFor_MainMenu_To_Scene.
        LoadSceneWithFade(sceneName_, BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
    }
    public static void LoadSceneWithFade(string sceneName_, float fadeDuration_)
    {
        // Shows the loading circle and enables ClickBlocker before the fade starts, so input is
        // blocked for the whole transition.
        LoadingCircle.Show();
        ClickBlocker.Enabled = true;

        // Passes the reciprocal of the duration to FadeOutAllSounds. Example: a 2-second fade
        // passes 0.5.
        SoundElement.FadeOutAllSounds(1/fadeDuration_);
        BlackSpriteCover.Fade(true, fadeDuration_, () =>
        {
            // Runs only in the callback, after the black cover has finished fading in, so the
            // scene switch happens behind a fully black screen.
            SceneManager.LoadScene(sceneName_);
            LoadingCircle.Hide();
        });
    }
    //--------------------------------------------------------------------------------------------
    public static void Run(this Action<bool> this_, bool bool_)
    {
        // Separate bool overload with the same null-guarded call as Run<T>.
        if (this_ != null)
        {
            this_(bool_);
        }
    }
    //--------------------------------------------------------------------------------------------
    public static void SetActiveSafe(this GameObject this_, bool value_)
    {
        // Unity's bool conversion is false for both null and destroyed objects. SetActive is only
        // called when the state actually changes.
        if (this_ && this_.activeSelf != value_)
        {
            this_.SetActive(value_);
        }
    }
    public static void Toggle(this GameObject this_, string logIfError_)
    {
        // Flips activeSelf, the object's own flag, whatever the state of its parents.
        if (this_.IsValid(logIfError_))
        {
            this_.SetActive(!this_.activeSelf);
        }
    }
    public static void SetActiveWithLog(this GameObject this_, bool value_, string logIfError_ = "")
    {
        if (this_.IsValid(logIfError_))
        {
            this_.SetActive(value_);
        }
    }
    public static void SetActiveWithLog(this Transform this_, bool value_, string logIfError_ = "")
    {
        if (this_.IsValid(logIfError_))
        {
            this_.gameObject.SetActive(value_);
        }
    }
    public static bool GetIsActive(this GameObject this_, string logIfError_)
    {
        // Uses activeSelf, so an object under an inactive parent still reports true.
        return this_.IsValid(logIfError_) && this_.activeSelf == true;
    }
    public static bool GetIsActiveSafe(this GameObject this_)
    {
        // Same test as GetIsActive but silent: a null or destroyed object simply gives false.
        return this_ && this_.activeSelf == true;
    }
    //--------------------------------------------------------------------------------------------
    public static void StopSafe(this AudioSource this_)
    {
        // Stop is only called on an AudioSource that exists and is currently playing.
        if (this_)
        {
            if (this_.isPlaying)
            {
                this_.Stop();
            }
        }
    }
    public static void SetEnabledSafe(this AudioSource this_, bool bEnabled_)
    {
        // Writes enabled only when the value differs from the current one.
        if (this_ && this_.enabled != bEnabled_)
        {
            this_.enabled = bEnabled_;
        }
    }
    //--------------------------------------------------------------------------------------------
    public static string GetLayer(this GameObject this_)
    {
        // Returns the layer's name, not its number. A null object logs an error and gives an empty
        // string.
        if (this_.IsNull("2505 GameObject this_"))
        {
            return string.Empty;
        }
        return LayerMask.LayerToName(this_.layer);
    }


    #endregion

    #region Conversions
    //--------------------------------------------------------------------------------------------
    //<List>
    public static List<Transform> ToTransforms(this List<DeckBuilderCard> cards_)
    {
        // Keeps the input order. cards_ must not be null, because foreach over a null list throws.
        List<Transform> list_ = new List<Transform>();
        foreach (var card_ in cards_)
        {
            list_.Add(card_.transform);
        }
        return list_;
    }
    public static List<DeckBuilderCard> GetMBList(this List<IDeckBuilderCard> cards_)
    {
        List<DeckBuilderCard> list_ = new List<DeckBuilderCard>();
        // The explicit DeckBuilderCard loop variable casts each element, so every item must be a
        // DeckBuilderCard or the cast throws.
        foreach (DeckBuilderCard card_ in cards_)
        {
            list_.Add(card_);
        }
        return list_;
    }
    public static IDeckBuilderCard FindWithID(this List<IDeckBuilderCard> cards_, int id_)
    {
        // List.Find returns the first card with a matching ID, or null when none matches.
        return cards_.Find(dCard_ => dCard_.ID == id_);
    }
    public static DeckBuilderCard FindWithID(this List<DeckBuilderCard> cards_, int id_)
    {
        return cards_.Find(dCard_ => dCard_.ID == id_);
    }
    /// <summary>
    /// Upcasts each DeckBuilderCard to IDeckBuilderCard, keeping the order.
    /// </summary>
    public static List<IDeckBuilderCard> GetNotMBList(this List<DeckBuilderCard> cards_)
    {
        List<IDeckBuilderCard> list_ = new List<IDeckBuilderCard>();
        foreach (var card_ in cards_)
        {
            list_.Add(card_);
        }
        return list_;
    }
    public static List<IGameCard> ToIGameCards(this List<GameCard> this_)
    {
        List<IGameCard> list_ = new List<IGameCard>();
        foreach (var item in this_)
        {
            list_.Add(item);
        }
        return list_;
    }
    public static List<Transform> ToTransforms(this List<IGameCard> cards_)
    {
        List<Transform> list_ = new List<Transform>();
        // As in GetMBList, the typed loop variable casts each IGameCard to GameCard to reach its
        // transform.
        foreach (GameCard card_ in cards_)
        {
            list_.Add(card_.transform);
        }
        return list_;
    }
    public static List<CardInDeck> ToCardsInDeck(this List<DeckBuilderCard> cards_)
    {
        // Converts each card with an explicit cast to CardInDeck and keeps the order.
        List<CardInDeck> list_ = new List<CardInDeck>();
        foreach (var card_ in cards_)
        {
            list_.Add((CardInDeck)card_);
        }
        return list_;
    }
    //--------------------------------------------------------------------------------------------
    //GameObject
    public static GameObject GetGameObjectSafe(this Transform this_)
    {
        // Unity's overloaded != treats a destroyed Transform as null, so such a transform also
        // gives null.
        if (this_ != null)
        {
            return this_.gameObject;
        }
        return null;
    }
    public static T GetComponentSafe<T>(this Transform this_)
    {
        // Returns default(T) for a null or destroyed Transform, and never logs.
        if (this_ != null)
        {
            return this_.GetComponent<T>();
        }
        return default(T);
    }
    public static T GetComponentSafe<T>(this GameObject this_) where T : Component
    {
        // Requires T to be a Component. When no log string is passed, overload resolution picks
        // this version over the logging one, because it has no optional parameter.
        if (this_ != null)
        {
            return this_.GetComponent<T>();
        }

        return null;
    }
    public static T GetComponentSafe<T>(this Component this_, string logIfError_ = "") where T : UnityEngine.Object
    {
        // Logs the fixed label "1" when the component is missing, then passes logIfError_ on to
        // the GameObject overload.
        if (this_.IsNull("1"))
        {
            return null;
        }
        return this_.gameObject.GetComponentSafe<T>(logIfError_);
    }
    public static T GetComponentSafe<T>(this GameObject this_, string logIfError_ = "") where T : UnityEngine.Object
    {
        if (this_ != null)
        {
            T component_ = this_.GetComponent<T>();

            // Tests the looked-up component with IsValid, so a missing or destroyed component
            // gives null and is logged when a prefix is given.
            if (component_.IsValid(logIfError_))
            {
                return component_;
            }

            return null;
        }
        return null;
    }
    //--------------------------------------------------------------------------------------------
    public static Transform Editor_GetChildThatContainsStringInName(this GameObject parent_, string string_)
    {
        if (parent_ == null)
        {
            return null;
        }

        // Forwards to the Transform overload without an exclusion filter.
        return Editor_GetChildThatContainsStringInName(parent_.transform, string_);
    }

    /// <summary>
    /// Searches the direct children first, then, only if none matched, the grandchildren under each
    /// child in order. Deeper levels are never searched. Names match by case-sensitive substring,
    /// and a name that also contains a non-empty andNotContains_ is skipped. Example: with "Button"
    /// and "Disabled", "ButtonDisabled" is skipped and a later "ButtonOK" is returned.
    /// </summary>
    public static Transform Editor_GetChildThatContainsStringInName(this Transform parent_, string string_, string andNotContains_ = "")
    {
        var function_ = new Func<Transform, Transform>(lParent_ =>
        {
            foreach (Transform child_ in lParent_)
            {
                if (child_.name.Contains(string_))
                {
                    // The exclusion only applies when andNotContains_ is non-empty. The empty
                    // default would otherwise match every name.
                    if (andNotContains_ != string.Empty && child_.name.Contains(andNotContains_))
                    {
                        continue;
                    }
                    return child_;
                }
            }
            return null;
        });

        var result_ = function_(parent_);

        // The grandchild pass runs only when no direct child matched. It stops at the first child
        // whose own children contain a match.
        if (result_ == null && parent_.childCount > 0 && parent_.GetChild(0) != null)
        {
            foreach (Transform moreChildren in parent_)
            {
                result_ = function_(moreChildren);
                if (result_ != null)
                {
                    break;
                }
            }
        }
        return result_;
    }
    //--------------------------------------------------------------------------------------------
    //INNER DERIVERD<--->BASE CLASSES: <T>*
    public static List<CardToTransmute> ToCardsToTransmute(this List<DeckBuilderCard> cards_)
    {
        // Converts each card with an explicit cast to CardToTransmute and keeps the order.
        List<CardToTransmute> list_ = new List<CardToTransmute>();
        foreach (var item in cards_)
        {
            list_.Add((CardToTransmute)item);
        }
        return list_;
    }

    //--------------------------------------------------------------------------------------------
    //For GSData (strings) to Enums
    public static List<T> GetAsEnums<T>(this List<string> strings_, string logIfError_ = "", T returnIfFailed_ = default(T))
    {
        // IsIndexNotValid(0) rejects a null list, an empty list and a null first string, and an
        // empty list is then returned.
        if (strings_.IsIndexNotValid(0, logIfError_))
        {
            return new List<T>();
        }

        var enums_ = new List<T>();

        // Each string is parsed on its own, so one bad entry gives returnIfFailed_ or default(T)
        // in its slot without stopping the rest.
        foreach (var enumString_ in strings_)
        {
            enums_.Add(enumString_.GetAsEnum(logIfError_, returnIfFailed_));
        }
        return enums_;
    }

    public static List<T> GetAsEnums<T>(this List<int> ints_, string logIfError_ = "", T returnIfFailed_ = default(T))
    {
        if (ints_.IsIndexNotValid(0, logIfError_))
        {
            return new List<T>();
        }

        var enums_ = new List<T>();

        // Casting the boxed int to T unboxes it. This only succeeds when T's underlying type is
        // int, and the value is not checked against the enum's defined members: 99 becomes (T)99.
        foreach (var iInt_ in ints_)
        {
            Exception e = Try(() =>
            {
                enums_.Add((T)((object)iInt_));
            });

            // A non-null Exception from Try marks the value as failed. It is logged when a prefix
            // is given and left out, so the result can be shorter than the input.
            if (e != null)
            {
                if (logIfError_ != string.Empty)
                {
                    RWDebug.LogError("looping " + iInt_ + " " + logIfError_ + " Exception: " + e);
                }
            }
        }
        return enums_;
    }
    //--------------------------------------------------------------------------------------------
    public static T GetAsEnum<T>(this string string_, string logIfError_ = "", T returnIfFailed_ = default(T))
    {
        try
        {
            // Unboxes the object from GetAsEnumObject, which may be a boxed int, a parsed enum
            // value or returnIfFailed_.
            return (T)string_.GetAsEnumObject(typeof(T), logIfError_, returnIfFailed_);
        }
        catch (Exception e)
        {
            // If the cast throws, the result is default(T) rather than returnIfFailed_.
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogError(logIfError_ + " " + e);
            }
            return default(T);
        }
    }
    /// <summary>
    /// The cases are tried in order: a null or empty string gives the enum's lowest value; a string
    /// whose ToInt result is not -1 gives that int boxed; a defined member name is parsed; anything
    /// else gives returnIfFailed_. Example: "3" returns the int 3. "-1" falls through to name
    /// matching and returns returnIfFailed_.
    /// </summary>
    public static object GetAsEnumObject(this string string_, Type type_, string logIfError_, object returnIfFailed_)
    {
        // The detailed prefix is only built when the caller gave one, so an empty prefix stays
        // silent.
        if (string_.GetIsNullOrEmpty(logIfError_ != string.Empty ? "type_ " + type_ + " " + logIfError_ : string.Empty))
        {
            return GetEnumFirstValue(type_);
        }
        int iInt_ = string_.ToInt(-1);
        if (iInt_ != -1)
        {
            return iInt_;
        }
        // Enum.IsDefined compares names case-sensitively, so a name must match its case exactly
        // before the case-insensitive Parse is reached.
        if (Enum.IsDefined(type_, string_))
        {
            return Enum.Parse(type_, string_, true);
        }
        if (logIfError_ != string.Empty)
        {
            RWDebug.LogError(logIfError_ + " string " + string_ + " is not defined for enum " + type_);
        }
        // Also reached for non-enum text. A non-empty prefix logs an error first.
        return returnIfFailed_;
    }

    public static bool IsAvailableForGame(this Constants.PLAYERSTATUS status_)
    {
        // Available means not in any of the in-game states, and not opening a chest, offline-like
        // NONE, merely Online, or in the friendly-challenge menu. SearchingForAGame counts as in
        // game, so a searching player is not available.
        return
        (
            status_.IsInsideGame() == false
            && status_ != Constants.PLAYERSTATUS.InOpenChest
            && status_ != Constants.PLAYERSTATUS.NONE
            && status_ != Constants.PLAYERSTATUS.Online
            && status_ != Constants.PLAYERSTATUS.InFriendlyChallengeMenu
        );
    }

    public static bool IsInsideGame(this Constants.PLAYERSTATUS status_)
    {
        // True for nine statuses, including the pre-game states BattleReady and SearchingForAGame,
        // as well as spectating.
        return
        (
            status_ == Constants.PLAYERSTATUS.InSingleplayerGame
            || status_ == Constants.PLAYERSTATUS.InMultiplayerGame
            || status_ == Constants.PLAYERSTATUS.InBattle
            || status_ == Constants.PLAYERSTATUS.BattleReady
            || status_ == Constants.PLAYERSTATUS.InTutorial
            || status_ == Constants.PLAYERSTATUS.InAdventureGame
            || status_ == Constants.PLAYERSTATUS.InCampaignGame
            || status_ == Constants.PLAYERSTATUS.InSpectateMode
            || status_ == Constants.PLAYERSTATUS.SearchingForAGame
        );
    }

    private static object GetEnumFirstValue(Type type_)
    {
        // Enum.GetValues sorts by underlying value, so index 0 is the lowest value, not
        // necessarily the first declared member.
        Array values = Enum.GetValues(type_);
        if (values.Length > 0)
        {
            return values.GetValue(0);
        }

        // An enum with no members gives a boxed int 0.
        return 0;
    }
    //--------------------------------------------------------------------------------------------
    //ToStringNullOk
    public static string ToStringNullOk<T>(this T this_, string logIfError_ = "")
    {
        // A null input returns null itself, not the text "null" or an empty string. Value types
        // never take this branch.
        if (this_ == null)
        {
            // The default prefix is empty, not null, so IsNull still runs. It only logs when the
            // prefix is non-empty.
            if (logIfError_ != null)
            {
                this_.IsNull(logIfError_);
            }
            return null;
        }
        return this_.ToString();
    }
    #endregion

    #region RWTimers
    public static void StopAndSetTimer(this MonoBehaviour this_, float delay_, Action action_, ref Coroutine coroutine_)
    {
        // Stops the previous coroutine held in the ref field, then stores the new one there.
        // Repeated calls restart a single timer instead of stacking several.
        coroutine_.Stop(this_);
        coroutine_ = this_.SetTimer(delay_, action_);
    }

    public static void Stop(this Coroutine this_, MonoBehaviour monoBehavior_)
    {
        if (this_ != null)
        {
            // A null handle is ignored. Unity only stops a coroutine through the MonoBehaviour
            // that started it, so monoBehavior_ should be that one.
            monoBehavior_.StopCoroutine(this_);
        }
    }

    /// <summary>
    /// Returns true only when condition_ becomes false. A null delegate, or hitting the limit,
    /// returns false.
    /// </summary>
    public static bool WhileSafe(int maxInterations_, string logIfError_, Func<bool> condition_, Action whileDo_)
    {
        if (condition_.IsNull("1 " + logIfError_))
        {
            return false;
        }
        if (whileDo_.IsNull("2 " + logIfError_))
        {
            return false;
        }

        int counter_ = 0;
        while (condition_())
        {
            // The limit is checked before the body runs, so the body can run maxInterations_ + 1
            // times. Example: with a limit of 2, the body runs at counters 0, 1 and 2, and the
            // fourth true condition logs and returns false.
            if (counter_ > maxInterations_)
            {
                RWDebug.LogError("WhileSafe reached maxIterations limit " + logIfError_);
                return false;
            }
            whileDo_();
            counter_++;
        }
        return true;
    }

    public static void WhileSafeIntervals(float inverval_, int maxInterations_, string logIfError_, Func<bool> condition_, Action whileDo_, Action onFinish_)
    {
        StartCoroutine(WhileSafeIntervalsCoroutine(inverval_, maxInterations_, logIfError_, condition_, whileDo_, onFinish_));
    }

    public static IEnumerator WhileSafeIntervalsCoroutine(float inverval_, int maxInterations_, string logIfError_, Func<bool> condition_, Action whileDo_, Action onFinish_)
    {
        // A null condition_ or whileDo_ ends the coroutine without calling onFinish_.
        if (condition_.IsNull("1 " + logIfError_))
        {
            yield break;
        }
        if (whileDo_.IsNull("2 " + logIfError_))
        {
            yield break;
        }

        // One WaitForSeconds instance is reused for every pass.
        WaitForSeconds wait_ = new WaitForSeconds(inverval_);
        int counter_ = 0;
        while (condition_())
        {
            if (counter_ > maxInterations_)
            {
                RWDebug.LogError("WhileSafeIntervalsCoroutine reached maxIterations limit " + logIfError_);
                // onFinish_ runs both when the limit is hit and when the loop ends normally.
                onFinish_.Run();
                yield break;
            }
            // The wait comes after the condition check, so the body runs once the interval has
            // passed even if the condition changed during the wait.
            yield return wait_;
            whileDo_();
            counter_++;
        }
        onFinish_.Run();
    }
    #endregion

    #region Color Alpha
    public static void FadeOut(this MeshAtlas this_, float duration_, Action onFinish_ = null)
    {
        // The coroutine runs on the MeshAtlas itself, so it stops if that object is disabled or
        // destroyed, and onFinish_ is then never called.
        this_.StartCoroutine(FadeMeshAtlasOutCoroutine(this_, duration_, onFinish_));
    }
    public static void FadeIn(this MeshAtlas this_, float duration_, Action onFinish_ = null)
    {
        this_.StartCoroutine(FadeMeshAtlasInCoroutine(this_, duration_, onFinish_));
    }

    /// <summary>
    /// Each frame subtracts deltaTime / duration_, so going from alpha 1 to 0 takes about duration_
    /// seconds. Example: 0.5 s at 60 fps removes about 0.033 per frame over roughly 30 frames.
    /// Alpha is not clamped and can end slightly below 0.
    /// </summary>
    private static IEnumerator FadeMeshAtlasOutCoroutine(MeshAtlas this_, float duration_, Action onFinish_)
    {
        while (this_.color.a > 0)
        {
            float substract = ((Time.deltaTime) / (duration_));
            Color rgb_ = this_.color;
            this_.color = new Color(rgb_.r, rgb_.g, rgb_.b, rgb_.a - substract);
            yield return null;
        }
        if (onFinish_ != null)
        {
            onFinish_();
        }
    }
    private static IEnumerator FadeMeshAtlasInCoroutine(MeshAtlas this_, float duration_, Action onFinish_)
    {
        // Mirrors the fade out: alpha rises by deltaTime / duration_ per frame and can end
        // slightly above 1.
        while (this_.color.a < 1)
        {
            float add_ = ((Time.deltaTime) / (duration_));
            Color rgb_ = this_.color;
            this_.color = new Color(rgb_.r, rgb_.g, rgb_.b, rgb_.a + add_);
            yield return null;
        }
        if (onFinish_ != null)
        {
            onFinish_();
        }
    }

    /// <summary>
    /// Uses the same per-frame step as the MeshAtlas fades, with null checks that log fixed labels
    /// and return without starting a coroutine.
    /// </summary>
    public static void FadeOut(this TextMeshPro this_, float duration_, Action onFinish_ = null)
    {
        if (this_.IsNull("1999"))
        {
            return;
        }
        this_.StartCoroutine(FadeTextMeshProOutCoroutine(this_, duration_, onFinish_));
    }
    public static void FadeIn(this TextMeshPro this_, float duration_, Action onFinish_ = null)
    {
        if (this_.IsNull("2005"))
        {
            return;
        }
        this_.StartCoroutine(FadeTextMeshProInCoroutine(this_, duration_, onFinish_));
    }

    private static IEnumerator FadeTextMeshProOutCoroutine(TextMeshPro this_, float duration_, Action onFinish_)
    {
        if (this_.IsNull("2011"))
        {
            yield break;
        }

        while (this_.color.a > 0)
        {
            float substract = ((Time.deltaTime) / (duration_));
            Color rgb_ = this_.color;
            this_.color = new Color(rgb_.r, rgb_.g, rgb_.b, rgb_.a - substract);
            yield return null;
        }
        if (onFinish_ != null)
        {
            onFinish_();
        }
    }
    private static IEnumerator FadeTextMeshProInCoroutine(TextMeshPro this_, float duration_, Action onFinish_)
    {
        if (this_.IsNull("2027"))
        {
            yield break;
        }

        while (this_.color.a < 1)
        {
            float add_ = ((Time.deltaTime) / (duration_));
            Color rgb_ = this_.color;
            this_.color = new Color(rgb_.r, rgb_.g, rgb_.b, rgb_.a + add_);
            yield return null;
        }
        if (onFinish_ != null)
        {
            onFinish_();
        }
    }
    #endregion

    #region Card Helpers

    /// <summary>
    /// A null condition sums every card. Example: three cards worth 3, 5 and 2 power points give
    /// 10. With a condition that rejects the third, they give 8.
    /// </summary>
    public static int GetPowerPointsSum(this List<IGameCard> fromCards_, Func<IGameCard, bool> contition_ = null)
    {
        int sum_ = 0;
        foreach (var card_ in fromCards_)
        {
            if (contition_ == null || contition_(card_))
            {
                sum_ += GameCardFunctions.GetPowerPoints(card_);
            }
        }
        return sum_;
    }

    public static void SnapAsCloseAsPossibleToSectionDestination(this GameCard card_, BattleFieldSection section_)
    {
        // A null or destroyed section logs and leaves the card where it is.
        if (section_.IsNull("1"))
        {
            return;
        }
        if (section_.Cards.Count > 0)
        {
            // Moves the card onto the position of the card returned by GetLast. That card must be
            // a GameCard for the cast to succeed.
            card_.GetTransform().position = ((GameCard)section_.Cards.GetLast()).GetTransform().position;
        }
        else
        {
            card_.GetTransform().position = section_.transform.position;
        }
    }

    public static int GetActiveAbilitiesPowerPointsGainOnList(this List<IGameCard> cards_)
    {
        int powerPointsGain_ = 0;
        // Adds up each card's own active-ability gain. The order of cards does not change the
        // total.
        cards_.ForEach(dCard_ =>
        {
            powerPointsGain_ += dCard_.GetActiveAbilitiesPowerPointsGainOnMe();
        });
        return powerPointsGain_;
    }

    public static int GetPassiveAbilitiesPowerPointsGainFromList(this List<IGameCard> cards_, ZalteNia.UserObject.Owner onPlayer_ = ZalteNia.UserObject.Owner.None)
    {
        int powerPointsGain_ = 0;
        cards_.ForEach(dCard_ =>
        {
            // Passes onPlayer_ to every card unchanged; it defaults to Owner.None.
            powerPointsGain_ += dCard_.GetPassiveAbilitiesPowerPointsGainFromMe(onPlayer_);
        });
        return powerPointsGain_;
    }
    #endregion
}
