/*
 * Byte-sized enums naming the SOCKS authentication choices and protocol versions, with svNoSocks
 * meaning no proxy.
 */
using Borland.Vcl;

namespace IdSocks
{   
    [Borland.Delphi.TUnitNameAttribute("IdSocks")] 
    public enum TSocksAuthentication : byte
    { 
        saNoAuthentication, saUsernamePassword
    }

    [Borland.Delphi.TUnitNameAttribute("IdSocks")]
    public enum TSocksVersion : byte
    { 
        svNoSocks, svSocks4, svSocks4A, svSocks5 
    }
}
