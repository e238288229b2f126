/*
 * Wraps the Windows print dialog as a component. Execute builds a PRINTDLG structure from the
 * fields, copies it into unmanaged memory and runs it through the inherited TaskModalDialog. On
 * success it reads the user's choices back into the fields and the current printer; on cancel it
 * frees the device handles. LaunchDialog passes a marshalled pointer to PrintDlg. PD and
 * PrintRangeTable supply the flag bits, and the nested factory creates instances from a class
 * reference.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Dialogs")]
	public class TPrintDialog : TCommonDialog
	{
		internal bool FCollate;
		internal int FCopies;
		internal int FFromPage;
		internal int FMaxPage;
		internal int FMinPage;
		internal TPrintDialogOptions FOptions;
		internal TPrintRange FPrintRange;
		internal bool FPrintToFile;
		internal int FToPage;

		/// <summary>
		/// Keeps the field and the global printer's copy count in step; the Copies setter routes
		/// here, so Execute's final assignment also writes to the printer.
		/// </summary>
		internal void SetNumCopies(int Value)
		{
			FCopies = Value;
			Units.Printers.Printer().Copies = Value;
		}

		protected internal override LongBool LaunchDialog(IntPtr DialogData)
		{
			LongBool result = CommDlg.PrintDlg(DialogData);
			return result;
		}

		public override bool Execute(uint ParentWnd)
		{
			bool result;
			tagPD Data = new tagPD();
			DialogRedirector AHook;
			IntPtr lpPrintDlgData;

			// The dialog checks this size against the structure it expects, so it must equal the
			// marshalled size of tagPD.
			Data.lStructSize = (uint) Marshal.SizeOf(typeof(tagPD));
			Data.hInstance = WinUtils.HInstance();
			// GetPrinter fills Dummy and hDevNames; CopyDeviceMode then turns Dummy into the
			// hDevMode handle given to the dialog.
			int Dummy = 0;
			Units.Dialogs.GetPrinter(ref Dummy, ref Data.hDevNames);
			Data.hDevMode = Units.Dialogs.CopyDeviceMode(Dummy);
			/* Handle options */
			Data.Flags = (uint) (PrintRangeTable.PrintRanges[(int) (byte) FPrintRange] | PD.PD_ENABLEPRINTHOOK | PD.PD_ENABLESETUPHOOK);
			// The range bit is looked up by the byte value of FPrintRange, e.g. prPageNums gives
			// index 2 and PD_PAGENUMS. Adding flags with + acts as OR here because each flag is
			// added at most once and none overlaps the range or hook bits.
			if (FCollate) 
				Data.Flags = Data.Flags + PD.PD_COLLATE;
			// Options that are absent add the matching suppressing flag, e.g. clearing poPageNums
			// adds PD_NOPAGENUMS.
			if ((FOptions & TPrintDialogOptions.poPrintToFile) == 0) 
				Data.Flags = Data.Flags + PD.PD_HIDEPRINTTOFILE;
			if ((FOptions & TPrintDialogOptions.poPageNums) == 0) 
				Data.Flags = Data.Flags + PD.PD_NOPAGENUMS;
			if ((FOptions & TPrintDialogOptions.poSelection) == 0) 
				Data.Flags = Data.Flags + PD.PD_NOSELECTION;
			if ((FOptions & TPrintDialogOptions.poDisablePrintToFile) != 0)
				Data.Flags = Data.Flags + PD.PD_DISABLEPRINTTOFILE;
			if (FPrintToFile) 
				Data.Flags = Data.Flags + PD.PD_PRINTTOFILE;
			if ((FOptions & TPrintDialogOptions.poHelp) != 0) 
				Data.Flags = Data.Flags + PD.PD_SHOWHELP;
			if ((FOptions & TPrintDialogOptions.poWarning) == 0)
				Data.Flags = Data.Flags + PD.PD_NOWARNING;
			// A template is used only when non-empty; a nonzero FTemplateModule replaces hInstance
			// as the module holding it.
			if (Template != null && Template.Length > 0 )
			{
				Data.Flags = Data.Flags | PD.PD_ENABLEPRINTTEMPLATE;
				Data.lpPrintTemplateName = Template;
				if (FTemplateModule != 0) Data.hInstance = FTemplateModule;
			}
			// The casts keep only the low 16 bits, so 70000 becomes 4464 and negative values wrap.
			Data.nFromPage = (ushort) FFromPage;
			Data.nToPage = (ushort) FToPage;
			Data.nMinPage = (ushort) FMinPage;
			Data.nMaxPage = (ushort) FMaxPage;
			// One delegate serves as both the print and the setup hook.
			Data.lpfnPrintHook = FDialogHookDelegate;
			Data.lpfnSetupHook = FDialogHookDelegate;
			/* handle modal hooks */
			if (Units.Forms.Application.ModalPopupMode != TPopupMode.pmNone)
			{
				// With a popup mode set, a redirector window owns the dialog and is linked to this
				// component and the given parent handle; otherwise the application window owns it.
				FRedirector = new DialogRedirector(null);
				AHook = FRedirector as DialogRedirector;
				AHook.FCommonDialog = this;
				AHook.FFormHandle = (int) ParentWnd;
				Data.hWndOwner = FRedirector.Handle;
			}
			else
				Data.hWndOwner = Units.Forms.Application.Handle;
			/* Load structure into unmanaged memory */
			lpPrintDlgData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagPD)));
			try
			{
				// false, because the block is freshly allocated and holds nothing to release.
				Marshal.StructureToPtr(Data, lpPrintDlgData, false);
				result = (int) TaskModalDialog(lpPrintDlgData) != 0;
				// The dialog writes its results into unmanaged memory, so the structure is read
				// back before the block is freed.
				Data = (tagPD) Marshal.PtrToStructure(lpPrintDlgData, typeof(tagPD));
			}
			finally
			{
				// Releases marshalled members such as the template string before freeing the
				// block; runs even if the dialog throws.
				Marshal.DestroyStructure(lpPrintDlgData, typeof(tagPD));
				Marshal.FreeHGlobal(lpPrintDlgData);
			}
			if (result)
			{
				// The handles returned by the dialog are passed to SetPrinter.
				Units.Dialogs.SetPrinter(Data.hDevMode, Data.hDevNames);
				FCollate = (Data.Flags & PD.PD_COLLATE) != 0;
				FPrintToFile = (Data.Flags & PD.PD_PRINTTOFILE) != 0;
				// Selection takes precedence over page numbers; with neither flag the range is all
				// pages.
				if ((Data.Flags & PD.PD_SELECTION) != 0)
					FPrintRange = TPrintRange.prSelection;
				else
				{
					if ((Data.Flags & PD.PD_PAGENUMS) != 0)
						FPrintRange = TPrintRange.prPageNums;
					else
						FPrintRange = TPrintRange.prAllPages;
				}
				FFromPage = Data.nFromPage;
				FToPage = Data.nToPage;
				// A count of 1 defers to the printer's own Copies; otherwise the dialog's count is
				// used.
				if (Data.nCopies == 1)
					Copies = Units.Printers.Printer().Copies;
				else Copies = Data.nCopies;
			}
			else
			{
				// On cancel or failure, any device handles left in the structure are released with
				// GlobalFree.
				if (Data.hDevMode != 0)
				{
					Units.Windows.GlobalFree(Data.hDevMode);
					Data.hDevMode = 0;
				}
				if (Data.hDevNames != 0)
				{
					Units.Windows.GlobalFree(Data.hDevNames);
					Data.hDevNames = 0;
				}
			}
			return result;
		}
		#region Properties
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool Collate
		{
			get
			{
				bool result = FCollate;
				return result;
			}
			set
			{
				FCollate = value;
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int Copies
		{
			get
			{
				int result = FCopies;
				return result;
			}
			set
			{
				SetNumCopies(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int FromPage
		{
			get
			{
				int result = FFromPage;
				return result;
			}
			set
			{
				FFromPage = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int MinPage
		{
			get
			{
				int result = FMinPage;
				return result;
			}
			set
			{
				FMinPage = value;
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int MaxPage
		{
			get
			{
				int result = FMaxPage;
				return result;
			}
			set
			{
				FMaxPage = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TPrintDialogOptions Options
		{
			get
			{
				TPrintDialogOptions result = FOptions;
				return result;
			}
			set
			{
				FOptions = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short) 0)]
		public bool PrintToFile
		{
			get
			{
				bool result = FPrintToFile;
				return result;
			}
			set
			{
				FPrintToFile = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TPrintRange PrintRange
		{
			get
			{
				TPrintRange result = FPrintRange;
				return result;
			}
			set
			{
				FPrintRange = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int ToPage
		{
			get
			{
				int result = FToPage;
				return result;
			}
			set
			{
				FToPage = value;
			}
		}
		#endregion

		/// <summary>
		/// Forces the Dialogs unit's class constructor to run before this type is used.
		/// </summary>
		static TPrintDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Dialogs).TypeHandle);
		}

		public TPrintDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PrintDialogFactory : TCommonDialog.CommonDialogClass
		{
			// The class reference of TPrintDialog.
			public static PrintDialogFactory Instance;

			public PrintDialogFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPrintDialog).TypeHandle;
				FClassParent = TCommonDialog.CommonDialogClass.commonDialogClass;
			}

			static PrintDialogFactory()
			{
				Instance = new TPrintDialog.PrintDialogFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintDialog).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TPrintDialog(AOwner);
				return result;
			}
		}
	}

	// The PRINTDLG flags (commdlg.h).
	internal static class PD
	{
		public const uint PD_ALLPAGES = 0x0;
		public const uint PD_SELECTION = 0x1;
		public const uint PD_PAGENUMS = 0x2;
		public const uint PD_NOSELECTION = 0x4;
		public const uint PD_NOPAGENUMS = 0x8;
		public const uint PD_COLLATE = 0x10;
		public const uint PD_PRINTTOFILE = 0x20;
		public const uint PD_NOWARNING = 0x80;
		public const uint PD_SHOWHELP = 0x800;
		public const uint PD_ENABLEPRINTHOOK = 0x1000;
		public const uint PD_ENABLESETUPHOOK = 0x2000;
		public const uint PD_ENABLEPRINTTEMPLATE = 0x4000;
		public const uint PD_DISABLEPRINTTOFILE = 0x80000;
		public const uint PD_HIDEPRINTTOFILE = 0x100000;
	}

	// The PRINTDLG range flag of each TPrintRange (prAllPages, prSelection, prPageNums).
	internal static class PrintRangeTable
	{
		/// <summary>
		/// The order must match TPrintRange, because Execute indexes this array by the enum's byte
		/// value.
		/// </summary>
		public static readonly uint[] PrintRanges = { PD.PD_ALLPAGES, PD.PD_SELECTION, PD.PD_PAGENUMS };
	}
}
