using System;


/// <summary>
/// Each cloud region has a flag to represent it.
/// </summary>
[Flags]
public enum CloudRegionFlag
{
    /// <summary>Europe, Amsterdam</summary>
    eu = 0x1,
    /// <summary>USA, San Francisco</summary>
    us = 0x2,
    /// <summary>Asia, Singapore</summary>
    asia = 0x4,
    /// <summary>Japan, Tokyo</summary>
    jp = 0x8,
    /// <summary>Australia, Melbourne</summary>
    au = 0x10
}
