using UnityEngine;

/// <summary>
/// The first menu of the Singleplayer scene: the campaign or a free game against the AI. Its
/// buttons (ChooseModeButton) set the mode; it has no back click, since the scene has nothing to
/// show without a mode.
/// </summary>
public class ChooseModeMenu : MenuPanelSingleton<ChooseModeMenu>
{
    protected override Vector3 GetShowPosition()
    {
        return Vector3.zero;
    }

    protected override void OnBackClickColliderClick()
    {
    }
}
