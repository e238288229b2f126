/*
 * Delegate shape for handling a received UDP datagram: the sender, the bytes and the socket
 * binding.
 */
using System;
using Borland.Vcl;
using IdSocketHandle;

namespace IdUDPServer
{
    [Borland.Delphi.TUnitNameAttribute("IdUDPServer")] 
    public delegate void TUDPReadEvent(
      Object Sender, byte[] AData, TIdSocketHandle ABinding);
}
