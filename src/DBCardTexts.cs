using System.Collections.Generic;

/// <summary>
/// One row of the server's card texts in one language, as RWJsonUtil.GetCardsTexts reads it.
/// </summary>
public class DBCardTexts
{
    public int Id = -1;
    public string Name = string.Empty;
    public string AbilityDescription = string.Empty;
    public string Artist = string.Empty;
    public string AbilityHistoryTicket = string.Empty;
    public List<string> BattleFormationDescriptions = new List<string>();
}
