/// <summary>
/// Options how a PhotonView synchronizes it's observed component with the other players. Also called view "Mode".
/// </summary>
public enum ViewSynchronization
{
    /// <summary>
    /// Off is 0, so a default-initialized field means no synchronization.
    /// </summary>
    Off,
    ReliableDeltaCompressed,
    Unreliable,
    UnreliableOnChange
}
