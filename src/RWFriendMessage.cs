using System;

/// <summary>
/// One line of the chat with a friend (or a status notice about the friend).
/// </summary>
public class RWFriendMessage
{
    public enum Type
    {
        ChatFromMeToFriend,
        ChatFromFriendToMe,
    }

    public string DisplayName;
    public string PlayerId;
    public bool BRead;
    public string Text;
    public DateTime Time;
    public Type MyType;

    public RWFriendMessage(string displayName_, string playerId_, bool bRead_, string text_, DateTime time_, Type type_)
    {
        DisplayName = displayName_;
        PlayerId = playerId_;
        BRead = bRead_;
        Text = text_;
        Time = time_;
        MyType = type_;
    }
}
