namespace DeckBuilder
{
    /// <summary>
    /// On the enlarged card's details: plays the shown unit's voice. It shows for units only and
    /// can be clicked only for a card the player owns.
    /// </summary>
    public class PlayUnitAudioButton : Button3DBase
    {
        private static PlayUnitAudioButton instance;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public static void Show(bool bEnabled_)
        {
            if (RWUtils.IsNull(instance, "PlayUnitAudioButton instance"))
            {
                return;
            }
            instance.ShowImplement(true);
            instance.SetState(bEnabled_ ? State.Enabled : State.Disabled);
        }

        public static void Hide()
        {
            if (RWUtils.IsNull(instance, "PlayUnitAudioButton instance"))
            {
                return;
            }
            instance.ShowImplement(false);
        }

        private void OnClick()
        {
            if (CurrentState == State.Disabled)
            {
                return;
            }
            EnlargedCardDetails.PlayAudio();
        }
    }
}
