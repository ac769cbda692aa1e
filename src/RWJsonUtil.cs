/*
 * Converts game state between in-memory objects, JSONObject trees, GameSparks GSData and printable
 * strings, and reads error and message text out of server replies. Game records are written by a
 * ToJson overload as positional arrays and read back by a matching To... method that uses the same
 * indices, so each writer and reader pair must change together. Scalars are read by printing a
 * JSONObject and parsing that text with the string ToInt, ToFloat or ToBool, which first strip
 * surrounding quotes because string values keep them when printed. Card and ability readers start
 * from the Card.CardsParamsCollection entry for the stored id, so that collection must be filled
 * before they run. Many readers return an empty or default object for null input instead of
 * failing.
 */
using System;
using System.Collections.Generic;
using GameSparks.Core;
using ZalteNia;
using UnityEngine;


//This file contain methods for parsing 


public static class RWJsonUtil {

    /// <summary>
    /// Returns the string value of the reply's "message" field. A reply without that field yields
    /// the literal text "no message found" rather than null.
    /// </summary>
    public static string parseServerMessage(string jsonMessageString) {
        JSONObject json_ = new JSONObject(jsonMessageString);
        string message_ = json_.GetField("message") == null ? null : json_.GetField("message").str;
        if (message_ == null)
            return "no message found";
        return message_;
    }

    #region Message Parsing
    /// <summary>
    /// Writes each owner's int value as a field name and each flag through the bool ToInt
    /// extension, so owner 1 being ready gives {"1":1}. ToReadyPlayers reads this shape back.
    /// </summary>
    public static JSONObject ToJson(this Dictionary<ZalteNia.UserObject.Owner, bool> this_) {
        JSONObject json_ = new JSONObject();

        RWUtils.Try("29", () => {

            foreach (var key_value_pair_ in this_) {
                json_.AddField(((int)key_value_pair_.Key).ToString(), key_value_pair_.Value.ToInt());
            }

        });

        return json_;
    }
    /// <summary>
    /// Reverses the owner/flag ToJson. The object goes through ToIntsIntsDictionary, each int key
    /// is cast back to an owner, and each int value goes through ToBool, so {"1":1,"2":0} gives
    /// owner 1 ready and owner 2 not ready. A key that doesn't parse as an int becomes -1 and is
    /// still cast to an owner.
    /// </summary>
    public static Dictionary<ZalteNia.UserObject.Owner, bool> ToReadyPlayers(this JSONObject this_) {
        if (this_.IsNull())
            return new Dictionary<ZalteNia.UserObject.Owner, bool>();

        Dictionary<ZalteNia.UserObject.Owner, bool> readyPlayers_ = new Dictionary<UserObject.Owner, bool>();

        RWUtils.Try(this_.ToString(), () => {

            foreach (var pair_ in this_.ToIntsIntsDictionary()) {
                readyPlayers_[(ZalteNia.UserObject.Owner)pair_.Key] = pair_.Value.ToBool();
            }
        });


        return readyPlayers_;
    }
    /// <summary>
    /// Looks for error text in this order: error.message, then a top-level message, then a USERNAME
    /// field, then a DETAILS field. Known codes become the matching login message, so
    /// {"DETAILS":"LOCKED"} gives AccountIsLocked, while {"error":{"message":"Bad"}} gives "Bad".
    /// </summary>
    public static string parseServerError(string jsonMessageString) {
        string updatedErrorMessage = string.Empty;


        JSONObject json_ = new JSONObject(jsonMessageString);
        JSONObject error_ = json_.GetField("error");
        if (error_ == null)
            error_ = json_.GetField("message");
        else
            error_ = error_.GetField("message");

        // Reached only when neither message was found, and this includes the case where "error"
        // exists but has no "message". A USERNAME field with any value other than TAKEN, such as
        // "SHORT", stays in error_ and its text is returned unchanged. In that case DETAILS is
        // never examined.
        if (error_ == null) {
            error_ = json_.GetField("USERNAME");
            if (error_ != null && error_.str == "TAKEN") {
                updatedErrorMessage = Constants.LOGIN_MESSAGES.SERVER_RESPONSE.UsernameAlreadyExists.ToString();
            }
        }
        // DETAILS is read only when USERNAME was absent. Values other than UNRECOGNISED and LOCKED
        // fall through and are returned as their raw text.
        if (error_ == null) {
            error_ = json_.GetField("DETAILS");
            if (error_ != null) {
                if (error_.str == "UNRECOGNISED") {
                    updatedErrorMessage = Constants.LOGIN_MESSAGES.SERVER_RESPONSE.IncorrectPassword.ToString();
                }
                else if (error_.str == "LOCKED") {
                    updatedErrorMessage = Constants.LOGIN_MESSAGES.SERVER_RESPONSE.AccountIsLocked.ToString();

                }

            }
        }

        // "no error found" comes back only when no field at all was found. A mapped login message
        // wins; otherwise the text of whichever field was found is returned.
        if (error_ == null && updatedErrorMessage == string.Empty)
            return "no error found";
        if (updatedErrorMessage == string.Empty)
            updatedErrorMessage = error_.str;
        return updatedErrorMessage;
    }
    #endregion

    #region Array and List
    /// <summary>
    /// Reads a three-element array such as ["1.5","2","-3"] into x, y and z through the string
    /// ToFloat, so an element that doesn't parse becomes -1 rather than 0. A null-like input gives
    /// Vector3.zero.
    /// </summary>
    public static Vector3 ToVector3(this JSONObject json_) {
        if (json_.IsNull())
            return Vector3.zero;
        float x_ = json_.Get(0).ToStringNullOk().ToFloat();
        float y_ = json_.Get(1).ToStringNullOk().ToFloat();
        float z_ = json_.Get(2).ToStringNullOk().ToFloat();
        return new Vector3(x_, y_, z_);
    }

    /// <summary>
    /// Writes the components as strings in x, y, z order, which is the layout ToVector3 reads. Each
    /// is produced by float.ToString, so the text follows the current culture's number format, as
    /// does the float.TryParse that reads it back.
    /// </summary>
    public static JSONObject ToJson(this Vector3 vector_) {
        JSONObject json_ = new JSONObject();
        json_.Add(vector_.x.ToString());
        json_.Add(vector_.y.ToString());
        json_.Add(vector_.z.ToString());

        return json_;
    }

    /// <summary>
    /// Each element's printed text goes through the string ToInt, which strips the quotes that
    /// ToJson&lt;T&gt; leaves around numbers written as strings. So ["4","7"] gives [4, 7], and a
    /// non-number gives -1. A null input gives an empty list.
    /// </summary>
    public static List<int> ToIntsList(this JSONObject json_) {
        List<int> returned_ = new List<int>();
        if (json_ == null)
            return returned_;

        for (int iJson_ = 0; iJson_ < json_.Count; iJson_++) {
            returned_.Add(json_.Get(iJson_).Get("1", (JSONObject x) => {
                return x.ToString().ToInt();
            }));
        }

        return returned_;
    }
    /// <summary>
    /// A null-like input gives an empty list. Otherwise the list keeps the element order, one entry
    /// per element through ToStringNullOk.
    /// </summary>
    public static List<string> ToStringsList(this JSONObject json_) {
        if (json_.IsNull())
            return new List<string>();
        List<string> returned_ = new List<string>();
        for (int iJson_ = 0; iJson_ < json_.Count; iJson_++) {
            returned_.Add(json_.Get(iJson_).ToStringNullOk());
        }

        return returned_;
    }

    /// <summary>
    /// Collects only the values, in the dictionary's enumeration order; the keys are dropped.
    /// </summary>
    public static List<bool> ToList(this Dictionary<string, bool> dictionary_) {
        List<bool> returned_ = new List<bool>();
        foreach (string name_ in dictionary_.Keys) {
            returned_.Add(dictionary_[name_]);
        }

        return returned_;
    }

