/*
 * Delegate shapes for network game events: a new player with name, address and port, hosting info
 * from an address, a game start with players and grids, a piece placed and a cancel.
 */
using Borland.Vcl;
using TypesUnit;
using HostingInfoUnit;

namespace UdpThreadUnit
{
    [Borland.Delphi.TUnitNameAttribute("UdpThreadUnit")] 
    public delegate void TNewPlayerNotification(string Name, string Address, int Port);

    [Borland.Delphi.TUnitNameAttribute("UdpThreadUnit")] 
    public delegate void THostingInfoNotification(string Address, 
        THostingInfo HostingInfo);

    [Borland.Delphi.TUnitNameAttribute("UdpThreadUnit")] 
    public delegate void TGameStartNotification(TStringList PlayerList, int PlayerNo, string GameGrid, string SolvedGrid);

    [Borland.Delphi.TUnitNameAttribute("UdpThreadUnit")] 
    public delegate void TGamePiecePlacedNotification(int PlayerNo, int x, int y, int n);

    [Borland.Delphi.TUnitNameAttribute("UdpThreadUnit")] 
    public delegate void TGameCancelNotification();
}
