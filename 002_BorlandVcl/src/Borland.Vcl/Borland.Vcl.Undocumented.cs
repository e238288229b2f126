/*
 * Declares internal types: an index-and-item callback returning int, and IconSize.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    internal delegate int TSPAApply(int TheIndex, object TheItem);

    internal enum IconSize : byte
    {
        SPASmall,
        SPALarge
    }
}
