// Stand-in for the Ario SDK: Ario.Leaderboard. There are no leaderboards: every answer is empty with
// ServiceUnavailable, and a submitted score is not kept.
using System;

public static partial class Ario
{
    /// <summary>One leaderboard of the game.</summary>
    public class LeaderboardInfo
    {
        public int id;
        public int cheat_range;
        public int icon_id;
        public int sort_order;
        public string name = string.Empty;
        public bool replace_best_only;
    }

    /// <summary>The answer to GetLeaderboards.</summary>
    public class Leaderboards
    {
        public Result result = Result.ServiceUnavailable;
        public int result_number;
        public LeaderboardInfo[] message = new LeaderboardInfo[0];
    }

    /// <summary>The answer to SubmitScore.</summary>
    public class ScoreSubmit
    {
        public Result result = Result.ServiceUnavailable;
        public bool is_best;
        public int namespace_id;
        public long score;
        public long submission_timestamp;
        public string user_id = string.Empty;
    }

    /// <summary>One ranked player.</summary>
    public class RankedUser
    {
        public string nickname = string.Empty;
        public int level;
        public int rank;
        public long score;
        public string user_id = string.Empty;
        public int avatar_id;
    }

    /// <summary>The leaderboard a score list belongs to.</summary>
    public class LeaderboardNamespace
    {
        public int id;
        public string name = string.Empty;
        public int sort_order;
    }

    /// <summary>The answer to GetScores and GetMyRank.</summary>
    public class Scores
    {
        public Result result = Result.ServiceUnavailable;
        public RankedUser[] leaderboard = new RankedUser[0];
        public LeaderboardNamespace namespace1 = new LeaderboardNamespace();
    }

    public static class Leaderboard
    {
        public static void GetLeaderboards(Action<Leaderboards> callback)
        {
            if (callback != null)
            {
                callback(new Leaderboards());
            }
        }

        public static void SubmitScore(long score, int leaderboardId, string message, Action<ScoreSubmit> callback)
        {
            if (callback != null)
            {
                ScoreSubmit answer = new ScoreSubmit();
                answer.namespace_id = leaderboardId;
                answer.score = score;
                callback(answer);
            }
        }

        public static void GetScores(int leaderboardId, CollectionType collectionType, TimeFrame timeFrame, int skip, int quantity, Action<Scores> callback)
        {
            if (callback != null)
            {
                callback(new Scores());
            }
        }

        public static void GetMyRank(int leaderboardId, CollectionType collectionType, TimeFrame timeFrame, int itemNumber, int pageNumber, Action<Scores> callback)
        {
            if (callback != null)
            {
                callback(new Scores());
            }
        }
    }
}