    /// <summary>
    /// Writes every item as its ToString text, so [3, 5] becomes ["3","5"] and an enum gives its
    /// name. Readers such as ToIntsList strip those quotes again. A null list gives a JSONObject
    /// with nothing added.
    /// </summary>
    public static JSONObject ToJson<T>(this List<T> list_) {
        JSONObject json_ = new JSONObject();
        if (list_ == null)
            return json_;
        for (int iList_ = 0; iList_ < list_.Count; iList_++) {
            json_.Add(list_[iList_].ToString());
        }

        return json_;
    }

    /// <summary>
    /// For a List&lt;string&gt; this overload is chosen over ToJson&lt;T&gt; because it is more
    /// specific. It adds each string unchanged.
    /// </summary>
    public static JSONObject ToJson(this List<string> list_) {
        JSONObject json_ = new JSONObject();

        if (list_ == null)
            return json_;
        for (int iList_ = 0; iList_ < list_.Count; iList_++) {
            json_.Add(list_[iList_]);
        }

        return json_;
    }

    /// <summary>
    /// Writes each int as a string, as ToJson&lt;T&gt; does. A null or empty array returns the new
    /// JSONObject with nothing added.
    /// </summary>
    public static JSONObject ToJson(this int[] ints_) {
        JSONObject json_ = new JSONObject();
        if (ints_ == null)
            return json_;

        if (ints_.Length == 0)
            return json_;

        foreach (int int_ in ints_) {
            json_.Add(int_.ToString());
        }

        return json_;

    }
    /// <summary>
    /// Writes an object whose field names and values are both ToString text, so {1: true} becomes
    /// {"1":"True"}. A Dictionary&lt;Owner, bool&gt; binds to the non-generic overload instead,
    /// which writes the owner as an int and the flag as a number.
    /// </summary>
    public static JSONObject ToJson<TKey, TValue>(this Dictionary<TKey, TValue> this_) {
        JSONObject returned_ = new JSONObject();
        if (this_ == null)
            return returned_;
        foreach (var pair_ in this_) {
            returned_.AddField(pair_.Key.ToString(), pair_.Value.ToString());
        }

        return returned_;
    }

    /// <summary>
    /// Converts a JSON object to int keys and values through JSONObject.ToDictionary and the string
    /// ToInt, so {"2":"5"} gives [2] = 5. Text that doesn't parse becomes -1. Keys that parse to
    /// the same int, such as "1" and "01", keep only the last value read.
    /// </summary>
    public static Dictionary<int, int> ToIntsIntsDictionary(this JSONObject json_) {
        Dictionary<int, int> returned_ = new Dictionary<int, int>();

        if (json_ == null)
            return returned_;
        Dictionary<string, string> dic_ = json_.ToDictionary();
        if (dic_ == null)
            return returned_;
        foreach (var pair_ in dic_) {
            returned_[pair_.Key.ToInt()] = pair_.Value.ToInt();
        }


        return returned_;
    }

    /// <summary>
    /// Accepts keys written either as the enum's int value or as its name. "3" is cast to
    /// ExtraParamsType 3, while a key that ToInt can't parse is looked up by name through
    /// GetAsEnum, with Rogue_ReducePowerFromTarget as the fallback. Values go through ToInt, so a
    /// non-number stores -1.
    /// </summary>
    public static Dictionary<GameCard.ExtraParamsType, int> ToGameCardExtraParamsTypeIntsDictionary(this JSONObject json_) {
        Dictionary<GameCard.ExtraParamsType, int> returned_ = new Dictionary<GameCard.ExtraParamsType, int>();

        if (json_ == null)
            return returned_;
        Dictionary<string, string> dic_ = json_.ToDictionary();
        if (dic_ == null)
            return returned_;
        foreach (var pair_ in dic_) {
            int intKeyIfPossible_ = pair_.Key.ToInt();
            // -1 is ToInt's failure value, so a key written literally as "-1" also takes the name
            // path and ends at the fallback.
            if (intKeyIfPossible_ != -1)
                returned_[(GameCard.ExtraParamsType)intKeyIfPossible_] = pair_.Value.ToInt();
            else {
                GameCard.ExtraParamsType enumKey_ = pair_.Key.GetAsEnum<GameCard.ExtraParamsType>(string.Empty,
                    GameCard.ExtraParamsType.Rogue_ReducePowerFromTarget);
                returned_[enumKey_] = pair_.Value.ToInt();

            }
        }


        return returned_;
    }
    /// <summary>
    /// Uses the same key rules as the ExtraParamsType reader. SectionIDToResurractTo is the
    /// fallback for names GetAsEnum can't match.
    /// </summary>
    public static Dictionary<GameCard.PermanentExtraParamsType, int> ToGameCardPermanentExtraParamsTypeIntsDictionary(this JSONObject json_) {
        Dictionary<GameCard.PermanentExtraParamsType, int> returned_ = new Dictionary<GameCard.PermanentExtraParamsType, int>();

        if (json_ == null)
            return returned_;
        Dictionary<string, string> dic_ = json_.ToDictionary();
        if (dic_ == null)
            return returned_;
        foreach (var pair_ in dic_) {
            int intKeyIfPossible_ = pair_.Key.ToInt();
            if (intKeyIfPossible_ != -1)
                returned_[(GameCard.PermanentExtraParamsType)intKeyIfPossible_] = pair_.Value.ToInt();
            else {
                GameCard.PermanentExtraParamsType enumKey_ = pair_.Key.GetAsEnum<GameCard.PermanentExtraParamsType>(string.Empty,
                    GameCard.PermanentExtraParamsType.SectionIDToResurractTo);
                returned_[enumKey_] = pair_.Value.ToInt();

            }
        }


        return returned_;
    }


    /// <summary>
    /// Writes a pass as [round, turn, time-up flag, player]; the flag goes through ToInt and the
    /// player is written as its int value. ToGameRecorderRecordPass reads the same indices.
    /// </summary>
    public static JSONObject ToJson(this GameRecorder.Record.Pass this_) {
        JSONObject json_ = new JSONObject();
        json_.Add(this_.round);
        json_.Add(this_.turn);
        json_.Add(this_.bDuoToTimeUp.ToInt());
        json_.Add((int)this_.player);

        return json_;
    }

    /// <summary>
    /// Reads the four indices written by ToJson(Pass). A null-like input gives a Pass with default
    /// fields.
    /// </summary>
    public static GameRecorder.Record.Pass ToGameRecorderRecordPass(this JSONObject json_) {
        if (json_.IsNull())
            return new GameRecorder.Record.Pass();

        return new GameRecorder.Record.Pass() {
            round = json_.Get(0).ToInt(),
            turn = json_.Get(1).ToInt(),
            bDuoToTimeUp = json_.Get(2).ToBool(),
            player = (ZalteNia.UserObject.Owner)json_.Get(3).ToInt()
        };
    }


    /// <summary>
    /// Decodes each element with ToGameRecorderRecordPass, so the list keeps the recorded order.
    /// </summary>
    public static List<GameRecorder.Record.Pass> ToGameRecorderRecordPassList(this JSONObject json_) {

        if (json_.IsNull())
            return new List<GameRecorder.Record.Pass>();

        List<GameRecorder.Record.Pass> list_ = new List<GameRecorder.Record.Pass>();
        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(json_.Get(i_).ToGameRecorderRecordPass());
        }

