/*
 * Converts game, account and server data to and from JSONObject trees and JSON text, and adds
 * small string and parsing helpers. Most object formats are positional arrays: each ToJson writes
 * fields in a fixed order and its matching reader takes the same indexes back, so the two must
 * change together. Scalars are read by taking an element's text and passing it to ToInt, ToFloat
 * or ToBool, which strip surrounding quotes and return -1 or false on bad input. The card, ability
 * and click-permission readers look ids up in Card.CardsParamsCollection, so that catalog must be
 * filled before they run. The file also parses server replies, builds card tables from GSData, and
 * rewrites quotes in serialized text.
 */
using System.Collections.Generic;
using UnityEngine;

public static class JsonUtil {


    /// <summary>
    /// Reads the top-level "message" field of a server reply and returns its string value. If the
    /// field is absent or its str is null, it returns the text "no message found".
    /// </summary>
    public static string parseServerMessage(string jsonMessageString)
    {
        JSONObject jsonObject = new JSONObject(jsonMessageString);

        string message = jsonObject.GetField("message") != null ? jsonObject.GetField("message").str : null;

        if (message == null)
        {
            return "no message found";
        }

        return message;
    }

    /// <summary>
    /// Finds an error text by trying several reply shapes in turn: error.message, then a top-level
    /// message, then USERNAME, then DETAILS. A later shape is tried only while nothing earlier was
    /// found. Known USERNAME and DETAILS codes map to the ToString text of a SERVER_RESPONSE
    /// member, and any other found field returns its own str. Example: {"DETAILS":"LOCKED"} yields
    /// the AccountIsLocked text, while {"DETAILS":"OTHER"} returns "OTHER".
    /// </summary>
    public static string parseServerError(string jsonMessageString)
    {
        // message stays string.Empty until a known code is mapped. The checks at the end use that
        // empty value to tell mapped codes apart from raw field values.
        string message = string.Empty;

        JSONObject jsonObject = new JSONObject(jsonMessageString);

        JSONObject error = jsonObject.GetField("error");

        // When an "error" object is present, only its nested "message" counts. If that is missing,
        // error becomes null and the fallbacks below run, even when a top-level "message" exists.
        if (error == null)
        {
            error = jsonObject.GetField("message");
        }
        else
        {
            error = error.GetField("message");
        }

        if (error == null)
        {
            error = jsonObject.GetField("USERNAME");

            // A USERNAME value other than TAKEN leaves error non-null, so DETAILS is skipped and
            // that value is returned as is.
            if (error != null && error.str == "TAKEN")
            {
                message = (Constants.LOGIN_MESSAGES.SERVER_RESPONSE.EmailAlreadyExists).ToString();
            }

        }

        // Reached only when none of error.message, message or USERNAME exists.
        if (error == null)
        {
            error = jsonObject.GetField("DETAILS");
            
            if (error != null)
            {
                if (error.str == "UNRECOGNISED")
                {
                    message = (Constants.LOGIN_MESSAGES.SERVER_RESPONSE.IncorrectPassword).ToString();
                }
                else if (error.str == "LOCKED")
                {
                    message = (Constants.LOGIN_MESSAGES.SERVER_RESPONSE.AccountIsLocked).ToString();

                }
            }
        }

        // This holds only when every lookup above found nothing.
        if (error == null && message == string.Empty)
        {
            return "no error found";
        }

        // A field was found but its value was not a mapped code, so its raw str is returned.
        if (message == string.Empty)
        {
            message = error.str;
        }

        return message;
    }

    /// <summary>
    /// Reads the first three elements as x, y and z through ToFloat, so quoted numbers are accepted
    /// and an unparsable element becomes -1. It pairs with ToJson(Vector3).
    /// </summary>
    public static Vector3 ToVector3(this JSONObject json_)
    { 
        float x = ToFloat(json_[0].ToString());
        float y = ToFloat(json_[1].ToString());
        float z = ToFloat(json_[2].ToString());

        return new Vector3(x, y, z);
    }

    /// <summary>
    /// Writes x, y and z as three string elements made by float.ToString, and ToVector3 strips the
    /// quotes again. Neither side passes a format provider, so both format and parse with the
    /// current culture.
    /// </summary>
    public static JSONObject ToJson(this Vector3 vector_)
    {
        JSONObject jsonObject = new JSONObject();

        jsonObject.Add(vector_.x.ToString());
        jsonObject.Add(vector_.y.ToString());
        jsonObject.Add(vector_.z.ToString());

        return jsonObject;
    }

    /// <summary>
    /// A null input yields an empty list, not null. Each element's text goes through ToInt, so a
    /// non-numeric element becomes -1 in its place and positions stay aligned.
    /// </summary>
    public static List<int> ToIntsList(this JSONObject json_)
    {
        List<int> ints = new List<int>();

        if (json_ == null)
        {
            return ints;
        }

        for (int i = 0; i < json_.Count; i++)
        {
            ints.Add(ToInt(json_[i].ToString()));
        }

        return ints;
    }

    /// <summary>
    /// Element texts are not passed through ClearQuates, so any quotes an element's ToString text
    /// carries stay in the result. There is no null check, so json_ must not be null.
    /// </summary>
    public static List<string> ToStringsList(this JSONObject json_)
    {
        List<string> strings = new List<string>();

        for (int i = 0; i < json_.Count; i++)
        {
            strings.Add(json_[i].ToString());
        }

        return strings;
    }

    /// <summary>
    /// Collects the values in the order the dictionary enumerates its keys and drops the keys.
    /// </summary>
    public static List<bool> ToList(this Dictionary<string, bool> dictionary_)
    {
        List<bool> bools = new List<bool>();

        foreach (string _key in dictionary_.Keys)
        {
            bools.Add(dictionary_[_key]);
        }

        return bools;
    }

    /// <summary>
    /// Writes each item's ToString text as a string element, and a null list gives an empty
    /// JSONObject. Readers such as ToIntsList turn these strings back into values.
    /// </summary>
    public static JSONObject ToJson<T>(this List<T> list_)
    {
        JSONObject jsonObject = new JSONObject();

        if (list_ == null)
        {
            return jsonObject;
        }

        for (int i = 0; i < list_.Count; i++)
        {
            jsonObject.Add(list_[i].ToString());
        }

        return jsonObject;
    }

    /// <summary>
    /// Null and empty arrays both return a new JSONObject with no elements. Ints are written as
    /// string elements, and ToIntsArray and ToIntsList strip the quotes when reading.
    /// </summary>
    public static JSONObject ToJson(this int[] ints_)
    {
        JSONObject jsonObject = new JSONObject();

        if (ints_ == null)
        {
            return jsonObject;
        }

        if (ints_.Length == 0)
        {
            return jsonObject;
        }

        foreach (int item in ints_)
        {
            jsonObject.Add(item.ToString());
        }

        return jsonObject;
    }

    /// <summary>
    /// Builds an object with one field per entry, writing both key and value as ToString text.
    /// ToIntsIntsDictionary reads this shape back for int maps.
    /// </summary>
    public static JSONObject ToJson<TKey, TValue>(this Dictionary<TKey, TValue> this_)
    {
        JSONObject jsonObject = new JSONObject();

        if (this_ == null)
        {
            return jsonObject;
        }

        foreach (KeyValuePair<TKey, TValue> item in this_)
        {
            jsonObject.AddField(item.Key.ToString(), item.Value.ToString());
        }

        return jsonObject;
    }


