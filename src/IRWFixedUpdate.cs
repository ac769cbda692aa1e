/// <summary>
/// An object updated every physics step by RWFixedUpdateFuncitons while it is registered with
/// RWStartFixedUpdating.
/// </summary>
public interface IRWFixedUpdate
{
    void RWFixedUpdate();
}
