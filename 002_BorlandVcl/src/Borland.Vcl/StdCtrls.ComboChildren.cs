// The StdCtrls unit's TComboChildren, which the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	// The window procedures of a combo box's edit and list children; freed with the holder if the combo box did not.
	[TUnitName("Borland.Vcl.StdCtrls")]
	public class TComboChildren
	{
		internal TFNWndProc FEditInstance;
		internal TFNWndProc FListInstance;

		~TComboChildren()
		{
			// Runs on the finalizer thread. A field the combo box has already freed must be set to
			// null first, or it is passed to FreeObjectInstance a second time.
			if (FListInstance != null)
				Borland.Vcl.Units.WinUtils.FreeObjectInstance(FListInstance);
			if (FEditInstance != null)
				Borland.Vcl.Units.WinUtils.FreeObjectInstance(FEditInstance);
		}
	}
}
