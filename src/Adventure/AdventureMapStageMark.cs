/*
 * Adventure-map stage mark that ignores press and hover, writes stage changes to AdventureManager
 * and refreshes the play button after its popup; marks for stage 11 and above never change state.
 */
namespace Adventure
{
    public class AdventureMapStageMark : MapStageMarkBase
    {
        protected override void OnPress(bool isPress)
        {
        }

        protected override void OnHover(bool isOver)
        {
        }

        protected override void ChangeCurrentStage(int stage_)
        {
            AdventureManager.CurrentStage = stage_;
        }

        protected override void OnPlayMarkPopup()
        {
            base.OnPlayMarkPopup();
            AdventureManager.RefreshPlayButtonState();
        }

        protected override void OnAnimatePathSpritesFinish()
        {
            // SetState here passes false for sprites and animation, so only the state changes
            // before the popup plays.
            if (AdventureManager.CurrentStage < 11)
            {
                SetState(State.NotFinished, false, false);
                PlayMarkPopup(true);
            }
        }

        public override void SetState(State state_, bool bUpdateSprites_ = true, bool bAnimateMark_ = false)
        {
            if (_stage < 11)
            {
                base.SetState(state_, bUpdateSprites_, bAnimateMark_);
            }
        }
    }
}
