/*
 * Asks for a player's name in a modal dialog. EditName centres it over the main form, puts the
 * current name in the edit box and lets OK be pressed only while the trimmed text is not empty,
 * both at the start and on each change through txtNameChange. On OK the trimmed text is written
 * back through the ref parameter; on any other close the caller's name is left as it was. The
 * nested factory lets the form framework create the form by its class.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NameEntryUnit
{
	// Asks for the player's name (multiplayer host and join).
	[TUnitName("NameEntryUnit")]
	public class TfrmEnterName : TForm {
    public TEdit txtName;
    public TButton btnOk;

    // OK is offered only with a name.
    public void txtNameChange(System.Object Sender)
    {
        btnOk.Enabled = SysUtils.Trim(txtName.Text) != "";
    }
    // Shows the name for editing; on OK returns true with the new name.
    public Boolean EditName(ref String Name)
    {
        bool Result;
        // Centres the dialog over the main form. With the main form at Left 100 and Width 600, and
        // this form 300 wide, Left is 100 + 300 - 150 = 250; Top is worked out the same way from
        // the heights.
        Left =
            MainUnit.Units.MainUnit.frmMain.Left +
            MainUnit.Units.MainUnit.frmMain.Width / 2 -
            Width / 2;
        Top =
            MainUnit.Units.MainUnit.frmMain.Top +
            MainUnit.Units.MainUnit.frmMain.Height / 2 -
            Height / 2;
        txtName.Text = Name;
        // Set directly so the button state matches the name shown before the dialog opens,
        // whatever txtNameChange last left it at.
        btnOk.Enabled = SysUtils.Trim(Name) != "";
        ActiveControl = txtName;
        Result = ShowModal() == (int)TModalResult.mrOk;
        if (Result)
        {
            Name = SysUtils.Trim(txtName.Text);
        }
        return Result;
    }

    static TfrmEnterName()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.NameEntryUnit).TypeHandle);
    }
    public TfrmEnterName(System.ComponentModel.Component AOwner)
        : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TfrmEnterName(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options) { }

    [CLSCompliant(false), ComVisible(false)]
    public class EnterNameFormClass : TForm.FormFactory
    {
        public static EnterNameFormClass Instance;
        public EnterNameFormClass()
        {
            FInstanceTypeHandle = typeof(TfrmEnterName).TypeHandle;
            FClassParent = TForm.FormFactory.Instance;
        }
        static EnterNameFormClass()
        {
            Instance = new EnterNameFormClass();
            RuntimeHelpers.RunClassConstructor(typeof(TfrmEnterName).TypeHandle);
        }
        public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
        {
            return new TfrmEnterName(AOwner);
        }
        public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options)
        {
            return new TfrmEnterName(AOwner, Dummy, Options);
        }
    }
}
}
