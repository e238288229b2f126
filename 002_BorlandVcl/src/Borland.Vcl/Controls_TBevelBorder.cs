using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBevelCut enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TBevelCut : byte
  {
    /// <summary>
    /// bvNone is 0, so a default-initialized TBevelCut is bvNone.
    /// </summary>
    bvNone = 0,
    bvLowered = 1,
    bvRaised = 2,
    bvSpace = 3
  }

  /// <summary>Represents the Delphi TBevelEdge enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TBevelEdge : byte
  {
    /// <summary>
    /// Ordinal N here corresponds to bit 1 &lt;&lt; N in TBevelEdges.
    /// </summary>
    beLeft = 0,
    beTop = 1,
    beRight = 2,
    beBottom = 3
  }

  /// <summary>Represents the Delphi TBevelEdges enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TBevelEdge))][TUnitName("Borland.Vcl.Controls")]
  public enum TBevelEdges : byte
  {
    /// <summary>
    /// All four edges together make 15.
    /// </summary>
    beLeft = 1,
    beTop = 2,
    beRight = 4,
    beBottom = 8
  }

  /// <summary>Represents the Delphi TBevelKind enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TBevelKind : byte
  {
    bkNone = 0,
    bkTile = 1,
    bkSoft = 2,
    bkFlat = 3
  }

  /// <summary>Represents the Delphi TBevelWidth enumeration.</summary>
  [TSubrange][TUInt32Subrange(1, 2147483647, typeof(uint))][TUnitName("Borland.Vcl.Controls")]
  public enum TBevelWidth : uint
  {
    /// <summary>
    /// In this subrange only the bounds are named members, and any uint from 1 to 2147483647 is in
    /// range; default(TBevelWidth) is 0, which lies below MinValue.
    /// </summary>
    MinValue = 1,
    MaxValue = 2147483647
  }
}
