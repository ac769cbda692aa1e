using UnityEngine;

/// <summary>
/// Pop-up telling the player that the game server administrator is being searched for.
/// </summary>
public class SearchingForGameServerAdminstratorPopUpMessage : MenuPanel
{
    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
