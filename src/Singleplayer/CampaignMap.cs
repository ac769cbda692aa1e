namespace Singleplayer
{
    /// <summary>
    /// The campaign map; the CampaignManager places it at the chosen stage.
    /// </summary>
    public class CampaignMap : MapBase
    {
    }
}
