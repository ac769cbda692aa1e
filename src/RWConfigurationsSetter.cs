/*
 * Applies persisted settings once, in Awake. It keeps the app running while unfocused, loads or
 * creates a device identifier, restores sound volumes and the run-in-background flag, then
 * restores frame-rate limits. Values come from RWPlayerPrefs and are pushed into static fields of
 * other UI classes.
 */
using UnityEngine;
using System;

public class RWConfigurationsSetter : MonoBehaviour
{
    private void Awake ()
    {
        Application.runInBackground = true;
        InitiateDeviceUniqueID();

        InitiateSounds();

        InitiateFPS();
    }

    void InitiateFPS ()
    {
        // Background FPS changes only when a saved choice exists; otherwise WindowFocusHandler
        // keeps its own value.
        if (RWPlayerPrefs.Contains(RWPlayerPrefs.Type.BackgroundFPS))
        {
            string value = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.BackgroundFPS);

            // The saved value is a string key, translated into an int through the popup list's
            // option table.
            int fps = RWUtils.Get(BackgroundFPSPopupList.Options, value, "1");

            WindowFocusHandler.BackgroundFPS = fps;
        }

        if (RWPlayerPrefs.Contains(RWPlayerPrefs.Type.InGameFPS))
        {
            string value = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.InGameFPS);

            int fps = RWUtils.Get(InGameFPSPopupList.Options, value, "1");

            Application.targetFrameRate = fps;
            WindowFocusHandler.InGameFPS = fps;
        }
        else
        {
            // With nothing saved, the frame cap still takes WindowFocusHandler's current in-game
            // value, so the two stay in step.
            Application.targetFrameRate = WindowFocusHandler.InGameFPS;
        }
        
    }

    void InitiateDeviceUniqueID ()
    {
        string key = RWPlayerPrefs.GetKeyForLocalDeviceUniqueID();
        if (RWPlayerPrefs.Contains(key))
        {
            RWDebug.LocalDeviceUniqueID = RWPlayerPrefs.GetString(key);
        }
        else
        {
            // A new GUID is generated only when no stored one exists, and it is saved so later
            // launches reuse it.
            RWDebug.LocalDeviceUniqueID = Guid.NewGuid().ToString();
            RWPlayerPrefs.SetString(key , RWDebug.LocalDeviceUniqueID);
        }
    }

    void InitiateSounds ()
    {
        float sfx = RWPlayerPrefs.GetFloat(RWPlayerPrefs.Type.VolumeSFX);
        float music = RWPlayerPrefs.GetFloat(RWPlayerPrefs.Type.VolumeMusic);
        VolumeSlider.InitiateValues(sfx , music);

        InitiateRunInBackground();
    }

    void InitiateRunInBackground ()
    {
        if (RWUtils.IsDesktop)
        {
            if (RWPlayerPrefs.Contains(RWPlayerPrefs.Type.RunInBackground))
            {
                // The flag is stored as an int and converted back to bool.
                RunInBackgroundCheckBox.BRunInBackround = RWPlayerPrefs.GetInt(RWPlayerPrefs.Type.RunInBackground).ToBool();
            }
            else
            {
                // default!!
                RunInBackgroundCheckBox.BRunInBackround = true;
            }
            // Sounds are refreshed here only on desktop, right after the flag is set.
            RunInBackgroundCheckBox.UpdateAllSounds();
        }
        else
        {
            // we want it always true, so that minimization does not stop the player.
            RunInBackgroundCheckBox.BRunInBackround = true;
        }
    }
}