    /// <summary>
    /// Turns an object of string fields into an int map through ToDictionary and ToInt. A null
    /// input or a null ToDictionary result gives an empty map. Keys or values that do not parse
    /// become -1, and assignment through the indexer lets later entries overwrite earlier ones:
    /// {"3":"7","x":"2","y":"5"} yields {3:7, -1:5}.
    /// </summary>
    public static Dictionary<int, int> ToIntsIntsDictionary(this JSONObject json_)
    {
        Dictionary<int, int> ints = new Dictionary<int, int>();

        if (json_ == null)
        {
            return ints;
        }

        Dictionary<string, string> stringToStrings = json_.ToDictionary();

        if (stringToStrings == null)
        {
            return ints;
        }

        foreach (KeyValuePair<string, string> pair in stringToStrings)
        {
            ints[ToInt(pair.Key)] = ToInt(pair.Value);
        }

        return ints;
    }

    /// <summary>
    /// Keys may be enum numbers or names. A key that parses to anything but -1 is cast straight to
    /// ExtraParamsType. Otherwise RWUtils.GetAsEnum resolves it, with
    /// HeadOrTail_ReducePowerFromTarget passed as the default. A literal "-1" key also takes the
    /// name path. Example: {"2":"5"} maps (ExtraParamsType)2 to 5.
    /// </summary>
    public static Dictionary<Game.GameCard.ExtraParamsType, int> ToGameCardExtraParamsTypeIntsDictionary(this JSONObject json_)
    {
        Dictionary<Game.GameCard.ExtraParamsType, int> ints = new Dictionary<Game.GameCard.ExtraParamsType, int>();

        if (json_ == null)
        {
            return ints;
        }

        Dictionary<string, string> stringToStrings = json_.ToDictionary();

        if (stringToStrings == null)
        {
            return ints;
        }

        foreach (KeyValuePair<string, string> pair in stringToStrings)
        {
            int convertedValue = ToInt(pair.Key);

            if (convertedValue != -1)
            {
                ints[(Game.GameCard.ExtraParamsType)convertedValue] = ToInt(pair.Value);
            }
            else
            {
                Game.GameCard.ExtraParamsType key = RWUtils.GetAsEnum(pair.Key, string.Empty, Game.GameCard.ExtraParamsType.HeadOrTail_ReducePowerFromTarget);
                ints[key] = ToInt(pair.Value);
            }
        }

        return ints;
    }

    /// <summary>
    /// Handles keys the same way as the ExtraParamsType reader, for PermanentExtraParamsType, with
    /// Yaggrasil_SectionIDToResurractTo as the GetAsEnum default.
    /// </summary>
    public static Dictionary<Game.GameCard.PermanentExtraParamsType, int> ToGameCardPermanentExtraParamsTypeIntsDictionary(this JSONObject json_)
    {
        Dictionary<Game.GameCard.PermanentExtraParamsType, int> ints = new Dictionary<Game.GameCard.PermanentExtraParamsType, int>();

        if (json_ == null)
        {
            return ints;
        }

        Dictionary<string, string> stringToStrings = json_.ToDictionary();

        if (stringToStrings == null)
        {
            return ints;
        }

        foreach (KeyValuePair<string, string> pair in stringToStrings)
        {
            int convertedValue = ToInt(pair.Key);

            if (convertedValue != -1)
            {
                ints[(Game.GameCard.PermanentExtraParamsType)convertedValue] = ToInt(pair.Value);
            }
            else
            {
                Game.GameCard.PermanentExtraParamsType key = RWUtils.GetAsEnum(pair.Key, string.Empty, Game.GameCard.PermanentExtraParamsType.Yaggrasil_SectionIDToResurractTo);
                ints[key] = ToInt(pair.Value);
            }
        }

        return ints;
    }

    /// <summary>
    /// Writes the positional layout [round, turn, bDuoToTimeUp, player as int].
    /// ToGameRecorderRecordPass reads the same indexes, so both must change together.
    /// </summary>
    public static JSONObject ToJson(this Game.GameRecorder.Record.Pass this_)
    {
        JSONObject jsonObject = new JSONObject();

        jsonObject.Add(this_.round);
        jsonObject.Add(this_.turn);
        jsonObject.Add(this_.bDuoToTimeUp);
        jsonObject.Add((int)this_.player);

        return jsonObject;
    }

    /// <summary>
    /// Reads indexes 0 to 3 in the ToJson(Pass) order. A null element reads as 0 or false through
    /// the JSONObject overloads of ToInt and ToBool.
    /// </summary>
    public static Game.GameRecorder.Record.Pass ToGameRecorderRecordPass(this JSONObject json_)
    {
        Game.GameRecorder.Record.Pass toReturn = new Game.GameRecorder.Record.Pass();

        toReturn.round = ToInt(json_[0]);
        toReturn.turn = ToInt(json_[1]);
        toReturn.bDuoToTimeUp = ToBool(json_[2]);
        toReturn.player = (Game.UserObject.Owner)ToInt(json_[3]);

        return toReturn;
    }

    /// <summary>
    /// Converts each element with ToGameRecorderRecordPass. json_ must not be null.
    /// </summary>
    public static List<Game.GameRecorder.Record.Pass> ToGameRecorderRecordPassList(this JSONObject json_)
    {
        List<Game.GameRecorder.Record.Pass> passes = new List<Game.GameRecorder.Record.Pass>();

        for (int i = 0; i < json_.Count; i++)
        {
            passes.Add(ToGameRecorderRecordPass(json_[i]));
        }

        return passes;
    }

    /// <summary>
    /// Writes each Pass as its own positional array, the shape ToGameRecorderRecordPassList
    /// expects.
    /// </summary>
    public static JSONObject ToJson(this List<Game.GameRecorder.Record.Pass> this_)
    {
        JSONObject jsonObject = new JSONObject();

        foreach (Game.GameRecorder.Record.Pass item in this_)
        {
            jsonObject.Add(item.ToJson());
        }

        return jsonObject;
    }


    /// <summary>
    /// Adds each string as a string element. There is no null check on the array.
    /// </summary>
    public static JSONObject ToJson(this string[] strings_)
    {
        JSONObject jsonObject = new JSONObject();

        foreach (string item in strings_)
        {
            jsonObject.Add(item);
        }

        return jsonObject;
    }

    /// <summary>
    /// Unlike ToIntsList, a null input returns null here, not an empty array. Unparsable elements
    /// become -1.
    /// </summary>
    public static int[] ToIntsArray(this JSONObject json_)
    {
        if (json_ == null)
        {
            return null;
        }

        int[] result = new int[json_.Count];

        for (int i = 0; i < json_.Count; i++)
        {
            result[i] = ToInt(json_[i].ToString());
        }

        return result;
    }

    /// <summary>
    /// Keeps raw element texts with their quotes, as ToStringsList does. json_ must not be null.
    /// </summary>
    public static string[] ToStringsArray(this JSONObject json_)
    {
        string[] results = new string[json_.Count];

        for (int i = 0; i < json_.Count; i++)
        {
            results[i] = json_[i].ToString();
        }

        return results;
    }

    /// <summary>
    /// Joins item texts with " ," (a space, then a comma) or a newline, with nothing after the last
    /// item: {1,2,3} gives "1 ,2 ,3". The array must not be null.
    /// </summary>
    public static string ToPrint<T>(this T[] array_, bool bBreakLines_ = false)
    {
        string print = string.Empty;

        for (int i = 0; i < array_.Length; i++)
        {
            print += array_[i].ToString();

            if (i < array_.Length - 1)
            {
                print += bBreakLines_ ? "\n" : " ,";
            }
        }

        return print;
    }

    /// <summary>
    /// Passes each string through ToInt, so a quoted 4 becomes 4 and "x" becomes -1.
    /// </summary>
    public static List<int> ToIntList(this string[] array_)
    {
        List<int> ints = new List<int>();

        for (int i = 0; i < array_.Length; i++)
        {
            ints.Add(ToInt(array_[i]));
        }

        return ints;
    }

