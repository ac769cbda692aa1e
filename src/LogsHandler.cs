using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// Flushes the entries that RWDebug buffers off the main thread or in simulation: logs and
/// warnings go to the Unity console, errors are sent to the server with the device id.
/// RWDebug creates it on the first buffered error.
/// </summary>
public class LogsHandler : MonoBehaviour
{
    public static LogsHandler Instance { get; private set; }

    const string SEND_ERROR_TO_SERVER = "SendErrorToServer";

    #region Unity Methods

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (!RWDebug.BHasNewLog)
        {
            return;
        }
        RWDebug.BHasNewLog = false;

        foreach (string iLog_ in TakeAll(RWDebug.Logs))
        {
            Debug.Log(iLog_);
        }
        foreach (string iWarning_ in TakeAll(RWDebug.Warnings))
        {
            Debug.LogWarning(iWarning_);
        }
        foreach (string iError_ in TakeAll(RWDebug.Errors))
        {
            // A failure to send an error is only shown here; sending it too would repeat the
            // failure every frame while the server cannot be reached.
            if (iError_.Contains(SEND_ERROR_TO_SERVER))
            {
                Debug.LogError(iError_);
                continue;
            }
            GSData extraInfo_ = new GSData(new Dictionary<string, object>() {
                { "localDeviceUniqueID", RWDebug.LocalDeviceUniqueID },
                { "scene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name },
            });
            ZalteNiaSparksManager.SendErrorToServer(LogType.Error, iError_, string.Empty, extraInfo_);
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #endregion

    /// <summary>
    /// Copies and clears a buffer; worker threads may add to it, so the swap is locked.
    /// </summary>
    static List<string> TakeAll(List<string> list_)
    {
        lock (list_)
        {
            List<string> result_ = new List<string>(list_);
            list_.Clear();
            return result_;
        }
    }
}
