// Stand-in for Steamworks.NET: MicroTxnAuthorizationResponse_t, Steam's answer to an in-game purchase
// (m_bAuthorized 1 when the player paid). Steam does not run here, so none arrives.
namespace Steamworks
{
    public struct MicroTxnAuthorizationResponse_t
    {
        public uint m_unAppID;
        public ulong m_ulOrderID;
        public byte m_bAuthorized;
    }
}