        return list_;
    }

    /// <summary>
    /// Nests each pass's four-element array, producing the array of arrays that
    /// ToGameRecorderRecordPassList reads.
    /// </summary>
    public static JSONObject ToJson(this List<GameRecorder.Record.Pass> this_) {
        JSONObject json_ = new JSONObject();

        foreach (var value_ in this_) {
            json_.Add(value_.ToJson());
        }

        return json_;
    }

    public static JSONObject ToJson(this string[] strings_) {
        JSONObject json_ = new JSONObject();
        foreach (var str_ in strings_) {
            json_.Add(str_);
        }

        return json_;
    }

    /// <summary>
    /// Unlike most readers here, a null input gives null rather than an empty array. Each element
    /// goes through ToStringNullOk and ToInt, so a non-number becomes -1.
    /// </summary>
    public static int[] ToIntsArray(this JSONObject json_) {
        if (json_ == null)
            return null;
        int[] arr_ = new int[json_.Count];
        for (int i_ = 0; i_ < json_.Count; i_++) {
            arr_[i_] = json_.Get(i_).ToStringNullOk().ToInt();
        }
        return arr_;
    }

    /// <summary>
    /// A null-like input gives an empty array; otherwise the array length equals the element count.
    /// </summary>
    public static string[] ToStringsArray(this JSONObject json_) {
        if (json_.IsNull())
            return new string[0];
        string[] arr_ = new string[json_.Count];
        for (int i_ = 0; i_ < json_.Count; i_++) {
            arr_[i_] = json_.Get(i_).ToStringNullOk();
        }
        return arr_;
    }


    /// <summary>
    /// Joins items with " ," or, when bBreakLines_ is set, with a newline, and adds no separator
    /// after the last item. So [1, 2, 3] gives "1 ,2 ,3".
    /// </summary>
    public static string ToPrint<T>(this T[] array_, bool bBreakLines_ = false) {
        string str_ = string.Empty;
        for (int iArr_ = 0; iArr_ < array_.Length; iArr_++) {
            str_ += array_[iArr_].ToString();
            if (iArr_ < array_.Length - 1)
                str_ += bBreakLines_ == false ? " ," : "\n";
        }
        return str_;
    }

    /// <summary>
    /// Parses each string with ToInt, so quoted numbers are accepted and anything else becomes -1.
    /// For example, ["4","x"] gives [4, -1].
    /// </summary>
    public static List<int> ToIntList(this string[] array_) {
        List<int> list_ = new List<int>();
        for (int iArr_ = 0; iArr_ < array_.Length; iArr_++) {
            list_.Add(array_[iArr_].ToInt());
        }
        return list_;
    }

    /// <summary>
    /// Uses the same separators as the array version. A null list gives an empty string.
    /// </summary>
    public static string ToPrint<T>(this List<T> list_, bool bBreakLines_ = false) {
        string str_ = string.Empty;

        if (list_ == null)
            return str_;
        for (int iList_ = 0; iList_ < list_.Count; iList_++) {
            str_ += list_[iList_].ToString();
            if (iList_ < list_.Count - 1)
                str_ += bBreakLines_ == false ? " ," : "\n";
        }
        return str_;
    }

    /// <summary>
    /// With gameObjectToIdLegend each value is preceded by the name of the item's GameObject
    /// ("Card_3=181"), for lists of components.
    /// </summary>
    public static string ToPrint<T, TPrint>(this List<T> list_, Func<T, TPrint> getValueToPrint_, bool bBreakLines_ = false, bool gameObjectToIdLegend = false) {
        string str_ = string.Empty;

        if (list_ == null)
            return str_;

        // A missing value delegate yields an empty string rather than the items' own text.
        if (getValueToPrint_.IsNull())
            return str_;
        for (int iList_ = 0; iList_ < list_.Count; iList_++) {
            // Only items that are Unity components can carry the name prefix. For any other type
            // the cast gives null and only the value is printed.
            UnityEngine.Component component_ = list_[iList_] as UnityEngine.Component;
            if (gameObjectToIdLegend && component_ != null)
                str_ += component_.gameObject.name + "=";
            str_ += getValueToPrint_(list_[iList_]);
            if (iList_ < list_.Count - 1)
                str_ += bBreakLines_ == false ? " ," : "\n";
        }
        return str_;
    }

    public static List<int> ToInts(this List<Constants.PLAYERSTATUS> list_) {
        List<int> returned_ = new List<int>();
        if (list_ == null)
            return returned_;

        for (int i_ = 0; i_ < list_.Count; i_++) {
            returned_.Add((int)list_[i_]);
        }

        return returned_;
    }

    /// <summary>
    /// Every non-null card's name is prefixed with ", ", so the result starts with a separator:
    /// cards A and B give ", A, B". Null entries are skipped without leaving a gap.
    /// </summary>
    public static string GetNamesPrint(this List<ZalteNia.IGameCard> list_) {
        string returned_ = string.Empty;
        if (list_ == null)
            return returned_;
        for (int i_ = 0; i_ < list_.Count; i_++) {
            if (list_[i_] != null)
                returned_ += ", " + list_[i_].Name;
        }


        return returned_;

    }
    #endregion

    /// <summary>
    /// Removes one quote from each end where present, checking the two ends separately, so a value
    /// printed as "abc" with its quotes becomes abc. A string of exactly two quotes becomes empty,
    /// and anything shorter than three characters is returned unchanged. The string ToInt, ToFloat,
    /// ToDateTime and ToBool all rely on this.
    /// </summary>
    public static string ClearQuates(this string string_) {
        if (string_ == null)
            return string_;

        string_ = string_.ClearIfOnlyQuates();

        if (string_.Length < 3) {

            return string_;
        }

        if (string_[0] == '\"') {
            string_ = string_.Remove(0, 1);
        }

        if (string_[string_.Length - 1] == '\"') {
            string_ = string_.Remove(string_.Length - 1);
        }
        return string_;
    }

    public static GSRequestData GetWithoutNaNs(this GSData data_) {
        //http://www.json.org/ says that requests may not contain ": NaN"
        //so the NaN values are replaced with 0, and due to GSData being read only
        //we need to create a copy
        string JSON = data_.JSON;
        // For example, {"a":NaN,"b":1} becomes {"a":0,"b":1}. Only forms with no space after the
        // colon and a comma or closing brace right after NaN are matched.
        string withoutNaNs_ = JSON.Replace(":NaN,", ":0,").Replace(":NaN}", ":0}");

        GSRequestData withoutNaNRequestData_ = new GSRequestData(withoutNaNs_);
        return withoutNaNRequestData_;

    }

    /// <summary>
    /// Round-trips through text. The JSONObject is printed, parsed by GSJson.From and cast to a
    /// string-keyed dictionary before being wrapped in GSData. A null-like input, or a cast that
    /// yields null, gives null.
    /// </summary>
    public static GSData ToGSData(this JSONObject json_) {
        if (json_.IsNull())
            return null;
        object o_ = GameSparks.Core.GSJson.From(json_.ToString());

        if (o_.IsNull())
            return null;

        var dictionary_ = o_.Cast<Dictionary<string, object>>();
        if (dictionary_ == null)
            return null;


        GSData gsData_ = new GSData((IDictionary<string, object>)dictionary_);

        return gsData_;

    }

    /// <summary>
    /// Wraps the object in GSData only when the Cast extension yields a string-keyed dictionary;
    /// otherwise it returns null.
    /// </summary>
    public static GSData ToGSData(this object object_) {

        Dictionary<string, object> dic_ = object_.Cast<Dictionary<string, object>>();
        if (dic_ == null)
            return null;

        GSData gsData_ = new GSData((IDictionary<string, object>)dic_);

        return gsData_;

    }

    /// <summary>
    /// Builds the two-character string of double quotes and maps exactly that input to an empty
    /// string; any other string, including a single quote, comes back unchanged. ClearQuates and
    /// ClearAllQuates call it first so that an empty JSON string doesn't survive as two quote
    /// characters.
    /// </summary>
    static string ClearIfOnlyQuates(this string string_) {
        string value_ = string.Empty;

        for (int iValue_ = 0; iValue_ < 2; iValue_++) {
            value_ += "\"";
        }

        if (string_ == value_)
            return string.Empty;

        return string_;

    }
    /// <summary>
    /// Removes every double quote, not just the outer ones, by splitting on the quote character and
    /// joining the pieces, so a"b"c becomes abc. Strings shorter than three characters after the
    /// two-quote check are returned unchanged.
    /// </summary>
    public static string ClearAllQuates(this string string_) {
        if (string_ == null)
            return string_;

        string_ = string_.ClearIfOnlyQuates();

        if (string_.Length < 3) {

            return string_;
        }

        string[] words_ = string_.Split('\"');
        string_ = string.Empty;
        foreach (var word_ in words_) {
            string_ += word_;
        }
        return string_;
    }




    /// <summary>
    /// Each element's printed text goes through ToBool, so 1, "1", true and "True" give true and
    /// anything unrecognised gives false.
    /// </summary>
    public static List<bool> ToBoolsList(this JSONObject json_) {
        if (json_.IsNull())
            return new List<bool>();
        List<bool> returned_ = new List<bool>();
        for (int iJson_ = 0; iJson_ < json_.Count; iJson_++) {
            returned_.Add(json_.Get(iJson_).Get("2", (JSONObject x) => {
                return x.ToString().ToBool();
            }));
        }

        return returned_;
    }

    /// <summary>
    /// Turns quoted all-digit values in JSON text into bare numbers, so ["ab","12"] becomes
    /// ["ab",12]. When a digit follows a quote, that quote is removed, and a closing quote is
    /// removed as the loop walks the value. Get_B_IsPartOfWord keeps the quotes of any field
    /// holding another character, so "x1" and "1.5" stay quoted. Text shorter than three
    /// characters, and a digit at index 0, are left as they are.
    /// </summary>
    public static string ClearQuatesFromNumbers(this string string_) {

        if (string_.Length < 3) {
            return string_;
        }

        for (int i_ = 0; i_ < string_.Length; i_++) {
            if (char.IsDigit(string_[i_])) {
                if (i_ > 0) {

                    // A digit after a minus sign is skipped, so a quoted negative value such as
                    // "-5" keeps both quotes.
                    if (string_[i_ - 1] == '-') {
                        continue;
                    }

                    bool bSecondDeleted = false;
                    // The opening quote goes only when the whole comma-delimited field is digits,
                    // quotes and brackets. Removing it shifts every later character one place
                    // left, so string_[i_] now holds the character after this digit.
                    if (string_[i_ - 1] == '\"') {
                        if (Get_B_IsPartOfWord(string_, i_))
                            continue;

                        string_ = string_.Remove(i_ - 1, 1);

                        // For a one-digit value the character now at i_ is its closing quote, and
                        // it is removed too, so "5" becomes 5.
                        if (string_.Length > i_) {   //was before removing the ")
                            if (string_[i_] == '\"') {
                                string_ = string_.Remove(i_, 1);
                                bSecondDeleted = true;

                            }
                        }
                    }

                    // tempIndex_ + 1 is the position checked for a closing quote. After two
                    // removals it is moved back, so the check looks at the character right after
                    // the value, such as a comma. For "12" the check lands on the quote after 2
                    // and removes it while still at the first digit.
                    int tempIndex_ = i_;
                    if (bSecondDeleted)
                        tempIndex_--;

                    if (string_.Length > tempIndex_ + 1) {  //was before removing the ")
                        if (string_[tempIndex_ + 1] == '\"') {
                            // This guard covers a quote following a digit that had no quote before
                            // it, such as the end of "x1", which therefore stays quoted.
                            if (Get_B_IsPartOfWord(string_, tempIndex_))
                                continue;

                            string_ = string_.Remove(tempIndex_ + 1, 1);

                        }
                    }
                }

            }
        }

        return string_;
    }

    /// <summary>
    /// Reports whether the comma-delimited field around index_ contains a character other than a
    /// digit, a quote or a bracket, so that only an all-digit field loses its quotes. It scans forward
    /// from index_ and then backward from index_ (the backward scan includes index_ itself). Each
    /// scan stops at a comma, at the end of the string, or after 1000 characters. Quotes and digits
    /// don't stop a scan.
    /// </summary>
    static bool Get_B_IsPartOfWord(string string_, int index_) {

        int maxSearchValue_ = 1000;
        for (int i_ = 0; i_ < maxSearchValue_; i_++) {
            int newIndex_ = index_ + i_;
            if (string_.Length > newIndex_) {
                if (IsPartOfWordChar(string_[newIndex_]))
                    return true;
                if (string_[newIndex_] == ',')
                    break;
            }
            else {
                break;
            }
        }


        for (int i_ = 0; i_ < maxSearchValue_; i_++) {
            if (index_ - i_ < 0)
                break;
            int newIndex_ = index_ - i_;
            if (IsPartOfWordChar(string_[newIndex_]))
                return true;
            if (string_[newIndex_] == ',')
                break;
        }
        return false;
    }



    /// <summary>
    /// Returns true for anything that isn't a digit, a double quote, a comma, a bracket or a brace.
    /// So letters, '.', '-' and spaces all mark a field as a word.
    /// </summary>
    static bool IsPartOfWordChar(char char_) {
        return !char.IsDigit(char_) && "\",[]{}".IndexOf(char_) < 0;
    }

    /// <summary>
    /// '7' gives 7; any non-digit character gives ToInt's -1.
    /// </summary>
    public static int ToInt(this char char_) {
        return char_.ToString().ToInt();
    }

    /// <summary>
    /// Uses the value's printed JSON text, so a string value printed with quotes as "42" and the
    /// number 42 both give 42. A null reference gives 0, while text that doesn't parse gives -1.
    /// </summary>
    public static int ToInt(this JSONObject json_) {
        if (json_ == null)
            return 0;
        return json_.ToString().ToInt();
    }

    /// <summary>
    /// A null reference gives false. Otherwise the printed text goes through the string ToBool, so
    /// 1, "1", true and "true" all give true.
    /// </summary>
    public static bool ToBool(this JSONObject json_) {
        if (json_ == null)
            return false;
        return json_.ToString().ToBool();
    }
    /// <summary>
    /// Strips one pair of surrounding quotes and parses with int.TryParse, so a value printed as
    /// "12" gives 12. Null, empty text or "1.5" give ifFailReturn_, which is -1 unless another
    /// value is passed. Several readers here treat -1 as the not-a-number signal.
    /// </summary>
    public static int ToInt(this string string_, int ifFailReturn_ = -1) {
        if (string_ != null) {
            string_ = string_.ClearQuates();
            int value_;
            if (int.TryParse(string_, out value_)) {
                return value_;
            }
            return ifFailReturn_;
        }

        return ifFailReturn_;
    }

    /// <summary>
    /// Reads a millisecond count since the Unix epoch in UTC, quoted or not, so "1000" gives one
    /// second past the epoch. Null or unparseable text gives DateTime.MaxValue.
    /// </summary>
    public static DateTime ToDateTime(this string string_) {
        if (string_ != null) {
            string_ = string_.ClearQuates();
            double doubleTime_;
            if (double.TryParse(string_, out doubleTime_)) {
                DateTime epoch_ = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                return epoch_.AddMilliseconds(doubleTime_);
            }

            return DateTime.MaxValue;
        }

        return DateTime.MaxValue;
    }


    /// <summary>
    /// A null-like JSON value gives 0, while a value whose text doesn't parse gives -1 from the
    /// string overload.
    /// </summary>
    public static float ToFloat(this JSONObject json_) {
        if (json_.IsNull())
            return 0;
        return json_.ToString().ToFloat();
    }
    /// <summary>
    /// Strips surrounding quotes, then calls float.TryParse. A parse failure, or a null string,
    /// gives -1.
    /// </summary>
    public static float ToFloat(this string string_) {
        if (string_ != null) {
            string_ = string_.ClearQuates();
            float value_;
            if (float.TryParse(string_, out value_)) {
                return value_;
            }

            return -1;
        }

        return -1;
    }

    /// <summary>
    /// Checks "1", "0", "true" and "false" first, then falls back to bool.TryParse, which accepts
    /// any letter case such as "True". Everything else, including null, gives false.
    /// </summary>
    public static bool ToBool(this string string_) {
        string_ = string_.ClearQuates();
        if (string_ == "1")
            return true;
        if (string_ == "0")
            return false;

        if (string_ == "true")
            return true;

        if (string_ == "false")
            return false;

        bool b_ = false;
        bool.TryParse(string_, out b_);
        return b_;
    }

    /// <summary>
    /// Reads a seven-element array in the order ToJsonString writes it: email, country, user name,
    /// password, secret question, its answer, date of birth. Surrounding quotes are stripped from
    /// each field.
    /// </summary>
    public static RegistrationInfo ToRegistrationInfoObject(this string string_userProfile_) {

        RegistrationInfo registrationInfo_ = new RegistrationInfo();

        JSONObject json_ = new JSONObject(string_userProfile_);
        registrationInfo_.EMail = json_.Get(0).ToStringNullOk().ClearQuates();
        registrationInfo_.Country = json_.Get(1).ToStringNullOk().ClearQuates();
        registrationInfo_.UserName = json_.Get(2).ToStringNullOk().ClearQuates();
        registrationInfo_.Password = json_.Get(3).ToStringNullOk().ClearQuates();
        registrationInfo_.SecretQuastion = json_.Get(4).ToStringNullOk().ClearQuates();
        registrationInfo_.AnswerToSecretQuestion = json_.Get(5).ToStringNullOk().ClearQuates();
        registrationInfo_.DateOfBirth = json_.Get(6).ToStringNullOk().ClearQuates();



        return registrationInfo_;

    }



    /// <summary>
    /// Writes the same seven fields in the order ToRegistrationInfoObject reads them, so both lists
    /// must stay in step.
    /// </summary>
    public static string ToJsonString(this RegistrationInfo registrationInfo_) {
        JSONObject json_ = new JSONObject();
        json_.Add(registrationInfo_.EMail);
        json_.Add(registrationInfo_.Country);
        json_.Add(registrationInfo_.UserName);
        json_.Add(registrationInfo_.Password);
        json_.Add(registrationInfo_.SecretQuastion);
        json_.Add(registrationInfo_.AnswerToSecretQuestion);
        json_.Add(registrationInfo_.DateOfBirth);




        // ClearQuatesFromNumbers turns any all-digit field into a bare JSON number, so a field
        // written as the string "12345" is emitted as 12345.
        return json_.ToString().ClearQuatesFromNumbers();

    }



    /// <summary>
    /// Builds one DBCardParams per entry of the "cardsCollection" list. Each entry's "a" int list
    /// is positional: Id, RaceCode, AffiliationCode, Amount, RaritytCode, TargetCode, EffectCode,
    /// Power, Craftable. A shorter list leaves the later fields at their defaults, so [5, 2] sets
    /// only Id and RaceCode.
    /// </summary>
    public static List<DBCardParams> GetCardsParams(GSData data_) {
        List<DBCardParams> returned_ = new List<DBCardParams>();

        if (data_.IsNull("694 data_"))
            return returned_;
        List<GSData> list_ = data_.GetGSDataList("cardsCollection");
        if (list_.IsNull("700 list_"))
            return returned_;
        foreach (var gsData_ in list_) {
            List<int> ints_ = gsData_.GetIntList("a");
            DBCardParams cardParams_ = new DBCardParams();
            if (ints_ != null) {


                if (ints_.Count > 0)
                    cardParams_.Id = ints_[0];
                if (ints_.Count > 1)
                    cardParams_.RaceCode = ints_[1];
                if (ints_.Count > 2)
                    cardParams_.AffiliationCode = ints_[2];
                if (ints_.Count > 3)
                    cardParams_.Amount = ints_[3];
                if (ints_.Count > 4)
                    cardParams_.RaritytCode = ints_[4];
                if (ints_.Count > 5)
                    cardParams_.TargetCode = ints_[5];
                if (ints_.Count > 6)
                    cardParams_.EffectCode = ints_[6];
                if (ints_.Count > 7)
                    cardParams_.Power = ints_[7];
                if (ints_.Count > 8)
                    cardParams_.Craftable = ints_[8];
            }

            // Click permissions replace the default only when "b" is present.
            List<int> clickPermissions_ = gsData_.GetIntList("b");
            if (clickPermissions_ != null)
                cardParams_.ClickPermissions = clickPermissions_;


            // Each int in "c" is mapped to a GameEnlargedCardExtraInfo.Type through GetAsEnums,
            // with Nothing as the fallback.
            List<int> extraInfo_ = gsData_.GetIntList("c");
            if (extraInfo_ != null) {
                cardParams_.EnlargedCardExtraInfo = extraInfo_.GetAsEnums<GameEnlargedCardExtraInfo.Type>(string.Empty,
                    GameEnlargedCardExtraInfo.Type.Nothing);

            }

            returned_.Add(cardParams_);


        }
        return returned_;
    }


    /// <summary>
    /// Builds one DBCardTexts per entry of the "texts" list. The "a" string list is positional: Id
    /// (parsed with ToInt), Name, AbilityDescription, Artist, AbilityHistoryTicket.
    /// </summary>
    public static List<DBCardTexts> GetCardsTexts(GSData data_) {
        List<DBCardTexts> returned_ = new List<DBCardTexts>();

        if (data_.IsNull("717 data_"))
            return returned_;
        List<GSData> list_ = data_.GetGSDataList("texts");
        if (list_.IsNull("745 dataList_"))
            return returned_;
        foreach (var gsData_ in list_) {
            List<string> strings_ = gsData_.GetStringList("a");
            DBCardTexts cardParams_ = new DBCardTexts();
            if (strings_.IsValid("723")) {
                if (strings_.Count > 0)
                    cardParams_.Id = strings_[0].ToInt();
                if (strings_.Count > 1)
                    cardParams_.Name = strings_[1];
                if (strings_.Count > 2)
                    cardParams_.AbilityDescription = strings_[2];
                if (strings_.Count > 3)
                    cardParams_.Artist = strings_[3];
                if (strings_.Count > 4)
                    cardParams_.AbilityHistoryTicket = strings_[4];


                // Every '^' in these three fields is replaced with '/', so "A^B" becomes "A/B".
                // Name is left as stored.
                if (cardParams_.AbilityDescription.IsValid())
                    cardParams_.AbilityDescription = cardParams_.AbilityDescription.Replace("^", "/");
                if (cardParams_.Artist.IsValid())
                    cardParams_.Artist = cardParams_.Artist.Replace("^", "/");
                if (cardParams_.AbilityHistoryTicket.IsValid())
                    cardParams_.AbilityHistoryTicket = cardParams_.AbilityHistoryTicket.Replace("^", "/");
            }

            // Battle formation descriptions from "b" are appended to the object's list with the
            // same '^' replacement, whether or not "a" was valid.
            List<string> battleFormationDescriptions_ = gsData_.GetStringList("b");
            if (battleFormationDescriptions_ != null) {
                foreach (var str_ in battleFormationDescriptions_) {
                    cardParams_.BattleFormationDescriptions.Add(str_.Replace("^", "/"));
                }
            }

            returned_.Add(cardParams_);


        }
        return returned_;
    }

    #region GameCards
    /// <summary>
    /// Writes card params as [id, race, affiliation, rarity, ability params array, powerPoints],
    /// with enums as ints. ToCardParams reads these indices.
    /// </summary>
    public static JSONObject ToJson(this Card.Params params_) {
        JSONObject json_ = new JSONObject();
        if (params_ == null)
            return json_;
        json_.Add(params_.id);
        json_.Add((int)params_.race);
        json_.Add((int)params_.affiliation);
        json_.Add((int)params_.rarity);
        json_.Add(params_.abilityParams.ToJson());
        json_.Add(params_.powerPoints);
        return json_;
    }

    /// <summary>
    /// Starts from a copy of the registered entry for the stored id, then overwrites the six
    /// written fields, so every other property comes from the registry. Null input, fewer than two
    /// elements, or an id absent from Card.CardsParamsCollection give null.
    /// </summary>
    public static Card.Params ToCardParams(this JSONObject json_) {
        if (json_ == null)
            return null;

        if (json_.Count < 2)
            return null;

        int id_ = json_.Get(0).ToInt();

        if (!Card.CardsParamsCollection.ContainsKey(id_))
            return null;

        Card.Params returned_ = Card.CardsParamsCollection[id_].GetCopy();

        returned_.id = id_;
        returned_.race = (Card.Race)json_.Get(1).ToInt();
        returned_.affiliation = (global::Card.Affiliation)json_.Get(2).ToInt();
        returned_.rarity = (global::Card.Rarity)json_.Get(3).ToInt();
        returned_.abilityParams = json_.Get(4).ToAbilityParams();
        returned_.powerPoints = json_.Get(5).ToInt();



        return returned_;
    }

    public static JSONObject ToJson(this ZalteNia.Ability.Params params_) {
        JSONObject json_ = new JSONObject();
        if (params_ == null)
            return json_;

        json_.Add(params_.id);
        json_.Add((int)params_.influenceMethod);
        json_.Add((int)params_.activationMethod);
        json_.Add((int)params_.applyingOrder);

        return json_;
    }

    /// <summary>
    /// Reads [id, influenceMethod, activationMethod, applyingOrder]. Fewer than two elements give
    /// null. An id missing from Card.CardsParamsCollection gives a default Ability.Params, unlike
    /// ToCardParams, which gives null. Otherwise the registered ability params seed a new Params
    /// before the four fields are overwritten.
    /// </summary>
    public static ZalteNia.Ability.Params ToAbilityParams(this JSONObject json_) {
        if (json_.Count < 2)
            return null;

        int id_ = json_.Get(0).ToInt();

        if (!Card.CardsParamsCollection.ContainsKey(id_))
            return new ZalteNia.Ability.Params();

        ZalteNia.Ability.Params returned_ = new ZalteNia.Ability.Params(
            Card.CardsParamsCollection[id_].abilityParams);



        returned_.id = id_;
        returned_.influenceMethod = (Ability.InfluenceMethod)json_.Get(1).ToInt();
        returned_.activationMethod = (ZalteNia.Ability.ActivationMethod)json_.Get(2).ToInt();
        returned_.applyingOrder = (ZalteNia.Ability.ApplyingOrder)json_.Get(3).ToInt();


        return returned_;
    }

    /// <summary>
    /// Writes an ability as [ID, influence method, activation method, applying order,
    /// work-in-active-pass flag, ExtraParams], which is the layout ToAbility reads.
    /// </summary>
    public static JSONObject ToJson(this ZalteNia.Ability ability_) {
        JSONObject json_ = new JSONObject();
        if (ability_ == null)
            return json_;
        json_.Add(ability_.ID);
        json_.Add((int)ability_.MyInfluenceMethod);
        json_.Add((int)ability_.MyActivationMethod);
        json_.Add((int)ability_.MyApplyingOrder);
        json_.Add(ability_.BWorkInActivePassToo.ToInt());
        json_.Add(ability_.ExtraParams);

        return json_;
    }
    /// <summary>
    /// Builds a new Ability from the registered card's ability params, then overwrites the written
    /// fields. Fewer than two elements or an unknown id give null. ExtraParams is taken from the
    /// element's raw str.
    /// </summary>
    public static ZalteNia.Ability ToAbility(this JSONObject json_) {

        if (json_.Count < 2)
            return null;

        int id_ = json_.Get(0).ToInt();

        if (!Card.CardsParamsCollection.ContainsKey(id_))
            return null;

        ZalteNia.Ability returned_ = new ZalteNia.Ability(Card.CardsParamsCollection[id_].abilityParams);


        returned_.ID = id_;
        returned_.MyInfluenceMethod = (ZalteNia.Ability.InfluenceMethod)json_.Get(1).ToInt();
        returned_.MyActivationMethod = (ZalteNia.Ability.ActivationMethod)json_.Get(2).ToInt();
        returned_.MyApplyingOrder = (ZalteNia.Ability.ApplyingOrder)json_.Get(3).ToInt();
        returned_.BWorkInActivePassToo = json_.Get(4).ToBool();
        returned_.ExtraParams = json_.Get(5).str;


        return returned_;

    }



    #endregion

    /// <summary>
    /// Keys are written as their int text and each value as its own GetJson object.
    /// ToGameCardImages reads the keys back with ToInt.
    /// </summary>
    public static JSONObject ToJson(this Dictionary<int, GameCardImage> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var pair_ in this_) {
            json_.AddField(pair_.Key.ToString(), pair_.Value.GetJson());

        }

        return json_;
    }

    /// <summary>
    /// Each field becomes a GameCardImage filled by SetFromJson. Dictionary.Add throws when two
    /// keys parse to the same int, such as "1" and "01". A key that isn't a number is stored under
    /// -1.
    /// </summary>
    public static Dictionary<int, GameCardImage> ToGameCardImages(this JSONObject json_) {
        if (json_.IsNull())
            return new Dictionary<int, GameCardImage>();

        Dictionary<int, GameCardImage> returned_ = new Dictionary<int, GameCardImage>();

        var keys_ = json_.keys;
        foreach (var key_ in keys_) {

            var jsonMember_ = json_[key_];
            GameCardImage gameCardImage_ = new GameCardImage();
            gameCardImage_.SetFromJson(jsonMember_);

            returned_.Add(key_.ToInt(), gameCardImage_);

        }
        return returned_;
    }


    public static JSONObject ToJson(this Dictionary<int, DropZoneImage> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var pair_ in this_) {
            json_.AddField(pair_.Key.ToString(), pair_.Value.GetJson());

        }

        return json_;
    }

    /// <summary>
    /// Follows the same shape as ToGameCardImages but produces DropZoneImage values. Duplicate int
    /// keys likewise make Add throw.
    /// </summary>
    public static Dictionary<int, DropZoneImage> ToDropZonesImages(this JSONObject json_) {

        if (json_.IsNull())
            return new Dictionary<int, DropZoneImage>();

        Dictionary<int, DropZoneImage> returned_ = new Dictionary<int, DropZoneImage>();

        var keys_ = json_.keys;
        foreach (var key_ in keys_) {

            var jsonMember_ = json_[key_];
            DropZoneImage dropZoneImage_ = new DropZoneImage();
            dropZoneImage_.SetFromJson(jsonMember_);

            returned_.Add(key_.ToInt(), dropZoneImage_);

        }
        return returned_;
    }

    public static JSONObject ToJson(this Dictionary<int, BattleFieldSectionImage> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var pair_ in this_) {
            json_.AddField(pair_.Key.ToString(), pair_.Value.GetJson());

        }

        return json_;
    }

    public static Dictionary<int, BattleFieldSectionImage> ToBattleFieldSectionImages(this JSONObject json_) {

        if (json_.IsNull())
            return new Dictionary<int, BattleFieldSectionImage>();

        Dictionary<int, BattleFieldSectionImage> returned_ = new Dictionary<int, BattleFieldSectionImage>();

        var keys_ = json_.keys;
        foreach (var key_ in keys_) {

            var jsonMember_ = json_[key_];
            BattleFieldSectionImage battleFieldSectionImage_ = new BattleFieldSectionImage();
            battleFieldSectionImage_.SetFromJson(jsonMember_);

            // Unlike the card and drop-zone readers, this uses the indexer, so a key that parses
            // to an existing int overwrites the earlier image instead of throwing.
            returned_[key_.ToInt()] = battleFieldSectionImage_;

        }
        return returned_;
    }

    #region Ability
    /// <summary>
    /// A null-like input gives an empty list. Each element is decoded by ToClickAbilitiesParams.
    /// </summary>
    public static List<GameManager.ClickAbilitiesParams> ToClickAbilitiesParamsList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<GameManager.ClickAbilitiesParams>();
        List<GameManager.ClickAbilitiesParams> list_ = new List<GameManager.ClickAbilitiesParams>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(json_.Get(i_).ToClickAbilitiesParams());
        }

        return list_;

    }
    public static JSONObject ToJson(this List<GameManager.ClickAbilitiesParams> this_) {
        JSONObject json_ = new JSONObject();

        foreach (var params_ in this_) {
            json_.Add(params_.ToJson());
        }

        return json_;

    }
    /// <summary>
    /// Click permissions are not written directly. The method finds the Card.CardsParamsCollection
    /// entry whose ability click permissions compare equal (==) to this object's and stores its id,
    /// producing [byCardUniqueID, cardId].
    /// </summary>
    public static JSONObject ToJson(this GameManager.ClickAbilitiesParams this_) {
        JSONObject json_ = new JSONObject();
        json_.Add(this_.byCardUniqueID);
        json_.Add(Card.CardsParamsCollection.Find((item_) => item_.abilityParams.clickPermissions == this_.clickPermissions).id);

        return json_;

    }


    public static GameManager.ClickAbilitiesParams ToClickAbilitiesParams(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new GameManager.ClickAbilitiesParams();


        GameManager.ClickAbilitiesParams returned_ = new GameManager.ClickAbilitiesParams();

        returned_.byCardUniqueID = json_.Get(0).ToInt();
        // Recovers the click permissions by looking up the stored card id in
        // Card.CardsParamsCollection, the inverse of the Find done when writing.
        returned_.clickPermissions = Card.CardsParamsCollection[json_.Get(1).ToInt()].abilityParams.clickPermissions;

        return returned_;
    }
    #region Applied Ability
    public static List<AppliedAbility.ActiveChange> ToAppliedAbilityActiveChangeList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<AppliedAbility.ActiveChange>();
        List<AppliedAbility.ActiveChange> list_ = new List<AppliedAbility.ActiveChange>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(json_.Get(i_).ToAppliedAbilityActiveChange());
        }

        return list_;

    }

    public static List<AppliedAbility.PassiveChange> ToAppliedAbilityPassiveChangeList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<AppliedAbility.PassiveChange>();
        List<AppliedAbility.PassiveChange> list_ = new List<AppliedAbility.PassiveChange>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(json_.Get(i_).ToAppliedAbilityPassiveChange());
        }

        return list_;

    }
    public static JSONObject ToJson(this List<AppliedAbility.PassiveChange> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var change_ in this_) {
            json_.Add(change_.ToJson());

        }



        return json_;
    }

    public static JSONObject ToJson(this List<AppliedAbility.ActiveChange> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var change_ in this_) {
            json_.Add(change_.ToJson());

        }



        return json_;
    }

    /// <summary>
    /// Reads the 15 positional fields written by ToJson(ActiveChange). Indices 6 and 7 are card
    /// params arrays decoded by ToCardParams, which can yield null. A null-like input gives a new
    /// ActiveChange(true) with no fields read.
    /// </summary>
    public static AppliedAbility.ActiveChange ToAppliedAbilityActiveChange(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new AppliedAbility.ActiveChange(true);

        AppliedAbility.ActiveChange returned_ = new AppliedAbility.ActiveChange(true);

        returned_.action = (GameActions.Actions)json_.Get(0).ToInt();
        returned_.onCardUniqueID = json_.Get(1).ToInt();
        returned_.onPlayer = (UserObject.Owner)json_.Get(2).ToInt();
        returned_.from = json_.Get(3).ToInt();
        returned_.to = json_.Get(4).ToInt();
        returned_.value = json_.Get(5).ToInt();
        returned_.fromParams = json_.Get(6).ToCardParams();
        returned_.toParams = json_.Get(7).ToCardParams();
        returned_.matchHistoryLinkID = json_.Get(8).ToInt();
        returned_.occuredInTurn = json_.Get(9).ToInt();
        returned_.occuredInRound = json_.Get(10).ToInt();
        returned_.bAffectMatchHistory = json_.Get(11).ToBool();
        returned_.isObsolete = json_.Get(12).ToBool();
        returned_.uniqueID = json_.Get(13).ToInt();
        returned_.bShowToBothPlayerInMatchHistory = json_.Get(14).ToBool();

        return returned_;
    }

    /// <summary>
    /// Writes the fields in the order ToAppliedAbilityActiveChange reads them, 0 through 14. The
    /// from and to card params are nested arrays.
    /// </summary>
    public static JSONObject ToJson(this AppliedAbility.ActiveChange change_) {
        JSONObject json_ = new JSONObject();

        json_.Add((int)change_.action);
        json_.Add(change_.onCardUniqueID);
        json_.Add((int)change_.onPlayer);
        json_.Add(change_.from);
        json_.Add(change_.to);
        json_.Add(change_.value);
        json_.Add(change_.fromParams.ToJson());
        json_.Add(change_.toParams.ToJson());
        json_.Add(change_.matchHistoryLinkID);
        json_.Add(change_.occuredInTurn);
        json_.Add(change_.occuredInRound);
        json_.Add(change_.bAffectMatchHistory.ToInt());
        json_.Add(change_.isObsolete.ToInt());
        json_.Add(change_.uniqueID);
        json_.Add(change_.bShowToBothPlayerInMatchHistory);

        return json_;
    }

    /// <summary>
    /// Reads [byCardUniqueID, onCardUniqueID, round, turn, value], the order ToJson(PassiveChange)
    /// writes.
    /// </summary>
    public static AppliedAbility.PassiveChange ToAppliedAbilityPassiveChange(this JSONObject json_) {
        if (json_.IsNull())
            return new AppliedAbility.PassiveChange();

        AppliedAbility.PassiveChange returned_ = new AppliedAbility.PassiveChange();

        returned_.byCardUniqueID = json_.Get(0).ToInt();
        returned_.onCardUniqueID = json_.Get(1).ToInt();
        returned_.round = json_.Get(2).ToInt();
        returned_.turn = json_.Get(3).ToInt();
        returned_.value = json_.Get(4).ToInt();

        return returned_;
    }

    public static JSONObject ToJson(this AppliedAbility.PassiveChange change_) {
        JSONObject json_ = new JSONObject();

        json_.Add(change_.byCardUniqueID);
        json_.Add(change_.onCardUniqueID);
        json_.Add(change_.round);
        json_.Add(change_.turn);
        json_.Add(change_.value);


        return json_;
    }

    /// <summary>
    /// Writes an applied ability as an 11-element array: ids and counters as ints, and the ability,
    /// its active and passive change lists, and the card params at application as nested arrays.
    /// ToAppliedAbility reads the same indices: 2 is the ability, 3 the active changes, 9 the card
    /// params and 10 the passive changes.
    /// </summary>
    public static JSONObject ToJson(this AppliedAbility appliedAbility_) {
        JSONObject json_ = new JSONObject();

        json_.Add(appliedAbility_.ByCardUnqiueID);
        json_.Add((int)appliedAbility_.ByPlayer);
        json_.Add(appliedAbility_.MyAbility.ToJson());
        json_.Add(appliedAbility_.ActiveChanges.ToJson());
        json_.Add(appliedAbility_.ActivatedOnTurn);
        json_.Add(appliedAbility_.UniqueID);
        json_.Add(appliedAbility_.ActiveTurnsCounter);
        json_.Add(appliedAbility_.ActiveOwnerTurnsCounter);
        json_.Add(appliedAbility_.BDontDoPassivePass.ToInt());
        json_.Add(appliedAbility_.ByCardParamsWhenApplied.ToJson());
        json_.Add(appliedAbility_.PassiveChanges.ToJson());




        return json_;


    }
    /// <summary>
    /// Each nested element is handed to its own reader. An ability or card params that can't be
    /// rebuilt from the registry is stored as null.
    /// </summary>
    public static AppliedAbility ToAppliedAbility(this JSONObject json_) {
        if (json_.IsNull())
            return new AppliedAbility();
        AppliedAbility returned_ = new AppliedAbility();

        returned_.ByCardUnqiueID = json_.Get(0).ToInt();
        returned_.ByPlayer = (UserObject.Owner)json_.Get(1).ToInt();
        returned_.MyAbility = json_.Get(2).ToAbility();
        returned_.ActiveChanges = json_.Get(3).ToAppliedAbilityActiveChangeList();
        returned_.ActivatedOnTurn = json_.Get(4).ToInt();
        returned_.UniqueID = json_.Get(5).ToInt();
        returned_.ActiveTurnsCounter = json_.Get(6).ToInt();
        returned_.ActiveOwnerTurnsCounter = json_.Get(7).ToInt();
        returned_.BDontDoPassivePass = json_.Get(8).ToBool();
        returned_.ByCardParamsWhenApplied = json_.Get(9).ToCardParams();
        returned_.PassiveChanges = json_.Get(10).ToAppliedAbilityPassiveChangeList();

        return returned_;

    }
    public static List<AppliedAbility> ToAppliedAbilityList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<AppliedAbility>();
        List<AppliedAbility> list_ = new List<AppliedAbility>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(json_.Get(i_).ToAppliedAbility());
        }

        return list_;
    }

    public static JSONObject ToJson(this List<AppliedAbility> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var app_ in this_) {
            json_.Add(app_.ToJson());
        }



        return json_;
    }
    #endregion
    #region Ability Registered Object

    /// <summary>
    /// Writes [by card id, on card id, type, extra params, delegate name, activations counter].
    /// ExtraParams goes through ToJson&lt;T&gt;, which writes each number as a string.
    /// </summary>
    public static JSONObject ToJson(this AbilityRegisteredObject object_) {
        JSONObject json_ = new JSONObject();
        json_.Add(object_.RegisteredByCardUniqueID);
        json_.Add(object_.RegisteredOnCardUniqueID);
        json_.Add((int)object_.MyType);
        json_.Add(object_.ExtraParams.ToJson());
        json_.Add((int)object_.MyDelegateName);
        json_.Add(object_.ActivationsCounter);

        return json_;
    }


    public static AbilityRegisteredObject ToAbilityRegisteredObject(this JSONObject json_) {
        if (json_.IsNull())
            return new AbilityRegisteredObject();

        AbilityRegisteredObject returned_ = new AbilityRegisteredObject();
        returned_.RegisteredByCardUniqueID = json_.Get(0).ToInt();
        returned_.RegisteredOnCardUniqueID = json_.Get(1).ToInt();
        returned_.MyType = (AbilityRegisteredObject.Type)json_.Get(2).ToInt();
        // ToIntsList strips the quotes that ToJson<T> left, so ["4","7"] comes back as [4, 7].
        returned_.ExtraParams = json_.Get(3).ToIntsList();
        returned_.MyDelegateName = (AbilityRegisteredDelegates.DelegateName)json_.Get(4).ToInt();
        returned_.ActivationsCounter = json_.Get(5).ToInt();

        return returned_;

    }
    /// <summary>
    /// Each element is decoded as a base AbilityRegisteredObject and then passed to the
    /// GlobalAbilityRegisteredObject constructor.
    /// </summary>
    public static List<GlobalAbilityRegisteredObject> ToAbilityGlobalRegisteredDelegateObjectList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<GlobalAbilityRegisteredObject>();
        List<GlobalAbilityRegisteredObject> list_ = new List<GlobalAbilityRegisteredObject>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(new GlobalAbilityRegisteredObject(json_.Get(i_).ToAbilityRegisteredObject()));
        }

        return list_;

    }
    public static JSONObject ToJson(this List<GlobalAbilityRegisteredObject> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var object_ in this_) {
            // The cast to the base type selects the AbilityRegisteredObject overload, so global
            // and round lists share one element layout.
            json_.Add(((AbilityRegisteredObject)object_).ToJson());
        }


        return json_;
    }



    /// <summary>
    /// Decodes the same way as the global list, but wraps each object in
    /// RoundAbilityRegisteredObject.
    /// </summary>
    public static List<RoundAbilityRegisteredObject> ToAbilityRoundRegisteredDelegateObjectList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<RoundAbilityRegisteredObject>();
        List<RoundAbilityRegisteredObject> list_ = new List<RoundAbilityRegisteredObject>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            list_.Add(new RoundAbilityRegisteredObject(json_.Get(i_).ToAbilityRegisteredObject()));
        }

        return list_;

    }
    public static JSONObject ToJson(this List<RoundAbilityRegisteredObject> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var object_ in this_) {
            json_.Add(((AbilityRegisteredObject)object_).ToJson());
        }


        return json_;
    }

    #endregion
    #region Match History

    /// <summary>
    /// Each piece image supplies its own JSON through GetJson. ToMatchHistoryPiecesImages reads
    /// them back with SetFromJson.
    /// </summary>
    public static JSONObject ToJson(this List<MatchHistoryPieceImage> this_) {
        JSONObject json_ = new JSONObject();
        foreach (var image_ in this_) {
            json_.Add(image_.GetJson());
        }

        return json_;
    }

    /// <summary>
    /// The applied ability and the change are written only as their unique IDs, read through the
    /// Get helper with a delegate. The two card params snapshots and OverrideCardParam are nested
    /// arrays, and the two flags go through ToInt.
    /// </summary>
    public static JSONObject ToJson(this MatchHistoryPiece.Influence this_) {
        JSONObject json_ = new JSONObject();

        json_.Add(this_.MyAppliedAbility.Get("1", (x) => {
            return x.UniqueID;
        }));
        json_.Add(this_.MyChange.Get("2", (x) => {
            return x.uniqueID;
        }));
        json_.Add(this_.OnCardParamsBeforeInfluenced.ToJson());
        json_.Add(this_.ByCardParamsWhileInfluencing.ToJson());
        json_.Add(this_.OnCardUnqiueID);
        json_.Add(this_.ByCardUniqueID);
        json_.Add(this_.BFlipped.ToInt());
        json_.Add(this_.PowerPointsAddition);
        json_.Add(this_.BOnCardIsMine.ToInt());
        json_.Add(this_.OverrideCardParam.ToJson());


        return json_;
    }

    public static List<MatchHistoryPieceImage> ToMatchHistoryPiecesImages(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<MatchHistoryPieceImage>();


        List<MatchHistoryPieceImage> returned_ = new List<MatchHistoryPieceImage>();


        for (int i_ = 0; i_ < json_.Count; i_++) {
            MatchHistoryPieceImage image_ = new MatchHistoryPieceImage();
            image_.SetFromJson(json_.Get(i_));

            returned_.Add(image_);
        }

        return returned_;


    }





    /// <summary>
    /// Each element fills a new InfluenceImage through SetFromJson, keeping the list order.
    /// </summary>
    public static List<MatchHistoryPieceImage.InfluenceImage> ToMatchHistoryPieceInfluenceImagesList(this JSONObject json_) {
        if (json_.IsNull(string.Empty))
            return new List<MatchHistoryPieceImage.InfluenceImage>();
        List<MatchHistoryPieceImage.InfluenceImage> list_ = new List<MatchHistoryPieceImage.InfluenceImage>();

        for (int i_ = 0; i_ < json_.Count; i_++) {
            MatchHistoryPieceImage.InfluenceImage newImage_ = new MatchHistoryPieceImage.InfluenceImage();
            newImage_.SetFromJson(json_.Get(i_));
            list_.Add(newImage_);
        }

        return list_;

    }


    /// <summary>
    /// Each influence produces its own image through GetImage. ToInfluences goes the other way,
    /// calling ApplyImage on a fresh Influence.
    /// </summary>
    public static List<MatchHistoryPieceImage.InfluenceImage> ToImages(this List<MatchHistoryPiece.Influence> this_) {
        if (this_.IsNull(string.Empty))
            return new List<MatchHistoryPieceImage.InfluenceImage>();

        List<MatchHistoryPieceImage.InfluenceImage> returned_ = new List<MatchHistoryPieceImage.InfluenceImage>();

        foreach (var influence_ in this_) {
            MatchHistoryPieceImage.InfluenceImage image_ = influence_.GetImage();
            returned_.Add(image_);
        }

        return returned_;
    }

    /// <summary>
    /// A null-like list gives an empty JSONObject. Otherwise each image's GetJson output is added
    /// in order.
    /// </summary>
    public static JSONObject ToJson(this List<MatchHistoryPieceImage.InfluenceImage> this_) {
        if (this_.IsNull(string.Empty))
            return new JSONObject();

        JSONObject json_ = new JSONObject();

        foreach (var influenceImage_ in this_) {
            JSONObject gameCArdImageJson_ = influenceImage_.GetJson();
            json_.Add(gameCArdImageJson_);
        }

        return json_;
    }

    public static List<MatchHistoryPiece.Influence> ToInfluences(this List<MatchHistoryPieceImage.InfluenceImage> this_) {
        if (this_.IsNull(string.Empty))
            return new List<MatchHistoryPiece.Influence>();

        List<MatchHistoryPiece.Influence> returned_ = new List<MatchHistoryPiece.Influence>();

        foreach (var image_ in this_) {
            MatchHistoryPiece.Influence influence_ = new MatchHistoryPiece.Influence();

            influence_.ApplyImage(image_);

            returned_.Add(influence_);
        }

        return returned_;
    }

    /// <summary>
    /// Writes each influence through ToJson(Influence), which stores its applied ability and change
    /// by id.
    /// </summary>
    public static JSONObject ToJson(this List<MatchHistoryPiece.Influence> this_) {
        JSONObject json_ = new JSONObject();

        foreach (var influence_ in this_) {
            json_.Add(influence_.ToJson());
        }

        return json_;
    }






    #endregion
    #endregion



}
