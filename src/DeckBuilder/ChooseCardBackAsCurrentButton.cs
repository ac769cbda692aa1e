using GameSparks.Core;

namespace DeckBuilder
{
    /// <summary>
    /// On the enlarged card in card-backs mode: makes the shown card back the one the player's
    /// cards wear. It can be clicked only for a card back the player has (everyone has Default)
    /// that is not the current one already.
    /// </summary>
    public class ChooseCardBackAsCurrentButton : Button3DBase
    {
        private CardBack.Type _type = CardBack.Type.None;

        public void Initiate(CardBack.Type type_)
        {
            _type = type_;
            RefreshState();
        }

        private void RefreshState()
        {
            RWPlayer me_ = RWPlayer.Me;
            bool bHasIt_ = me_ != null && (_type == CardBack.Type.Default || me_.GetBHasCardBack(_type));
            SetState(bHasIt_ && me_.currentCardBack != _type ? State.Enabled : State.Disabled);
        }

        private void OnClick()
        {
            if (CurrentState == State.Disabled)
            {
                return;
            }
            RWPlayer.Me.currentCardBack = _type;
            RWGSPlayerDataManager.SetPlayerScriptData(new GSRequestData().AddString("currentCardBack", _type.ToString()), null);
            RefreshState();
        }
    }
}
