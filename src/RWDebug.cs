/*
 * Central logging and match-narrative helper. The public logging entry points lead into Log,
 * LogWarning or LogError, which first drop the message when a filter applies (LOG_ONLY_ERRORS, a
 * non-debug build, hidden simulation output, edit mode), then add caller frames and load time
 * through AddLogToString. Normal output goes to Unity's console. During AI simulation, Log and
 * LogWarning instead store into Logs and Warnings, and non-debug builds store errors into Errors,
 * raising BHasNewLog for whoever reads them. GameStory appends turn narrative to Story, which the
 * CreateStoryFile methods filter by card or player and write through SaveStoryToFile.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;
using System.Security.Cryptography;
using System.IO;
using System;

public static class RWDebug
{
    /// <summary>
    /// Set to true whenever an entry is added to Logs, Warnings or Errors; nothing in this class
    /// clears it.
    /// </summary>
    public static bool BHasNewLog = false;
    /// <summary>
    /// Buffers for messages kept out of the console: simulation logs and warnings, and errors in
    /// non-debug builds or when BSendErrorsToServerInDebugMode is on in the editor.
    /// </summary>
    public static List<string> Logs = new List<string>();
    public static List<string> Warnings = new List<string>();
    public static List<string> Errors = new List<string>();
    /// <summary>
    /// Every narrative entry recorded by GameStory in a debug build, in call order; the
    /// CreateStoryFile methods filter this list.
    /// </summary>
    public static List<StoryInfo> Story = new List<StoryInfo>();

    public class StoryInfo
    {
        public IGameCard byCard;
        public List<IGameCard> onCards = new List<IGameCard>();
        public string story;
    }

    /// <summary>
    /// A fresh GUID is generated each time the type initializes, so it differs on every run.
    /// </summary>
    public static string Debug_UniqueIDForKey = System.Guid.NewGuid().ToString();
    public static string LocalDeviceUniqueID = string.Empty;

    /// <summary>
    /// Read once at type initialization; every later debug check uses this cached value.
    /// </summary>
    public static bool IsDebug = UnityEngine.Debug.isDebugBuild;

    public const bool USE_DEEP_LOGS = false;

    public static bool BSendErrorsToServerInDebugMode = false;

    /// <summary>
    /// When true, Log, LogWarning and GameStory return at once, and so do LogSuccess,
    /// LogDevelopmentOnly and LogWError, which pass through them; LogError still runs.
    /// </summary>
    public static bool LOG_ONLY_ERRORS = false;

    /// <summary>
    /// A null argument means the whole Story list. The relative path is resolved against the
    /// process working directory, and CreateText overwrites any earlier file there.
    /// </summary>
    public static void SaveStoryToFile(List<StoryInfo> story_ = null)
    {
        if (story_ == null)
            story_ = Story;

        StreamWriter oFile = File.CreateText("GameStory.txt");

        oFile.WriteLine("Let the story begin! ( MatchID: " + RWMatchManager.MatchId + " )");
        foreach (StoryInfo sInfo_ in story_)
        {
            // Each stored story already ends in "\n\n", so with WriteLine the entries are
            // separated by blank lines.
            oFile.WriteLine(sInfo_.story);
        }
        oFile.WriteLine("End of story ( MatchID: " + RWMatchManager.MatchId + " )");
        oFile.Close();
    }

    private static bool BDontGenerateLogs
    {
        get
        {
            // True only when both hold: work is running in simulation or off the main thread, and
            // the setting that hides simulation story is on.
            return OpponentAI.InSimulatingModeOrOtherThread && GamePlaySettingsManager.BDontShowSimulationSotry;
        }
    }

    public static void GameStory(string story)
    {
        // No acting card, so GetStoryOfPlayer never returns these entries.
        GameStory(null, new List<IGameCard>(), story);
    }

    /// <summary>
    /// Extension form that wraps the single target card in a one-element list.
    /// </summary>
    public static void GameStory(this IGameCard byCard_, IGameCard onCard_, string story)
    {
        IGameCard byCard_2 = byCard_;
        List<IGameCard> onCards_ = new List<IGameCard>();
        onCards_.Add(onCard_);

        GameStory(byCard_2, onCards_, story);
    }

    public static void GameStory(IGameCard byCard_, List<IGameCard> onCards_, string story)
    {
        if (LOG_ONLY_ERRORS)
            return;

        if (BDontGenerateLogs)
            return;

        // Story is recorded only in debug builds; release builds keep no narrative.
        if (IsDebug)
        {
            string color_ = "<color=#b069d8>";

            if (MBInstance.IsMainThread && Application.isEditor)
            {
                color_ = "<color=Cyan>";
            }


            bool BIsMyTurn_ = GameManagerFunctions.IsMyTurn(GameManager.Me);
            UserObject.Owner Player_ = GameManager.Me.CurrentPlayerTurn;
            // The stored text has no color tags, for example my turn, player X and story "attacks"
            // give "Me X attacks".
            string fStoryString_ = ((!BIsMyTurn_) ? "Opponent" : "Me") + " " + Player_ + " " + story;
            // The same simulation test decides both the stored prefix and, below, whether the
            // colored line goes to the console or into Warnings.
            if (OpponentAI.InSimulatingModeOrOtherThread)
                fStoryString_ = "(Simulation) " + fStoryString_;
            StoryInfo sStoryInfo = new StoryInfo();
            sStoryInfo.byCard = byCard_;
            sStoryInfo.onCards = onCards_;
            sStoryInfo.story = fStoryString_ + "\n\n";
            Story.Add(sStoryInfo);

            // Rich-text version for the console: a red or green side label, then the player and
            // story in color_.
            string fff = ((!BIsMyTurn_) ? ("<color=#ff0000>Opponent") : ("<color=#00ff00>Me")) + "</color> " + color_ + Player_ + " " + story + "</color>";
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                string fS = "(Simulation) " + fff;
                // Stored without setting BHasNewLog, unlike the other buffered paths.
                Warnings.Add(fS);
            }
            else
            {
                UnityEngine.Debug.LogWarning(fff);
            }
        }
    }
    public static void CreateStoryFileByCardWithUniqueID(int uid_)
    {
        // Both lookups report a missing card through LogError and write no file.
        IGameCard byCard = GameCard.GetByUniqueID(uid_);
        if (byCard == null)
        {
            LogError("No card found with UniqueID of " + uid_);
            return;
        }
        SaveStoryToFile(GetStoryByCard(byCard));
    }
    public static void CreateStoryFileOnCardWithUniqueID(int uid_)
    {
        IGameCard byCard = GameCard.GetByUniqueID(uid_);
        if (byCard == null)
        {
            LogError("No card found with UniqueID of " + uid_);
            return;
        }
        SaveStoryToFile(GetStoryOnCard(byCard));
    }
    public static void CreateStoryFileForPlayer(UserObject.Owner player_)
    {
        SaveStoryToFile(GetStoryOfPlayer(player_));
    }
    static List<StoryInfo> GetStoryByCard(IGameCard card_)
    {
        // Matches the acting card by reference equality.
        return Story.FindAll(delegate (StoryInfo dStory_)
        {
            return dStory_.byCard == card_;
        });
    }
    static List<StoryInfo> GetStoryOnCard(IGameCard card_)
    {
        return Story.FindAll(delegate (StoryInfo dStory_)
        {
            // Matches when the card is among the targets, using the list's Contains.
            return dStory_.onCards.Contains(card_);
        });
    }
    static List<StoryInfo> GetStoryOfPlayer(UserObject.Owner player_)
    {
        return Story.FindAll(delegate (StoryInfo dStory_)
        {
            // Entries without an acting card, such as plain GameStory(string) calls, are excluded.
            return dStory_.byCard != null && dStory_.byCard.Player == player_;
        });
    }
    static string GetOnlyFileName(string fullPath_)
    {
        string s_ = string.Empty;

        if (fullPath_ == null)
            return s_;

        // Splits on backslash only. For example "C:\src\RWDebug.cs" gives "RWDebug", which the
        // frame filter relies on to spot this class.
        string[] sArr_ = fullPath_.Split("\\"[0]);
        if (sArr_.Length > 0)
        {
            s_ = sArr_[sArr_.Length - 1];
            s_ = s_.Replace(".cs", string.Empty);
        }
        else
        {
            s_ = string.Empty;
        }

        return s_;
    }
    static string GetFileNameAndLineForFrame(int index_)
    {
        // A new stack trace with file info is captured on every call; an index past the last frame
        // gives null and thus an empty string.
        System.Diagnostics.StackFrame sFrame_ = new System.Diagnostics.StackTrace(true).GetFrame(index_);
        if (sFrame_ == null)
            return string.Empty;
        string FileName_ = sFrame_.GetFileName();
        FileName_ = GetOnlyFileName(FileName_);

        // When no symbol file is available the name is empty, but the result is still non-empty
        // text, so the loop below goes on.
        return "Place: " + FileName_ + " Line: " + sFrame_.GetFileLineNumber();
    }
    static string GetFilesNamesAndLines()
    {
        string string_ = string.Empty;
        // Frames whose file is this class are skipped, the loop stops at the first missing frame,
        // and indices 0 to 2 are never kept; at most 100 frames are probed.
        for (int i = 0; i < 100; ++i)
        {
            string sInfo_ = GetFileNameAndLineForFrame(i);
            if (sInfo_.Contains(nameof(RWDebug)))
                continue;
            if (sInfo_ == string.Empty)
                break;
            if (i > 2)
                string_ += "\n" + sInfo_;
        }

        return string_;
    }

    public static void LogSuccess(object object_)
    {
        if (BDontGenerateLogs)
            return;

        // Unlike LogDevelopmentOnly, success messages are dropped during simulation even when
        // BDontGenerateLogs is false.
        if (OpponentAI.InSimulatingModeOrOtherThread)
            return;

        if (!IsDebug)
            return;

        Log("<color=Green>" + object_ + "</color>");
    }

    public static void LogDevelopmentOnly(object object_)
    {
        if (BDontGenerateLogs)
            return;

        if (!IsDebug)
            return;

        Log(object_);
    }

    public static void DeepLog(object object_)
    {
    }

    public static void Log(object object_)
    {
        if (LOG_ONLY_ERRORS)
            return;

        if (object_ == null)
            return;

        if (BDontGenerateLogs)
            return;

        if (!IsDebug)
            return;

        // During simulation no stack or time is added, keeping buffered entries short.
        if (!OpponentAI.InSimulatingModeOrOtherThread)
            object_ = AddLogToString(object_);

        string string_ = object_.ToString();
        // The thread tag only reaches the buffered string; the console branch below logs object_,
        // which lacks it.
        if (!MBInstance.IsMainThread)
            string_ = "[NOT_MAIN_THREAD]" + string_;

        if (OpponentAI.InSimulatingModeOrOtherThread)
        {
            string_ = "(Simulation) " + string_;
            Logs.Add(string_);
            BHasNewLog = true;
        }
        else
        {
            Debug.Log(object_);
        }
    }

    static void CreateLogHandlerIfNeeded()
    {
        // Ensures one LogsHandler exists before buffered errors are left for it.
        if (LogsHandler.Instance == null)
            CreateLogHandler();
    }
    static void CreateLogHandler()
    {
        GameObject sLogHandler = new GameObject();
        sLogHandler.AddComponent<LogsHandler>();
        sLogHandler.name = "LogsHandler";
    }

    public static void Log(object object_, UnityEngine.Object context)
    {
        if (BDontGenerateLogs)
            return;

        if (!IsDebug)
            return;

        // The context is appended as text, so the console loses the clickable object link.
        object_ = object_ + " " + context;
        Log(object_);
    }
    public static void LogWarning(object object_)
    {
        if (LOG_ONLY_ERRORS)
            return;

        if (BDontGenerateLogs)
            return;

        if (!IsDebug)
            return;

        // The stack is added even during simulation, unlike in Log.
        object_ = AddLogToString(object_);

        string string_ = object_.ToString();
        if (!MBInstance.IsMainThread)
            string_ = "[NOT_MAIN_THREAD]" + string_;

        if (OpponentAI.InSimulatingModeOrOtherThread)
        {
            string_ = "(Simulation) " + string_;
            Warnings.Add(string_);
            BHasNewLog = true;
        }
        else
        {
            UnityEngine.Debug.LogWarning(string_);
        }
    }

    // Could be quite slow , few BARELY noticible ms per call.
    public static string GetStackTrace()
    {
        // In debug builds this gives the filtered "Place/Line" list; otherwise it gives the full
        // system trace.
        if (IsDebug)
        {
            return GetFilesNamesAndLines();
        }

        return new System.Diagnostics.StackTrace().ToString();
    }

    static object AddLogToString(object object_)
    {
        // Only the debug main-thread path adds the filtered frames and Time.timeSinceLevelLoad;
        // every other case adds the full system trace.
        if (IsDebug && MBInstance.IsMainThread)
        {
            object_ = object_.ToString() + "\n" + GetFilesNamesAndLines();
            object_ = object_ + "\nTime :" + Time.timeSinceLevelLoad;
        }
        else
            object_ = object_.ToString() + "\n" + new System.Diagnostics.StackTrace().ToString();

        object_ = "RWDebug-> " + object_;

        return object_;
    }


    public static void LogGameSparksError(object object_)
    {
        // In the forced AI-vs-AI debug mode these errors are logged as ordinary logs so they do
        // not count as errors.
        if (GamePlaySettingsManager.BForceAIvsAIForMultipleDebuggingGame)
        {
            Log("Error in BForceAIvsAIForMultipleDebuggingGame Mode: " + object_);
            return;
        }
        LogError(object_);
    }


    public static void LogSafeTimerError(object object_)
    {
        // Reported only at normal speed, an exact match with 1, so paused or sped-up play stays
        // silent.
        if (Time.timeScale == 1f)
        {
            LogWError(object_);
        }
    }

    /// <summary>
    /// An error meant for the developers, with the object it concerns.
    /// </summary>
    public static void DevLogError(object object_, object context_)
    {
        // For example ("bad", null) logs "bad (context: null)".
        LogError(object_ + " (context: " + (context_ == null ? "null" : context_.ToString()) + ")");
    }

    /// <summary>
    /// Warnings for LogError like behaviour, usage for non fatal errors
    /// </summary>
    public static void LogWError(object object_)
    {
        // Skipped in edit mode on the main thread. It then runs through LogWarning, so
        // LOG_ONLY_ERRORS also silences it.
        if (MBInstance.IsMainThread && !Application.isPlaying)
            return;

        object_ = "<color=Red>WERROR " + object_.ToString() + "</color>";
        LogWarning(object_);
    }

    public static void LogError(object object_)
    {
        if (MBInstance.IsMainThread && !Application.isPlaying)
            return;
        object_ = AddLogToString(object_);

        string string_ = object_.ToString();

        // Editor main-thread errors reach the console; with BSendErrorsToServerInDebugMode they
        // are also stored in Errors.
        if (BSendErrorsToServerInDebugMode && MBInstance.IsMainThread && Application.isEditor)
        {
            Debug.LogError(string_);
            Errors.Add(string_);
            BHasNewLog = true;
            CreateLogHandlerIfNeeded();
        }
        else if (MBInstance.IsMainThread && Application.isEditor)
        {
            Debug.LogError(string_);
        }
        else
        {
            // Builds or worker threads: simulation errors go to the console with a prefix, debug
            // builds print them, and release builds only store them in Errors.
            if (!MBInstance.IsMainThread)
                string_ = "[NOT_MAIN_THREAD]" + string_;

            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                string_ = "(Simulation) " + string_;
                Debug.LogError(string_);
            }
            else
            {
                if (IsDebug)
                {
                    Debug.LogError(string_);
                }
                else
                {
                    Errors.Add(string_);
                    BHasNewLog = true;
                    CreateLogHandlerIfNeeded();
                }
            }
        }
    }

    [System.Obsolete("Encrypt the logs, Not is use anymore")]
    static string EncryptDecrypt(object object_)
    {
        string string_ = object_.ToString();
        string rString_ = string.Empty;

        for (int i = 0; i < string_.Length; ++i)
        {
            char replaceChar = '0';

            switch (string_[i])
            {
                case '0': replaceChar = 'a'; break;
                case '1': replaceChar = 'b'; break;
                case '2': replaceChar = 'c'; break;
                case '3': replaceChar = 'd'; break;
                case '4': replaceChar = 'e'; break;
                case '5': replaceChar = 'f'; break;
                case '6': replaceChar = 'g'; break;
                case '7': replaceChar = 'h'; break;
                case '8': replaceChar = 'i'; break;
                case '9': replaceChar = 'j'; break;

                case 'a': replaceChar = '0'; break;
                case 'b': replaceChar = '1'; break;
                case 'c': replaceChar = '2'; break;
                case 'd': replaceChar = '3'; break;
                case 'e': replaceChar = '4'; break;
                case 'f': replaceChar = '5'; break;
                case 'g': replaceChar = '6'; break;
                case 'h': replaceChar = '7'; break;
                case 'i': replaceChar = '8'; break;
                case 'j': replaceChar = '9'; break;

                case 'k': replaceChar = 'A'; break;
                case 'l': replaceChar = 'B'; break;
                case 'm': replaceChar = 'C'; break;
                case 'n': replaceChar = 'D'; break;
                case 'o': replaceChar = 'E'; break;
                case 'p': replaceChar = 'F'; break;
                case 'q': replaceChar = 'G'; break;
                case 'r': replaceChar = 'H'; break;
                case 's': replaceChar = 'I'; break;
                case 't': replaceChar = 'J'; break;
                case 'u': replaceChar = 'Z'; break;
                case 'v': replaceChar = 'Y'; break;
                case 'w': replaceChar = 'Q'; break;
                case 'x': replaceChar = 'W'; break;
                case 'y': replaceChar = 'X'; break;
                case 'z': replaceChar = 'R'; break;

                case 'A': replaceChar = 'k'; break;
                case 'B': replaceChar = 'l'; break;
                case 'C': replaceChar = 'm'; break;
                case 'D': replaceChar = 'n'; break;
                case 'E': replaceChar = 'o'; break;
                case 'F': replaceChar = 'p'; break;
                case 'G': replaceChar = 'q'; break;
                case 'H': replaceChar = 'r'; break;
                case 'I': replaceChar = 's'; break;
                case 'J': replaceChar = 't'; break;
                case 'Z': replaceChar = 'u'; break;
                case 'Y': replaceChar = 'v'; break;
                case 'Q': replaceChar = 'w'; break;
                case 'W': replaceChar = 'x'; break;
                case 'X': replaceChar = 'y'; break;
                case 'R': replaceChar = 'z'; break;

                default: replaceChar = string_[i]; break;
            }

            rString_ += replaceChar;
        }

        return rString_;
    }

}
