/*
 * Holds the shared static state and helper routines behind forms and the application object. The
 * static constructor sets defaults, creates the native callback delegates, runs the class
 * constructors of the units this one depends on, and then calls InitializeForms.
 * DisableTaskWindows enumerates the thread's windows through DoDisableWindow, builds an ImageHost
 * list of the windows it disabled, and returns that list for a later EnableTaskWindows call.
 * HookHintHooks and UnhookHintHooks start and stop a message hook and a polling thread that drive
 * hint cancellation. The enumeration callbacks receive only a window handle, so they read and
 * write the Task* static fields, which their callers set up beforehand.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace Borland.Vcl.Units
{
	/// <summary>
	/// Forms.pas
	/// </summary>
	public sealed partial class Forms
	{
		/// <summary>
		/// InitProcs sets this to true only when the loaded user32 exports
		/// SetLayeredWindowAttributes.
		/// </summary>
		public static bool SupportsLayeredWindowAttributes;
		internal static bool FocusMessages;
		/// <summary>
		/// SendFocusMessage compares this counter before and after a message, and SaveFocusState
		/// and RestoreFocusState take and put back snapshots of it.
		/// </summary>
		internal static int FocusCount;
		/// <summary>
		/// Message id that InitializeForms gets by registering the "TaskbarCreated" string.
		/// </summary>
		internal static int RM_TaskbarCreated;
		/// <summary>
		/// The window that the enumeration callbacks skip, set by DisableTaskWindows and
		/// FindTopMostWindow before they enumerate.
		/// </summary>
		internal static uint TaskActiveWindow;
		/// <summary>
		/// Outputs of DoFindWindow: the first non-topmost and the first topmost candidate window,
		/// or 0 when none was seen.
		/// </summary>
		internal static uint TaskFirstWindow;
		internal static uint TaskFirstTopMost;
		internal static bool DisablingWindows;
		/// <summary>
		/// Head of the list that DoDisableWindow builds during DisableTaskWindows. The field is put
		/// back to its earlier value once that call ends.
		/// </summary>
		internal static global::Borland.Vcl.ImageHost TaskWindowList;
		/// <summary>
		/// Set by the hint thread itself, so UnhookHintHooks can tell whether it is running on that
		/// thread.
		/// </summary>
		internal static uint HintThreadID;
		/// <summary>
		/// Signalled by UnhookHintHooks to end the polling loop in HintMouseThread.
		/// </summary>
		internal static global::Borland.Vcl.ControlHost HintDoneEvent;
		/// <summary>
		/// Hook handle, or 0 when no hook is installed.
		/// </summary>
		internal static uint HintHook;
		/// <summary>
		/// Thread handle, or 0 when no hint thread is running.
		/// </summary>
		internal static int HintThread;
		/// <summary>
		/// Because these delegates sit in static fields, they stay reachable for as long as native
		/// code may call back through them.
		/// </summary>
		internal static readonly global::Borland.Vcl.TFNTimerProc HintTimerDelegate;
		internal static readonly global::Borland.Vcl.TFNThreadStartRoutine HintThreadDelegate;
		internal static readonly global::Borland.Vcl.TFNHookProc HintHookDelegate;
		/// <summary>
		/// Three monitor fallback flags, in the order nearest, null, primary, used by position 0 to
		/// 2.
		/// </summary>
		internal static readonly uint[] MonitorDefaultFlags;
		/// <summary>
		/// A value of 0 means no idle timer is pending. IdleTimerProc kills the timer and sets this
		/// back to 0.
		/// </summary>
		internal static int IdleTimerHandle;
		internal static global::Borland.Vcl.TFNTimerProc IdleTimerDelegate;
		internal static bool AppVisible;
		
		static Forms()
		{
			HintWindowClass = global::Borland.Vcl.THintWindow.HintWindowFactory.Instance;
			SupportsLayeredWindowAttributes = false;
			FocusMessages = true;
			FocusCount = 0;
			TaskActiveWindow = 0;
			TaskFirstWindow = 0;
			TaskFirstTopMost = 0;
			DisablingWindows = false;
			TaskWindowList = null;
			// Each delegate is created once here and reused for every timer, thread or hook
			// registration.
			HintTimerDelegate = new global::Borland.Vcl.TFNTimerProc(HintTimerProc);
			HintThreadDelegate = new global::Borland.Vcl.TFNThreadStartRoutine(HintMouseThread);
			HintHookDelegate = new global::Borland.Vcl.TFNHookProc(HintGetMsgHook);
			MonitorDefaultFlags = new uint[]{global::Borland.Vcl.Units.Windows.MONITOR_DEFAULTTONEAREST,
				global::Borland.Vcl.Units.Windows.MONITOR_DEFAULTTONULL,
				global::Borland.Vcl.Units.Windows.MONITOR_DEFAULTTOPRIMARY};
			AppVisible = false;
			// These calls run after the fields above are set, and they complete each dependency's
			// static initialization before InitializeForms runs.
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Imm).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MultiMon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HelpIntfs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Printers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdActns).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysConst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			InitializeForms();
		}
		
		private sealed class FormTypeHolder
		{
			private TScrollBarKind TScrollBarKind;
			private TScrollBarInc TScrollBarInc;
			private TScrollBarStyle TScrollBarStyle;
			private TWindowState TWindowState;
			private TFormBorderStyle TFormBorderStyle;
			private TBorderStyle TBorderStyle;
			private IDesignerHook IDesignerHook;
			private IOleForm IOleForm;
			private TPopupWnd TPopupWnd;
			private TPopupWnd[] TPopupWndArray;
			private TFormStyle TFormStyle;
			private TBorderIcon TBorderIcon;
			private TBorderIcons TBorderIcons;
			private TPosition TPosition;
			private TDefaultMonitor TDefaultMonitor;
			private TPrintScale TPrintScale;
			private TShowAction TShowAction;
			private TTileMode TTileMode;
			private TCloseAction TCloseAction;
			private TCloseEvent TCloseEvent;
			private TCloseQueryEvent TCloseQueryEvent;
			private TFormState TFormState;
			private TShortCutEvent TShortCutEvent;
			private THelpEvent THelpEvent;
			private TPopupMode TPopupMode;
			private IMDIForm IMDIForm;
			private TMonitor TMonitor;
			private TCursorRec TCursorRec;
			private TCursorInfo TCursorInfo;
			private TMonitorDefaultTo TMonitorDefaultTo;
			private TTimerMode TTimerMode;
			private TWindowHook TWindowHook;
			private TMessageEvent TMessageEvent;
			private TExceptionEvent TExceptionEvent;
			private TGetHandleEvent TGetHandleEvent;
			private TIdleEvent TIdleEvent;
			private TSettingChangeEvent TSettingChangeEvent;
			private TApplicationResources TApplicationResources;
		}
		
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);
		
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);
		
		/// <summary>
		/// Two overloads: this one passes a managed delegate as the previous window procedure, and
		/// the next one passes a raw pointer.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern int CallWindowProc(global::Borland.Vcl.TFNWndProc lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);
		
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern int CallWindowProc(IntPtr lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);
		
		[return : TFocusState]
		public static int SaveFocusState()
		{
			int Result = default(int);
			Result = FocusCount;
			return Result;
		}
		
		public static void RestoreFocusState([TFocusState] int FocusState)
		{
			FocusCount = FocusState;
		}
		
		/// <summary>
		/// Adds or removes WS_EX_CLIENTEDGE on an MDI client window. A zero handle is ignored, and
		/// the method returns early when the style already matches, so no needless frame change
		/// happens.
		/// </summary>
		internal static void ShowMDIClientEdge(int ClientHandle, bool ShowEdge)
		{
			if (ClientHandle != 0)
			{
				int Style = default(int);
				Style = Windows.GetWindowLong((uint)ClientHandle, Windows.GWL_EXSTYLE);
				if (ShowEdge)
				{
					if ((Style & Windows.WS_EX_CLIENTEDGE) != 0)
					{
						return;
					}
					Style |= Windows.WS_EX_CLIENTEDGE;
				}
				else
				{
					if ((Style & Windows.WS_EX_CLIENTEDGE) == 0)
					{
						return;
					}
					Style &= ~Windows.WS_EX_CLIENTEDGE;
				}
				Windows.SetWindowLong((uint)ClientHandle, Windows.GWL_EXSTYLE, Style);
				// SWP_FRAMECHANGED makes Windows recalculate the non-client frame after the style
				// change. The other flags keep position, size, z-order and activation as they are.
				Windows.SetWindowPos((uint)ClientHandle, 0, 0, 0, 0, 0, Windows.SWP_FRAMECHANGED | Windows.SWP_NOACTIVATE | Windows.SWP_NOZORDER | Windows.SWP_NOSIZE | Windows.SWP_NOMOVE);
			}
		}
		
		/// <summary>
		/// Tears down the application in a fixed order: hide popups and hints, destroy components,
		/// free the test library, clear the window icon, then free the icon, Screen and Mouse
		/// objects, and finally remove the CheckIniChange hook.
		/// </summary>
		internal static void DoneApplication()
		{
			if (Application.Handle != 0)
			{
				Windows.ShowOwnedPopups(Application.Handle, false);
			}
			Application.CancelHint();
			Application.ShowHint = false;
			Application.Destroying();
			Application.DestroyComponents();
			if (Application.FTestLib != 0)
			{
				Windows.FreeLibrary(Application.FTestLib);
				Application.FTestLib = 0;
			}
			if ((Application.Handle != 0 && Application.FHandleCreated && global::Borland.Vcl.Units.Controls.NewStyleControls))
			{
				// wParam 1 is ICON_BIG with lParam 0, which clears the window's big icon before
				// FIcon is freed below.
				SendMessage(Application.Handle, Messages.WM_SETICON, 1, 0);
			}
			// FreeAndNil takes a ref object, so each field is copied to an object local, freed,
			// and then assigned back, which leaves it null.
			object IconObject = Application.FIcon;
			SysUtils.FreeAndNil(ref IconObject);
			Application.FIcon = IconObject as TIcon;
			object ScreenObject = Screen;
			SysUtils.FreeAndNil(ref ScreenObject);
			Screen = ScreenObject as TScreen;
			object MouseObject = Controls.Mouse;
			SysUtils.FreeAndNil(ref MouseObject);
			Controls.Mouse = MouseObject as TMouse;
			Application.UnhookMainWindow(Application.CheckIniChange);
		}
		
		/// <summary>
		/// Callback for EnumThreadWindows. It skips the active window and any window that is
		/// already hidden or disabled, so EnableTaskWindows only re-enables windows this pass
		/// disabled. Each disabled window is pushed onto the head of TaskWindowList.
		/// </summary>
		internal static LongBool DoDisableWindow([HWND] uint Window, int Data)
		{
			LongBool Result = default(LongBool);
			global::Borland.Vcl.ImageHost P;
			if ((Window != TaskActiveWindow && Windows.IsWindowVisible(Window) != false && Windows.IsWindowEnabled(Window) != false))
			{
				P = new global::Borland.Vcl.ImageHost();
				P.Next = TaskWindowList;
				P.Window = Window;
				TaskWindowList = P;
				Windows.EnableWindow(Window, false);
			}
			// Returning -1, which is non-zero, keeps the enumeration going across every thread
			// window.
			Result = unchecked((LongBool)(-1));
			return Result;
		}
		
		/// <summary>
		/// Removes and dispatches only WM_ENABLE messages, for any window of the thread, so queued
		/// enable changes are handled before windows are tested with IsWindowEnabled.
		/// </summary>
		internal static void PumpPendingMessages()
		{
			global::Borland.Vcl.tagMSG Msg = default(global::Borland.Vcl.tagMSG);
			while (Windows.PeekMessage(out Msg, 0, Messages.WM_ENABLE, Messages.WM_ENABLE, global::Borland.Vcl.Units.Windows.PM_REMOVE) != false)
			{
				Windows.DispatchMessage(ref Msg);
			}
		}
		
		/// <summary>
		/// Disables every visible, enabled window of the current thread except ActiveWindow, and
		/// returns the list as an object, or null when nothing was disabled. Example: if windows A,
		/// B (active) and C are enumerated in that order, A and C are disabled and the result is C
		/// then A. The Task* fields are saved and restored so a call made while another is in
		/// progress leaves the outer call's state intact.
		/// </summary>
		public static object DisableTaskWindows([HWND] uint ActiveWindow)
		{
			object Result = default(object);
			uint SaveActiveWindow = default(uint);
			global::Borland.Vcl.ImageHost SaveWindowList = default(global::Borland.Vcl.ImageHost);
			TFNWndEnumProc Filters = default(TFNWndEnumProc);
			PumpPendingMessages();
			Result = null;
			SaveActiveWindow = TaskActiveWindow;
			SaveWindowList = TaskWindowList;
			TaskActiveWindow = ActiveWindow;
			TaskWindowList = null;
			Filters = new TFNWndEnumProc(DoDisableWindow);
			try
			{
				try
				{
					DisablingWindows = true;
					Windows.EnumThreadWindows(global::Borland.Vcl.Units.Windows.GetCurrentThreadId(), Filters, 0);
					Result = TaskWindowList;
				}
				catch (Exception E)
				{
					global::Borland.Delphi.Units.System.LastException = E;
					// On failure, the windows disabled so far are re-enabled before the exception
					// is rethrown.
					EnableTaskWindows(TaskWindowList);
					throw;
				}
			}
			finally
			{
				DisablingWindows = false;
				TaskWindowList = SaveWindowList;
				TaskActiveWindow = SaveActiveWindow;
			}
			return Result;
		}
		
		/// <summary>
		/// Any value that is not an ImageHost, including null, does nothing. IsWindow skips list
		/// entries whose windows were destroyed after they were disabled.
		/// </summary>
		public static void EnableTaskWindows(object WindowList)
		{
			global::Borland.Vcl.ImageHost P;
			P = WindowList as global::Borland.Vcl.ImageHost;
			if (P != null)
			{
				do
				{
					if (Windows.IsWindow(P.Window) != false)
					{
						Windows.EnableWindow(P.Window, true);
					}
					P = P.Next;
				}
				while (P != null);
			}
		}
		
		/// <summary>
		/// Skips the active window and the application window, and records only the first
		/// non-topmost and the first topmost visible, enabled window, because each field is set
		/// only while it is still 0.
		/// </summary>
		internal static LongBool DoFindWindow([HWND] uint Window, int Param)
		{
			LongBool Result = default(LongBool);
			if ((Window != TaskActiveWindow && Window != Application.Handle && Windows.IsWindowVisible(Window) != false && Windows.IsWindowEnabled(Window) != false))
			{
				if ((Windows.GetWindowLong(Window, Windows.GWL_EXSTYLE) & Windows.WS_EX_TOPMOST) == 0)
				{
					if (TaskFirstWindow == 0)
					{
						TaskFirstWindow = Window;
					}
				}
				else
				{
					if (TaskFirstTopMost == 0)
					{
						TaskFirstTopMost = Window;
					}
				}
			}
			Result = unchecked((LongBool)(-1));
			return Result;
		}
		
		/// <summary>
		/// Prefers a non-topmost window and otherwise returns a topmost one, or 0. Example: if
		/// topmost T is enumerated before normal window N, the method returns N.
		/// </summary>
		[return : HWND]
		internal static uint FindTopMostWindow([HWND] uint ActiveWindow)
		{
			uint Result = default(uint);
			TFNWndEnumProc Filter = default(TFNWndEnumProc);
			TaskActiveWindow = ActiveWindow;
			TaskFirstWindow = 0;
			TaskFirstTopMost = 0;
			Filter = new TFNWndEnumProc(DoFindWindow);
			Windows.EnumThreadWindows(global::Borland.Vcl.Units.Windows.GetCurrentThreadId(), Filter, 0);
			if (TaskFirstWindow != 0)
			{
				Result = TaskFirstWindow;
			}
			else
			{
				Result = TaskFirstTopMost;
			}
			return Result;
		}
		
		/// <summary>
		/// Returns false when handling Msg changed FocusCount. SendMessage is synchronous, so the
		/// comparison sees the change.
		/// </summary>
		internal static bool SendFocusMessage([HWND] uint Window, ushort Msg)
		{
			bool Result = default(bool);
			int Count = default(int);
			Count = FocusCount;
			SendMessage(Window, Msg, 0, 0);
			Result = FocusCount == Count;
			return Result;
		}
		
		/// <summary>
		/// Starts a FocusWindowFinder with the active window and Found false, runs its
		/// CheckTaskWindow over the thread's windows, and returns whatever Found ends up as.
		/// </summary>
		public static bool ForegroundTask()
		{
			bool Result = default(bool);
			global::Borland.Vcl.FocusWindowFinder P = new global::Borland.Vcl.FocusWindowFinder();
			P.FocusWnd = Windows.GetActiveWindow();
			P.Found = false;
			TFNWndEnumProc CheckProc = new TFNWndEnumProc(P.CheckTaskWindow);
			Windows.EnumThreadWindows(global::Borland.Vcl.Units.Windows.GetCurrentThreadId(), CheckProc, 0);
			Result = P.Found;
			return Result;
		}
		
		// Finds a component instance anywhere in the application, returns nil if not found.
		
		internal static Component FindGlobalComponent([In()] string Name)
		{
			Component Comp;
			int I = default(int);
			int FormLast = Screen.FormCount - 1;
			for (I = 0; I <= FormLast; I++)
			{
				Comp = Screen.get_Forms(I);
				if (((int)TComponentHelper.get_ComponentState(Comp) & (int)TComponentState.csInline) == 0 && SysUtils.CompareText(Name, TComponentHelper.get_Name(Comp)) == 0)
				{
					return Comp;
				}
			}
			int ModuleLast = Screen.DataModuleCount - 1;
			for (I = 0; I <= ModuleLast; I++)
			{
				Comp = Screen.get_DataModules(I);
				if (SysUtils.CompareText(Name, TComponentHelper.get_Name(Comp)) == 0)
				{
					return Comp;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Keys is an MK_* mask from a mouse message. Alt is not in that mask, so it is read from
		/// GetKeyState, where a negative result means the key is down. Example: MK_SHIFT|MK_LBUTTON
		/// with Alt up gives ssShift and ssLeft.
		/// </summary>
		public static TShiftState KeysToShiftState(ushort Keys)
		{
			TShiftState Result = default(TShiftState);
			if ((Keys & global::Borland.Vcl.Units.Windows.MK_SHIFT) != 0)
			{
				Result |= TShiftState.ssShift;
			}
			if ((Keys & global::Borland.Vcl.Units.Windows.MK_CONTROL) != 0)
			{
				Result |= TShiftState.ssCtrl;
			}
			if ((Keys & global::Borland.Vcl.Units.Windows.MK_LBUTTON) != 0)
			{
				Result |= TShiftState.ssLeft;
			}
			if ((Keys & global::Borland.Vcl.Units.Windows.MK_RBUTTON) != 0)
			{
				Result |= TShiftState.ssRight;
			}
			if ((Keys & global::Borland.Vcl.Units.Windows.MK_MBUTTON) != 0)
			{
				Result |= TShiftState.ssMiddle;
			}
			if (Windows.GetKeyState(global::Borland.Vcl.Units.Windows.VK_MENU) < 0)
			{
				Result |= TShiftState.ssAlt;
			}
			return Result;
		}
		
		/// <summary>
		/// KeyData is a keyboard message lParam. Bit 29, the context code, is set while Alt is
		/// held. Shift and Ctrl come from GetKeyState, and mouse buttons are never reported.
		/// </summary>
		public static TShiftState KeyDataToShiftState(int KeyData)
		{
			TShiftState Result = default(TShiftState);
			if (Windows.GetKeyState(global::Borland.Vcl.Units.Windows.VK_SHIFT) < 0)
			{
				Result |= TShiftState.ssShift;
			}
			if (Windows.GetKeyState(global::Borland.Vcl.Units.Windows.VK_CONTROL) < 0)
			{
				Result |= TShiftState.ssCtrl;
			}
			if ((KeyData & (1 << 29)) != 0)
			{
				Result |= TShiftState.ssAlt;
			}
			return Result;
		}
		
		/// <summary>
		/// Expects a key-state array as filled by GetKeyboardState, where bit 0x80 of an entry
		/// means down. The array must reach every virtual-key index used here, or indexing throws.
		/// </summary>
		public static TShiftState KeyboardStateToShiftState([In()] byte[] KeyboardState)
		{
			TShiftState Result = default(TShiftState);
			if ((KeyboardState[Windows.VK_SHIFT] & 0x80) != 0)
			{
				Result |= TShiftState.ssShift;
			}
			if ((KeyboardState[Windows.VK_CONTROL] & 0x80) != 0)
			{
				Result |= TShiftState.ssCtrl;
			}
			if ((KeyboardState[Windows.VK_MENU] & 0x80) != 0)
			{
				Result |= TShiftState.ssAlt;
			}
			if ((KeyboardState[Windows.VK_LBUTTON] & 0x80) != 0)
			{
				Result |= TShiftState.ssLeft;
			}
			if ((KeyboardState[Windows.VK_RBUTTON] & 0x80) != 0)
			{
				Result |= TShiftState.ssRight;
			}
			if ((KeyboardState[Windows.VK_MBUTTON] & 0x80) != 0)
			{
				Result |= TShiftState.ssMiddle;
			}
			return Result;
		}
		
		// Returns true if the string includes the hot-key for the given
		// virtual key code.
		
		public static bool IsAccel(ushort VK, [In()] string Str)
		{
			bool Result = default(bool);
			Result = SysUtils.CompareText(((char) VK).ToString(), Menus.GetHotkey(Str)) == 0;
			return Result;
		}
		
		/// <summary>
		/// At design time TopForm is forced to false. When TopForm is true, the loop climbs to the
		/// root control and returns it only if it is a form. When TopForm is false, it stops at the
		/// first TCustomForm, which may be Control itself. Example: form F parented inside form G
		/// gives G with true and F with false.
		/// </summary>
		public static TCustomForm GetParentForm(TControl Control, [Optional()] [DefaultParameterValue(true)] bool TopForm)
		{
			TCustomForm Result = default(TCustomForm);
			if (((int)TComponentHelper.get_ComponentState((Component)Control) & (int)TComponentState.csDesigning) != 0)
			{
				TopForm = false;
			}
			while (true)
			{
				if (!TopForm && Control is TCustomForm)
				{
					break;
				}
				if (Control.Parent == null)
				{
					break;
				}
				Control = Control.Parent;
			}
			if (Control is TCustomForm)
			{
				Result = Control as TCustomForm;
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		
		public static TCustomForm ValidParentForm(TControl Control, [Optional()] [DefaultParameterValue(true)] bool TopForm)
		{
			TCustomForm Result = default(TCustomForm);
			Result = GetParentForm(Control, TopForm);
			if (Result == null)
			{
				// No form was found, so the method throws with the SParentRequired text formatted
				// with the control's name.
				throw EInvalidOperation.CreateFmt(EInvalidOperation.InvalidOperationClass.Instance, global::Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SParentRequired"), new object [] {Control.Name});
			}
			return Result;
		}
		
		[return : HWND]
		internal static uint GetNonToolWindowPopupParent([HWND] uint WndParent)
		{
			uint Result = default(uint);
			Result = Windows.GetParent(WndParent);
			while (Result != 0)
			{
				if ((Windows.GetWindowLong(Result, Windows.GWL_EXSTYLE) & Windows.WS_EX_TOOLWINDOW) != Windows.WS_EX_TOOLWINDOW)
				{
					break;
				}
				Result = Windows.GetParent(Result);
			}
			if (Result == 0)
			{
				if (Application.MainForm != null && (Windows.GetWindowLong(Application.MainForm.Handle, Windows.GWL_EXSTYLE) & Windows.WS_EX_TOOLWINDOW) == 0)
				{
					Result = Application.MainForm.Handle;
				}
				else
				{
					Result = Application.Handle;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Climbs to the nearest form ancestor, or to the root when no form is met first, and sends
		/// Msg there unless that control is Form. A null Control does nothing.
		/// </summary>
		internal static void DoNestedActivation(uint Msg, TWinControl Control, TCustomForm Form)
		{
			if (Control != null)
			{
				while (Control.Parent != null)
				{
					if (Control is TCustomForm)
					{
						break;
					}
					Control = Control.Parent;
				}
				if ((Control != null && !Control.Equals(Form)))
				{
					SendMessage(Control.Handle, Msg, 0, 0);
				}
			}
		}
		
		/// <summary>
		/// SPI_GETNONCLIENTMETRICS needs the structure size in the first int of the buffer, so it
		/// is written before the call. NCM is overwritten only on success, and the unmanaged buffer
		/// is freed even if marshaling throws.
		/// </summary>
		public static bool GetNonClientMetrics(ref global::Borland.Vcl.tagNONCLIENTMETRICS NCM)
		{
			bool Result = default(bool);
			int NCMSize = default(int);
			Result = false;
			NCMSize = Marshal.SizeOf(typeof(global::Borland.Vcl.tagNONCLIENTMETRICS));
			IntPtr NCMPtr = Marshal.AllocHGlobal(NCMSize);
			try
			{
				Marshal.WriteInt32(NCMPtr, NCMSize);
				if (Windows.SystemParametersInfo(Windows.SPI_GETNONCLIENTMETRICS, (uint)NCMSize, NCMPtr, 0) != false)
				{
					NCM = (global::Borland.Vcl.tagNONCLIENTMETRICS) Marshal.PtrToStructure(NCMPtr, typeof(global::Borland.Vcl.tagNONCLIENTMETRICS));
					Result = true;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(NCMPtr);
			}
			return Result;
		}
		
		// Get a non-blank hint from a control or its parents
		
		internal static string GetHint(TControl Control)
		{
			string Result = default(string);
			if (Control != null)
			{
				do
				{
					if (string.IsNullOrEmpty(Control.Hint))
					{
						Control = Control.Parent;
					}
					else
					{
						Result = Control.Hint;
						return Result;
					}
				}
				while (Control != null);
			}
			Result = "";
			return Result;
		}
		
		/// <summary>
		/// Returns the nearest control, itself or an ancestor, whose ShowHint is true. It returns
		/// null when none has it, or when that control is in design mode.
		/// </summary>
		internal static TControl GetHintControl(TControl Control)
		{
			TControl Result = default(TControl);
			Result = Control;
			while (Result != null)
			{
				if (Result.ShowHint != false)
				{
					break;
				}
				Result = Result.Parent;
			}
			if (Result != null && ((int)TComponentHelper.get_ComponentState((Component)Result) & (int)TComponentState.csDesigning) != 0)
			{
				Result = null;
			}
			return Result;
		}
		
		/// <summary>
		/// Exceptions go to Application.HandleException instead of escaping through the native
		/// timer callback. LastException is set only while the handler runs.
		/// </summary>
		internal static void HintTimerProc([HWND] uint Wnd, uint Msg, uint TimerID, uint SysTime)
		{
			if (Application != null)
			{
				try
				{
					Application.HintTimerExpired();
				}
				catch (Exception E)
				{
					global::Borland.Delphi.Units.System.LastException = E;
					Application.HandleException(Application);
					global::Borland.Delphi.Units.System.LastException = null;
				}
			}
		}
		
		/// <summary>
		/// Runs on its own thread and wakes every 100 ms until HintDoneEvent is signalled,
		/// cancelling the hint once the cursor is no longer over a VCL window. The return value 0
		/// is the thread's exit code.
		/// </summary>
		internal static uint HintMouseThread(IntPtr Param)
		{
			uint Result = default(uint);
			TPoint P;
			HintThreadID = Windows.GetCurrentThreadId();
			while (Windows.WaitForSingleObject(HintDoneEvent.Handle, 100) == global::Borland.Vcl.Units.Windows.WAIT_TIMEOUT)
			{
				if (Application != null && Application.FHintControl != null)
				{
					Windows.GetCursorPos(out P);
					if (Controls.FindVCLWindow(P) == null)
					{
						Application.CancelHint();
					}
				}
			}
			Result = 0;
			return Result;
		}
		
		internal static int HintGetMsgHook(int nCode, int wParam, int LParam)
		{
			int Result = default(int);
			global::Borland.Vcl.tagMSG P = default(global::Borland.Vcl.tagMSG);
			// The next hook is called first so the chain always proceeds. Messages are inspected
			// only when nCode is non-negative.
			Result = Windows.CallNextHookEx(HintHook, nCode, wParam, LParam);
			if (nCode >= 0 && Application != null)
			{
				// LParam points to a native MSG that is copied into a managed struct. Changes
				// IsHintMsg makes to the copy are not written back.
				P = (global::Borland.Vcl.tagMSG) Marshal.PtrToStructure((IntPtr) LParam, typeof(global::Borland.Vcl.tagMSG));
				Application.IsHintMsg(ref P);
			}
			return Result;
		}
		
		/// <summary>
		/// Does nothing once Application.FRunning is set. Otherwise each resource is created only
		/// if it is missing, so repeated calls do not duplicate the hook, event or thread.
		/// </summary>
		internal static void HookHintHooks()
		{
			if (!Application.FRunning)
			{
				if (HintHook == 0)
				{
					HintHook = Windows.SetWindowsHookEx(global::Borland.Vcl.Units.Windows.WH_GETMESSAGE, HintHookDelegate, 0, Windows.GetCurrentThreadId());
				}
				if (HintDoneEvent == null)
				{
					HintDoneEvent = new global::Borland.Vcl.ControlHost();
				}
				if (HintThread == 0)
				{
					uint Dummy = default(uint);
					// The thread id from CreateThread is discarded, because HintMouseThread
					// records its own id in HintThreadID.
					HintThread = Windows.CreateThread(IntPtr.Zero, 1000, HintThreadDelegate, IntPtr.Zero, 0, out Dummy);
				}
			}
		}
		
		internal static void UnhookHintHooks()
		{
			if (HintHook != 0)
			{
				Windows.UnhookWindowsHookEx(HintHook);
			}
			HintHook = 0;
			if (HintThread != 0)
			{
				// Signalling the event ends the polling loop. The wait uses uint.MaxValue, the
				// infinite timeout, and is skipped when called on the hint thread itself, since
				// that thread cannot wait for its own exit.
				Windows.SetEvent(HintDoneEvent.Handle);
				if (Windows.GetCurrentThreadId() != HintThreadID)
				{
					Windows.WaitForSingleObject(HintThread, uint.MaxValue);
				}
				Windows.CloseHandle(HintThread);
				HintThread = 0;
			}
		}
		
		/// <summary>
		/// Reads the system minimize/restore animation setting, and reports false if the query
		/// fails.
		/// </summary>
		internal static bool GetAnimation()
		{
			bool Result = default(bool);
			global::Borland.Vcl.tagANIMATIONINFO Info = default(global::Borland.Vcl.tagANIMATIONINFO);
			Info.cbSize = (uint)Marshal.SizeOf(typeof(global::Borland.Vcl.tagANIMATIONINFO));
			if (Windows.SystemParametersInfo(global::Borland.Vcl.Units.Windows.SPI_GETANIMATION, (uint)Marshal.SizeOf(typeof(global::Borland.Vcl.tagANIMATIONINFO)), ref Info, 0) != false)
			{
				Result = Info.iMinAnimate != 0;
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		
		internal static void SetAnimation(bool Value)
		{
			global::Borland.Vcl.tagANIMATIONINFO Info = default(global::Borland.Vcl.tagANIMATIONINFO);
			Info.cbSize = (uint)Marshal.SizeOf(typeof(global::Borland.Vcl.tagANIMATIONINFO));
			// True becomes -1 and false becomes 0, and any non-zero value turns animation on.
			Info.iMinAnimate = -(Value ? 1 : 0);
			Windows.SystemParametersInfo(global::Borland.Vcl.Units.Windows.SPI_SETANIMATION, (uint)Marshal.SizeOf(typeof(global::Borland.Vcl.tagANIMATIONINFO)), ref Info, 0);
		}
		
		/// <summary>
		/// Turns off the system-wide animation setting around ShowWindow, and turns it back on only
		/// if it was on before.
		/// </summary>
		internal static void ShowWinNoAnimate([HWND] uint Handle, int CmdShow)
		{
			bool Anim = default(bool);
			Anim = GetAnimation();
			if (Anim)
			{
				SetAnimation(false);
			}
			Windows.ShowWindow(Handle, CmdShow);
			if (Anim)
			{
				SetAnimation(true);
			}
		}
		
		/// <summary>
		/// Acts as a one-shot timer: it kills itself and clears IdleTimerHandle before
		/// DoActionIdle, so a new idle timer can be scheduled. Exceptions are handled as in
		/// HintTimerProc.
		/// </summary>
		internal static void IdleTimerProc([HWND] uint Wnd, uint Msg, uint TimerID, uint SysTime)
		{
			if (Application != null)
			{
				try
				{
					Windows.KillTimer(0, (uint)IdleTimerHandle);
					IdleTimerHandle = 0;
					Application.DoActionIdle();
				}
				catch (Exception E)
				{
					global::Borland.Delphi.Units.System.LastException = E;
					Application.HandleException(Application);
					global::Borland.Delphi.Units.System.LastException = null;
				}
			}
		}
		
		/// <summary>
		/// Looks up the export in the already-loaded user32 module, and leaves the flag false when
		/// the module handle is 0.
		/// </summary>
		internal static void InitProcs()
		{
			int User32Base;
			User32Base = Windows.GetModuleHandle("user32.dll");
			if (User32Base != 0)
			{
				SupportsLayeredWindowAttributes = Windows.GetProcAddress(User32Base, "SetLayeredWindowAttributes") != IntPtr.Zero;
			}
		}

		public static void InitializeForms()
		{
			InitProcs();
			RM_TaskbarCreated = (int)Windows.RegisterWindowMessage("TaskbarCreated");
			// Registers FindGlobalComponent so that Classes can resolve component names to forms
			// and data modules.
			Classes.RegisterFindGlobalComponentProc(new TFindGlobalComponent(FindGlobalComponent));
			IdleTimerHandle = 0;
		}
	}
}

namespace Borland.Vcl
{
	// A window that DisableTaskWindows disabled, in the list EnableTaskWindows enables again.
	internal class ImageHost
	{
		/// <summary>
		/// Entries are pushed at the head, so the list runs in reverse order of disabling, and null
		/// ends it.
		/// </summary>
		public ImageHost Next;
		[HWND] public uint Window;
	}
}
