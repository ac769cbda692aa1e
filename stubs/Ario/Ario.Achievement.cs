// Stand-in for the Ario SDK: Ario.Achievement. There are no achievements: every answer is empty with
// ServiceUnavailable and nothing is shown.
using System;

public static partial class Ario
{
    /// <summary>One achievement of the game.</summary>
    public class AchievementInfo
    {
        public string name = string.Empty;
        public int achievement_id;
        public bool active;
        public string description = string.Empty;
        public int init_value;
        public int set_value;
    }

    /// <summary>The answer to GetGameAchievements.</summary>
    public class Achievements
    {
        public Result result = Result.ServiceUnavailable;
        public int result_number;
        public AchievementInfo[] message = new AchievementInfo[0];
    }

    /// <summary>The player's state of one achievement.</summary>
    public class UserAchievement
    {
        public Result result = Result.ServiceUnavailable;
        public string date = string.Empty;
        public bool accepted;
        public int value;
        public string name = string.Empty;
        public int achievement_id;
        public bool active;
        public string description = string.Empty;
        public int init_value;
        public int set_value;
    }

    public static class Achievement
    {
        public static void GetGameAchievements(Action<Achievements> callback)
        {
            if (callback != null)
            {
                callback(new Achievements());
            }
        }

        public static void GetUserStatus(int userAchievementId, Action<UserAchievement> callback)
        {
            Answer(userAchievementId, callback);
        }

        public static void IncrementValue(int userAchievementId, int step, Action<UserAchievement> callback)
        {
            Answer(userAchievementId, callback);
        }

        public static void SetStep(int userAchievementId, int step, Action<UserAchievement> callback)
        {
            Answer(userAchievementId, callback);
        }

        public static void UnlockAchievement(int userAchievementId, Action<UserAchievement> callback)
        {
            Answer(userAchievementId, callback);
        }

        public static void ResetStatus(int userAchievementId, Action<UserAchievement> callback)
        {
            Answer(userAchievementId, callback);
        }

        public static void ShowAchievements()
        {
        }

        private static void Answer(int userAchievementId, Action<UserAchievement> callback)
        {
            if (callback != null)
            {
                UserAchievement answer = new UserAchievement();
                answer.achievement_id = userAchievementId;
                callback(answer);
            }
        }
    }
}
