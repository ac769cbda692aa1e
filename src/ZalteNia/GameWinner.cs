/*
 * Pairs a player with a win type; for analytics, the outcome is Win for me, Lose for the opponent
 * and Draw for any other owner value.
 */
namespace ZalteNia
{
    public class GameWinner
    {
        public UserObject.Owner player;
        public WinnerType type;

        public ZalteNiaAnalytics.MatchOutCome GetGameAnalyticsOutCome()
        {
            if (player == RWUtils.Me)
                return ZalteNiaAnalytics.MatchOutCome.Win;

            if (player == RWUtils.Opponent)
                return ZalteNiaAnalytics.MatchOutCome.Lose;

            return ZalteNiaAnalytics.MatchOutCome.Draw;
        }
    }
}
