/*
 * Wraps the native extended combo box (class "ComboBoxEx32") as a VCL control whose items carry
 * captions, image indexes, overlay and indent. TCustomComboBoxEx creates and subclasses the native
 * windows, while TComboExItems mirrors every collection change into the native control one item at
 * a time through SetItem. When the window is recreated, DestroyWnd copies the items into
 * FMemStream and CreateWnd copies them back and replays them, so DestroyWnd must run before
 * CreateWnd for items to survive. CreateWnd also creates a COM auto-complete object and feeds it
 * captions through ComboExItemsEnumerator. Style enums are turned into native style bits through
 * the two small lookup tables.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Resources;
using System.Threading;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
namespace Borland.Vcl {
[TUnitNameAttribute("Borland.Vcl.ComCtrls")]
public partial class TCustomComboBoxEx : TCustomCombo
{
	internal bool Disposed_;
	internal TAutoCompleteOptions FAutoCompleteOptions;
	internal IntPtr FComboBoxExDefProc;
	internal uint FComboBoxExHandle;
	internal TComboExInstance FComboBoxExInstance;
	internal TChangeLink FImageChangeLink;
	internal TCustomImageList FImages;
	internal TComboExItems FItemsEx;
	internal TNotifyEvent FOnBeginEdit;
	internal TNotifyEvent FOnEndEdit;
	internal bool FReading;
	internal TComboBoxExStyle FStyle;
	internal TComboBoxExStyles FStyleEx;
	internal TCollection FMemStream;
	/// <summary>
	/// Recreated on every CreateWnd and released in Dispose. UpdateAutoComplete does nothing while
	/// it is null.
	/// </summary>
	internal IAutoComplete FAutoCompleteIntf;

	internal String GetSelText()
	{
		// Only styles ordered below csExDropDownList have an edit box. For any other style the
		// result stays empty.
		string b = "";
		if (((byte)(FStyle)) < ((byte)(TComboBoxExStyle.csExDropDownList))) {
			// Delphi's Copy is 1-based, hence the +1. With Text "abcdef", SelStart 2 and SelLength
			// 3, this reads Copy(Text, 3, 3) = "cde".
			b = Delphi.Units.System.Copy(Text, GetSelStart() + 1, GetSelLength());
		}
		return b;
	}
	
	internal void ImageListChange(Object Sender)
	{
		if (HandleAllocated()) {
			Perform(1026, 0, ((TCustomImageList)Sender).Handle);
		}
	}
	
	internal void SetImages([In] TCustomImageList Value)
	{
		// Unregister from the old list first, so a replaced list stops calling ImageListChange.
		if (Images != null) {
			Images.UnRegisterChanges(FImageChangeLink);
		}
		FImages = Value;
		if (Images != null) {
			Images.RegisterChanges(FImageChangeLink);
			// FreeNotification lets Notification clear Images when the list is destroyed
			// elsewhere.
			Images.FreeNotification(this);
			if (HandleAllocated()) {
				// Posted, not sent, so the handle reaches the native control after the current
				// message finishes.
				Vcl.Units.Windows.PostMessage(Handle, 1026, 0, Images.Handle);
			}
		}
		else if (HandleAllocated()) {
			// Removing the list sends a zero handle and then rebuilds the window.
			Perform(1026, 0, 0);
			RecreateWnd();
		}
	}
	
	internal void SetSelText([In] String Value)
	{
		TComboBoxExStyle b = FStyle;
		if (((byte)(b)) < ((byte)(TComboBoxExStyle.csExDropDownList))) {
			HandleNeeded();
			if (Value != null) {
				// Null is turned into an empty string, so the text message always gets a real
				// string. The text goes straight to the edit child, so HandleNeeded must create it
				// first.
				Vcl.Units.Messages.SendTextMessage(FEditHandle, 194, 0, Value);
			}
			else {
				Vcl.Units.Messages.SendTextMessage(FEditHandle, 194, 0, "");
			}
		}
	}
	
	internal void SetStyle(TComboBoxExStyle Value)
	{
		if (FStyle != Value) {
			FStyle = Value;
			if (Value == TComboBoxExStyle.csExSimple) {
				// The simple style clears the bit with value 512 from ControlStyle. Every other
				// style sets csFixedHeight instead.
				ControlStyle = ((TControlStyle)(((Int32)(ControlStyle)) & ~512));
			}
			else {
				ControlStyle = (ControlStyle | TControlStyle.csFixedHeight);
			}
			if (HandleAllocated()) {
				RecreateWnd();
			}
		}
	}
	
	internal void SetItemsEx([In] TComboExItems Value)
	{
		((TCollection)(FItemsEx)).Assign((MarshalByRefObject)(Value));
	}
	
	internal void SetStyleEx([In] TComboBoxExStyles Value)
	{
		FStyleEx = Value;
		if (HandleAllocated()) {
			TComboBoxExStyleEx b;
			UInt32 d = 0;
			b = TComboBoxExStyleEx.csExCaseSensitive;
			do {
				// The loop walks each TComboBoxExStyleEx ordinal and ORs in the table entry for
				// every member present in FStyleEx. If the set holds ordinals 0 and 3, d = 0x10 |
				// 0x8 = 0x18.
				if ((((byte)(b)) < 8 ? ((Int32)(FStyleEx)) & (1 << ((byte)(b))) : 0) != 0) {
					d = (d | ComboExStyleMap.ComboExStyles[((int)((byte)(b)))]);
				}
				b = ((TComboBoxExStyleEx)(((byte)(b)) + 1));
			} while (!(b == (TComboBoxExStyleEx.csExPathWordBreak + 1)));
			Vcl.Units.ComCtrls.SendMessage(Handle, 1038, 0, (Int32)d);
		}
	}
	
	internal Boolean IsItemsExStored()
	{
		int d;
		// Items are not streamed when the control is linked to a TCustomListAction. In every other
		// case they are stored.
		if (Action != null && (Action == null || Action is TCustomListAction)) {
			d = 0;
		}
		else {
			d = 1;
		}
		Boolean b = d != 0;
		return b;
	}
	
	internal int GetDropDownCount()
	{
		int b = base.DropDownCount;
		return b;
	}
	
	internal void UpdateAutoComplete()
	{
		if (HandleAllocated() && FAutoCompleteIntf != null) {
			IAutoComplete n = FAutoCompleteIntf;
			Boolean b;
			UInt32 d;
			IAutoComplete2 g;
			Object i;
			// Only an object that also supports IAutoComplete2 takes the full option bits.
			// Otherwise the options can only switch the object on or off.
			b = Vcl.Units.SysUtils.Supports((object)n, typeof(IAutoComplete2).TypeHandle, out i);
			g = i as IAutoComplete2;
			if (b) {
				if (FAutoCompleteOptions == 0) {
					g.SetOptions(0);
				}
				else {
					d = 0;
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoAutoSuggest) != 0) {
						// Each option adds one bit. For example, acoAutoSuggest plus acoAutoAppend
						// gives d = 1 | 2 = 3.
						d = d | (1);
					}
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoAutoAppend) != 0) {
						d = d | (2);
					}
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoSearch) != 0) {
						d = d | (4);
					}
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoFilterPrefixes) != 0) {
						d = d | (8);
					}
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoUseTab) != 0) {
						d = d | (16);
					}
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoUpDownKeyDropsList) != 0) {
						d = d | (32);
					}
					if ((FAutoCompleteOptions & TAutoCompleteOptions.acoRtlReading) != 0) {
						d = d | (64);
					}
					g.SetOptions(d);
				}
			}
			else {
				// Fallback path: enabled exactly when acoAutoSuggest is in the set.
				FAutoCompleteIntf.Enable((LongBool)((FAutoCompleteOptions & TAutoCompleteOptions.acoAutoSuggest) != 0 ? -1 : 0));
			}
		}
	}
	
	internal void SetAutoCompleteOptions([In] TAutoCompleteOptions Value)
	{
		// Re-assigning the same set does nothing. A new set is pushed to the live auto-complete
		// object at once.
		if (FAutoCompleteOptions != Value) {
			FAutoCompleteOptions = Value;
			UpdateAutoComplete();
		}
	}
	
	protected internal override void ActionChange(Object Sender, Boolean CheckDefaults)
	{
		base.ActionChange(Sender, CheckDefaults);
		if (Sender is TStaticListAction) {
			TStaticListAction b = Sender as TStaticListAction;
			// Under CheckDefaults, the action's image list is taken only when the control has none
			// of its own.
			if (!CheckDefaults || Images == null) {
				Images = b.Images;
			}
			if (!CheckDefaults || ItemIndex != -1) {
				ItemIndex = b.ItemIndex;
			}
		}
	}
	
	[MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_COLORCHANGED)]
	public virtual void CMColorChanged(ref TMessage Message)
	{
		base.CMColorChanged(ref Message);
		// Both inner windows are repainted with the outer client rectangle, and the background is
		// not erased.
		if (HandleAllocated() && Vcl.Units.Controls.NewStyleControls) {
			TRect b = ClientRect;
			if (FComboBoxExHandle != 0) {
				Vcl.Units.Windows.InvalidateRect(FComboBoxExHandle, ref b, (LongBool)0);
			}
			if (FEditHandle != 0) {
				Vcl.Units.Windows.InvalidateRect(FEditHandle, ref b, (LongBool)0);
			}
		}
	}
	
	[MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_PARENTCOLORCHANGED)]
	public virtual void CMParentColorChanged(ref TMessage Message)
	{
		base.CMParentColorChanged(ref Message);
		if (!Vcl.Units.Controls.NewStyleControls && ((byte)(Style)) < ((byte)(TComboBoxExStyle.csExDropDownList))) {
			Invalidate();
		}
	}
	
	[MessageMethodAttribute(48206)]
	public virtual void CNNotify(ref TWMNotify Message)
	{
		tagNMHDR b = Message.NMHdr;
		// Two notification codes are routed to OnEndEdit and OnBeginEdit. Every other code goes to
		// DefaultHandler.
		switch (b.code) {
			case -806:
				if (FOnEndEdit != null) {
					FOnEndEdit(this);
				}
				break;
			case -804:
				if (FOnBeginEdit != null) {
					FOnBeginEdit(this);
				}
				break;
			default:
				Object d = Message;
				DefaultHandler(ref d);
				// DefaultHandler takes an object reference, so the message is boxed and then read
				// back.
				Message = d as TWMNotify;
				break;
		}
	}
	
	protected internal void ComboExWndProc(ref TMessage Message)
	{
		// The subclass thunk installed in CreateWnd lands here and forwards to ComboWndProc with
		// the native procedure saved there.
		ComboWndProc(ref Message, FComboBoxExHandle, FComboBoxExDefProc);
	}
	
	protected internal override void CreateParams(ref TCreateParams Params)
	{
		// The common-control class must be registered before base.CreateParams and CreateSubClass
		// look up the window class.
		Vcl.Units.ComCtrls.InitCommonControl(512);
		base.CreateParams(ref Params);
		CreateSubClass(ref Params, "ComboBoxEx32");
		// Fixed style bits are ORed with the one ComboBoxExStyleMap picks by the Style ordinal.
		Params.Style = (Params.Style | 65536 | 2097152 | 33554432 | 4 | 64 | ComboBoxExStyleMap.ComboBoxExStyles[((int)((byte)(Style)))]);
		Params.ExStyle = (Params.ExStyle & 4294966783);
		Params.WindowClass.style = ((Params.WindowClass.style | 8) & 4294967292);
	}
	
	protected internal override void CreateWnd()
	{
		base.CreateWnd();
		FDropHandle = Vcl.Units.Windows.GetWindow(Handle, 5);
		FComboBoxExHandle = FDropHandle;
		// Keeps the inner window's previous value at index -4 and replaces it with the thunk that
		// routes to ComboExWndProc.
		FComboBoxExDefProc = (IntPtr)Vcl.Units.Windows.GetWindowLong(FComboBoxExHandle, -4);
		Vcl.Units.Windows.SetWindowLong(FComboBoxExHandle, -4, FComboBoxExInstance.get_Handle());
		int b, d;
		System.Type g;
		int i;
		IEnumString n;
		int r;
		Object x;
		TComboBoxExStyle y = FStyle;
		if (((byte)(y)) < ((byte)(TComboBoxExStyle.csExDropDownList))) {
			// The edit is looked up as a grandchild of Handle, and only for styles that have one.
			i = (int)(Vcl.Units.Windows.GetWindow(Vcl.Units.Windows.GetWindow(Handle, 5), 5));
			if (i != 0) {
				if (FStyle == TComboBoxExStyle.csExSimple) {
					// In the simple style this grandchild is the list. The window GetWindow(i, 2)
					// returns is then used as the edit.
					FListHandle = ((UInt32)(i));
					FDefListProc = (IntPtr)Vcl.Units.Windows.GetWindowLong(FListHandle, -4);
					Vcl.Units.Windows.SetWindowLong(FListHandle, -4, FListInstance);
					i = (int)(Vcl.Units.Windows.GetWindow(((UInt32)(i)), 2));
				}
				FEditHandle = ((UInt32)(i));
				FDefEditProc = (IntPtr)Vcl.Units.Windows.GetWindowLong(FEditHandle, -4);
				// Same hook as the inner combo: the old procedure is kept in FDefEditProc for the
				// edit instance to call.
				Vcl.Units.Windows.SetWindowLong(FEditHandle, -4, FEditInstance);
			}
		}
		if (Vcl.Units.Controls.NewStyleControls && FEditHandle != 0) {
			Vcl.Units.ComCtrls.SendMessage(FEditHandle, Borland.Vcl.Units.Messages.EM_SETMARGINS, 3, 0);
		}
		// A non-null FMemStream means DestroyWnd saved items during a recreate. They are copied
		// back and each one is sent to the new native control.
		if (FMemStream != null) {
			((TCollection)(ItemsEx)).BeginUpdate();
			// FReading stays set until the finally block, while the copy and the SetItem replay
			// run.
			FReading = true;
			try {
				((TCollection)(ItemsEx)).Assign((MarshalByRefObject)(FMemStream));
				int @as = 0;
				// Loops d from 0 to Count-1. With 3 items, b becomes 3 and SetItem runs for 0, 1
				// and 2, so an empty list skips the loop.
				b = ((TCollection)(ItemsEx)).Count - 1;
				d = @as;
				if (b >= d) {
					b++;
					do {
						ItemsEx.SetItem(d);
						d++;
					} while (!(d == b));
				}
				x = FMemStream;
				Vcl.Units.SysUtils.FreeAndNil(ref x);
				FMemStream = x as TCollection;
				// Assigning Font to itself runs its setter again against the new window. ItemIndex
				// then restores the selection DestroyWnd saved.
				Font = Font;
				ItemIndex = FSaveIndex;
			}
			finally {
				((TCollection)(ItemsEx)).EndUpdate();
				FReading = false;
			}
		}
		if (Images != null) {
			Vcl.Units.Windows.PostMessage(Handle, 1026, 0, Images.Handle);
		}
		// Re-applies the stored extended styles to the fresh native window.
		SetStyleEx(StyleEx);
		FAutoCompleteIntf = null;
		g = Type.GetTypeFromCLSID(new Guid("{00BB2763-6A77-11D0-A535-00C04FD7D062}"));
		// Creates a COM object from the given CLSID. A new one replaces the previous reference on
		// each CreateWnd.
		FAutoCompleteIntf = (IAutoComplete) Activator.CreateInstance(g);
		if (FAutoCompleteIntf != null) {
			// Auto-complete is initialised only when message 1031 returns a non-zero window, and
			// it reads captions from FItemsEx through the enumerator.
			r = Vcl.Units.ComCtrls.SendMessage(Handle, 1031, 0, 0);
			if (r != 0) {
				n = new ComboExItemsEnumerator(FItemsEx);
				FAutoCompleteIntf.Init(((UInt32)(r)), n, IntPtr.Zero, IntPtr.Zero);
				UpdateAutoComplete();
			}
		}
	}
	
	protected internal override void DestroyWnd()
	{
		// Items are saved only during a recreate, only when there are any, and only if no earlier
		// copy is waiting. A plain destroy drops them from the native control.
		if (((TCollection)(ItemsEx)).Count > 0 && FMemStream == null && (ControlState & TControlState.csRecreating) != 0) {
			FMemStream = new TCollection((TCollectionItem.ItemClassReference) TComboExItem.ComboExItemFactory.Instance);
			FMemStream.Assign((MarshalByRefObject)(ItemsEx));
			FSaveIndex = ItemIndex;
		}
		base.DestroyWnd();
	}
	
	protected internal override TControlActionLink.ActionLinkClassRef GetActionLinkClass()
	{
		TControlActionLink.ActionLinkClassRef b = TComboBoxExActionLink.ComboBoxExActionLinkFactory.Instance;
		return b;
	}
	
	protected internal override TCustomComboBoxStrings.ComboBoxStringsFactory GetItemsClass()
	{
		TCustomComboBoxStrings.ComboBoxStringsFactory b = TComboBoxExStrings.ComboBoxExStringsFactory.Instance;
		return b;
	}
	
	protected internal override int GetItemCount()
	{
		int b = Items.Count;
		return b;
	}
	
	protected internal override int GetItemHt()
	{
		// Item height is fixed at 16 pixels, whatever the font.
		int b = 16;
		return b;
	}
	
	protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		// Clearing through the Images setter also resets the native image list.
		if (Operation == TOperation.opRemove && System.Object.Equals(AComponent, FImages)) {
			Images = null;
		}
	}
	
	protected internal override void SetDropDownCount([In] int Value)
	{
		base.SetDropDownCount(Value);
		// No recreate while the component state has bit 1 or bit 16 (mask 17) set. The new count
		// then applies on the next window creation.
		if ((((int)(TComponentHelper.get_ComponentState(this))) & 17) == 0 && HandleAllocated()) {
			RecreateWnd();
		}
	}
	
	[MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_LBUTTONDOWN)]
	public virtual void WMLButtonDown(ref TWMMouse Message)
	{
		// Automatic drag starts only in drop-down-list style and only for clicks left of Width
		// minus GetSystemMetrics(21). Clicks on the rest of the control keep normal combo
		// behaviour.
		if (DragMode == TDragMode.dmAutomatic && Style == TComboBoxExStyle.csExDropDownList && Message.XPos < Width - Vcl.Units.Windows.GetSystemMetrics(21)) {
			SetFocus();
			BeginDrag(false, -1);
		}
		else {
			base.WMLButtonDown(ref Message);
			if (MouseCapture) {
				TCustomForm b = Vcl.Units.Forms.GetParentForm(this, true);
				// Mouse capture is released when the click did not make this control the form's
				// active control.
				if (b != null && !System.Object.Equals(b.ActiveControl, this)) {
					MouseCapture = false;
				}
			}
		}
	}
	
	protected internal override void WndProc(ref TMessage Message)
	{
		int b = Message.Msg;
		// The unsigned subtraction keeps only messages 48434 to 48440. For 48433 it wraps to
		// 0xFFFFFFFF, which fails the test. These seven messages never reach base.WndProc.
		if (((uint)(b - 48434)) < 7) {
			if (!Vcl.Units.Controls.NewStyleControls && ((byte)(Style)) < ((byte)(TComboBoxExStyle.csExDropDownList))) {
				// In the old-style case with an edit, the parent's brush is returned, so the child
				// paints with the parent's colour.
				Message.Result = (int)Parent.Brush.Handle;
			}
		}
		else {
			base.WndProc(ref Message);
		}
	}
	
	[MessageMethodAttribute(83)]
	public virtual void WMHelp(ref TWMHelp Message)
	{
		tagHELPINFO b = Message.HelpInfo;
		// The help request names the outer control's Handle instead of whichever inner window sent
		// it.
		b.hItemHandle = ((Int32)(Handle));
		Message.HelpInfo = b;
		Object d = Message;
		DefaultHandler(ref d);
		Message = d as TWMHelp;
	}
	
	public TCustomComboBoxEx(System.ComponentModel.Component AOwner)
	: base(AOwner)
	{
		// Requires an STA thread, because the COM auto-complete object is created here.
		Vcl.Units.SysUtils.CheckThreadingModel(ApartmentState.STA);
		Vcl.Units.ComCtrls.CheckCommonControl(512);
		FComboBoxExInstance = new TComboExInstance();
		// The thunk from MakeObjectInstance becomes the inner combo's window procedure in
		// CreateWnd. It must stay alive while that window exists.
		FComboBoxExInstance.set_Handle(Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(ComboExWndProc)));
		Items = new TComboBoxExStrings(this);
		((TComboBoxExStrings) Items).ComboBox = this;
		// ItemsEx and the string list share one collection, so edits through either reach the same
		// items.
		FItemsEx = ((TComboBoxExStrings) Items).FItems;
		FImageChangeLink = new TChangeLink();
		FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
		FStyle = TComboBoxExStyle.csExDropDown;
		FAutoCompleteOptions = TAutoCompleteOptions.acoAutoAppend;
		// CoInitializeEx is looked up in ole32 only once per process; the shared flag prevents
		// repeat lookups. Without it, the older CoInitialize is called.
		if (!Vcl.Units.ComCtrls.CoInitExProcLoaded) {
			Vcl.Units.ComCtrls.CoInitExProcLoaded = true;
			int b = Vcl.Units.Windows.GetModuleHandle("ole32.dll");
			if (b != 0) {
				Vcl.Units.ComCtrls.CoInitializeExProc = Vcl.Units.Windows.GetProcAddress(b, "CoInitializeEx");
			}
		}
		if (Vcl.Units.ComCtrls.CoInitializeExProc != IntPtr.Zero) {
			Vcl.Units.ActiveX.CoInitializeEx(IntPtr.Zero, 2);
		}
		else {
			Vcl.Units.ActiveX.CoInitialize(IntPtr.Zero);
		}
	}
	static TCustomComboBoxEx()
	{
		// Runs the ComCtrls unit's class constructor before this class is used, so the unit-level
		// state read by the constructor exists.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
	}
	
	public override void Dispose()
	{
		// The Disposed_ flag makes repeated Dispose calls do nothing.
		if (!Disposed_) {
			Items.Free();
			Object b = FImageChangeLink;
			Vcl.Units.SysUtils.FreeAndNil(ref b);
			FImageChangeLink = (TChangeLink) b;
			// The window handle is destroyed before the thunk is freed, because the subclassed
			// inner window still calls through that thunk.
			if (HandleAllocated()) {
				((Borland.Vcl.TCustomCombo)this).DestroyWindowHandle();
			}
			object d;
			if (FComboBoxExInstance != null) {
				Vcl.Units.WinUtils.FreeObjectInstance(FComboBoxExInstance.get_Handle());
				FComboBoxExInstance.set_Handle(null);
				GC.SuppressFinalize(FComboBoxExInstance);
				d = FComboBoxExInstance;
				Vcl.Units.SysUtils.FreeAndNil(ref d);
				FComboBoxExInstance = (TComboExInstance) d;
			}
			Object g = FMemStream;
			Vcl.Units.SysUtils.FreeAndNil(ref g);
			FMemStream = g as TCollection;
			FAutoCompleteIntf = null;
			// Balances the COM initialisation made in the constructor.
			Vcl.Units.ActiveX.CoUninitialize();
			base.Dispose();
			Disposed_ = true;
		}
	}
	
	public override Boolean Focused()
	{
		UInt32 b;
		Boolean d = false;
		if (HandleAllocated()) {
			b = Vcl.Units.Windows.GetFocus();
			int g;
			// True when keyboard focus is on the edit, the list or the inner combo window. The
			// outer Handle itself is not checked.
			if (b != FEditHandle && b != FListHandle && b != FComboBoxExHandle) {
				g = 0;
			}
			else {
				g = 1;
			}
			d = g != 0;
		}
		return d;
	}
	
	[BrowsableAttribute(false)]
	public TAutoCompleteOptions AutoCompleteOptions
	{
		get {
			TAutoCompleteOptions b = FAutoCompleteOptions;
			return b;
		}
		[param: In]
		set {
			SetAutoCompleteOptions(value);
		}
	}
	
	[BrowsableAttribute(false)]
	public Int32 DropDownCount
	{
		get {
			int b = GetDropDownCount();
			return b;
		}
		[param: In]
		set {
			SetDropDownCount(value);
		}
	}
	
	[BrowsableAttribute(false)]
	public TCustomImageList Images
	{
		get {
			TCustomImageList b = FImages;
			return b;
		}
		[param: In]
		set {
			SetImages(value);
		}
	}
	
	public TComboExItems ItemsEx
	{
		get {
			TComboExItems b = FItemsEx;
			return b;
		}
		[param: In]
		set {
			SetItemsEx(value);
		}
	}
	
	public Boolean stored_ItemsEx()
	{
		Boolean b = IsItemsExStored();
		return b;
	}
	
	[BrowsableAttribute(false)]
	public String SelText
	{
		get {
			string b = GetSelText();
			return b;
		}
		[param: In]
		set {
			SetSelText(value);
		}
	}
	
	[BrowsableAttribute(false)]
	public TComboBoxExStyle Style
	{
		get {
			TComboBoxExStyle b = FStyle;
			return b;
		}
		set {
			SetStyle(value);
		}
	}
	
	[BrowsableAttribute(false)]
	public TComboBoxExStyles StyleEx
	{
		get {
			TComboBoxExStyles b = FStyleEx;
			return b;
		}
		[param: In]
		set {
			SetStyleEx(value);
		}
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public  TNotifyEvent get_OnBeginEdit()
	{
		TNotifyEvent b = FOnBeginEdit;
		return b;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public  void set_OnBeginEdit(TNotifyEvent Value)
	{
		FOnBeginEdit = Value;
	}
	
	[BrowsableAttribute(false)]
	public event TNotifyEvent OnBeginEdit
    {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			// Only one handler is held: adding replaces any previous handler instead of combining.
			set_OnBeginEdit(value);
		}		
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			// Removal clears the handler only if it is the one currently set.
			if (get_OnBeginEdit() == value)
			{
				set_OnBeginEdit(null);
			}		
		}
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public  TNotifyEvent get_OnEndEdit()
	{
		TNotifyEvent b = FOnEndEdit;
		return b;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public  void set_OnEndEdit(TNotifyEvent Value)
	{
		FOnEndEdit = Value;
	}
	
	[BrowsableAttribute(false)]
	public event TNotifyEvent OnEndEdit
    {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			// As with OnBeginEdit, adding replaces the single stored handler.
			set_OnEndEdit(value);
		}		
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			// Removal clears the handler only if it is the one currently set.
			if (get_OnEndEdit() == value)
			{
				set_OnEndEdit(null);
			}		
		}
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public partial class ComboBoxExClassFactory : TCustomCombo.ComboFactory
	{
		public static new ComboBoxExClassFactory Instance; // the TCustomComboBoxEx metaclass instance

		public ComboBoxExClassFactory()
		: base()
		{
			// Instance is built by the static constructor. CreateInstance builds a
			// TCustomComboBoxEx for the owner it is given.
			FInstanceTypeHandle = typeof(Borland.Vcl.TCustomComboBoxEx).TypeHandle;
			FClassParent = TCustomCombo.ComboFactory.ComboSharedFactory;
		}
		
		static ComboBoxExClassFactory()
		{
			Instance = new TCustomComboBoxEx.ComboBoxExClassFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TCustomComboBoxEx).TypeHandle);
		}
		
		public override Object CreateInstance(System.ComponentModel.Component AOwner)
		{
			Object b = ((object) (new Borland.Vcl.TCustomComboBoxEx(AOwner)));
			return b;
		}
	}
}
}
namespace Borland.Vcl {
[TUnitNameAttribute("Borland.Vcl.ComCtrls")]
public partial class TComboExItems : TListControlItems
{
	internal TComboExItem GetComboItem([In] int Index)
	{
		TComboExItem b = base[Index] as TComboExItem;
		return b;
	}
	
	protected override void Notify(TCollectionItem Item, TCollectionNotification Action)
	{
		switch (Action) {
			case TCollectionNotification.cnAdded:
				TComboExItem b = Item as TComboExItem;
				// New items start with -1 in every image and indent field, with no data and an
				// empty caption, until AddItem or the properties change them.
				b.FImageIndex = -1;
				b.FSelectedImageIndex = -1;
				b.FIndent = -1;
				b.FOverlayImageIndex = -1;
				b.FData = null;
				b.FCaption = "";
				break;
			case TCollectionNotification.cnExtracting:
				// While the owner's component state lacks bit 8, message 324 removes the item at
				// that index from the native control.
				if (((Int32)(TComponentHelper.get_ComponentState((System.ComponentModel.Component)(Owner() as TWinControl))) & 8) == 0) {
					Vcl.Units.ComCtrls.SendMessage((Owner() as TWinControl).Handle, 324, Item.Index, 0);
				}
				break;
		}
	}
	
	protected internal virtual void SetItem([In] int Index)
	{
		TComboExItem b;
		LongBool d;
		int g;
		tagCOMBOBOXEXITEM i = new tagCOMBOBOXEXITEM();
		i.iItem = Index;
		i.cchTextMax = 0;
		UInt32 x = (Owner() as TWinControl).Handle;
		int y = Vcl.Units.ComCtrls._CBEM_GETITEM;
		int @as = 0;
		Object n = (Object) i;
		// First asks the native control for the item at Index. A zero result means it has none
		// yet, which picks the insert path below.
		g = Vcl.Units.Messages.SendGetStructMessage(x, ((UInt32)(y)), @as, ref n, true);
		i = (tagCOMBOBOXEXITEM) n;
		d = (LongBool)(g == 0 ? -1 : 0);
		b = GetComboItem(Index);
		// The structure is filled from the collection item, with cchTextMax set to the caption
		// length. A caption "Docs" gives 4, and null gives 0.
		i.mask = 55;
		i.pszText = b.Caption;
		i.iItem = b.Index;
		String r = b.Caption;
		i.cchTextMax = r == null ? 0 : r.Length;
		i.iImage = b.ImageIndex;
		i.iSelectedImage = b.SelectedImageIndex;
		i.iOverlay = b.OverlayImageIndex;
		i.iIndent = b.Indent;
		if (d != (LongBool)0) {
			Vcl.Units.Messages.SendStructMessage((Owner() as TWinControl).Handle, ((UInt32)(Vcl.Units.ComCtrls._CBEM_INSERTITEM)), Index, ((object) (i)));
		}
		else {
			Vcl.Units.Messages.SendStructMessage((Owner() as TWinControl).Handle, ((UInt32)(Vcl.Units.ComCtrls._CBEM_SETITEM)), Index, ((object) (i)));
		}
	}
	
	public TComboExItem Add()
	{
		TComboExItem b = base.Add() as TComboExItem;
		return b;
	}
	
	public TComboExItem AddItem([In] String Caption, [In] int ImageIndex, [In] int SelectedImageIndex, [In] int OverlayImageIndex, [In] int Indent, Object Data)
	{
		TComboExItem b = Add();
		b.Caption = Caption;
		b.ImageIndex = ImageIndex;
		b.SelectedImageIndex = SelectedImageIndex;
		b.OverlayImageIndex = OverlayImageIndex;
		b.Indent = Indent;
		b.Data = Data;
		// Fields are set on the collection item first, then pushed to the native control in one
		// SetItem call.
		SetItem(b.Index);
		return b;
	}
	
	public TComboExItem Insert(Int32 Index)
	{
		int b, d;		
		TComboExItem g = base.Insert(Index) as TComboExItem;
		int i = Index;
		// Every item from Index to the end is pushed again, because the insert shifts all later
		// positions. With Count 5 after inserting at 2, SetItem runs for 2, 3 and 4.
		b = base.Count - 1;
		d = i;
		if (b >= d) {
			b++;
			do {
				SetItem(d);
				d++;
			} while (!(d == b));
		}
		return g;
	}
	
	[IndexerNameAttribute("ComboItems")]
	[BrowsableAttribute(false)]
	public new TComboExItem this[[In] int Index]
	{
		get {
			// Casts the base item to TComboExItem. The result is null if the stored item is of
			// another class.
			TComboExItem b = GetComboItem(Index);
			return b;
		}
	}
	
	static TComboExItems()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
	}
	
	public TComboExItems(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItem.ItemClassReference))] TCollectionItem.ItemClassReference ItemClass)
	: base(AOwner, ItemClass)
	{
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public partial class ComboExItemsClassFactory : TListControlItems.ListControlItemsClass
	{
		public static new ComboExItemsClassFactory Instance; // the TComboExItems metaclass instance

		public ComboExItemsClassFactory()
		: base()
		{
			FInstanceTypeHandle = typeof(Borland.Vcl.TComboExItems).TypeHandle;
			FClassParent = TListControlItems.ListControlItemsClass.Instance;
		}
		
		static ComboExItemsClassFactory()
		{
			// The factory singleton is created once, on first use of this nested class.
			Instance = new TComboExItems.ComboExItemsClassFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TComboExItems).TypeHandle);
		}
		
		public override Object CreateInstance([In] MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItem.ItemClassReference))] TCollectionItem.ItemClassReference ItemClass)
		{
			Object b = ((object) (new Borland.Vcl.TComboExItems(AOwner, ItemClass)));
			return b;
		}
	}
}

// The extended styles TCustomComboBoxEx.SetStyleEx sends, by TComboBoxExStyleEx.
internal static class ComboExStyleMap
{
	// CBES_EX_CASESENSITIVE, CBES_EX_NOEDITIMAGE, CBES_EX_NOEDITIMAGEINDENT, CBES_EX_NOSIZELIMIT, CBES_EX_PATHWORDBREAKPROC
	internal static readonly uint[] ComboExStyles = { 0x10, 0x1, 0x2, 0x8, 0x4 };
}

// The combo box styles TCustomComboBoxEx.CreateParams picks by TComboBoxExStyle.
internal static class ComboBoxExStyleMap
{
	internal static readonly uint[] ComboBoxExStyles = { 0x2, 0x1, 0x3 }; // CBS_DROPDOWN, CBS_SIMPLE, CBS_DROPDOWNLIST
}

/// <summary>The captions of an extended combo box's items, as the shell's auto-complete reads them (Delphi's TComboExEnumerator).</summary>
internal class ComboExItemsEnumerator : IEnumString
{
	private const int S_OK = 0;
	private const int S_FALSE = 1;

	private TComboExItems FItems;
	/// <summary>
	/// Position of the next caption to hand out. It runs from 0 to FItems.Count, and Reset sets it
	/// back to 0.
	/// </summary>
	private int FCurrIndex;

	public ComboExItemsEnumerator(TComboExItems AItems)
	{
		FItems = AItems;
	}

	public int Next(int celt, string[] elt, IntPtr pceltFetched)
	{
		// Copies up to celt captions from the current position. With 3 items, FCurrIndex 2 and
		// celt 2, one caption is copied, the position ends at 3, and S_FALSE is returned.
		int I = 0;
		while (I < celt && FCurrIndex < FItems.Count)
		{
			elt[I] = FItems[FCurrIndex].Caption;
			I++;
			FCurrIndex++;
		}
		// The fetched count is written only when the caller passed a non-null pointer.
		if (pceltFetched != IntPtr.Zero)
			Marshal.WriteInt32(pceltFetched, I);
		return I == celt ? S_OK : S_FALSE;
	}

	public int Skip(int celt)
	{
		// A skip that would pass the end clamps the position to Count and reports S_FALSE.
		if (FCurrIndex + celt <= FItems.Count)
		{
			FCurrIndex += celt;
			return S_OK;
		}
		FCurrIndex = FItems.Count;
		return S_FALSE;
	}

	public int Reset()
	{
		FCurrIndex = 0;
		return S_OK;
	}

	public int Clone(out IEnumString enm)
	{
		ComboExItemsEnumerator Result = new ComboExItemsEnumerator(FItems);
		// The clone starts at the same position and shares the same item collection.
		Result.FCurrIndex = FCurrIndex;
		enm = Result;
		return S_OK;
	}
}
}
