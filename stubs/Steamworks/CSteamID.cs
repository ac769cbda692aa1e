// Stand-in for Steamworks.NET: CSteamID, a Steam account id (0 when nobody is signed in).
namespace Steamworks
{
    public struct CSteamID
    {
        public ulong m_SteamID;

        public CSteamID(ulong ulSteamID)
        {
            m_SteamID = ulSteamID;
        }

        public override string ToString()
        {
            return m_SteamID.ToString();
        }
    }
}
