// TCustomCombo's abstract members and metaclass, which its descendants override and name, and its file does not declare.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	public abstract partial class TCustomCombo
	{
		internal IntPtr FDefEditProc;
		internal IntPtr FDefListProc;

		protected internal abstract int GetItemHt();
		protected internal abstract TCustomComboBoxStrings.ComboBoxStringsFactory GetItemsClass();
		protected internal abstract int GetItemCount();

		/// <summary>The metaclass of TCustomCombo.</summary>
		[ComVisible(false), CLSCompliant(false)]
		public partial class ComboFactory : TCustomListControl.ListControlFactory
		{
			/// <summary>
			/// One shared metaclass, built the first time the class is used; descendant metaclasses
			/// name it as their parent.
			/// </summary>
			public static ComboFactory ComboSharedFactory = new ComboFactory();

			public ComboFactory()
			{
				FInstanceTypeHandle = typeof(TCustomCombo).TypeHandle;
				// Links this metaclass to TCustomListControl's, which extends the chain of class
				// parents by one step.
				FClassParent = TCustomListControl.ListControlFactory.ListControlSharedFactory;
			}
		}
	}
}
