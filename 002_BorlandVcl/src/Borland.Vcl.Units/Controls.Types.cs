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
			FFinalizeNotify += Notify;
		}

		~THwndWrapper()
		{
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
			if (Setting == 0)
				FWheelPresent = Windows.GetSystemMetrics(SM_MOUSEWHEELPRESENT) != 0;
		}

		public void SettingChanged(uint Setting)
		{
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
			uint Result = WinUtils.AllocateHWnd(new TWndMethod(MainWndProc));
			Windows.SetCapture(Result);
			return Result;
		}

		public virtual void ReleaseCapture([HWND] uint Handle)
		{
			Windows.ReleaseCapture();
			WinUtils.DeallocateHWnd(Handle);
		}

		protected internal void MainWndProc(ref TMessage Message)
		{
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
						TSmallPoint SP = new TWMMouse(Msg).Pos;
						TPoint P = new TPoint(SP.X, SP.Y);
						Windows.ClientToScreen(Controls.DragCapture, ref P);
						Controls.DragTo(P);
						break;
					case WM_CAPTURECHANGED:
						Controls.DragDone(false);
						break;
					case Messages.WM_LBUTTONUP:
					case Messages.WM_RBUTTONUP:
						Controls.DragDone(!FRightClickCancels || Msg.Msg == Messages.WM_LBUTTONUP);
						break;
					case Messages.WM_RBUTTONDOWN:
						// A right click cancels the drag when the object asks for it.
						if (FRightClickCancels)
							Controls.DragDone(false);
						break;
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
			if (Source is TBaseDragControlObject)
				FControl = ((TBaseDragControlObject)Source).Control;
		}

		protected internal virtual void EndDrag(object Target, int X, int Y)
		{
			FControl.DoEndDrag(Target, X, Y);
		}

		protected internal override void Finished(object Target, int X, int Y, bool Accepted)
		{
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
			public static BaseDragControlObjectFactory aiw;

			public BaseDragControlObjectFactory()
			{
				FInstanceTypeHandle = typeof(TBaseDragControlObject).TypeHandle;
				FClassParent = typeof(TDragObject);
			}

			static BaseDragControlObjectFactory()
			{
				aiw = new BaseDragControlObjectFactory();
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

		public TDockZone(TDockTree Tree)
		{
			FTree = Tree;
		}

		// A zone shows while its control, or one of its child zones, shows.
		public bool Visible
		{
			get
			{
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
			FCanvas = new TControlCanvas();
			((TControlCanvas)FCanvas).Control = this;
		}

		public override void Dispose()
		{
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
			get { return (ControlStyle & TControlStyle.csOpaque) == 0; }
			set
			{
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
			if (Message.DC == 0)
				return;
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
				FClassParent = TControl.ControlClass.agi;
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
			if (A != null && A.DoHint(ref HintStr) && A.ShortCut != (TShortCut)0 && !string.IsNullOrEmpty(HintStr))
				HintStr = string.Format("{0} ({1})", HintStr, Menus.ShortCutToText(A.ShortCut));
			return true;
		}

		protected internal override bool IsCaptionLinked()
		{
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
			public static ActionLinkClassRef agj;

			public ActionLinkClassRef()
			{
				FInstanceTypeHandle = typeof(TControlActionLink).TypeHandle;
				FClassParent = typeof(TActionLink);
			}

			static ActionLinkClassRef()
			{
				agj = new ActionLinkClassRef();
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
				FClassParent = TControlActionLink.ActionLinkClassRef.agj;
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
		public TCMChanged() { }
		public TCMChanged(TMessage Message) : base(Message) { }
	}

	public class TCMChildKey : TMessageCracker
	{
		public TCMChildKey() { }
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
		public TCMMouseWheel() { }
		public TCMMouseWheel(TMessage Message) : base(Message) { }

		// The shift state takes the low word of WParam, where WM_MOUSEWHEEL keeps its key flags.
		public TShiftState ShiftState
		{
			get { return (TShiftState)LoWord(WParam); }
			set { WParam = (WParam & unchecked((int)0xFFFF0000)) | ((int)value & 0xFFFF); }
		}

		public short WheelDelta
		{
			get { return HiWord(WParam); }
			set { WParam = (WParam & 0xFFFF) | ((ushort)value << 16); }
		}

		public TSmallPoint Pos
		{
			get { return TSmallPoint.Create((uint)LParam); }
			set { LParam = (ushort)value.X | ((ushort)value.Y << 16); }
		}
	}

	public class TCMParentFontChanged : TCMObjectMsg
	{
		public TCMParentFontChanged() { }
		public TCMParentFontChanged(TMessage Message) : base(Message) { }

		public TFont Font
		{
			get { return GetLObject() as TFont; }
			set { SetLObject(value); }
		}
	}

	public class TCMPopupHWndDestroy : TMessageCracker
	{
		public TCMPopupHWndDestroy() { }
		public TCMPopupHWndDestroy(TMessage Message) : base(Message) { }

		// WParam points at the popup form's information in native memory.
		public TPopupFormInfo PopupFormInfo
		{
			get { return (TPopupFormInfo)Marshal.PtrToStructure((IntPtr)WParam, typeof(TPopupFormInfo)); }
		}

		public uint PopupControlWnd
		{
			[return: HWND] get { return (uint)LParam; }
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
			DragObject = ADragObject;
			DragObject.DragTarget = null;
			Windows.GetCursorPos(out DragStartPos);
			DragObject.DragPos = DragStartPos;
			DragSaveCursor = Windows.GetCursor();
			DragCapture = DragObject.Capture();
			DragThreshold = Threshold;
			if (ADragObject is Borland.Vcl.TDragDockObject)
			{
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
			QualifyingSites = new Borland.Vcl.ListHost();
			if (ActiveDrag != Borland.Vcl.DragOperation.dopNone)
				DragTo(DragStartPos);
		}
	}
}
