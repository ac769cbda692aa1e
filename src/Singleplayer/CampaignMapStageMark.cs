namespace Singleplayer
{
    /// <summary>
    /// A stage mark of the campaign map: choosing it makes its stage the campaign's current stage.
    /// </summary>
    public class CampaignMapStageMark : MapStageMarkBase
    {
        protected override void ChangeCurrentStage(int stage_)
        {
            CampaignManager.SetStage(stage_);
        }
    }
}
