/*
 * Models constraint sizes as a subrange from 0 up to the signed 32-bit maximum, held in a uint
 * enum.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TConstraintSize enumeration.</summary>
  [TSubrange][TUInt32Subrange(0, 2147483647, typeof(uint))][TUnitName("Borland.Vcl.Controls")]
  public enum TConstraintSize : uint
  {
    MinValue = 0,
    MaxValue = 2147483647
  }
}
