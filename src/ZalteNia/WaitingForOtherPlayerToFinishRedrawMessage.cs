namespace ZalteNia
{
    /// <summary>
    /// "Waiting for the other player" while the opponent still redraws cards in the carousel. It
    /// counts down the opponent's redraw time on its timer.
    /// </summary>
    public class WaitingForOtherPlayerToFinishRedrawMessage : WaitingForOtherPlayerMessageSingleton<WaitingForOtherPlayerToFinishRedrawMessage>
    {
        /// <summary>
        /// Shows the message with the opponent's redraw time counting down, and returns that time
        /// in seconds (how long the opponent may still take). Both carousels start together, so
        /// while mine still counts, its time left is the opponent's; otherwise the opponent has
        /// just opened a carousel and has the whole time limit.
        /// </summary>
        public static float Show()
        {
            int timeLimit_ = RedrawCardsCarousel.Instance != null && RedrawCardsCarousel.TimeLeft > 0
                ? RedrawCardsCarousel.TimeLeft
                : Constants.CAROUSEL.GetTimeLimit();

            TweenNotificationSingleton<WaitingForOtherPlayerToFinishRedrawMessage>.ShowProtected(Constants.WAITING_FOR_OTHER_PLAYER_IN_CAROUSEL_MESSAGE_POSITION, timeLimit_);

            return timeLimit_;
        }

        public static void Hide()
        {
            TweenNotificationSingleton<WaitingForOtherPlayerToFinishRedrawMessage>.HideProtected();
        }
    }
}
