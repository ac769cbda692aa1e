using UnityEngine;

/// <summary>
/// Tells the player that the adventure opens once a race reaches the server's level, and which races
/// have reached it.
/// </summary>
public class AdventureRequiresHigherLevelMessage : RequireRaceLevelMessageBase<AdventureRequiresHigherLevelMessage>
{
    public static void Show()
    {
        ShowProtectedStatic();
    }

    protected override int GetLevelToRequire()
    {
        return RWServerGlobalParams.MINIMUM_LEVEL_FOR_ADVENTURE;
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
