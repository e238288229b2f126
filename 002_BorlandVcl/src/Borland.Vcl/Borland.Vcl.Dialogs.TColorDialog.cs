/*
 * Wraps the Windows ChooseColor common dialog. Execute copies the sixteen custom colors from the
 * CustomColors string list into unmanaged memory. It builds a CHOOSECOLOR structure from Color,
 * Options and the template settings, marshals it to a global block and runs it through
 * TaskModalDialog. On success it reads the picked color and the custom colors back. The
 * custom-color block lives only for one Execute call and is freed in a finally block whatever the
 * outcome.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Dialogs")]
	public partial class TColorDialog : TCommonDialog {
/// <summary>
/// Assign copies the entries into the list the dialog already owns, so the field keeps pointing at
/// the list that Dispose frees.
/// </summary>
internal void SetCustomColors(TStrings Value)
{
    FCustomColors.Assign(Value);
}
protected internal override LongBool LaunchDialog(IntPtr DialogData)
{
    LongBool Result;
    Result = CommDlg.ChooseColor(DialogData);
    return Result;
}
public TColorDialog(System.ComponentModel.Component AOwner)
    : base(AOwner)
{
    FCustomColors = new TStringList();
}
public override void Dispose()
{
    // The guard makes a second Dispose do nothing, so the list is not freed twice.
    if (!Disposed_)
    {
        FCustomColors.Free();
        base.Dispose();
        Disposed_ = true;
    }
}
public override Boolean Execute( /*hWnd*/UInt32 ParentWnd)
{
    bool Result;
    CustomColorsHolder ColorsHolder = new CustomColorsHolder();
    AllocCustomColors(this, ref ColorsHolder);
    try
    {
        IntPtr DialogData;
        bool ChooseColorResult;
        DialogRedirector Holder;
        tagCHOOSECOLOR LOption;
        LOption = new tagCHOOSECOLOR();
        LOption.lStructSize = ((UInt32)(Marshal.SizeOf(LOption)));
        LOption.hInstance = ((UInt32)(WinUtils.HInstance()));
        LOption.rgbResult = ((UInt32)(Graphics.ColorToRGB(FColor)));
        LOption.lpCustColors = ColorsHolder.CustomColorsArray;
        LOption.lCustData = 0;
        // Base flags are set here and the option loop below only ORs more bits in; e.g. when only
        // bit 3 of the option set is set, Flags ends as 17 | 0x80 = 145.
        LOption.Flags = 17;
        TColorDialogOption A = TColorDialogOption.cdFullOpen;
        do
        {
            // Bit k of the option set selects DialogOptions[k], so the ordinals from cdFullOpen to
            // cdAnyColor must stay in step with that table.
            if ((((Byte)(FOptions)) & (1 << ((Int32)(A)))) != 0)
            {
                LOption.Flags |= ColorDialogStyles.DialogOptions[(Int32)(A)];
            }
            A = (TColorDialogOption)((((Int32)(A)) + 1));
        } while (A <= TColorDialogOption.cdAnyColor);
        LOption.lpTemplateName = Template;
        if (Template != null && Template.Length > 0)
        {
            LOption.Flags |= CommDlg.CC_ENABLETEMPLATE;
            if (FTemplateModule != 0)
            {
                LOption.hInstance = ((UInt32)(FTemplateModule));
            }
        }
        LOption.lpfnHook = FDialogHookDelegate;
        // With a popup mode, the redirector window owns the dialog and carries this dialog and
        // ParentWnd; otherwise ParentWnd is not used and the application window is the owner.
        if (Forms.Application.ModalPopupMode != TPopupMode.pmNone)
        {
            FRedirector = new DialogRedirector(null);
            Holder = FRedirector as DialogRedirector;
            Holder.FCommonDialog = this;
            Holder.FFormHandle = ((Int32)(ParentWnd));
            LOption.hWndOwner = FRedirector.Handle;
        }
        else
        {
            LOption.hWndOwner = Forms.Application.Handle;
        }
        DialogData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagCHOOSECOLOR)));
        try
        {
            Marshal.StructureToPtr(LOption, DialogData, false);
            // Only a nonzero result copies the structure back, so cancelling leaves Color and
            // CustomColors unchanged.
            ChooseColorResult = ((Int32)(TaskModalDialog(DialogData))) != 0;
            if (ChooseColorResult)
            {
                LOption = (tagCHOOSECOLOR)Marshal.PtrToStructure(DialogData, typeof(tagCHOOSECOLOR));
                FColor = (TColor)(LOption.rgbResult);
                SaveCustomColors(this, ref ColorsHolder);
            }
        }
        finally
        {
            // Releases what StructureToPtr allocated for the structure's fields, then frees the
            // block itself.
            Marshal.DestroyStructure(DialogData, typeof(tagCHOOSECOLOR));
            Marshal.FreeHGlobal(DialogData);
        }
        Result = ChooseColorResult;
    }
    finally
    {
        ReleaseCustomColors(ref ColorsHolder);
    }
    return Result;
}
[DefaultValue(((Int32)(0)))]
[Browsable(true)]
public TColor Color
{
	get { return FColor; }
	set { FColor = value; }
}

