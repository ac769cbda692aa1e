// Stand-in for Steamworks.NET: Callback<T>, a listener for one kind of Steam message. Steam does not run here,
// so a registered listener is kept but never called.
namespace Steamworks
{
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private readonly DispatchDelegate _func;

        private Callback(DispatchDelegate func)
        {
            _func = func;
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T>(func);
        }
    }
}
