using UnityEngine;

/// <summary>
/// The talking bubble of the streaming bot's king character: what he says when the bot climbs a
/// league, reaches the top league, or starts searching for a multiplayer game. The bubble shows
/// its text (a label under its "Message" child) for a while and hides itself.
/// </summary>
public class TwitchBotTheKingInShadowsTextBubbdle : TweenMessage
{
    public enum Type
    {
        LeageUp,
        LeageUpArchon,
        SearchingForMultiplayerGame,
    }

    private static TwitchBotTheKingInShadowsTextBubbdle instance;

    public static Type LastType { get; private set; }

    protected override void Awake()
    {
        instance = this;
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show(Type type_)
    {
        LastType = type_;
        if (instance == null)
        {
            instance = StorageManager.CreateGeneric<TwitchBotTheKingInShadowsTextBubbdle>();
        }
        if (RWUtils.IsNull(instance, "TwitchBotTheKingInShadowsTextBubbdle instance"))
        {
            return;
        }
        instance.ShowInternal(type_);
    }

    public static string GetText(Type type_)
    {
        switch (type_)
        {
            case Type.LeageUp:
                return "Another league falls before the King in Shadows!";
            case Type.LeageUpArchon:
                return "The throne of the Archons is mine at last!";
            default:
                return "Who dares to face the King in Shadows? Searching for a challenger...";
        }
    }

    private void ShowInternal(Type type_)
    {
        UILabel label_ = _messageObject != null ? _messageObject.GetComponentInChildren<UILabel>(true) : GetComponentInChildren<UILabel>(true);
        if (label_ != null)
        {
            label_.text = GetText(type_);
        }
        RWDebug.Log("TwitchBotTheKingInShadowsTextBubbdle: " + type_);
        ShowProtected(false, null);
    }
}
