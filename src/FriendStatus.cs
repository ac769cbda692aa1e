/// <summary>
/// Where a friendship stands, as the server names it: a request sent to me, a friend, or my request
/// waiting for the other player.
/// </summary>
public enum FriendStatus
{
    request,
    normal,
    pending,
}
