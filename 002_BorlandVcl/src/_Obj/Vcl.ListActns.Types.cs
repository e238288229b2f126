// The ListActns unit's types that the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl {

[TUnitName("Borland.Vcl.ListActns")]
public delegate void TItemSelectedEvent(TCustomListAction Sender, TControl Control);

[TUnitName("Borland.Vcl.ListActns")]
public delegate int TListItemsCompare(TListControlItems List, int Index1, int Index2);
}
