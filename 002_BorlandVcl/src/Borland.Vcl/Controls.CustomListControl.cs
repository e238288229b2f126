// TCustomListControl's abstract members and metaclass, which its descendants override and name, and its file does not declare.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	public abstract partial class TCustomListControl
	{
		/// <summary>
		/// Descendants implement this pair over their own control's item storage and selection.
		/// </summary>
		protected internal abstract int GetItemIndex();
		protected internal abstract void SetItemIndex(int Value);
		public abstract int GetCount();
		public abstract void AddItem(string Item, object AObject);
		public abstract void Clear();
		public abstract void ClearSelection();
		public abstract void CopySelection(TCustomListControl Destination);
		public abstract void DeleteSelected();
		public abstract void SelectAll();

		/// <summary>The metaclass of TCustomListControl.</summary>
		[ComVisible(false), CLSCompliant(false)]
		public partial class ListControlFactory : TWinControl.WinControlFactory
		{
			/// <summary>
			/// Created once, when the class is initialized.
			/// </summary>
			public static ListControlFactory ListControlSharedFactory = new ListControlFactory();

			public ListControlFactory()
			{
				FInstanceTypeHandle = typeof(TCustomListControl).TypeHandle;
				// FClassParent chains this metaclass to TWinControl's, so a walk up the class
				// parents goes from TCustomListControl to TWinControl.
				FClassParent = TWinControl.WinControlFactory.DefaultInstance;
			}
		}
	}
}
