/*
 * Saves and loads debug game records and game images as JSON files in folders relative to the
 * working directory. Writes create the folder when needed and store name_ plus .json; reads build
 * a fresh object per file and parse it under Try, keeping it only when Try reports success. Game
 * images are written from and applied to the running game only while GameManager.IsValid holds.
 */
using System.Collections.Generic;
using System.IO;
using ZalteNia;

public static partial class RWUtils
{
    #region Debug records and game images

    /// <summary>
    /// The developer's saved records and game images live beside GameStory.txt, in the working
    /// folder.
    /// </summary>
    const string GAME_RECORDS_FOLDER = "GameRecords";
    const string GAME_IMAGES_FOLDER = "GameImages";
    const string JSON_EXTENSION = ".json";

    public static void SaveStoryToFile()
    {
        RWDebug.SaveStoryToFile();
    }

    public static void SaveGameRecordToFile(GameRecorder.Record record_, string name_)
    {
        // A null record or empty name stops before any folder or file is made.
        if (record_.IsNull("SaveGameRecordToFile record_") || GetIsNullOrEmpty(name_, "SaveGameRecordToFile name_"))
        {
            return;
        }
        WriteJsonFile(GAME_RECORDS_FOLDER, name_, record_.GetJson());
    }

    /// <summary>
    /// Every saved record, by its file name.
    /// </summary>
    public static Dictionary<string, GameRecorder.Record> FetchGameRecordsFromFiles()
    {
        Dictionary<string, GameRecorder.Record> records_ = new Dictionary<string, GameRecorder.Record>();
        if (!Directory.Exists(GAME_RECORDS_FOLDER))
        {
            return records_;
        }
        // Only top-level .json files are read, and the name without extension becomes the key,
        // matching the name_ used when saving.
        foreach (string iPath_ in Directory.GetFiles(GAME_RECORDS_FOLDER, "*" + JSON_EXTENSION))
        {
            GameRecorder.Record record_ = new GameRecorder.Record();
            string name_ = Path.GetFileNameWithoutExtension(iPath_);
            // Each file gets its own Record, kept only when Try reports success, so one bad file
            // does not stop the rest.
            if ((name_ + " record").Try(() => record_.SetFromJson(new JSONObject(File.ReadAllText(iPath_)))))
            {
                records_[name_] = record_;
            }
        }
        return records_;
    }

    /// <summary>
    /// Saves the image of the running game under name_.
    /// </summary>
    public static void SaveGameImageToFileFromDebugLine(string name_)
    {
        if (GetIsNullOrEmpty(name_, "SaveGameImageToFileFromDebugLine name_") || !ZalteNia.GameManager.IsValid)
        {
            return;
        }
        WriteJsonFile(GAME_IMAGES_FOLDER, name_, GameManagerFunctions.GetImage(GManagerMB).GetJson());
    }

    /// <summary>
    /// Puts the running game into the state saved under name_.
    /// </summary>
    public static void LoadGameImageFromFile(string name_)
    {
        // The file is read before the game check, so a missing file is warned about even when no
        // valid game runs.
        GameManagerImage image_ = ReadGameImage(Path.Combine(GAME_IMAGES_FOLDER, name_ + JSON_EXTENSION));
        if (image_ == null || !ZalteNia.GameManager.IsValid)
        {
            return;
        }
        GameManagerFunctions.ApplyImage(ZalteNia.GameManager.GetRealGameInstance(), image_);
    }

    /// <summary>
    /// The newest saved game image (for watching it as a spectator), or null when none is saved.
    /// </summary>
    public static GameManagerImage LoadAndGetLastCreatedGameImageFromFile()
    {
        if (!Directory.Exists(GAME_IMAGES_FOLDER))
        {
            RWDebug.LogWarning("LoadAndGetLastCreatedGameImageFromFile: no " + GAME_IMAGES_FOLDER + " folder");
            return null;
        }
        string newest_ = null;
        foreach (string iPath_ in Directory.GetFiles(GAME_IMAGES_FOLDER, "*" + JSON_EXTENSION))
        {
            // Keeps the file with the latest UTC creation time; on a tie the file enumerated first
            // stays.
            if (newest_ == null || File.GetCreationTimeUtc(iPath_) > File.GetCreationTimeUtc(newest_))
            {
                newest_ = iPath_;
            }
        }
        return newest_ == null ? null : ReadGameImage(newest_);
    }

    static GameManagerImage ReadGameImage(string path_)
    {
        if (!File.Exists(path_))
        {
            RWDebug.LogWarning("No game image at " + path_);
            return null;
        }
        GameManagerImage image_ = new GameManagerImage();
        return (path_ + " image").Try(() => image_.SetFromJson(new JSONObject(File.ReadAllText(path_)))) ? image_ : null;
    }

    static void WriteJsonFile(string folder_, string name_, JSONObject json_)
    {
        // CreateDirectory does nothing for an existing folder, so every save can call it;
        // WriteAllText replaces a file of the same name.
        Directory.CreateDirectory(folder_);
        string path_ = Path.Combine(folder_, name_ + JSON_EXTENSION);
        File.WriteAllText(path_, json_.ToString());
        RWDebug.Log("Saved " + path_);
    }

    #endregion
}
