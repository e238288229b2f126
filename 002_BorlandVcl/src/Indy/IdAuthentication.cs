/*
 * Three outcomes numbered 0 to 2: ask the program, do the request, or fail.
 */
using Borland.Delphi;

namespace IdAuthentication
{
    [TUnitName("IdAuthentication")]
    public enum TIdAuthWhatsNext : byte
    {
        wnAskTheProgram = 0,
        wnDoRequest = 1,
        wnFail = 2
    }
}
