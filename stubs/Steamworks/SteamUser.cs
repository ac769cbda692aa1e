// Stand-in for Steamworks.NET: SteamUser, the signed-in Steam account. Steam does not run here: the id is 0
// and a session ticket is empty (size 0, invalid handle).
namespace Steamworks
{
    public static class SteamUser
    {
        public static CSteamID GetSteamID()
        {
            return new CSteamID(0);
        }

        public static HAuthTicket GetAuthSessionTicket(byte[] pTicket, int cbMaxTicket, out uint pcbTicket)
        {
            pcbTicket = 0;
            return HAuthTicket.Invalid;
        }
    }
}
