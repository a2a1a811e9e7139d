/// <summary>
/// Provides options for PhotonView ownership (changes). 
/// </summary>
public enum OwnershipOption
{
    /// <summary>
    /// Fixed ownership cannot be taken .
    /// </summary>
    Fixed,
    /// <summary>
    /// Ownership auto-gets changed if the owner (actor) leaves the room.
    /// </summary>
    Takeover,
    /// <summary>
    /// Ownership can be requested (and taken away from a current owner 'by force').
    /// </summary>
    Request,
}
