using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Core;

/// <summary>
/// An entry of the friend list: a friend (a member of the player's friends team) or a friend
/// request in either direction, with its status and the chat with that player.
/// </summary>
public class Friend : Person
{
    #region Properties

    public FriendStatus friendStatus = FriendStatus.normal;

    /// <summary>
    /// The server's id of the friend request; empty for a friend.
    /// </summary>
    public string requestId = string.Empty;

    public List<RWFriendMessage> chatHistory = new List<RWFriendMessage>();

    #endregion


    #region Methods

    /// <summary>
    /// Fills the entry from a friend request (sent or received).
    /// </summary>
    public void InitiateRequestData(string displayName_, string playerId_, FriendStatus friendStatus_, string requestId_)
    {
        DisplayName = displayName_ ?? string.Empty;
        PlayerId = playerId_ ?? string.Empty;
        friendStatus = friendStatus_;
        requestId = requestId_ ?? string.Empty;
    }

    /// <summary>
    /// Fills the entry from a member of the friends team. The member's script data holds its
    /// "playerStatus" (a Constants.PLAYERSTATUS value); without it the online flag decides between
    /// Online and Offline.
    /// </summary>
    public void ParseFriendData(GetTeamResponse._Player member_)
    {
        if (RWUtils.IsNull(member_, "1 member_"))
        {
            return;
        }

        PlayerId = member_.Id ?? string.Empty;
        DisplayName = member_.DisplayName ?? string.Empty;
        friendStatus = FriendStatus.normal;
        requestId = string.Empty;

        GSData scriptData_ = member_.ScriptData;
        if (scriptData_ != null && scriptData_.ContainsKey("playerStatus"))
        {
            playerStatus = (Constants.PLAYERSTATUS)RWUtils.ToInt(scriptData_.GetInt("playerStatus"));
        }
        else
        {
            playerStatus = member_.Online == true ? Constants.PLAYERSTATUS.Online : Constants.PLAYERSTATUS.Offline;
        }
    }

    #endregion
}
