using UnityEngine;

/// <summary>
/// Tells the player that other players are searching for a match of a type right now (a ranked
/// or an unranked game), so a search will be quick. The text is its label named "Message".
/// </summary>
public class PlayersAreSearchingForMatchMessage : MenuPanelSingleton<PlayersAreSearchingForMatchMessage>
{
    public static string GetText(Constants.MatchType type_)
    {
        string key_ = type_ == Constants.MatchType.UnRanked ? "PlayersSearchingUnRanked" : "PlayersSearchingRanked";
        string fallback_ = type_ == Constants.MatchType.UnRanked
            ? "Players are searching for an unranked game right now!"
            : "Players are searching for a ranked game right now!";
        return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Scenes", "Multiplayer", key_), fallback_, "PlayersAreSearchingForMatchMessage");
    }

    public static void SetMessageForMatchType(Constants.MatchType type_)
    {
        if (_instance == null)
        {
            return;
        }
        foreach (UILabel label_ in _instance.GetComponentsInChildren<UILabel>(true))
        {
            if (label_.gameObject.name == "Message")
            {
                label_.text = GetText(type_);
            }
        }
    }

    protected override Vector3 GetShowPosition()
    {
        return Vector3.zero;
    }
}
