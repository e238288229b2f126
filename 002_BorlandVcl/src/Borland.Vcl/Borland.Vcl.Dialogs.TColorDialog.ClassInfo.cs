/*
 * Metaclass object for TColorDialog: the shared Instance records the dialog's type handle and its
 * parent class info, and CreateInstance builds a new TColorDialog for a given owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Borland.Vcl
{
	public partial class TColorDialog : TCommonDialog {
internal bool Disposed_;
internal TColor FColor;
internal TStrings FCustomColors;
internal TColorDialogOptions FOptions;

[CLSCompliant(false), ComVisible(false)]
public class ColorDialogClassInfo : TCommonDialog.CommonDialogClass
{
    // The class reference of TColorDialog.
    public static ColorDialogClassInfo Instance;

    public ColorDialogClassInfo()
        : base()
    {
        FInstanceTypeHandle = typeof(TColorDialog).TypeHandle;
        FClassParent = TCommonDialog.CommonDialogClass.commonDialogClass;
    }
    public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
    {
        return new TColorDialog(AOwner);
    }

    static ColorDialogClassInfo()
    {
        Instance = new ColorDialogClassInfo();
        // Running TColorDialog's static constructor here means creating the class info also runs
        // the dialog's own unit initialization.
        RuntimeHelpers.RunClassConstructor(typeof(TColorDialog).TypeHandle);
    }
}
}
}
