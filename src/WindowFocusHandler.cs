using UnityEngine;

/// <summary>
/// Lowers the frame rate while the window is in the background and restores the in-game rate when
/// it gets the focus back. The rates come from the FPS settings (RWConfigurationsSetter).
/// </summary>
public class WindowFocusHandler : MonoBehaviour
{
    public static int InGameFPS = 60;
    public static int BackgroundFPS = 15;

    /// <summary>
    /// True while the game window has the focus.
    /// </summary>
    public static bool BFocused = true;

    void OnApplicationFocus(bool bFocus_)
    {
        BFocused = bFocus_;
        Application.targetFrameRate = bFocus_ ? InGameFPS : BackgroundFPS;
    }
}
