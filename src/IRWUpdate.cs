/// <summary>
/// An object updated every frame by RWUpateFuncitons while it is registered with RWStartUpdating.
/// </summary>
public interface IRWUpdate
{
    void RWUpdate();
}
