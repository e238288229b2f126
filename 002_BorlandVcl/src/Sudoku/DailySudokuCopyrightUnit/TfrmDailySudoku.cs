/*
 * Modal form that shows the category passed in and links to a web page. DailySudoku centres it on
 * the main form, fills lblCategory with the formatted category text and reports whether the modal
 * result was 1. Clicking the link label opens the page through the shell.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DailySudokuCopyrightUnit
{
	[TUnitName("DailySudokuCopyrightUnit")]
	public partial class TfrmDailySudoku : TForm {
    public TLabel lblCategory, lblDailySudokuLink;
    public void lblDailySudokuLinkClick(System.Object Sender)
    {
        // The shell opens the fixed web address with the Open verb, with this form's handle as the
        // owner window.
        ShellAPI.ShellExecute(
            Handle,
            "Open",
            "http://www.dailysudoku.com/sudoku/index.shtml",
            "",
            "",
            5);
    }
    public Boolean DailySudoku(String Diff)
    {
        bool Result;
        // Centring uses integer division: a main form at Left 100 and Width 800, with this form
        // 400 wide, gives 100 + 400 - 200 = 300.
        Left =
            MainUnit.Units.MainUnit.frmMain.Left +
            MainUnit.Units.MainUnit.frmMain.Width / 2 -
            Width / 2;
        Top =
            MainUnit.Units.MainUnit.frmMain.Top +
            MainUnit.Units.MainUnit.frmMain.Height / 2 -
            Height / 2;
        // Diff is passed as the only argument of the srCategorisedAs format string.
        lblCategory.Caption =
            SysUtils.WideFormat(
                StringConstsUnit.Units.StringConstsUnit.srCategorisedAs,
                new object[] { Diff });
        // Any modal result other than 1 gives false.
        Result = ShowModal() == 1;
        return Result;
    }

    static TfrmDailySudoku()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.DailySudokuCopyrightUnit).TypeHandle);
    }
    public TfrmDailySudoku(System.ComponentModel.Component AOwner)
        : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TfrmDailySudoku(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options) { }

    /// <summary>
    /// Metaclass object; besides CreateInstance it offers CreateFormWithOptions, which goes through
    /// the CreateNew-style constructor with Dummy and Options.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class DailySudokuClassInfo : TForm.FormFactory
    {
        public static DailySudokuClassInfo Instance;
        public DailySudokuClassInfo()
        {
            FInstanceTypeHandle = typeof(TfrmDailySudoku).TypeHandle;
            FClassParent = TForm.FormFactory.Instance;
        }
        static DailySudokuClassInfo()
        {
            Instance = new DailySudokuClassInfo();
            RuntimeHelpers.RunClassConstructor(typeof(TfrmDailySudoku).TypeHandle);
        }
        public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
        {
            return new TfrmDailySudoku(AOwner);
        }
        public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options)
        {
            return new TfrmDailySudoku(AOwner, Dummy, Options);
        }
    }
}
}
