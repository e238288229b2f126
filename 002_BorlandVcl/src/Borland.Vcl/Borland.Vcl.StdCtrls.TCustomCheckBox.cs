/*
 * Check box built on the BUTTON window class. FState holds the checked, unchecked or grayed state.
 * SetState pushes it to the window when a handle exists, and CreateWnd pushes it again after each
 * window creation. Clicks from the window or a matching accelerator go through Toggle, which sets
 * State, which calls Click and so Changed unless clicks are disabled. A change of Alignment and
 * the CM_CTL3DCHANGED message both recreate the window.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.StdCtrls")]
	public partial class TCustomCheckBox : TButtonControl {
internal TLeftRight FAlignment;
internal bool FAllowGrayed;
internal TCheckBoxState FState;

internal void SetAlignment(TLeftRight Value)
{
    if (FAlignment != Value)
    {
        FAlignment = Value;
        RecreateWnd();
    }
}
internal void SetState(TCheckBoxState Value)
{
    if (FState != Value)
    {
        FState = Value;
        // Without a handle only the field changes; CreateWnd sends it once the window exists.
        if (HandleAllocated())
            StdCtrls.SendMessage(Handle, 0xF1, ((int)FState), 0);
        // When ClicksDisabled is set, the state still changes but Click and its Changed call are
        // skipped.
        if (!ClicksDisabled)
        {
            Click();
        }
    }
}
[MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
public virtual void WMSize(ref TWMSize Message)
{
    base.WMSize(ref Message);
    Invalidate();
}
[MessageMethod(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
public virtual void CMCtl3DChanged(ref TMessage Message)
{
    RecreateWnd();
}
[MessageMethod(Borland.Vcl.Units.Messages.CM_DIALOGCHAR)]
public virtual void CMDialogChar(ref TWMKey Message)
{
    // The accelerator toggles only if focus actually arrived; Result 1 marks the key handled,
    // otherwise the inherited handler gets it.
    if (Forms.IsAccel(Message.CharCode, Caption) && CanFocus())
    {
        SetFocus();
        if (Focused())
            Toggle();
        Message.Result = 1;
    }
    else
    {
        base.CMDialogChar(ref Message);
    }
}
[MessageMethod(Borland.Vcl.Units.Messages.CN_COMMAND)]
public virtual void CNCommand(ref TWMCommand Message)
{
    if (Message.NotifyCode == 0)
        Toggle();
}
/// <summary>
/// With AllowGrayed the cycle is unchecked, grayed, checked, unchecked; without it, just unchecked
/// and checked. A grayed box always goes to checked.
/// </summary>
protected internal virtual void Toggle()
{
    switch (State)
    {
        case TCheckBoxState.cbUnchecked:
            if (AllowGrayed)
                State = TCheckBoxState.cbGrayed;
            else
                State = TCheckBoxState.cbChecked;
            break;
        case TCheckBoxState.cbChecked:
            State = TCheckBoxState.cbUnchecked;
            break;
        case TCheckBoxState.cbGrayed:
            State = TCheckBoxState.cbChecked;
            break;
    }
}
public override void Click()
{
    Changed();
    base.Click();
}
protected internal override void CreateParams(ref TCreateParams Params)
{
    base.CreateParams(ref Params);
    CreateSubClass(ref Params, "BUTTON");
    // The row is picked by right-to-left, the column by Alignment's ordinal; the rows are mirror
    // images, so switching reading order moves the 0x20 bit to the other alignment.
    Params.Style =
        Params.Style |
        5u |
        CheckBoxStyles.CheckBoxAlignments[
            UseRightToLeftAlignment() ? 1 : 0, (int)(FAlignment)];
    Params.WindowClass.style &= ~3u;
}
protected internal override void CreateWnd()
{
    base.CreateWnd();
    // A recreated window starts without the state, so it is resent here.
    StdCtrls.SendMessage(Handle, 0xF1, ((int)FState), 0);
}
protected internal override Boolean GetChecked()
{
    bool Result;
    // Grayed counts as not checked.
    Result = State == TCheckBoxState.cbChecked;
    return Result;
}
protected internal override void SetChecked(Boolean Value)
{
    // Setting false on a grayed box yields unchecked.
    if (Value)
        State = TCheckBoxState.cbChecked;
    else
        State = TCheckBoxState.cbUnchecked;
}
protected internal TLeftRight Alignment
{
	get
	    {
	        TLeftRight Result;
	        Result = FAlignment;
	        return Result;
	    }
	set { SetAlignment(value); }
}

protected internal Boolean AllowGrayed
{
	get
	    {
	        bool Result;
	        Result = FAllowGrayed;
	        return Result;
	    }
	set { FAllowGrayed = value; }
}

protected internal TCheckBoxState State
{
	get
	    {
	        TCheckBoxState Result;
	        Result = FState;
	        return Result;
	    }
	set { SetState(value); }
}

// TButtonControl's Checked (its file has the get_Checked/set_Checked accessors but no property).
protected internal bool Checked
{
	get { return GetChecked(); }
	set { SetChecked(value); }
}

public TCustomCheckBox(System.ComponentModel.Component AOwner)
    : base(AOwner)
{
    Width = 97;
    Height = 17;
    TabStop = true;
    ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    FAlignment = TLeftRight.taRightJustify;
}
public override TAlignment GetControlsAlignment()
{
    TAlignment Result;
    // Without right-to-left this is always taRightJustify; with it, the result mirrors Alignment,
    // e.g. taRightJustify gives taLeftJustify.
    if (!UseRightToLeftAlignment())
        Result = TAlignment.taRightJustify;
    else if (FAlignment == TLeftRight.taRightJustify)
        Result = TAlignment.taLeftJustify;
    else
        Result = TAlignment.taRightJustify;
    return Result;
}
[DefaultValue((short)(-1))]
[Browsable(true)]
public new Boolean TabStop { get { return base.TabStop; } set { base.TabStop = value; } }

static TCustomCheckBox()
{
    RuntimeHelpers.RunClassConstructor(typeof(Units.StdCtrls).TypeHandle);
}
}

	// BS_LEFTTEXT by right-to-left reading and Alignment (taLeftJustify puts the text left of the box).
	internal static class CheckBoxStyles
	{
		internal static readonly uint[,] CheckBoxAlignments = { { 0x20, 0 }, { 0, 0x20 } };
	}
}
