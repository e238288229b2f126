/*
 * Metaclass object for TCustomCheckBox: the shared Instance records the check box type handle and
 * links to the button-control class info as parent, and CreateInstance builds a new check box for
 * an owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Borland.Vcl
{
	public partial class TCustomCheckBox : TButtonControl {
[CLSCompliant(false), ComVisible(false)]
public class CheckBoxClassInfo : TButtonControl.ButtonControlClassFactory
{
    public static new CheckBoxClassInfo Instance; // the TCustomCheckBox metaclass instance
    public CheckBoxClassInfo()
        : base()
    {
        FInstanceTypeHandle = typeof(TCustomCheckBox).TypeHandle;
        FClassParent = TButtonControl.ButtonControlClassFactory.Instance;
    }
    public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
    {
        return new TCustomCheckBox(AOwner);
    }

    static CheckBoxClassInfo()
    {
        Instance = new CheckBoxClassInfo();
        // Also runs TCustomCheckBox's static constructor, and with it StdCtrls unit
        // initialization.
        RuntimeHelpers.RunClassConstructor(typeof(TCustomCheckBox).TypeHandle);
    }
}
}
}
