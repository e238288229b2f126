using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Borland.Vcl
{
	public partial class TCustomCheckBox : TButtonControl {
[CLSCompliant(false), ComVisible(false)]
public class CheckBoxClassInfo : TButtonControl.ButtonControlClassFactory
{
    public CheckBoxClassInfo()
        : base()
    {
        FInstanceTypeHandle = typeof(TCustomCheckBox).TypeHandle;
        FClassParent = TButtonControl.ButtonControlClassFactory.aqb;
    }
    public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
    {
        return new TCustomCheckBox(AOwner);
    }

    static CheckBoxClassInfo()
    {
        aso = new CheckBoxClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomCheckBox).TypeHandle);
    }
}
}
}
