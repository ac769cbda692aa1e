// Stand-in for the Ario SDK (the store client's services: in-app billing, leaderboards, achievements, licence
// lock; global class Ario). The Ario client does not run here: Init answers ServiceUnavailable, the user is not
// logged on, purchases and consumes answer ServiceUnavailable (unpaid), inventories, leaderboards and
// achievements come back empty with ServiceUnavailable, and the licence lock refuses. Every callback runs
// before the call returns.
public static partial class Ario
{
    public enum Result
    {
        Ok = 0,
        ServiceUnavailable = 1
    }

    public enum SkuType
    {
        Purchase,
        Subscription
    }

    public enum CollectionType
    {
        ALL_USER,
        FRIENDS
    }

    public enum TimeFrame
    {
        ALL_TIME,
        WEEKLY,
        DAILY
    }

    public static Result Init(string packageName, string iabPublicKey, string leaderboardPublicKey, string achievementPublicKey)
    {
        return Result.ServiceUnavailable;
    }
}
