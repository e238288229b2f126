/*
 * Delegate taking a sender object and an int byte count, returning nothing.
 */
using Borland.Delphi;

namespace IdBuffer
{
    [TUnitName("IdBuffer")]
    public delegate void TIdBufferBytesRemoved(object ASender, int ABytes);
}
