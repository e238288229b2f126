// The Controls unit's types that the first commit uses and does not declare.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	public enum TCursor : short
	{
		crDefault = 0,
		crNone = -1,
		crHourGlass = -11,
		/// <summary>
		/// This is the same value under a second spelling; both names compare equal.
		/// </summary>
		crHourglass = crHourGlass,
		crDrag = -12,
		crNoDrop = -13
	}

	public enum TModalResult
	{
		mrNone = 0,
		mrOk = 1,
		mrCancel = 2,
		mrAbort = 3,
		mrRetry = 4,
		mrIgnore = 5,
		mrYes = 6,
		mrNo = 7,
		mrAll = 8
	}

	// Mark strings that hold a control's caption and an IME's name.
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TCaptionAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TImeNameAttribute : Attribute { }

	public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
	public delegate void TUnDockEvent(object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);
	public delegate void TDockOverEvent(object Sender, TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept);
	public delegate void TDockDropEvent(object Sender, TDragDockObject Source, int X, int Y);
	public delegate void TGetSiteInfoEvent(object Sender, TControl DockClient, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock);
	public delegate bool TAlignInsertBeforeEvent(TWinControl Sender, TControl C1, TControl C2);
	public delegate void TAlignPositionEvent(TWinControl Sender, TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo);

	/// <summary>The parameters a window is created with.</summary>
	public struct TCreateParams
	{
		public string Caption;
		public uint Style;
		public uint ExStyle;
		public int X;
		public int Y;
		public int Width;
		public int Height;
		[HWND] public uint WndParent;
		public IntPtr Param;
		public TWndClassInfo WindowClass;
		public TFNWndProc WndProc;
		public string WinClassName;
	}

	/// <summary>Where a control stands among the controls aligned the same way.</summary>
	public struct TAlignInfo
	{
		public TList AlignList;
		public int ControlIndex;
		public TAlign Align;
	}

	/// <summary>A window handle and the window procedure instance that serves it.</summary>
	public class THwndWrapper
	{
		[HWND] public uint Handle;
		public TFNWndProc FObjInstance;
		private TNotifyEvent FFinalizeNotify;

		// Notify is called with this wrapper when the wrapper is finalized.
		public void RegisterFinalizeNotify(TNotifyEvent Notify)
		{
			// Handlers accumulate. One registered twice is called twice.
			FFinalizeNotify += Notify;
		}

		~THwndWrapper()
		{
			// This runs on the finalizer thread, in no fixed order with other finalizers. A
			// handler must not count on other managed objects still being usable.
			if (FFinalizeNotify != null)
				FFinalizeNotify(this);
		}
	}

	/// <summary>The mouse: its position and its drag and wheel settings.</summary>
	public class TMouse
	{
		private const int SM_MOUSEWHEELPRESENT = 75;
		private bool FDragImmediate = true;
		private int FDragThreshold = 5;
		internal bool FWheelPresent;
		private TCustomPanningWindow FPanningWindow;

		public TMouse()
		{
			// Passing 0 reads every setting, so WheelPresent is set from the system metric as soon
			// as the mouse object exists.
			SettingChanged(0);
		}

		public TPoint CursorPos
		{
			get { return GetCursorPos(); }
		}

		public bool DragImmediate
		{
			get { return FDragImmediate; }
			set { FDragImmediate = value; }
		}

		public int DragThreshold
		{
			get { return FDragThreshold; }
			set { FDragThreshold = value; }
		}

		public bool IsPanning
		{
			get { return FPanningWindow != null; }
		}

		public TCustomPanningWindow PanningWindow
		{
			get { return FPanningWindow; }
			set { FPanningWindow = value; }
		}

		public bool WheelPresent
		{
			get { return FWheelPresent; }
		}

		public TPoint GetCursorPos()
		{
			TPoint Result;
			Windows.GetCursorPos(out Result);
			return Result;
		}

		// Setting is 0 (all settings) or the SPI_ value that changed.
		public void SettingChanged(int Setting)
		{
			// Only 0 refreshes anything; any other setting leaves the wheel flag as it was.
			if (Setting == 0)
				FWheelPresent = Windows.GetSystemMetrics(SM_MOUSEWHEELPRESENT) != 0;
		}

		public void SettingChanged(uint Setting)
		{
			// The cast keeps the bits, so a value above int.MaxValue turns negative. It is still
			// not 0 and changes nothing.
			SettingChanged((int)Setting);
		}

		public void Free()
		{
		}
	}

	/// <summary>The object that follows a drag: where it is, what is under it, and the capture window that gets the mouse.</summary>
	public class TDragObject
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CAPTURECHANGED = 0x0215;
		private const int VK_CONTROL = 17;
		private const int VK_ESCAPE = 27;

		internal bool FAlwaysShowDragImages;
		internal bool FCancelling;
		internal uint FDragHandle;
		internal TPoint FDragPos;
		internal TPoint FDragTargetPos;
		internal object FDragTarget;
		internal bool FDropped;
		internal bool FRightClickCancels;
		internal double FMouseDeltaX;
		internal double FMouseDeltaY;

		// Where the mouse took the dragged rectangle, as a fraction of its width and height.
		public double MouseDeltaX
		{
			get { return FMouseDeltaX; }
		}

		public double MouseDeltaY
		{
			get { return FMouseDeltaY; }
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public bool AlwaysShowDragImages
		{
			get { return FAlwaysShowDragImages; }
			set { FAlwaysShowDragImages = value; }
		}

		public bool Cancelling
		{
			get { return FCancelling; }
			set { FCancelling = value; }
		}

		public uint DragHandle
		{
			[return: HWND] get { return FDragHandle; }
			[param: HWND] set { FDragHandle = value; }
		}

		public TPoint DragPos
		{
			get { return FDragPos; }
			set { FDragPos = value; }
		}

		public TPoint DragTargetPos
		{
			get { return FDragTargetPos; }
			set { FDragTargetPos = value; }
		}

		public object DragTarget
		{
			get { return FDragTarget; }
			set { FDragTarget = value; }
		}

		public bool RightClickCancels
		{
			get { return FRightClickCancels; }
			set { FRightClickCancels = value; }
		}

		public virtual void Assign(TDragObject Source)
		{
			// FDropped and the mouse deltas are not copied; they stay this object's own.
			FDragTarget = Source.FDragTarget;
			FDragHandle = Source.FDragHandle;
			FDragPos = Source.FDragPos;
			FDragTargetPos = Source.FDragTargetPos;
			FCancelling = Source.FCancelling;
			FAlwaysShowDragImages = Source.FAlwaysShowDragImages;
			FRightClickCancels = Source.FRightClickCancels;
		}

		protected internal virtual void Finished(object Target, int X, int Y, bool Accepted)
		{
		}

		protected internal virtual TCursor GetDragCursor(bool Accepted, int X, int Y)
		{
			return Accepted ? TCursor.crDrag : TCursor.crNoDrop;
		}

		protected internal virtual TDragImageList GetDragImages()
		{
			return null;
		}

		public virtual void HideDragImage()
		{
			TDragImageList Images = GetDragImages();
			if (Images != null)
				Images.HideDragImage();
		}

		public virtual void ShowDragImage()
		{
			TDragImageList Images = GetDragImages();
			if (Images != null)
				Images.ShowDragImage();
		}

		// The hidden window that holds the mouse capture while the drag lasts.
		[return: HWND]
		public virtual uint Capture()
		{
			// The hidden window routes its messages to MainWndProc. SetCapture then makes it
			// receive all mouse input until the capture is released.
			uint Result = WinUtils.AllocateHWnd(new TWndMethod(MainWndProc));
			Windows.SetCapture(Result);
			return Result;
		}

		public virtual void ReleaseCapture([HWND] uint Handle)
		{
			// Capture is released while the window still exists. The window is destroyed only
			// after that, so the capture never rests on a destroyed window.
			Windows.ReleaseCapture();
			WinUtils.DeallocateHWnd(Handle);
		}

		protected internal void MainWndProc(ref TMessage Message)
		{
			// No exception leaves this method. It runs as a window procedure under the message
			// loop, so a failure is reported through HandleException instead.
			try
			{
				WndProc(ref Message);
			}
			catch (Exception)
			{
				Forms.Application.HandleException(this);
			}
		}

		protected internal virtual void WndProc(ref TMessage Msg)
		{
			try
			{
				switch (Msg.Msg)
				{
					case Messages.WM_MOUSEMOVE:
						// The position arrives in the capture window's client coordinates. DragTo
						// takes screen coordinates.
						TSmallPoint SP = new TWMMouse(Msg).Pos;
						TPoint P = new TPoint(SP.X, SP.Y);
						// DragCapture is the window this object's Capture returned (DragInit
						// stores it), so the conversion uses this window's origin.
						Windows.ClientToScreen(Controls.DragCapture, ref P);
						Controls.DragTo(P);
						break;
					// Losing the capture to another window ends the drag as not dropped.
					case WM_CAPTURECHANGED:
						Controls.DragDone(false);
						break;
					case Messages.WM_LBUTTONUP:
					case Messages.WM_RBUTTONUP:
						// A left-button release always drops. A right-button release drops only
						// when RightClickCancels is off.
						Controls.DragDone(!FRightClickCancels || Msg.Msg == Messages.WM_LBUTTONUP);
						break;
					case Messages.WM_RBUTTONDOWN:
						// A right click cancels the drag when the object asks for it.
						if (FRightClickCancels)
							Controls.DragDone(false);
						break;
					// DragTo runs again at the last position when Ctrl goes down or up, without
					// the mouse moving.
					case WM_KEYUP:
						if (Msg.WParam == VK_CONTROL)
							Controls.DragTo(Controls.DragObject.DragPos);
						break;
					case WM_KEYDOWN:
						if (Msg.WParam == VK_CONTROL)
							Controls.DragTo(Controls.DragObject.DragPos);
						else if (Msg.WParam == VK_ESCAPE)
						{
							Msg.Result = 1;
							Controls.DragDone(false);
						}
						break;
				}
			}
			catch (Exception)
			{
				// A failing step ends a running drag as not dropped. The exception then goes on to
				// MainWndProc.
				if (Controls.DragControl != null)
					Controls.DragDone(false);
				throw;
			}
		}
	}

	/// <summary>A drag object that moves a control.</summary>
	public class TBaseDragControlObject : TDragObject
	{
		internal TControl FControl;

		public TBaseDragControlObject(TControl AControl)
		{
			FControl = AControl;
		}

		public TControl Control
		{
			get { return FControl; }
			set { FControl = value; }
		}

		public override void Assign(TDragObject Source)
		{
			base.Assign(Source);
			// Control is copied only from another control drag object; any other source leaves it
			// as it was.
			if (Source is TBaseDragControlObject)
				FControl = ((TBaseDragControlObject)Source).Control;
		}

		protected internal virtual void EndDrag(object Target, int X, int Y)
		{
			FControl.DoEndDrag(Target, X, Y);
		}

		protected internal override void Finished(object Target, int X, int Y, bool Accepted)
		{
			// On a refused drop, the control is told of the cancel, and EndDrag gets a null
			// target.
			if (!Accepted)
			{
				FControl.DragCanceled();
				Target = null;
			}
			EndDrag(Target, X, Y);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BaseDragControlObjectFactory : ClassReference
		{
			public static BaseDragControlObjectFactory Instance;

			public BaseDragControlObjectFactory()
			{
				FInstanceTypeHandle = typeof(TBaseDragControlObject).TypeHandle;
				FClassParent = typeof(TDragObject);
			}

			static BaseDragControlObjectFactory()
			{
				Instance = new BaseDragControlObjectFactory();
			}

			public virtual object CreateInstance(TControl AControl)
			{
				return new TBaseDragControlObject(AControl);
			}
		}
	}

	/// <summary>A zone of a dock site's tree: a docked control, or zones side by side.</summary>
	public class TDockZone
	{
		internal TControl FChildControl;
		internal TDockZone FChildZones;
		internal TDockZone FNextSibling;
		internal TDockOrientation FOrientation;
		internal TDockZone FParentZone;
		internal TDockTree FTree;
		internal TRect FZoneRect;

		public TDockZone(TDockTree Tree)
		{
			FTree = Tree;
		}

		// A zone shows while its control, or one of its child zones, shows.
		public bool Visible
		{
			get
			{
				// A zone with neither a control nor child zones never shows.
				if (FChildControl != null)
					return FChildControl.Visible;
				for (TDockZone Child = FChildZones; Child != null; Child = Child.FNextSibling)
				{
					if (Child.Visible)
						return true;
				}
				return false;
			}
		}
	}

	/// <summary>A control that has no window and paints on its parent's.</summary>
	public class TGraphicControl : TControl
	{
		internal TCanvas FCanvas;

		public TGraphicControl(Component AOwner) : base(AOwner)
		{
			// The canvas is tied to this control before anything can paint on it.
			FCanvas = new TControlCanvas();
			((TControlCanvas)FCanvas).Control = this;
		}

		public override void Dispose()
		{
			// The canvas is freed once and nulled, so a second Dispose skips it.
			if (FCanvas != null)
			{
				FCanvas.Free();
				FCanvas = null;
			}
			base.Dispose();
		}

		protected internal TCanvas Canvas
		{
			get { return FCanvas; }
		}

		public TComponentState ComponentState
		{
			get { return TComponentHelper.get_ComponentState(this); }
		}

		// A transparent control is not opaque: what is behind it shows where it does not paint. (TCustomLabel's
		// Transparent binds here: its get_/set_Transparent methods leave no room for the property beside them.)
		public bool Transparent
		{
			// Transparent has no field of its own; it is the absence of csOpaque in ControlStyle.
			get { return (ControlStyle & TControlStyle.csOpaque) == 0; }
			set
			{
				// Setting the current value returns before Invalidate, so it causes no repaint.
				if (value == Transparent)
					return;
				if (value)
					ControlStyle &= ~TControlStyle.csOpaque;
				else
					ControlStyle |= TControlStyle.csOpaque;
				Invalidate();
			}
		}

		protected internal virtual void Paint()
		{
		}

		// The parent's WM_PAINT hands over its DC; the control paints on it.
		[MessageMethod(Messages.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			// A message without a DC paints nothing.
			if (Message.DC == 0)
				return;
			// The order is lock, attach the DC, paint, detach, unlock. The finally blocks undo
			// each step even when Paint throws, so the canvas never keeps the parent's DC after
			// the message.
			FCanvas.Lock();
			try
			{
				FCanvas.Handle = Message.DC;
				try
				{
					Paint();
				}
				finally
				{
					FCanvas.Handle = 0;
				}
			}
			finally
			{
				FCanvas.Unlock();
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class GraphicControlFactory : TControl.ControlClass
		{
			public static GraphicControlFactory BaseClassInfo;

			public GraphicControlFactory()
			{
				FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle;
				FClassParent = TControl.ControlClass.Instance;
			}

			static GraphicControlFactory()
			{
				BaseClassInfo = new GraphicControlFactory();
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TGraphicControl(AOwner);
			}
		}
	}

	/// <summary>Joins a control to its action: the action's properties flow into the control's.</summary>
	public class TControlActionLink : TActionLink
	{
		public TControlActionLink(object AClient) : base(AClient)
		{
		}

		private TControl Client
		{
			get { return FClient as TControl; }
		}

		private TCustomAction CustomAction
		{
			get { return Action as TCustomAction; }
		}

		// Adds the action's shortcut to the hint the control shows.
		protected internal virtual bool DoShowHint(ref string HintStr)
		{
			TCustomAction A = CustomAction;
			// The shortcut is added only to a hint that is not empty, and only when the action has
			// a shortcut. A hint Save with a shortcut whose text is Ctrl+S becomes "Save
			// (Ctrl+S)". The method always returns true.
			if (A != null && A.DoHint(ref HintStr) && A.ShortCut != (TShortCut)0 && !string.IsNullOrEmpty(HintStr))
				HintStr = string.Format("{0} ({1})", HintStr, Menus.ShortCutToText(A.ShortCut));
			return true;
		}

		protected internal override bool IsCaptionLinked()
		{
			// Each property counts as linked only while the base link agrees and the control's
			// value equals the action's.
			return base.IsCaptionLinked() && Client.Caption == CustomAction.Caption;
		}

		protected internal override bool IsEnabledLinked()
		{
			return base.IsEnabledLinked() && Client.Enabled == CustomAction.Enabled;
		}

		protected internal override bool IsHelpContextLinked()
		{
			return base.IsHelpContextLinked() && Client.HelpContext == CustomAction.HelpContext;
		}

		protected internal override bool IsHintLinked()
		{
			return base.IsHintLinked() && Client.Hint == CustomAction.Hint;
		}

		protected internal override bool IsVisibleLinked()
		{
			return base.IsVisibleLinked() && Client.Visible == CustomAction.Visible;
		}

		protected internal override bool IsOnExecuteLinked()
		{
			// This compares delegates, so the click handler must be the same method on the same
			// target as the action's execute handler.
			return base.IsOnExecuteLinked() && Client.get_OnClick() == Action.get_OnExecute();
		}

		protected internal override void SetCaption(string Value)
		{
			if (IsCaptionLinked())
				Client.Caption = Value;
		}

		protected internal override void SetEnabled(bool Value)
		{
			if (IsEnabledLinked())
				Client.Enabled = Value;
		}

		protected internal override void SetHelpContext(THelpContext Value)
		{
			if (IsHelpContextLinked())
				Client.HelpContext = Value;
		}

		protected internal override void SetHint(string Value)
		{
			if (IsHintLinked())
				Client.Hint = Value;
		}

		protected internal override void SetVisible(bool Value)
		{
			if (IsVisibleLinked())
				Client.Visible = Value;
		}

		protected internal override void SetOnExecute(TNotifyEvent Value)
		{
			if (IsOnExecuteLinked())
				Client.set_OnClick(Value);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ActionLinkClassRef : ClassReference
		{
			public static ActionLinkClassRef Instance;

			public ActionLinkClassRef()
			{
				FInstanceTypeHandle = typeof(TControlActionLink).TypeHandle;
				FClassParent = typeof(TActionLink);
			}

			static ActionLinkClassRef()
			{
				Instance = new ActionLinkClassRef();
			}

			public virtual object CreateInstance(object AClient)
			{
				return new TControlActionLink(AClient);
			}
		}
	}

	/// <summary>Joins a windowed control to its action.</summary>
	public class TWinControlActionLink : TControlActionLink
	{
		public TWinControlActionLink(object AClient) : base(AClient)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class WinControlActionLinkFactory : TControlActionLink.ActionLinkClassRef
		{
			public static WinControlActionLinkFactory DefaultInstance;

			public WinControlActionLinkFactory()
			{
				FInstanceTypeHandle = typeof(TWinControlActionLink).TypeHandle;
				FClassParent = TControlActionLink.ActionLinkClassRef.Instance;
			}

			static WinControlActionLinkFactory()
			{
				DefaultInstance = new WinControlActionLinkFactory();
			}

			public override object CreateInstance(object AClient)
			{
				return new TWinControlActionLink(AClient);
			}
		}
	}

	// The control messages of the VCL. A cracker reads its fields from the message's parameters; objects
	// travel in them as GC handles (TCMObjectMsg).

	public class TCMCancelMode : TCMObjectMsg
	{
		public TCMCancelMode() { }
		public TCMCancelMode(TMessage Message) : base(Message) { }

		public TControl Sender
		{
			get { return GetLObject() as TControl; }
			set { SetLObject(value); }
		}
	}

	public class TCMChanged : TMessageCracker
	{
		public TCMChanged(TMessage Message) : base(Message) { }
	}

	public class TCMChildKey : TMessageCracker
	{
		public TCMChildKey(TMessage Message) : base(Message) { }
	}

	public class TCMDockNotification : TCMObjectMsg
	{
		public TCMDockNotification() { }
		public TCMDockNotification(TMessage Message) : base(Message) { }

		public TControl Client
		{
			get { return GetWObject() as TControl; }
			set { SetWObject(value); }
		}

		public TDockNotifyRec NotifyRec
		{
			get { return (TDockNotifyRec)GetLObject(); }
			set { SetLObject(value); }
		}
	}

	public class TCMDrag : TCMObjectMsg
	{
		public TCMDrag() { }
		public TCMDrag(TMessage Message) : base(Message) { }

		public TDragMessage DragMessage
		{
			get { return (TDragMessage)GetWParam(); }
			set { SetWParam((int)value); }
		}

		public TDragRec DragRec
		{
			get { return GetLObject() as TDragRec; }
			set
			{
				// Storing the same object again is skipped, so an unchanged DragRec keeps what it
				// already has.
				if (!object.ReferenceEquals(GetLObject(), value))
					SetLObject(value);
			}
		}
	}

	public class TCMHintInfo : TCMObjectMsg
	{
		public TCMHintInfo() { }
		public TCMHintInfo(TMessage Message) : base(Message) { }

		public THintInfo HintInfo
		{
			get { return (THintInfo)GetLObject(); }
			set { SetLObject(value); }
		}
	}

	public class TCMMouseActivate : TCMObjectMsg
	{
		public TCMMouseActivate() { }
		public TCMMouseActivate(TMessage Message) : base(Message) { }

		// The id as the senders set it: an unsigned message number.
		public new uint Msg
		{
			// Both casts are unchecked. A message number above int.MaxValue goes through base.Msg
			// and back bit for bit.
			get { return (uint)base.Msg; }
			set { base.Msg = (int)value; }
		}

		public TMouseActivateRec MouseActivateRec
		{
			get { return (TMouseActivateRec)GetLObject(); }
			set { SetLObject(value); }
		}
	}

	public class TCMMouseWheel : TMessageCracker
	{
		public TCMMouseWheel(TMessage Message) : base(Message) { }

		// The shift state takes the low word of WParam, where WM_MOUSEWHEEL keeps its key flags.
		public TShiftState ShiftState
		{
			get { return (TShiftState)LoWord(WParam); }
			// The setter keeps the high word. For example, WParam 0x00780008 gives shift flags
			// 0x0008 and a WheelDelta of 0x0078, which is 120.
			set { WParam = (WParam & unchecked((int)0xFFFF0000)) | ((int)value & 0xFFFF); }
		}

		public short WheelDelta
		{
			get { return HiWord(WParam); }
			// The low word is kept. A WheelDelta of -120 becomes 0xFF88 in the high word.
			set { WParam = (WParam & 0xFFFF) | ((ushort)value << 16); }
		}

		public TSmallPoint Pos
		{
			get { return TSmallPoint.Create((uint)LParam); }
			// X and Y are cut to 16 bits each. An X of -1 becomes 0xFFFF in the low word.
			set { LParam = (ushort)value.X | ((ushort)value.Y << 16); }
		}
	}

	public class TCMParentFontChanged : TCMObjectMsg
	{
		public TCMParentFontChanged(TMessage Message) : base(Message) { }

		public TFont Font
		{
			get { return GetLObject() as TFont; }
			set { SetLObject(value); }
		}
	}

	public class TCMPopupHWndDestroy : TMessageCracker
	{
		public TCMPopupHWndDestroy(TMessage Message) : base(Message) { }

		// WParam points at the popup form's information in native memory.
		public TPopupFormInfo PopupFormInfo
		{
			// WParam must point at a valid TPopupFormInfo. PtrToStructure returns a copy, so
			// changing the result does not change native memory.
			get { return (TPopupFormInfo)Marshal.PtrToStructure((IntPtr)WParam, typeof(TPopupFormInfo)); }
		}

		public uint PopupControlWnd
		{
			[return: HWND] get { return (uint)LParam; }
		}
	}
	/// <summary>What a drag message carries: where the mouse is, what is dragged and what is under it.</summary>
	public class TDragRec
	{
		public TPoint Pos;
		public TDragObject Source;
		public object Target;
		public bool Docking;
	}

	/// <summary>What a control is asked to show as its hint (CM_HINTSHOW).</summary>
	public struct THintInfo
	{
		public TControl HintControl;
		public THintWindow.HintWindowFactory HintWindowClass;
		public TPoint HintPos;
		public int HintMaxWidth;
		public TColor HintColor;
		public TRect CursorRect;
		public TPoint CursorPos;
		public int ReshowTimeout;
		public int HideTimeout;
		public string HintStr;
		public object HintData;
	}

	/// <summary>A mouse click that activates a control (CM_MOUSEACTIVATE).</summary>
	public struct TMouseActivateRec
	{
		public TPoint MousePos;
		public int HitTest;
		public TMouseButton Button;
		public TShiftState ShiftState;
		[HWND] public uint TopLevel;
	}

	/// <summary>A popup form whose window goes, as its owner window is told (CM_POPUPHWNDDESTROY).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TPopupFormInfo
	{
		public int PopupID;
		[HWND] public uint PopupWnd;
		/// <summary>
		/// IsPopup takes one native byte. With padding the structure is 12 bytes: 4 for PopupID, 4
		/// for PopupWnd, 1 for IsPopup, and 3 of padding.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)] public bool IsPopup;
	}

	/// <summary>A message a docked control passes on to its dock site (CM_DOCKNOTIFICATION).</summary>
	public struct TDockNotifyRec
	{
		public uint ClientMsg;
		public int MsgWParam;
		public int MsgLParam;
	}

	/// <summary>An operation a control cannot do in its state (no parent, cannot focus, ...).</summary>
	public class EInvalidOperation : Exception
	{
		public EInvalidOperation(string Msg) : base(Msg)
		{
		}

		// Delphi's CreateFmt: the exception of class AClass with the formatted message.
		public static EInvalidOperation CreateFmt(ClassReference AClass, string Msg, object[] Args)
		{
			// AClass must create an EInvalidOperation or a descendant; any other class makes this
			// cast throw.
			return (EInvalidOperation)AClass.CreateInstance(SysUtils.Format(Msg, Args));
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ExceptionClassReference : ClassReference
		{
			public static ExceptionClassReference Instance = new ExceptionClassReference();
			/// <summary>
			/// Fields are initialized in textual order. Instance is set first, so DefaultInstance
			/// is the same object and not null.
			/// </summary>
			public static ExceptionClassReference DefaultInstance = Instance;

			public ExceptionClassReference()
			{
				FInstanceTypeHandle = typeof(EInvalidOperation).TypeHandle;
			}
		}

		// The same class reference under the name the Forms unit gives it.
		public class InvalidOperationClass : ExceptionClassReference
		{
		}
	}

	/// <summary>A drag object that drags a control: the control gives the cursor and the drag images.</summary>
	public class TDragControlObject : TBaseDragControlObject
	{
		public TDragControlObject(TControl AControl) : base(AControl)
		{
		}

		protected internal override TCursor GetDragCursor(bool Accepted, int X, int Y)
		{
			return Accepted ? Control.DragCursor : TCursor.crNoDrop;
		}

		protected internal override TDragImageList GetDragImages()
		{
			return Control.GetDragImages();
		}

		public override void HideDragImage()
		{
			if (Control.GetDragImages() != null)
				Control.GetDragImages().HideDragImage();
		}

		public override void ShowDragImage()
		{
			if (Control.GetDragImages() != null)
				Control.GetDragImages().ShowDragImage();
		}
	}

	/// <summary>The default dock manager: the controls docked on a site share it in a tree of zones, each
	/// control under a grabber.</summary>
	public class TDockTree : IDockManager
	{
		/// <summary>
		/// A stream must begin with this value; LoadFromStream reads nothing more from a stream
		/// that does not.
		/// </summary>
		private const int TreeStreamVersion = 0x00040000;
		internal TWinControl FDockSite;
		internal TDockZone FTopZone;
		internal TDockZone FReplacementZone;
		internal int FBorderWidth;
		internal int FGrabberSize = 12;
		internal int FUpdateCount;
		internal TRect FOldRect;

		public TDockTree(TWinControl DockSite)
		{
			FDockSite = DockSite;
			FTopZone = new TDockZone(this);
			// Updates are held so each InsertControl's ResetBounds returns at once. The site is
			// then laid out one time, in EndUpdate.
			BeginUpdate();
			try
			{
				// Each client goes to the left edge before the ones already placed, so clients A,
				// B and C end up left to right as C, B, A.
				for (int I = 0; I < DockSite.DockClientCount; I++)
					InsertControl(DockSite.GetDockClients(I), TAlign.alLeft, null);
			}
			finally
			{
				EndUpdate();
			}
		}

		// A site aligned to the top or bottom puts its grabbers at the left of each control, any other on top.
		protected bool GrabbersOnTop
		{
			get { return FDockSite.Align != TAlign.alTop && FDockSite.Align != TAlign.alBottom; }
		}

		public void BeginUpdate()
		{
			FUpdateCount++;
		}

		public void EndUpdate()
		{
			// Extra EndUpdate calls clamp the count at 0 and still lay the site out.
			if (--FUpdateCount <= 0)
			{
				FUpdateCount = 0;
				ResetBounds(true);
			}
		}

		public TDockZone FindControlZone(TControl Control)
		{
			return FindZone(FTopZone, Control);
		}

		private static TDockZone FindZone(TDockZone Zone, TControl Control)
		{
			// A null Control finds nothing, so a null DropCtl means docking at the site's edge.
			if (Zone == null || Control == null)
				return null;
			if (Zone.FChildControl == Control)
				return Zone;
			for (TDockZone Child = Zone.FChildZones; Child != null; Child = Child.FNextSibling)
			{
				TDockZone Result = FindZone(Child, Control);
				if (Result != null)
					return Result;
			}
			return null;
		}

		// Calls Proc for Zone and every zone below it.
		public void ForEachAt(TDockZone Zone, TForEachZoneProc Proc)
		{
			if (Zone == null)
				Zone = FTopZone;
			Proc(Zone);
			for (TDockZone Child = Zone.FChildZones; Child != null; Child = Child.FNextSibling)
				ForEachAt(Child, Proc);
		}

		// Docks Control beside DropCtl (or at the site's edge) on the InsertAt side.
		public virtual void InsertControl(TControl Control, TAlign InsertAt, TControl DropCtl)
		{
			// A control already docked leaves its zone first, so it never holds more than one
			// zone.
			if (FindControlZone(Control) != null)
				RemoveZone(FindControlZone(Control));
			if (FReplacementZone != null)
			{
				// The replacement zone takes the control whatever InsertAt and DropCtl say. It is
				// used only once.
				FReplacementZone.FChildControl = Control;
				FReplacementZone = null;
			}
			else
			{
				// alClient, alNone and alCustom are treated as docking on the right.
				if (InsertAt == TAlign.alClient || InsertAt == TAlign.alNone || InsertAt == TAlign.alCustom)
					InsertAt = TAlign.alRight;
				// Left and right give doVertical, with zones side by side. Top and bottom give
				// doHorizontal, with zones stacked (as LayoutZone reads it).
				TDockOrientation Orient = (InsertAt == TAlign.alLeft || InsertAt == TAlign.alRight) ? TDockOrientation.doVertical : TDockOrientation.doHorizontal;
				bool Before = InsertAt == TAlign.alLeft || InsertAt == TAlign.alTop;
				TDockZone NewZone = new TDockZone(this);
				NewZone.FChildControl = Control;
				TDockZone DropZone = FindControlZone(DropCtl);
				if (DropZone == null)
				{
					// At the edge of the whole site: the old zones go under one zone beside the new one.
					if (FTopZone.FChildZones != null && FTopZone.FChildZones.FNextSibling != null && FTopZone.FOrientation != Orient)
					{
						// The top's children are wrapped only when there are two or more of them
						// with the other orientation. A single child needs only the new
						// orientation.
						TDockZone Old = new TDockZone(this);
						Old.FOrientation = FTopZone.FOrientation;
						Old.FChildZones = FTopZone.FChildZones;
						for (TDockZone Child = Old.FChildZones; Child != null; Child = Child.FNextSibling)
							Child.FParentZone = Old;
						FTopZone.FChildZones = null;
						AddChild(FTopZone, Old, null, false);
					}
					FTopZone.FOrientation = Orient;
					AddChild(FTopZone, NewZone, null, Before);
				}
				else
				{
					TDockZone Parent = DropZone.FParentZone;
					// A parent with one child needs no new zone; changing its orientation is
					// enough.
					if (Parent.FOrientation != Orient && Parent.FChildZones.FNextSibling != null)
					{
						// DropZone and the new zone share a new zone of the wanted orientation, where DropZone was.
						TDockZone Pair = new TDockZone(this);
						Pair.FOrientation = Orient;
						// Pair goes in while DropZone still marks the spot in Parent's list. Only
						// then is DropZone unlinked and moved under Pair. The reverse order would
						// lose its position.
						AddChild(Parent, Pair, DropZone, true);
						Unlink(DropZone);
						AddChild(Pair, DropZone, null, false);
						Parent = Pair;
					}
					Parent.FOrientation = Orient;
					AddChild(Parent, NewZone, DropZone, Before);
				}
			}
			// Every docked zone has a parent zone, the top one at least. The control takes that
			// zone's orientation.
			Control.DockOrientation = FindControlZone(Control).FParentZone.FOrientation;
			ResetBounds(true);
		}

		// Puts Zone among Parent's children, before or after Sibling (or first or last when Sibling is nil).
		private static void AddChild(TDockZone Parent, TDockZone Zone, TDockZone Sibling, bool Before)
		{
			Zone.FParentZone = Parent;
			// Zone may come from another list, so its old sibling link is cleared first.
			Zone.FNextSibling = null;
			if (Parent.FChildZones == null)
			{
				Parent.FChildZones = Zone;
				return;
			}
			// Sibling, when given, must be one of Parent's children; otherwise the search below
			// runs off the list.
			if (Sibling == null)
				Sibling = Before ? Parent.FChildZones : LastChild(Parent);
			if (!Before)
			{
				Zone.FNextSibling = Sibling.FNextSibling;
				Sibling.FNextSibling = Zone;
			}
			else if (Parent.FChildZones == Sibling)
			{
				Zone.FNextSibling = Sibling;
				Parent.FChildZones = Zone;
			}
			else
			{
				TDockZone Prev = Parent.FChildZones;
				while (Prev.FNextSibling != Sibling)
					Prev = Prev.FNextSibling;
				Zone.FNextSibling = Sibling;
				Prev.FNextSibling = Zone;
			}
		}

		private static TDockZone LastChild(TDockZone Parent)
		{
			TDockZone Result = Parent.FChildZones;
			while (Result != null && Result.FNextSibling != null)
				Result = Result.FNextSibling;
			return Result;
		}

		private static void Unlink(TDockZone Zone)
		{
			TDockZone Parent = Zone.FParentZone;
			// Zone must have a parent and be in that parent's list.
			if (Parent.FChildZones == Zone)
				Parent.FChildZones = Zone.FNextSibling;
			else
			{
				TDockZone Prev = Parent.FChildZones;
				while (Prev.FNextSibling != Zone)
					Prev = Prev.FNextSibling;
				Prev.FNextSibling = Zone.FNextSibling;
			}
			Zone.FParentZone = null;
			Zone.FNextSibling = null;
		}

		public virtual void RemoveControl(TControl Control)
		{
			TDockZone Zone = FindControlZone(Control);
			if (Zone == null)
				return;
			Control.DockOrientation = TDockOrientation.doNoOrient;
			// The replacement zone is kept, empty, for the next InsertControl to fill.
			if (Zone == FReplacementZone)
				Zone.FChildControl = null;
			else
				RemoveZone(Zone);
			ResetBounds(true);
		}

		// Takes Zone out; a zone left with one child gives way to that child.
		private void RemoveZone(TDockZone Zone)
		{
			TDockZone Parent = Zone.FParentZone;
			Unlink(Zone);
			// A parent left with one child is dissolved. Away from the top, the child takes the
			// parent's place in the grandparent. It is placed before the parent while the parent
			// can still serve as the anchor, and only then is the parent unlinked.
			if (Parent.FChildZones != null && Parent.FChildZones.FNextSibling == null)
			{
				TDockZone Only = Parent.FChildZones;
				if (Parent != FTopZone)
				{
					AddChild(Parent.FParentZone, Only, Parent, true);
					Unlink(Parent);
				}
				else if (Only.FChildControl == null)
				{
					// At the top, only a lone container is lifted; a lone control zone stays under
					// the top zone.
					FTopZone.FOrientation = Only.FOrientation;
					FTopZone.FChildZones = Only.FChildZones;
					for (TDockZone Child = FTopZone.FChildZones; Child != null; Child = Child.FNextSibling)
						Child.FParentZone = FTopZone;
				}
			}
			// An empty tree has no orientation.
			if (FTopZone.FChildZones == null)
				FTopZone.FOrientation = TDockOrientation.doNoOrient;
		}

		// The next InsertControl puts its control in Control's zone (a control replaced by another).
		public void SetReplacingControl(TControl Control)
		{
			FReplacementZone = FindControlZone(Control);
		}

		// Lays the zones out over the site's client area and moves the docked controls into them.
		public virtual void ResetBounds(bool Force)
		{
			// Nothing is laid out while updates are held or while the site is loading.
			if (FUpdateCount > 0 || (TComponentHelper.get_ComponentState(FDockSite) & TComponentState.csLoading) != 0)
				return;
			TRect R = FDockSite.ClientRect;
			// The border is taken from every side. A client area of 0,0,200,100 with a border of 2
			// becomes 2,2,198,98.
			Windows.InflateRect(ref R, -FBorderWidth, -FBorderWidth);
			// An unchanged area is skipped unless Force is set.
			if (!Force && Types.EqualRect(R, FOldRect))
				return;
			FOldRect = R;
			LayoutZone(FTopZone, R);
			FDockSite.Invalidate();
		}

		private void LayoutZone(TDockZone Zone, TRect R)
		{
			Zone.FZoneRect = R;
			if (Zone.FChildControl != null)
			{
				// The grabber strip comes off the zone. Min keeps the rectangle from inverting: a
				// zone 8 high with a 12-pixel grabber ends at zero height.
				if (GrabbersOnTop)
					R.Top = System.Math.Min(R.Top + FGrabberSize, R.Bottom);
				else
					R.Left = System.Math.Min(R.Left + FGrabberSize, R.Right);
				// A control whose parent is not the site keeps its bounds, though its zone
				// rectangle is still recorded.
				if (Zone.FChildControl.Parent == FDockSite)
					Zone.FChildControl.BoundsRect = R;
				return;
			}
			int Count = 0;
			for (TDockZone Child = Zone.FChildZones; Child != null; Child = Child.FNextSibling)
				if (Child.Visible)
					Count++;
			// Only visible children share the space; hidden ones keep their old FZoneRect.
			if (Count == 0)
				return;
			bool Stacked = Zone.FOrientation == TDockOrientation.doHorizontal;
			int Start = Stacked ? R.Top : R.Left;
			int Size = Stacked ? R.Bottom - R.Top : R.Right - R.Left;
			int I = 0;
			for (TDockZone Child = Zone.FChildZones; Child != null; Child = Child.FNextSibling)
			{
				if (!Child.Visible)
					continue;
				TRect ChildRect = R;
				// The split is by integer division, with no gaps, and the last child ends exactly
				// at Start plus Size. A Size of 100 over 3 children gives 0 to 33, 33 to 66 and 66
				// to 100.
				int From = Start + Size * I / Count;
				int To = Start + Size * (I + 1) / Count;
				if (Stacked)
				{
					ChildRect.Top = From;
					ChildRect.Bottom = To;
				}
				else
				{
					ChildRect.Left = From;
					ChildRect.Right = To;
				}
				LayoutZone(Child, ChildRect);
				I++;
			}
		}

		// The zone of Control, grabber included, in the site's client coordinates.
		public void GetControlBounds(TControl Control, out TRect CtlBounds)
		{
			TDockZone Zone = FindControlZone(Control);
			// A control that is not docked here falls back to its own BoundsRect.
			CtlBounds = Zone != null ? Zone.FZoneRect : Control.BoundsRect;
		}

		// Where Client would go, in screen coordinates, if dropped on the DropAlign side of DropCtl (or of the site).
		public virtual void PositionDockRect(TControl Client, TControl DropCtl, TAlign DropAlign, ref TRect DockRect)
		{
			TDockZone Zone = FindControlZone(DropCtl);
			// A drop on nothing, or on the dragged control itself, uses the whole client area. On
			// a site with no visible clients, the whole area is the answer.
			if (Zone == null || DropCtl == Client)
			{
				DockRect = FDockSite.ClientRect;
				if (FDockSite.VisibleDockClientCount == 0)
					DropAlign = TAlign.alClient;
			}
			else
				DockRect = Zone.FZoneRect;
			// The drop side keeps its half. From 0 to 200 across, alLeft gives 0 to 100.
			int MidX = (DockRect.Left + DockRect.Right) / 2;
			int MidY = (DockRect.Top + DockRect.Bottom) / 2;
			switch (DropAlign)
			{
				case TAlign.alLeft: DockRect.Right = MidX; break;
				case TAlign.alRight: DockRect.Left = MidX; break;
				case TAlign.alTop: DockRect.Bottom = MidY; break;
				case TAlign.alBottom: DockRect.Top = MidY; break;
			}
			// Two points, the rectangle's corners, are mapped from the site's client coordinates
			// to the screen (window 0).
			Windows.MapWindowPoints(FDockSite.Handle, 0, ref DockRect, 2);
		}

		// Paints the grabber of each docked control that shows.
		public virtual void PaintSite([HDC] uint DC)
		{
			ForEachAt(null, delegate(TDockZone Zone)
			{
				if (Zone.FChildControl == null || !Zone.FChildControl.Visible)
					return;
				TRect R = Zone.FZoneRect;
				if (GrabbersOnTop)
				{
					R.Bottom = R.Top + FGrabberSize;
					// The grabber is drawn inset, 2 pixels across and 3 down; the side layout
					// below swaps the two.
					Windows.InflateRect(ref R, -2, -3);
				}
				else
				{
					R.Right = R.Left + FGrabberSize;
					Windows.InflateRect(ref R, -3, -2);
				}
				Windows.DrawEdge(DC, ref R, Windows.BDR_RAISEDINNER, Windows.BF_RECT);
			});
		}

		// The tree as a stream: the version, then each zone: its orientation, then the docked control's
		// name, or the number of its child zones followed by them.
		public virtual void SaveToStream(TStream Stream)
		{
			// The version is 4 bytes.
			Stream.WriteBuffer(TreeStreamVersion, 4);
			WriteZone(Stream, FTopZone);
		}

		private static void WriteZone(TStream Stream, TDockZone Zone)
		{
			Stream.WriteBuffer((byte)Zone.FOrientation, 1);
			if (Zone.FChildControl != null)
			{
				byte[] Name = System.Text.Encoding.UTF8.GetBytes(Zone.FChildControl.Name);
				// A count of -1 marks a control zone, which ReadZone tells apart by Count being
				// below 0. A zone for a control named Tool takes 13 bytes: 1 for the orientation,
				// 4 for the marker, 4 for the length, and 4 for the name.
				Stream.WriteBuffer(-1, 4);
				// The length counts UTF-8 bytes, not characters.
				Stream.WriteBuffer(Name.Length, 4);
				Stream.WriteBuffer(Name, Name.Length);
				return;
			}
			int Count = 0;
			for (TDockZone Child = Zone.FChildZones; Child != null; Child = Child.FNextSibling)
				Count++;
			Stream.WriteBuffer(Count, 4);
			for (TDockZone Child = Zone.FChildZones; Child != null; Child = Child.FNextSibling)
				WriteZone(Stream, Child);
		}

		public virtual void LoadFromStream(TStream Stream)
		{
			int Version = 0;
			Stream.ReadBuffer(ref Version, 4);
			// A stream of another version leaves the tree as it was.
			if (Version != TreeStreamVersion)
				return;
			BeginUpdate();
			try
			{
				FTopZone = new TDockZone(this);
				ReadZone(Stream, FTopZone);
			}
			finally
			{
				EndUpdate();
			}
		}

		private void ReadZone(TStream Stream, TDockZone Zone)
		{
			byte Orientation = 0;
			int Count = 0;
			Stream.ReadBuffer(ref Orientation, 1);
			Stream.ReadBuffer(ref Count, 4);
			Zone.FOrientation = (TDockOrientation)Orientation;
			if (Count < 0)
			{
				int Length = 0;
				Stream.ReadBuffer(ref Length, 4);
				byte[] Name = new byte[Length];
				Stream.ReadBuffer(Name, Length);
				// A name no control answers to leaves the zone without a control, and such a zone
				// never shows.
				Zone.FChildControl = FindDockedControl(System.Text.Encoding.UTF8.GetString(Name));
				return;
			}
			for (int I = 0; I < Count; I++)
			{
				TDockZone Child = new TDockZone(this);
				AddChild(Zone, Child, null, false);
				ReadZone(Stream, Child);
			}
		}

		// A control docked on the site, or one of its owner's, by name.
		private TControl FindDockedControl(string Name)
		{
			// Names are compared ignoring case. Docked clients are searched before the site
			// owner's components.
			for (int I = 0; I < FDockSite.DockClientCount; I++)
				if (string.Compare(FDockSite.GetDockClients(I).Name, Name, StringComparison.OrdinalIgnoreCase) == 0)
					return FDockSite.GetDockClients(I);
			Component Owner = TComponentHelper.get_Owner(FDockSite);
			return Owner != null ? TComponentHelper.FindComponent(Owner, Name) as TControl : null;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DockTreeClassRef : ClassReference
		{
			// The class reference of TDockTree.
			public static DockTreeClassRef Instance;

			public DockTreeClassRef()
			{
				FInstanceTypeHandle = typeof(TDockTree).TypeHandle;
			}

			static DockTreeClassRef()
			{
				Instance = new DockTreeClassRef();
			}

			public virtual object CreateInstance(TWinControl DockSite)
			{
				return new TDockTree(DockSite);
			}
		}
	}

	/// <summary>The dock sites under the mouse while a control is dragged to dock (the Controls unit's site list).</summary>
	internal class ListHost
	{
		private const uint GW_HWNDNEXT = 2;
		private readonly TList FSites = new TList();

		public int Count
		{
			get { return FSites.Count; }
		}

		public void Clear()
		{
			FSites.Clear();
		}

		public void AddSite(TWinControl ASite)
		{
			FSites.Add(ASite);
		}

		// The site whose top-level window is the highest in z-order.
		public TWinControl GetTopSite()
		{
			if (FSites.Count == 0)
				return null;
			// A single site is returned without walking the z-order.
			if (FSites.Count == 1)
				return FSites.get_Items(0) as TWinControl;
			// The walk runs over top-level windows from the top of the z-order down. The first
			// site whose outermost parent matches wins; no match gives null.
			for (uint Wnd = Windows.GetTopWindow(Windows.GetDesktopWindow()); Wnd != 0; Wnd = Windows.GetWindow(Wnd, GW_HWNDNEXT))
			{
				for (int I = 0; I < FSites.Count; I++)
				{
					TWinControl TopParent = FSites.get_Items(I) as TWinControl;
					while (TopParent.Parent != null)
						TopParent = TopParent.Parent;
					if (TopParent.Handle == Wnd)
						return FSites.get_Items(I) as TWinControl;
				}
			}
			return null;
		}

		public void Free()
		{
			FSites.Clear();
		}
	}

}

namespace Borland.Vcl.Units
{
	public sealed partial class Controls
	{
		public const int CM_BASE = Messages.CM_BASE;
		public const int CM_PARENTCOLORCHANGED = Messages.CM_PARENTCOLORCHANGED;
		public const int CM_HITTEST = CM_BASE + 10;
		public const int CM_VISIBLECHANGED = CM_BASE + 11;
		public const int CM_ENABLEDCHANGED = Messages.CM_ENABLEDCHANGED;
		public const int CM_COLORCHANGED = CM_BASE + 13;
		public const int CM_FONTCHANGED = Messages.CM_FONTCHANGED;
		public const int CM_CURSORCHANGED = CM_BASE + 15;
		public const int CM_CTL3DCHANGED = CM_BASE + 16;
		public const int CM_TEXTCHANGED = Messages.CM_TEXTCHANGED;
		public const int CM_MOUSEENTER = Messages.CM_MOUSEENTER;
		public const int CM_MOUSELEAVE = Messages.CM_MOUSELEAVE;
		public const int CM_ENTER = CM_BASE + 26;
		public const int CM_DESIGNHITTEST = CM_BASE + 28;
		public const int CM_SHOWHINTCHANGED = CM_BASE + 34;
		public const int CM_PARENTSHOWHINTCHANGED = CM_BASE + 35;
		public const int CM_SYSFONTCHANGED = CM_BASE + 53;
		public const int CM_CHANGED = CM_BASE + 55;
		public const int CM_BIDIMODECHANGED = Messages.CM_BIDIMODECHANGED;
		public const int CM_PARENTBIDIMODECHANGED = CM_BASE + 61;
		public const int CM_MOUSEWHEEL = CM_BASE + 67;
		public const int CM_MOUSEACTIVATE = CM_BASE + 75;
		// The messages that carry objects are numbered 0x100 higher in VCL.NET.
		public const int CM_PARENTFONTCHANGED = CM_BASE + 0x100 + 8;
		public const int CM_HINTSHOW = CM_BASE + 0x100 + 48;
		public const int CM_DOCKNOTIFICATION = CM_BASE + 0x100 + 66;
		public const int CN_COMMAND = Messages.CN_COMMAND;

		/// <summary>
		/// These are taken from TModalResult so the two cannot disagree.
		/// </summary>
		public const int mrYes = (int)Borland.Vcl.TModalResult.mrYes;
		public const int mrNo = (int)Borland.Vcl.TModalResult.mrNo;
		public const Borland.Vcl.TCursor crDefault = Borland.Vcl.TCursor.crDefault;
		public const Borland.Vcl.TCursor crHourGlass = Borland.Vcl.TCursor.crHourGlass;

		public static Borland.Vcl.TDockTree.DockTreeClassRef DefaultDockTreeClass;
		internal static Borland.Vcl.TWinControl CreationControl;
		internal static Borland.Vcl.TControl DragControl;
		internal static Borland.Vcl.TControl CaptureControl;
		internal static Borland.Vcl.TDragImageList DragImageList;
		internal static Borland.Vcl.TWinControl NullDockSite;
		internal static Borland.Vcl.TControl FlagControl;

		// Starts following ADragObject: the capture window takes the mouse; an immediate drag moves at once.
		internal static void DragInit(Borland.Vcl.TDragObject ADragObject, bool Immediate, int Threshold)
		{
			// DragObject and DragCapture are set before any DragTo. The capture window's WndProc
			// reads both.
			DragObject = ADragObject;
			DragObject.DragTarget = null;
			Windows.GetCursorPos(out DragStartPos);
			DragObject.DragPos = DragStartPos;
			DragSaveCursor = Windows.GetCursor();
			DragCapture = DragObject.Capture();
			DragThreshold = Threshold;
			if (ADragObject is Borland.Vcl.TDragDockObject)
			{
				Borland.Vcl.TRect R = ((Borland.Vcl.TDragDockObject)ADragObject).DockRect;
				// This is the fraction of the dock rectangle to the mouse's left, and 0 when the
				// rectangle has no width. With Left 100, Right 300 and the mouse at 150, it is
				// 0.25.
				DragObject.FMouseDeltaX = R.Right > R.Left ? (double)(DragObject.DragPos.X - R.Left) / (R.Right - R.Left) : 0;
				DragObject.FMouseDeltaY = R.Bottom > R.Top ? (double)(DragObject.DragPos.Y - R.Top) / (R.Bottom - R.Top) : 0;
				if (Immediate)
				{
					ActiveDrag = Borland.Vcl.DragOperation.dopDock;
					((Borland.Vcl.TDragDockObject)ADragObject).DrawDragDockImage();
				}
				else
					ActiveDrag = Borland.Vcl.DragOperation.dopNone;
			}
			else
				ActiveDrag = Immediate ? Borland.Vcl.DragOperation.dopDrag : Borland.Vcl.DragOperation.dopNone;
			DragImageList = DragObject.GetDragImages();
			if (DragImageList != null)
				DragImageList.BeginDrag(Windows.GetDesktopWindow(), DragStartPos.X, DragStartPos.Y);
			// Each drag starts with an empty site list.
			QualifyingSites = new Borland.Vcl.ListHost();
			// Only an immediate drag moves at once; a deferred one does not call DragTo here.
			if (ActiveDrag != Borland.Vcl.DragOperation.dopNone)
				DragTo(DragStartPos);
		}
	}
}

namespace Borland.Vcl
{
	public partial class TControl
	{
		private static int FNextHashCode;
		/// <summary>
		/// Interlocked keeps codes distinct across threads, and the first one is 1. After 2^32
		/// controls the counter wraps, and codes can repeat.
		/// </summary>
		private readonly int FHashCode = System.Threading.Interlocked.Increment(ref FNextHashCode);

		// The VCL keys native items by a control's hash code (a tool button's 32-bit item data), so it must
		// be unique; Mono's default hash codes are not.
		public override int GetHashCode() { return FHashCode; }
	}
}
