/// <summary>
/// This enum contains all currently known cloud region codes for Photon Cloud.
/// To select specific regions for the connect process, use the bit-flag CloudRegionFlag.
/// </summary>
/// <seealso cref="CloudRegionFlag"/>
public enum CloudRegionCode
{
    eu       = 0,
    us       = 1,
    asia     = 2,
    jp       = 3,
    au       = 5,
    /// <summary>
    /// Though listed after au, none keeps value 4; au is 5.
    /// </summary>
    none     = 4,
}
