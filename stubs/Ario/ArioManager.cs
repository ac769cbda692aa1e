// Stand-in for the Ario SDK: ArioManager.InitStatus, the outcomes of starting the Ario client. The game
// compares them with what Ario.Init returns, so they are Ario.Result values.
public class ArioManager
{
    public static class InitStatus
    {
        public const Ario.Result STATUS_SUCCESS = Ario.Result.Ok;
    }
}
