// Stand-in for the Ario SDK: Ario.User, the player logged on to the Ario client (nobody here).
public static partial class Ario
{
    public static class User
    {
        public static bool isLoggedOn
        {
            get { return false; }
        }
    }
}
