// Stand-in for Steamworks.NET: HAuthTicket, the handle of a session ticket (0 is invalid).
namespace Steamworks
{
    public struct HAuthTicket
    {
        public static readonly HAuthTicket Invalid = new HAuthTicket(0);

        public uint m_HAuthTicket;

        public HAuthTicket(uint value)
        {
            m_HAuthTicket = value;
        }
    }
}