    /// <summary>
    /// Joins the same way as the array ToPrint, but a null list returns an empty string.
    /// </summary>
    public static string ToPrint<T>(this List<T> list_, bool bBreakLines_ = false)
    {
        string print = string.Empty;

        if (list_ == null)
        {
            return print;
        }

        for (int i = 0; i < list_.Count; i++)
        {
            print += list_[i].ToString();

            if (i < list_.Count - 1)
            {
                print += bBreakLines_ ? "\n" : " ,";
            }
        }

        return print;
    }

    /// <summary>
    /// Casts each PLAYERSTATUS to its underlying int. A null list gives an empty list.
    /// </summary>
    public static List<int> ToInts(this List<Constants.PLAYERSTATUS> list_)
    {
        List<int> ints = new List<int>();

        if (list_ == null)
        {
            return ints;
        }

        for (int i = 0; i < list_.Count; i++)
        {
            ints.Add((int)list_[i]);
        }

        return ints;
    }

    /// <summary>
    /// Each non-null card adds ", " before its Name, so the result starts with ", " whenever any
    /// card is present: cards A and B give ", A, B". Null entries are skipped, and a null list
    /// gives an empty string.
    /// </summary>
    public static string GetNamesPrint(this List<Game.IGameCard> list_)
    {
        string print = string.Empty;

        if (list_ == null)
        {
            return print;
        }

        for (int i = 0; i < list_.Count; i++)
        {
            if (list_[i] != null)
            {
                print += ", " + list_[i].Name;
            }
        }

        return print;
    }

    /// <summary>
    /// Removes at most one leading and one trailing double quote. A bare pair of quotes becomes
    /// empty first, and any other string shorter than three characters is returned unchanged. So a
    /// quoted 5 becomes 5, but a quote followed by one letter stays as it is. Quotes inside the
    /// text are kept, and null returns null.
    /// </summary>
    public static string ClearQuates(this string string_)
    {
        if (string_ == null)
        {
            return string_;
        }

        string_ = string_.ClearIfOnlyQuates();

        if (string_.Length < 3)
        {
            return string_;
        }

        // Each end is checked on its own, so text with a quote at one end only loses that one
        // quote.
        if (string_[0] == '\"')
        {
            string_ = string_.Remove(0, 1);
        }

        if (string_[string_.Length - 1] == '\"')
        {
            string_ = string_.Remove(string_.Length - 1);
        }

        return string_;
    }

    /// <summary>
    /// Turns a string of exactly two double quotes into an empty string and returns any other
    /// string as is.
    /// </summary>
    private static string ClearIfOnlyQuates(this string string_)
    {
        string quotes = string.Empty;

        for (int i = 0; i < 2; i++)
        {
            quotes += '\"';
        }

        if (string_ == quotes)
        {
            return string.Empty;
        }

        return string_;
    }

    /// <summary>
    /// Handles short strings the same way as ClearQuates, then splits on every double quote and
    /// joins the pieces. This drops every quote: the quoted text a"b becomes ab. Null returns null.
    /// </summary>
    public static string ClearAllQuates(this string string_)
    {
        if (string_ == null)
        {
            return string_;
        }

        string_ = string_.ClearIfOnlyQuates();

        if (string_.Length < 3)
        {
            return string_;
        }

        string[] words = string_.Split('\"');

        string_ = string.Empty;

        foreach (string item in words)
        {
            string_ += item;
        }

        return string_;
    }

    /// <summary>
    /// Passes each element's text through ToBool, so anything not recognised becomes false. json_
    /// must not be null.
    /// </summary>
    public static List<bool> ToBoolsList(this JSONObject json_)
    {
        List<bool> bools = new List<bool>();

        for (int i = 0; i < json_.Count; i++)
        {
            bools.Add(ToBool(json_[i].ToString()));
        }

        return bools;
    }

    /// <summary>
    /// Scans serialized JSON text and removes double quotes next to digits whose comma-delimited
    /// field holds no letter, dash or slash, as checked by Get_B_IsPartOfWord. The string shrinks
    /// while i keeps counting, so positions shift after each removal. Trace of ["x","42"]: at '4'
    /// the opening quote is removed, index i then points at '2', and the closing quote after it is
    /// removed, giving ["x",42]. Strings shorter than three characters are returned unchanged.
    /// </summary>
    public static string ClearQuatesFromNumbers(this string string_)
    {
        if (string_.Length < 3)
        {
            return string_;
        }

        for (int i = 0; i < string_.Length; i++)
        {
            // A digit at index 0 is skipped because the code reads position i - 1. A digit right
            // after a minus sign is skipped too, so a quoted negative number such as -5 keeps its
            // quotes.
            if (char.IsDigit(string_[i]) && i > 0)
            {
                if (string_[i - 1] == '-')
                {
                    continue;
                }

                bool bAfterRemove = false;
                
                if (string_[i - 1] == '\"')
                {
                    if (Get_B_IsPartOfWord(string_, i))
                    {
                        continue;
                    }
                    
                    // Removing the opening quote moves the digit to i - 1, so string_[i] is now
                    // the character after it. For a one-digit number that is the closing quote,
                    // which is removed at once, turning a quoted 5 into 5.
                    string_ = string_.Remove(i - 1, 1);

                    if (string_.Length > i && string_[i] == '\"')
                    {
                        string_ = string_.Remove(i, 1);

                        bAfterRemove = true;
                    }
                }

                // After both quotes of a one-digit number are gone, index steps back to that
                // digit. Otherwise index stays at i, which after removing only an opening quote
                // already points one character past the original digit.
                int index = i;
                if (bAfterRemove)
                {
                    index--;
                }

                // A closing quote right after position index is removed unless its field holds a
                // letter, dash or slash.
                if (string_.Length > index + 1)
                {
                    if (string_[index + 1] == '\"')
                    {
                        if (Get_B_IsPartOfWord(string_, index))
                        {
                            continue;
                        }
                        
                        string_ = string_.Remove(index + 1, 1);
                    }
                }
            }
        }

        return string_;
    }

