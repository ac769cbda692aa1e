/// <summary>
/// A card shown in the panel of the cards a chest gave. It is a plain Card: it shows the params
/// it is initiated with and takes no part in a match.
/// </summary>
public class EarnedCard : Card
{
}
