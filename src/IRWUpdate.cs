/// <summary>
/// An object updated every frame by RWUpateFuncitons while it is registered with RWStartUpdating.
/// </summary>
public interface IRWUpdate
{
    /// <summary>
    /// True while registered, set by RWStartUpdating and RWStopUpdating.
    /// </summary>
    bool IsUpdating { get; set; }

    void RWUpdate();
}
