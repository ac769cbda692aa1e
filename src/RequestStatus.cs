/// <summary>
/// Quest states by the names the tools use: an AVAILABLE quest is an active one.
/// </summary>
public static class RequestStatus
{
    public const Constants.QuestStatus AVAILABLE = Constants.QuestStatus.active;
}
