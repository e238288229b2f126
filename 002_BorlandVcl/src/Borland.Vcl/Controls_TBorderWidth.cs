/*
 * Models a subrange from 0 to 2147483647, the largest signed 32-bit value, held in a uint enum.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBorderWidth enumeration.</summary>
  [TSubrange][TUInt32Subrange(0, 2147483647, typeof(uint))][TUnitName("Borland.Vcl.Controls")]
  public enum TBorderWidth : uint
  {
    MinValue = 0,
    MaxValue = 2147483647
  }
}
