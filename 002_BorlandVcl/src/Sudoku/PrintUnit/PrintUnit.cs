/*
 * Shows a modal print-options dialog in which the cbPrintCurrent checkbox, while checked, disables
 * the grids-per-page and page-count spin edits and their labels. PrintGrids centres the dialog,
 * enables and checks the box exactly when a game is in progress, and runs the box's click handler
 * to bring the other controls in line. It returns whether the dialog ended with mrOk, and the
 * chosen settings remain on the public controls after it returns. The OK handler asks for
 * confirmation before closing in one case.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace PrintUnit
{
	[Borland.Delphi.TUnitNameAttribute("PrintUnit")]
	public 	partial class TfrmPrint : Borland.Vcl.TForm
	{
		public Borland.Vcl.TCheckBox cbPrintCurrent;
		public Borland.Vcl.TLabel lblGridsPerPage, lblNumPages;
		public Borland.Vcl.TSpinEdit edtGridsPerPage, edtNumPages;
		public Borland.Vcl.TPrintDialog PrintDialog1;
		public Borland.Vcl.TButton btnOk, btnPrintSetup;
		
		/// <summary>
		/// Closes with mrOk at once unless the box is enabled and unchecked. In that case the
		/// dialog closes only on a Yes to the srEndCurrentGame warning, and No leaves it open.
		/// </summary>
		public void btnOkClick(object Sender)
		{
			// PrintGrids enables the box exactly when GameInProgress is true, so this test means
			// an active game with the box unchecked.
			if (! cbPrintCurrent.Checked && cbPrintCurrent.Enabled == true)
			{
			if (Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srEndCurrentGame"), Borland.Vcl.TMsgDlgType.mtWarning, Borland.Vcl.TMsgDlgButtons.mbYes | Borland.Vcl.TMsgDlgButtons.mbNo, 0) == (int)Borland.Vcl.TModalResult.mrYes)
			{
			ModalResult = Borland.Vcl.TModalResult.mrOk;
			}

			}
			else
			
			{
			ModalResult = Borland.Vcl.TModalResult.mrOk;
			}
		}
		/// <summary>
		/// The spin edits and their labels are usable only while the box is unchecked. The cast
		/// requires Sender to be a TCheckBox.
		/// </summary>
		public void cbPrintCurrentClick(object Sender)
		{
			lblGridsPerPage.Enabled = ! ((Borland.Vcl.TCheckBox) Sender).Checked;
			edtGridsPerPage.Enabled = ! ((Borland.Vcl.TCheckBox) Sender).Checked;
			lblNumPages.Enabled = ! ((Borland.Vcl.TCheckBox) Sender).Checked;
			edtNumPages.Enabled = ! ((Borland.Vcl.TCheckBox) Sender).Checked;
		}
		public void btnPrintSetupClick(object Sender)
		{
			// The result of Execute is not checked.
			PrintDialog1.Execute();
		}
		/// <summary>
		/// Returns true when the dialog closes with mrOk, for example through btnOkClick, and false
		/// on any other close.
		/// </summary>
		public System.Boolean PrintGrids(System.Boolean GameInProgress)
		{
			System.Boolean Result = false;
			
			checked
			 {
			
			// Uses the same centring formula as the game-complete dialog, inside a checked block
			// so that overflow raises.
			Left = MainUnit.Units.MainUnit.frmMain.Left + (MainUnit.Units.MainUnit.frmMain.Width / 2) - (Width / 2);
			Top = MainUnit.Units.MainUnit.frmMain.Top + (MainUnit.Units.MainUnit.frmMain.Height / 2) - (Height / 2);
			
			}

			if (GameInProgress == true)
			{
			cbPrintCurrent.Enabled = true;
			cbPrintCurrent.Checked = true;
			// Calls the click handler directly so that the spin edits match the checkbox state
			// just set. An OnClick handler must be assigned, because Invoke is called on it
			// without a check.
			cbPrintCurrent.get_OnClick().Invoke(cbPrintCurrent);
			
			}
			else
			
			{
			cbPrintCurrent.Enabled = false;
			cbPrintCurrent.Checked = false;
			cbPrintCurrent.get_OnClick().Invoke(cbPrintCurrent);
			
			}
			
			
			if (ShowModal() == (int)Borland.Vcl.TModalResult.mrOk)
			{
			Result = true;
			}
			else
			
			{
			Result = false;
			}
			
			return Result;
		}

		public TfrmPrint(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
		
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TfrmPrint(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)   : base ( AOwner , Dummy , Dummy2 )
		{
		}
		/// <summary>
		/// Forces the static constructor of PrintUnit.Units.PrintUnit to run before this form type
		/// is first used.
		/// </summary>
		static TfrmPrint()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintUnit.Units.PrintUnit).TypeHandle);
		}

		/// <summary>
		/// Lets the form framework create this form through either constructor, sharing one
		/// Instance built in the static constructor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class PrintFormFactory : Borland.Vcl.TForm.FormFactory
		{
			public static PrintFormFactory Instance;
			static PrintFormFactory()
			{
				Instance = new PrintUnit.TfrmPrint.PrintFormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintUnit.TfrmPrint).TypeHandle);
			}
			public PrintFormFactory()
			{
				FInstanceTypeHandle = typeof(PrintUnit.TfrmPrint).TypeHandle;
				FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
			}
			public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
			{
				System.Object Result = null;
				Result = new PrintUnit.TfrmPrint(AOwner);
				return Result;
			}
			public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)
			{
				System.Object Result = null;
				Result = new PrintUnit.TfrmPrint(AOwner, Dummy, Dummy2);
				return Result;
			}
		}

	}
}