    /// <summary>
    /// Treats the text around index_ as one field. It scans forward, then backward, up to 1000
    /// characters each way, stops at a comma or the string end, and returns true on the first
    /// letter, dash or slash. Quotes and digits do not stop the scan.
    /// </summary>
    private static bool Get_B_IsPartOfWord(string string_, int index_)
    {
        // Each direction is capped at 1000 steps, so a letter farther than that from index_ within
        // the same field is not seen.
        int MAX_LOOPS = 1000;

        for (int j = 0; j < MAX_LOOPS; j++)
        {
            int tempIndex = index_ + j;
            if (string_.Length > tempIndex)
            {
                if (char.IsLetter(string_[tempIndex]) || string_[tempIndex] == '-' || string_[tempIndex] == '/')
                {
                    return true;
                }
                else if (string_[tempIndex] == ',')
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        // The backward pass starts at index_ itself, the same character the forward pass checked
        // first.
        for (int j = 0; j < MAX_LOOPS; j++)
        {
            if (index_ - j < 0)
            {
                break;
            }
            else
            {
                int tempIndex = index_ - j;

                if (char.IsLetter(string_[tempIndex]) || string_[tempIndex] == '-' || string_[tempIndex] == '/')
                {
                    return true;
                }
                else if (string_[tempIndex] == ',')
                {
                    break;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Converts through the string overload: '7' gives 7, and any non-digit gives -1.
    /// </summary>
    public static int ToInt(this char char_)
    {
        return ToInt(char_.ToString());
    }

    /// <summary>
    /// A null element reads as 0 here, while a null string read through the string overload gives
    /// -1.
    /// </summary>
    public static int ToInt(this JSONObject json_)
    {
        if (json_ == null)
        {
            return 0;
        }

        return ToInt(json_.ToString());
    }

    /// <summary>
    /// Null reads as false. Otherwise the element's text goes through the string ToBool.
    /// </summary>
    public static bool ToBool(this JSONObject json_)
    {
        if (json_ == null)
        {
            return false;
        }

        return ToBool(json_.ToString());
    }

    /// <summary>
    /// Strips one pair of surrounding quotes, then parses with int.TryParse. A failed parse or a
    /// null input gives -1, which cannot be told apart from a real -1. Example: a quoted 12 gives
    /// 12, and "12.5" gives -1.
    /// </summary>
    public static int ToInt(this string string_)
    {
        if (string_ != null)
        {
            string_ = string_.ClearQuates();
            int result;
            if (int.TryParse(string_, out result))
            {
                return result;
            }
            else
            {
                return -1;
            }
        }

        return -1;
    }

    /// <summary>
    /// Reads the text as milliseconds since the Unix epoch and returns a UTC DateTime: "1500" gives
    /// the epoch plus 1.5 seconds. double.TryParse accepts fractional milliseconds. Null or
    /// unparsable text gives DateTime.MaxValue.
    /// </summary>
    public static System.DateTime ToDateTime(this string string_)
    {
        if (string_ != null)
        {
            string_ = string_.ClearQuates();
            double result = 0;
            if (double.TryParse(string_, out result))
            {
                System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                System.DateTime time = dateTime.AddMilliseconds(result);

                return time;
            }
            else
            {
                return System.DateTime.MaxValue;
            }
        }

        return System.DateTime.MaxValue;
    }

    /// <summary>
    /// There is no null check here, unlike the JSONObject overloads of ToInt and ToBool.
    /// </summary>
    public static float ToFloat(this JSONObject json_)
    {
        return ToFloat(json_.ToString());
    }

    /// <summary>
    /// Uses the same quote stripping and -1 fallback as ToInt(string), with float.TryParse.
    /// </summary>
    public static float ToFloat(this string string_)
    {
        if (string_ != null)
        {
            string_ = string_.ClearQuates();
            float result;
            if (float.TryParse(string_, out result))
            {
                return result;
            }
            else
            {
                return -1;
            }
        }

        return -1;
    }

    /// <summary>
    /// Exact "1" and "0" and lowercase "true" and "false" are checked first, and bool.TryParse then
    /// accepts case-insensitive forms such as "True". Any other text gives false. A null input also
    /// ends as false, because ClearQuates returns null and bool.TryParse fails on it.
    /// </summary>
    public static bool ToBool(this string string_)
    {
        string_ = string_.ClearQuates();

        if (string_ == "1")
        {
            return true;
        }

        if (string_ == "0")
        {
            return false;
        }

        if (string_ == "true")
        {
            return true;
        }

        if (string_ == "false")
        {
            return false;
        }

        bool toReturn = false;
        bool.TryParse(string_, out toReturn);
        return toReturn;

    }

    /// <summary>
    /// Parses a JSON array and reads the seven RegistrationInfo fields by position, in the order
    /// ToJsonString(RegistrationInfo) writes them. Each value has one pair of surrounding quotes
    /// removed.
    /// </summary>
    public static RegistrationInfo ToRegistrationInfoObject(this string string_userProfile_)
    {
        RegistrationInfo toReturn = new RegistrationInfo();

        JSONObject json = new JSONObject(string_userProfile_);

        toReturn.EMail = json[0].ToString().ClearQuates();
        toReturn.Country = json[1].ToString().ClearQuates();
        toReturn.UserName = json[2].ToString().ClearQuates();
        toReturn.Password = json[3].ToString().ClearQuates();
        toReturn.SecretQuastion = json[4].ToString().ClearQuates();
        toReturn.AnswerToSecretQuestion = json[5].ToString().ClearQuates();
        toReturn.DateOfBirth = json[6].ToString().ClearQuates();

        return toReturn;
    }

    /// <summary>
    /// The order of these Add calls sets the positions that ToRegistrationInfoObject reads.
    /// </summary>
    public static string ToJsonString(this RegistrationInfo registrationInfo_)
    {
        JSONObject jsonObject = new JSONObject();

        jsonObject.Add(registrationInfo_.EMail);
        jsonObject.Add(registrationInfo_.Country);
        jsonObject.Add(registrationInfo_.UserName);
        jsonObject.Add(registrationInfo_.Password);
        jsonObject.Add(registrationInfo_.SecretQuastion);
        jsonObject.Add(registrationInfo_.AnswerToSecretQuestion);
        jsonObject.Add(registrationInfo_.DateOfBirth);

        // Quotes around digits in fields without letters, dashes or slashes are removed. A purely numeric field
        // therefore goes out as a JSON number and is read back as its digit text.
        return jsonObject.ToString().ClearQuatesFromNumbers();
    }

    /// <summary>
    /// Builds DBCardParams from the "cardsCollection" list of a GSData. Each entry's int list "a"
    /// fills fields by position, from Id to EnlargedCardExtraInfo. A shorter list leaves the
    /// remaining fields at their defaults, so a = [12, 3, 1] sets only Id, RaceCode and
    /// AffiliationCode. When int list "b" is present, it becomes ClickPermissions. A null input or
    /// list gives an empty result.
    /// </summary>
    public static List<DBCardParams> GetCardsParams(GameSparks.Core.GSData data_)
    {
        List<DBCardParams> results = new List<DBCardParams>();

        if (RWUtils.IsNull(data_, "694 data_"))
        {
            return results;
        }

        List<GameSparks.Core.GSData> dataList = data_.GetGSDataList("cardsCollection");

        if (RWUtils.IsNull(dataList, "700 list_"))
        {
            return results;
        }

        foreach (GameSparks.Core.GSData data in dataList)
        {
            List<int> list = data.GetIntList("a");
            DBCardParams cardParams = new DBCardParams();
            if (list != null)
            {
                if (list.Count > 0)
                {
                    cardParams.Id = list[0];
                }
                if (list.Count > 1)
                {
                    cardParams.RaceCode = list[1];
                }
                if (list.Count > 2)
                {
                    cardParams.AffiliationCode = list[2];
                }
                if (list.Count > 3)
                {
                    cardParams.Amount = list[3];
                }
                if (list.Count > 4)
                {
                    cardParams.RaritytCode = list[4];
                }
                if (list.Count > 5)
                {
                    cardParams.TargetCode = list[5];
                }
                if (list.Count > 6)
                {
                    cardParams.EffectCode = list[6];
                }
                if (list.Count > 7)
                {
                    cardParams.Power = list[7];
                }
                if (list.Count > 8)
                {
                    cardParams.Craftable = list[8];
                }
                if (list.Count > 9)
                {
                    cardParams.EnlargedCardExtraInfo = list[9];
                }
            }

            List<int> clickPermissions = data.GetIntList("b");
            if (clickPermissions != null)
            {
                cardParams.ClickPermissions = clickPermissions;
            }

            results.Add(cardParams);
        }

        return results;
    }

    /// <summary>
    /// Builds DBCardTexts from the "texts" list. String list "a" fills Id (through ToInt), Name,
    /// AbilityDescription, Information, Artist and AbilityHistoryTicket by position, and missing
    /// positions keep their defaults. An entry whose "a" fails RWUtils.IsValid is still added, with
    /// only "b" applied.
    /// </summary>
    public static List<DBCardTexts> GetCardsTexts(GameSparks.Core.GSData data_)
    {
        List<DBCardTexts> results = new List<DBCardTexts>();

        if (RWUtils.IsNull(data_, "717 data_"))
        {
            return results;
        }

        List<GameSparks.Core.GSData> dataList = data_.GetGSDataList("texts");

        if (RWUtils.IsNull(dataList, "745 dataList_"))
        {
            return results;
        }

        foreach (GameSparks.Core.GSData data in dataList)
        {
            List<string> list = data.GetStringList("a");
            DBCardTexts cardParams = new DBCardTexts();
            if (RWUtils.IsValid(list, "723"))
            {
                if (list.Count > 0)
                {
                    cardParams.Id = list[0].ToInt();
                }
                if (list.Count > 1)
                {
                    cardParams.Name = list[1];
                }
                if (list.Count > 2)
                {
                    cardParams.AbilityDescription = list[2];
                }
                if (list.Count > 3)
                {
                    cardParams.Information = list[3];
                }
                if (list.Count > 4)
                {
                    cardParams.Artist = list[4];
                }
                if (list.Count > 5)
                {
                    cardParams.AbilityHistoryTicket = list[5];
                }

                // Each '^' becomes '/' in the four longer text fields. Name is left as read.
                if (RWUtils.IsValid(cardParams.AbilityDescription, string.Empty))
                {
                    cardParams.AbilityDescription = cardParams.AbilityDescription.Replace("^", "/");
                }

                if (RWUtils.IsValid(cardParams.Information, string.Empty))
                {
                    cardParams.Information = cardParams.Information.Replace("^", "/");
                }

                if (RWUtils.IsValid(cardParams.Artist, string.Empty))
                {
                    cardParams.Artist = cardParams.Artist.Replace("^", "/");
                }

                if (RWUtils.IsValid(cardParams.AbilityHistoryTicket, string.Empty))
                {
                    cardParams.AbilityHistoryTicket = cardParams.AbilityHistoryTicket.Replace("^", "/");
                }

                // When the current language is in the RTL list, the text fields are reversed with
                // RWUtils helpers after the '^' replacement. Name and Artist use the single-line
                // helper, and the other fields use the multi-line one.
                if (RWUtils.Contains(RWUIMultilanguageManager.RTL, UserProfile.CurrentLanguage))
                {
                    cardParams.Name = RWUtils.GetReversedOrder(cardParams.Name, string.Empty);
                    cardParams.AbilityDescription = RWUtils.GetReversedOrderMultiLines(cardParams.AbilityDescription, string.Empty);
                    cardParams.Information = RWUtils.GetReversedOrderMultiLines(cardParams.Information, string.Empty);
                    cardParams.Artist = RWUtils.GetReversedOrder(cardParams.Artist, string.Empty);
                    cardParams.AbilityHistoryTicket = RWUtils.GetReversedOrderMultiLines(cardParams.AbilityHistoryTicket, string.Empty);
                }
            }

            // Each string in list "b" is added to BattleFormationDescriptions with '^' replaced.
            // The RTL reversal used for "a" is not applied here.
            List<string> battleFoprmationDescriptions = data.GetStringList("b");

            if (battleFoprmationDescriptions != null)
            {
                foreach (string description in battleFoprmationDescriptions)
                {
                    cardParams.BattleFormationDescriptions.Add(description.Replace("^", "/"));
                }
            }

            results.Add(cardParams);
        }

        return results;
    }

    /// <summary>
    /// Serializes user data as a positional array: email, user name, xp, runes, last used deck id
    /// and card ids, then an array of decks. Each deck is [name, race as int, hero id, card ids].
    /// The whole text then passes through ClearQuatesFromNumbers, so quoted purely numeric values
    /// go out as JSON numbers.
    /// </summary>
    public static string ToJsonString(this UserDataPackage userData_)
    {
        JSONObject jsonObject = new JSONObject();

        jsonObject.Add(userData_.MyPlayerParams.Email);
        jsonObject.Add(userData_.MyPlayerParams.UserName);
        jsonObject.Add(userData_.MyPlayerParams.Xp);
        jsonObject.Add(userData_.MyPlayerParams.Runes);
        jsonObject.Add(userData_.MyPlayerParams.LastUsedDeckId);
        jsonObject.Add(userData_.CardsIDs.ToJson());

        JSONObject jsonObjectDecks = new JSONObject();

        for (int i = 0; i < userData_.Decks.Count; i++)
        {
            JSONObject jsonObjectDeck = new JSONObject();

            jsonObjectDeck.Add(userData_.Decks[i].Name);
            jsonObjectDeck.Add((int)userData_.Decks[i].Race);
            jsonObjectDeck.Add(userData_.Decks[i].HeroID);
            jsonObjectDeck.Add(userData_.Decks[i].CardsIDs.ToJson());

            jsonObjectDecks.Add(jsonObjectDeck);
        }

        jsonObject.Add(jsonObjectDecks);

        return jsonObject.ToString().ClearQuatesFromNumbers();
    }

    /// <summary>
    /// Writes the positional layout [id, race, affiliation, rarity, ability params array,
    /// powerPoints], which ToCardParams reads back. A null input writes an empty object, and
    /// ToCardParams turns that back into null.
    /// </summary>
    public static JSONObject ToJson(this Card.Params params_)
    {
        JSONObject jsonObject = new JSONObject();

        if (params_ == null)
        {
            return jsonObject;
        }

        jsonObject.Add(params_.id);
        jsonObject.Add((int)params_.race);
        jsonObject.Add((int)params_.affiliation);
        jsonObject.Add((int)params_.rarity);
        jsonObject.Add(params_.abilityParams.ToJson());
        jsonObject.Add(params_.powerPoints);

        return jsonObject;
    }

    /// <summary>
    /// Returns null when there are fewer than two elements or when the id at position 0 is not a
    /// key of Card.CardsParamsCollection. Otherwise it starts from GetCopy of that catalog entry
    /// and overwrites the six serialized fields. Any other fields come from the catalog, not the
    /// JSON.
    /// </summary>
    public static Card.Params ToCardParams(this JSONObject json_)
    {
        if (json_.Count < 2)
        {
            return null;
        }

        int cardID = ToInt(json_[0]);

        if (!Card.CardsParamsCollection.ContainsKey(cardID))
        {
            return null;
        }

        Card.Params cardParams = Card.CardsParamsCollection[cardID].GetCopy();

        cardParams.id = cardID;
        cardParams.race = (Card.Race)ToInt(json_[1]);
        cardParams.affiliation = (Card.Affiliation)ToInt(json_[2]);
        cardParams.rarity = (Card.Rarity)ToInt(json_[3]);
        cardParams.abilityParams = ToAbilityParams(json_[4]);
        cardParams.powerPoints = ToInt(json_[5]);

        return cardParams;
    }

    /// <summary>
    /// Writes the positional layout [id, influenceMethod, activationMethod, applyingOrder], which
    /// ToAbilityParams reads.
    /// </summary>
    public static JSONObject ToJson(this Game.Ability.Params params_)
    {
        JSONObject jsonObject = new JSONObject();

        if (params_ == null)
        {
            return jsonObject;
        }

        jsonObject.Add(params_.id);
        jsonObject.Add((int)params_.influenceMethod);
        jsonObject.Add((int)params_.activationMethod);
        jsonObject.Add((int)params_.applyingOrder);

        return jsonObject;
    }

    /// <summary>
    /// Looks position 0 up in Card.CardsParamsCollection. Fewer than two elements gives null. An
    /// unknown id gives a default Params rather than null, unlike ToCardParams and ToAbility. A
    /// known id copies the catalog ability params through the Params constructor and then
    /// overwrites four fields.
    /// </summary>
    public static Game.Ability.Params ToAbilityParams(this JSONObject json_)
    {
        if (json_.Count < 2)
        {
            return null;
        }

        int cardID = ToInt(json_[0]);

        if (!Card.CardsParamsCollection.ContainsKey(cardID))
        {
            return new Game.Ability.Params();
        }

        Game.Ability.Params abilityParams = new Game.Ability.Params(Card.CardsParamsCollection[cardID].abilityParams);

        abilityParams.id = cardID;
        abilityParams.influenceMethod = (Game.Ability.InfluenceMethod)ToInt(json_[1]);
        abilityParams.activationMethod = (Game.Ability.ActivationMethod)ToInt(json_[2]);
        abilityParams.applyingOrder = (Game.Ability.ApplyingOrder)ToInt(json_[3]);

        return abilityParams;
    }

    /// <summary>
    /// Writes a positional layout of eight values, from ID to ExtraParams, which ToAbility reads. A
    /// null ability writes an empty object, and ToAbility reads that back as null.
    /// </summary>
    public static JSONObject ToJson(this Game.Ability ability_)
    {
        JSONObject jsonObject = new JSONObject();

        if (ability_ == null)
        {
            return jsonObject;
        }

        jsonObject.Add(ability_.ID);

        jsonObject.Add(ability_.Name);

        jsonObject.Add(ability_.Description);

        jsonObject.Add((int)ability_.MyInfluenceMethod);
        jsonObject.Add((int)ability_.MyActivationMethod);
        jsonObject.Add((int)ability_.MyApplyingOrder);

        jsonObject.Add(ability_.BWorkInActivePassToo);

        jsonObject.Add(ability_.ExtraParams);

        return jsonObject;
    }

    /// <summary>
    /// Returns null for fewer than two elements or for an id missing from
    /// Card.CardsParamsCollection. Otherwise it builds the Ability from the catalog ability params
    /// and overwrites the eight serialized values.
    /// </summary>
    public static Game.Ability ToAbility(this JSONObject json_)
    {
        if (json_.Count < 2)
        {
            return null;
        }

        int cardID = ToInt(json_[0]);

        if (!Card.CardsParamsCollection.ContainsKey(cardID))
        {
            return null;
        }

        Game.Ability ability = new Game.Ability(Card.CardsParamsCollection[cardID].abilityParams);

        ability.ID = cardID;

        // Name and Description lose every double quote, inner ones included. ExtraParams below
        // loses only the surrounding pair.
        ability.Name = json_[1].ToString().ClearAllQuates();

        ability.Description = json_[2].ToString().ClearAllQuates();

        ability.MyInfluenceMethod = (Game.Ability.InfluenceMethod)ToInt(json_[3]);
        ability.MyActivationMethod = (Game.Ability.ActivationMethod)ToInt(json_[4]);
        ability.MyApplyingOrder = (Game.Ability.ApplyingOrder)ToInt(json_[5]);

        ability.BWorkInActivePassToo = ToBool(json_[6]);

        ability.ExtraParams = json_[7].ToString().ClearQuates();

        return ability;
    }

    /// <summary>
    /// Writes one field per entry, keyed by the text of the int key, with GetJson of the image as
    /// the value. ToGameCardImages reads it back.
    /// </summary>
    public static JSONObject ToJson(this Dictionary<int, Game.GameCardImage> this_)
    {
        JSONObject jsonObject = new JSONObject();

        foreach (KeyValuePair<int, Game.GameCardImage> item in this_)
        {
            jsonObject.AddField(item.Key.ToString(), item.Value.GetJson());
        }

        return jsonObject;
    }

    /// <summary>
    /// Each field key goes through ToInt, and each value goes through SetFromJson on a new image.
    /// Dictionary.Add throws if two keys convert to the same int, for instance two non-numeric keys
    /// that both become -1.
    /// </summary>
    public static Dictionary<int, Game.GameCardImage> ToGameCardImages(this JSONObject json_)
    {
        Dictionary<int, Game.GameCardImage> gameCardImages = new Dictionary<int, Game.GameCardImage>();

        foreach (var item in json_.keys)
        {
            JSONObject jsonGameCardImage = json_[item];
            Game.GameCardImage gameCardImage = new Game.GameCardImage();
            gameCardImage.SetFromJson(jsonGameCardImage);

            gameCardImages.Add(ToInt(item), gameCardImage);
        }

        return gameCardImages;
    }

    /// <summary>
    /// Uses the same layout as the GameCardImage map. ToDropZonesImages reads it back.
    /// </summary>
    public static JSONObject ToJson(this Dictionary<int, Game.DropZoneImage> this_)
    {
        JSONObject jsonObject = new JSONObject();

        foreach (KeyValuePair<int, Game.DropZoneImage> item in this_)
        {
            jsonObject.AddField(item.Key.ToString(), item.Value.GetJson());
        }

        return jsonObject;
    }

    /// <summary>
    /// Follows the same rules as ToGameCardImages, including the throw when two converted keys are
    /// equal.
    /// </summary>
    public static Dictionary<int, Game.DropZoneImage> ToDropZonesImages(this JSONObject json_)
    {
        Dictionary<int, Game.DropZoneImage> dropZonesImages = new Dictionary<int, Game.DropZoneImage>();

        foreach (var item in json_.keys)
        {
            JSONObject jsonDropZonesImages = json_[item];
            Game.DropZoneImage dropZoneImage = new Game.DropZoneImage();
            dropZoneImage.SetFromJson(jsonDropZonesImages);

            dropZonesImages.Add(ToInt(item), dropZoneImage);
        }

        return dropZonesImages;
    }

    public static JSONObject ToJson(this Dictionary<int, Game.BattleFieldSectionImage> this_)
    {
        JSONObject jsonObject = new JSONObject();

        foreach (KeyValuePair<int, Game.BattleFieldSectionImage> item in this_)
        {
            jsonObject.AddField(item.Key.ToString(), item.Value.GetJson());
        }

        return jsonObject;
    }

    /// <summary>
    /// Uses the indexer instead of Add, so a repeated converted key overwrites the earlier image
    /// rather than throwing.
    /// </summary>
    public static Dictionary<int, Game.BattleFieldSectionImage> ToBattleFieldSectionImages(this JSONObject json_)
    {
        Dictionary<int, Game.BattleFieldSectionImage> battleFieldSectionImages = new Dictionary<int, Game.BattleFieldSectionImage>();

        foreach (var item in json_.keys)
        {
            JSONObject jsonBattleFieldSectionImages = json_[item];

            Game.BattleFieldSectionImage battleFieldSectionImage = new Game.BattleFieldSectionImage();

            battleFieldSectionImage.SetFromJson(jsonBattleFieldSectionImages);

            battleFieldSectionImages[ToInt(item)] = battleFieldSectionImage;
        }

        return battleFieldSectionImages;
    }

    /// <summary>
    /// Reads each element with ToClickAbilitiesParams. json_ must not be null.
    /// </summary>
    public static List<Game.GameManager.ClickAbilitiesParams> ToClickAbilitiesParamsList(this JSONObject json_)
    {
        List<Game.GameManager.ClickAbilitiesParams> paramsList = new List<Game.GameManager.ClickAbilitiesParams>();

        for (int i = 0; i < json_.Count; i++)
        {
            paramsList.Add(ToClickAbilitiesParams(json_[i]));
        }

        return paramsList;
    }

    /// <summary>
    /// Writes each element as its own two-value array.
    /// </summary>
    public static JSONObject ToJson(this List<Game.GameManager.ClickAbilitiesParams> this_)
    {
        JSONObject json = new JSONObject();

        foreach (Game.GameManager.ClickAbilitiesParams item in this_)
        {
            json.Add(item.ToJson());
        }

        return json;
    }

    /// <summary>
    /// Stores [byCardUniqueID, catalog card id] instead of the permission list itself. The card id
    /// comes from searching Card.CardsParamsCollection for the entry whose
    /// abilityParams.clickPermissions is the same object. The casts to object make == a reference
    /// comparison, so an equal but separate list does not match.
    /// </summary>
    public static JSONObject ToJson(this Game.GameManager.ClickAbilitiesParams this_)
    {
        JSONObject json = new JSONObject();

        json.Add(this_.byCardUniqueID);

        json.Add(RWUtils.Find<Card.Params>(Card.CardsParamsCollection,
                            item_ =>
                            {
                                return (object)item_.abilityParams.clickPermissions == (object)this_.clickPermissions;
                            }).id);

        return json;
    }

    /// <summary>
    /// Restores clickPermissions as the catalog list of the card id at position 1. The result
    /// shares that list object, which keeps the reference match in ToJson working on a later save.
    /// </summary>
    public static Game.GameManager.ClickAbilitiesParams ToClickAbilitiesParams(this JSONObject json_)
    {
        Game.GameManager.ClickAbilitiesParams params_ = new Game.GameManager.ClickAbilitiesParams();

        params_.byCardUniqueID = ToInt(json_[0]);

        params_.clickPermissions = Card.CardsParamsCollection[ToInt(json_[1])].abilityParams.clickPermissions;

        return params_;
    }

    /// <summary>
    /// Reads each element with ToAppliedAbilityActiveChange.
    /// </summary>
    public static List<Game.AppliedAbility.ActiveChange> ToAppliedAbilityActiveChangeList(this JSONObject json_)
    {
        List<Game.AppliedAbility.ActiveChange> changes = new List<Game.AppliedAbility.ActiveChange>();

        for (int i = 0; i < json_.Count; i++)
        {
            changes.Add(ToAppliedAbilityActiveChange(json_[i]));
        }

        return changes;
    }

    /// <summary>
    /// Reads each element with ToAppliedAbilityPassiveChange.
    /// </summary>
    public static List<Game.AppliedAbility.PassiveChange> ToAppliedAbilityPassiveChangeList(this JSONObject json_)
    {
        List<Game.AppliedAbility.PassiveChange> changes = new List<Game.AppliedAbility.PassiveChange>();

        for (int i = 0; i < json_.Count; i++)
        {
            changes.Add(ToAppliedAbilityPassiveChange(json_[i]));
        }

        return changes;
    }

    /// <summary>
    /// Writes each passive change as its own five-value array.
    /// </summary>
    public static JSONObject ToJson(this List<Game.AppliedAbility.PassiveChange> this_)
    {
        JSONObject json = new JSONObject();

        foreach (Game.AppliedAbility.PassiveChange item in this_)
        {
            json.Add(item.ToJson());
        }

        return json;
    }

    /// <summary>
    /// Writes each active change as its own thirteen-value array.
    /// </summary>
    public static JSONObject ToJson(this List<Game.AppliedAbility.ActiveChange> this_)
    {
        JSONObject json = new JSONObject();

        foreach (Game.AppliedAbility.ActiveChange item in this_)
        {
            json.Add(item.ToJson());
        }

        return json;
    }

    /// <summary>
    /// Reads the thirteen positions written by ToJson(ActiveChange). fromParams and toParams go
    /// through ToCardParams, so an empty or unknown-card entry becomes null.
    /// </summary>
    public static Game.AppliedAbility.ActiveChange ToAppliedAbilityActiveChange(this JSONObject json_)
    {
        Game.AppliedAbility.ActiveChange query = new Game.AppliedAbility.ActiveChange();
        query.action = (Game.Ability.Actions)ToInt(json_[0]);
        query.onCardUniqueID = ToInt(json_[1]);
        query.onPlayer = (Game.UserObject.Owner)ToInt(json_[2]);
        query.from = ToInt(json_[3]);
        query.to = ToInt(json_[4]);
        query.value = ToInt(json_[5]);
        query.fromParams = ToCardParams(json_[6]);
        query.toParams = ToCardParams(json_[7]);
        query.matchHistoryLinkID = ToInt(json_[8]);
        query.occuredInTurn = ToInt(json_[9]);
        query.occuredInRound = ToInt(json_[10]);
        query.bAffectMatchHistory = ToBool(json_[11]);
        query.isObsolete = ToBool(json_[12]);

        return query;
    }

    /// <summary>
    /// The order here must match ToAppliedAbilityActiveChange index by index.
    /// </summary>
    public static JSONObject ToJson(this Game.AppliedAbility.ActiveChange change_)
    {
        JSONObject json = new JSONObject();

        json.Add((int)change_.action);
        json.Add(change_.onCardUniqueID);
        json.Add((int)change_.onPlayer);
        json.Add(change_.from);
        json.Add(change_.to);
        json.Add(change_.value);
        // ToJson is an extension method, so a null fromParams or toParams does not throw here. It
        // writes an empty object, which reads back as null.
        json.Add(change_.fromParams.ToJson());
        json.Add(change_.toParams.ToJson());
        json.Add(change_.matchHistoryLinkID);
        json.Add(change_.occuredInTurn);
        json.Add(change_.occuredInRound);
        json.Add(change_.bAffectMatchHistory);
        json.Add(change_.isObsolete);

        return json;
    }

    /// <summary>
    /// Reads five positions in the order written by ToJson(PassiveChange).
    /// </summary>
    public static Game.AppliedAbility.PassiveChange ToAppliedAbilityPassiveChange(this JSONObject json_)
    {
        Game.AppliedAbility.PassiveChange change = new Game.AppliedAbility.PassiveChange();

        change.byCardUniqueID = ToInt(json_[0]);
        change.onCardUniqueID = ToInt(json_[1]);
        change.round = ToInt(json_[2]);
        change.turn = ToInt(json_[3]);
        change.value = ToInt(json_[4]);

        return change;
    }

    public static JSONObject ToJson(this Game.AppliedAbility.PassiveChange change_)
    {
        JSONObject json = new JSONObject();

        json.Add(change_.byCardUniqueID);
        json.Add(change_.onCardUniqueID);
        json.Add(change_.round);
        json.Add(change_.turn);
        json.Add(change_.value);

        return json;
    }

    /// <summary>
    /// Writes a positional layout of eleven values, which ToAppliedAbility reads. The nested
    /// ability, card params and change lists are written as arrays in their own layouts.
    /// </summary>
    public static JSONObject ToJson(this Game.AppliedAbility appliedAbility_)
    {
        JSONObject json = new JSONObject();

        json.Add(appliedAbility_.ByCardUnqiueID);

        json.Add((int)appliedAbility_.ByPlayer);

        json.Add(appliedAbility_.MyAbility.ToJson());

        json.Add(appliedAbility_.ActiveChanges.ToJson());

        json.Add(appliedAbility_.ActivatedOnTurn);

        json.Add(appliedAbility_.UniqueID);

        json.Add(appliedAbility_.ActiveTurnsCounter);

        json.Add(appliedAbility_.ActiveOwnerTurnsCounter);

        json.Add(appliedAbility_.BDontDoPassivePass);

        json.Add(appliedAbility_.ByCardParamsWhenApplied.ToJson());

        json.Add(appliedAbility_.PassiveChanges.ToJson());

        return json;
    }

    /// <summary>
    /// Reads positions 0 to 10 in the ToJson(AppliedAbility) order. MyAbility and
    /// ByCardParamsWhenApplied can come back null, because their readers return null for an empty
    /// object or for an id missing from Card.CardsParamsCollection.
    /// </summary>
    public static Game.AppliedAbility ToAppliedAbility(this JSONObject json_)
    {
        Game.AppliedAbility appliedAbility = new Game.AppliedAbility();

        appliedAbility.ByCardUnqiueID = ToInt(json_[0]);

        appliedAbility.ByPlayer = (Game.UserObject.Owner)ToInt(json_[1]);

        appliedAbility.MyAbility = ToAbility(json_[2]);

        appliedAbility.ActiveChanges = ToAppliedAbilityActiveChangeList(json_[3]);

        appliedAbility.ActivatedOnTurn = ToInt(json_[4]);

        appliedAbility.UniqueID = ToInt(json_[5]);

        appliedAbility.ActiveTurnsCounter = ToInt(json_[6]);

        appliedAbility.ActiveOwnerTurnsCounter = ToInt(json_[7]);

        appliedAbility.BDontDoPassivePass = ToBool(json_[8]);

        appliedAbility.ByCardParamsWhenApplied = ToCardParams(json_[9]);

        appliedAbility.PassiveChanges = ToAppliedAbilityPassiveChangeList(json_[10]);

        return appliedAbility;
    }

    /// <summary>
    /// Reads each element with ToAppliedAbility. json_ must not be null.
    /// </summary>
    public static List<Game.AppliedAbility> ToAppliedAbilityList(this JSONObject json_)
    {
        List<Game.AppliedAbility> appliedAbilities = new List<Game.AppliedAbility>();

        for (int i = 0; i < json_.Count; i++)
        {
            appliedAbilities.Add(ToAppliedAbility(json_[i]));
        }

        return appliedAbilities;

    }

    public static JSONObject ToJson(this List<Game.AppliedAbility> this_)
    {
        JSONObject json = new JSONObject();

        foreach (Game.AppliedAbility item in this_)
        {
            json.Add(item.ToJson());
        }

        return json;
    }

    /// <summary>
    /// Writes a positional layout of seven values, which ToAbilityRegisteredDelegateObject reads.
    /// ExtraParams and MyParams are nested arrays.
    /// </summary>
    public static JSONObject ToJson(this Game.Ability.RegisteredDelegateObject object_)
    {
        JSONObject json = new JSONObject();

        json.Add(object_.RegisteredByCardUniqueID);

        json.Add(object_.RegisteredOnCardUniqueID);

        json.Add((int)object_.MyType);

        json.Add(object_.ExtraParams.ToJson());

        json.Add((int)object_.MyDelegateName);

        json.Add(object_.MyParams.ToJson());

        json.Add(object_.ActivationsCounter);

        return json;
    }

    /// <summary>
    /// Reads the seven positions. ExtraParams goes through ToIntsList, so a null element gives an
    /// empty list.
    /// </summary>
    public static Game.Ability.RegisteredDelegateObject ToAbilityRegisteredDelegateObject(this JSONObject json_)
    {
        Game.Ability.RegisteredDelegateObject rdObject = new Game.Ability.RegisteredDelegateObject();

        rdObject.RegisteredByCardUniqueID = ToInt(json_[0]);

        rdObject.RegisteredOnCardUniqueID = ToInt(json_[1]);

        rdObject.MyType = (Game.Ability.RegisteredDelegateObject.Type)ToInt(json_[2]);

        rdObject.ExtraParams = ToIntsList(json_[3]);

        rdObject.MyDelegateName = (Game.Ability.RegisteredDelegateObject.DelegateName)ToInt(json_[4]);

        rdObject.MyParams = ToAbilityRegisteredDelegateObjectParams(json_[5]);

        rdObject.ActivationsCounter = ToInt(json_[6]);

        return rdObject;
    }

    /// <summary>
    /// Reads each element as a plain RegisteredDelegateObject and passes it to the
    /// GlobalRegisteredDelegateObject constructor.
    /// </summary>
    public static List<Game.Ability.GlobalRegisteredDelegateObject> ToAbilityGlobalRegisteredDelegateObjectList(this JSONObject json_)
    {
        List<Game.Ability.GlobalRegisteredDelegateObject> delegateObjects = new List<Game.Ability.GlobalRegisteredDelegateObject>();

        for (int i = 0; i < json_.Count; i++)
        {
            delegateObjects.Add(new Game.Ability.GlobalRegisteredDelegateObject(ToAbilityRegisteredDelegateObject(json_[i])));
        }

        return delegateObjects;
    }

    public static JSONObject ToJson(this List<Game.Ability.GlobalRegisteredDelegateObject> this_)
    {
        JSONObject json = new JSONObject();

        foreach (Game.Ability.GlobalRegisteredDelegateObject item in this_)
        {
            // The cast selects the RegisteredDelegateObject overload, which writes the layout the
            // list reader expects.
            json.Add(((Game.Ability.RegisteredDelegateObject)item).ToJson());
        }

        return json;
    }

    /// <summary>
    /// Reads each element as a plain RegisteredDelegateObject and passes it to the
    /// RoundRegisteredDelegateObject constructor.
    /// </summary>
    public static List<Game.Ability.RoundRegisteredDelegateObject> ToAbilityRoundRegisteredDelegateObjectList(this JSONObject json_)
    {
        List<Game.Ability.RoundRegisteredDelegateObject> delegateObjects = new List<Game.Ability.RoundRegisteredDelegateObject>();

        for (int i = 0; i < json_.Count; i++)
        {
            delegateObjects.Add(new Game.Ability.RoundRegisteredDelegateObject(ToAbilityRegisteredDelegateObject(json_[i])));
        }

        return delegateObjects;
    }

    public static JSONObject ToJson(this List<Game.Ability.RoundRegisteredDelegateObject> this_)
    {
        JSONObject json = new JSONObject();

        foreach (Game.Ability.RoundRegisteredDelegateObject item in this_)
        {
            // The cast selects the RegisteredDelegateObject overload, so round objects use the
            // same seven-value layout.
            json.Add(((Game.Ability.RegisteredDelegateObject)item).ToJson());
        }

        return json;
    }

    /// <summary>
    /// Writes seven positions, which ToAbilityRegisteredDelegateObjectParams reads. myDelegate is
    /// not written.
    /// </summary>
    public static JSONObject ToJson(this Game.Ability.RegisteredDelegateObject.Params params_)
    {
        JSONObject json = new JSONObject();

        json.Add(params_.registeredOnCardUniqueID);

        json.Add(params_.registeredByCardUniqueID);

        json.Add(params_.bPermanent);

        json.Add((int)params_.delegateName);

        json.Add((int)params_.type);

        json.Add(params_.activationTimes);

        json.Add(params_.extraParams.ToJson());

        return json;
    }

    public static Game.Ability.RegisteredDelegateObject.Params ToAbilityRegisteredDelegateObjectParams(this JSONObject json_)
    {
        Game.Ability.RegisteredDelegateObject.Params rdParams = new Game.Ability.RegisteredDelegateObject.Params();

        rdParams.registeredOnCardUniqueID = ToInt(json_[0]);

        rdParams.registeredByCardUniqueID = ToInt(json_[1]);

        rdParams.bPermanent = ToBool(json_[2]);

        rdParams.delegateName = (Game.Ability.RegisteredDelegateObject.DelegateName)ToInt(json_[3]);

        rdParams.type = (Game.Ability.RegisteredDelegateObject.Type)ToInt(json_[4]);

        rdParams.activationTimes = ToInt(json_[5]);

        rdParams.extraParams = ToIntsList(json_[6]);

        // myDelegate is rebuilt from delegateName, so delegateName must already be set, as it is
        // above.
        rdParams.myDelegate = Game.Ability.GetRegisterableDelegateByName(rdParams.delegateName);

        return rdParams;
    }
}