[DefaultValue((short)(-1))]
[Browsable(true)]
public new Boolean Ctl3D
{
	get { return base.Ctl3D; }
	set { base.Ctl3D = value; }
}

[Browsable(true)]
public TStrings CustomColors
{
	get { return FCustomColors; }
	set { SetCustomColors(value); }
}

[DefaultValue((short)0)]
[Browsable(true)]
public TColorDialogOptions Options
{
	get { return FOptions; }
	set { FOptions = value; }
}

static TColorDialog()
{
    RuntimeHelpers.RunClassConstructor(typeof(Units.Dialogs).TypeHandle);
}
private static void SaveCustomColors([In] TColorDialog Self, [In] ref CustomColorsHolder ColorsHolder)
{
    Int32 J;
    for (J = 0; J < 16; J++)
    {
        // Reads the color at byte offset J*4 and stores it under the same ColorA..ColorP key as
        // zero-padded hex of at least six digits, so 255 gets four leading zeros.
        Int32 Color = Marshal.ReadInt32(ColorsHolder.CustomColorsArray, J << 2);
        Self.FCustomColors.set_Values(
            "Color" + ((Char)(65 + J)).ToString(),
            SysUtils.Format("%.6x", new object[] { Color }));
    }
}
private static void AllocCustomColors([In] TColorDialog Self, [In] ref CustomColorsHolder ColorsHolder)
{
    Int32 I;
    // Sixteen 4-byte colors make 64 bytes. Keys run ColorA to ColorP. A value like FF is read as
    // hex through the $ prefix (255), and a missing or empty entry becomes -1. A value that is not
    // hex makes StrToInt raise.
    ColorsHolder.CustomColorsArray = Marshal.AllocHGlobal(64);
    for (I = 0; I < 16; I++)
    {
        String S = Self.FCustomColors.get_Values("Color" + ((Char)(65 + I)).ToString());
        if (!String.IsNullOrEmpty(S))
        {
            Marshal.WriteInt32(ColorsHolder.CustomColorsArray, I << 2, SysUtils.StrToInt("$" + S));
        }
        else
        {
            Marshal.WriteInt32(ColorsHolder.CustomColorsArray, I << 2, -1);
        }
    }
}
private static void ReleaseCustomColors([In] ref CustomColorsHolder ColorsHolder)
{
    Marshal.FreeHGlobal(ColorsHolder.CustomColorsArray);
}
}

// The custom colors (16 COLORREFs in unmanaged memory) that Execute lends to ChooseColor.
internal struct CustomColorsHolder
{
    public IntPtr CustomColorsArray;
}

// The CHOOSECOLOR flag of each TColorDialogOption (CC_FULLOPEN, CC_PREVENTFULLOPEN, CC_SHOWHELP, CC_SOLIDCOLOR, CC_ANYCOLOR).
internal static class ColorDialogStyles
{
    public static readonly uint[] DialogOptions = { 0x2, 0x4, 0x8, 0x80, 0x100 };
}
}
