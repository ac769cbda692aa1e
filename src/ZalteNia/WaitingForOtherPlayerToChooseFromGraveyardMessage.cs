namespace ZalteNia
{
    /// <summary>
    /// "Waiting for the other player" while the opponent picks a card from a graveyard for an
    /// ability. Shown until the pick arrives; no time limit is counted.
    /// </summary>
    public class WaitingForOtherPlayerToChooseFromGraveyardMessage : WaitingForOtherPlayerMessageSingleton<WaitingForOtherPlayerToChooseFromGraveyardMessage>
    {
        public static void Show()
        {
            TweenNotificationSingleton<WaitingForOtherPlayerToChooseFromGraveyardMessage>.ShowProtected(Constants.WAITING_FOR_OTHER_PLAYER_IN_GRAVEYARD_MESSAGE_POSITION);
        }

        public static void Hide()
        {
            TweenNotificationSingleton<WaitingForOtherPlayerToChooseFromGraveyardMessage>.HideProtected();
        }
    }
}
