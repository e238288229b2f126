/*
 * Holds the shared state and helpers of the control layer: it maps native window handles to
 * controls, runs drag-and-drop and drag-docking, manages mouse capture, splits hints, frees canvas
 * device contexts and wraps IME calls. The static constructor forces the class constructors of the
 * other units to run first, then InitializeControlSystem creates the canvas list, mouse, screen
 * and application objects that DoneControls frees when the domain unloads. A drag runs in order:
 * DragInitControl builds the drag object and hands it to DragInit. Each DragTo then finds a
 * target, by window hit-testing for drags or by GetDockSiteAtPos for docking, and sends leave,
 * enter and move messages through DragMessage. DragDone or CancelDrag sends the final drop or
 * cancel message and resets DragObject, DragControl and ActiveDrag. InitWndProc fills ControlHash
 * as windows are created, and FindControl reads it to turn a handle back into its control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units {

    public sealed partial class Controls {
        /// <summary>
        /// Created by InitControls and freed and set to null by DoneControls.
        /// </summary>
        public static Borland.Vcl.TMouse Mouse;
        /// <summary>
        /// Set by InitControls: true only when USER32 is loaded and exports AnimateWindow.
        /// </summary>
        public static bool SupportsAnimateWindow;
        /// <summary>
        /// Delegate over InitWndProc, built once in the static constructor so a single instance
        /// serves every window that is created.
        /// </summary>
        public static readonly Borland.Vcl.TFNWndProc InitProcDelegate;
        /// <summary>
        /// Delegate over the default window procedure, built once in the static constructor.
        /// </summary>
        public static readonly Borland.Vcl.TFNWndProc WindowProcDelegate;
        /// <summary>
        /// Seven anchor sets built in the static constructor.
        /// </summary>
        public static Borland.Vcl.TAnchors[] AnchorAlign;
        /// <summary>
        /// Set by InitializeControlSystem from the major version in the low byte of GetVersion:
        /// true for version 4 and above.
        /// </summary>
        public static bool NewStyleControls;
        /// <summary>
        /// True when imm32.dll could be loaded; the Imm32 wrappers below return false or 0 while it
        /// is false.
        /// </summary>
        internal static bool IMM32DLL;
        /// <summary>
        /// Makes InitIMM32 probe for the library only once per domain.
        /// </summary>
        internal static bool IMM32DLLChecked;
        /// <summary>
        /// Maps a window handle to the control that owns it; created lazily by InitWndProc, so
        /// FindControl must handle it being null.
        /// </summary>
        internal static System.Collections.Hashtable ControlHash;
        /// <summary>
        /// Pairs cursor values with their names for CursorToIdent and IdentToCursor; filled in the
        /// static constructor.
        /// </summary>
        internal static readonly Borland.Vcl.TIdentMapEntry[] Cursors;
        /// <summary>
        /// The object of the drag in progress, or null when no drag runs; DragDone sets it to null
        /// before sending the final message.
        /// </summary>
        internal static Borland.Vcl.TDragObject DragObject;
        /// <summary>
        /// True when DragInitControl had to create the drag object itself because the control's
        /// start handler supplied none.
        /// </summary>
        internal static bool DragInternalObject;
        internal static uint DragCapture;
        /// <summary>
        /// Screen point where the drag began; DragTo measures the threshold from it before a drag
        /// becomes active.
        /// </summary>
        internal static Borland.Vcl.TPoint DragStartPos;
        internal static uint DragSaveCursor;
        /// <summary>
        /// Distance in pixels the mouse must move on both axes before DragTo starts an inactive
        /// drag.
        /// </summary>
        internal static int DragThreshold;
        /// <summary>
        /// dopNone until DragTo passes the threshold, then dopDrag or dopDock; DragDone resets it
        /// to dopNone.
        /// </summary>
        internal static Borland.Vcl.DragOperation ActiveDrag;
        /// <summary>
        /// Registered dock sites, created lazily by RegisterDockSite; GetDockSiteAtPos does nothing
        /// while it is null.
        /// </summary>
        internal static Borland.Vcl.TList DockSiteList;
        /// <summary>
        /// Candidate sites collected by GetDockSiteAtPos; DragDone frees it and sets it to null in
        /// its finally block.
        /// </summary>
        internal static Borland.Vcl.ListHost QualifyingSites;
        /// <summary>
        /// Keeps the drag object reachable in DragDone after DragObject is cleared, so the final
        /// message and Finished can still use it.
        /// </summary>
        internal static Borland.Vcl.TDragObject DragSave;
        /// <summary>
        /// The last drag message sent; each send frees the previous one and keeps the new one here
        /// until DragDone frees it.
        /// </summary>
        internal static Borland.Vcl.TCMDrag DragMsgRef;
        /// <summary>
        /// Thread-safe list of control canvases, locked while FreeDeviceContext or
        /// FreeDeviceContexts walks it.
        /// </summary>
        internal static Borland.Vcl.TThreadList CanvasList;
        internal static int TreeStreamEndFlag;
        /// <summary>
        /// Eight entries, indexed by Mode - 4 in SetImeMode.
        /// </summary>
        internal static readonly byte[] ImeConversionMasks;

        /// <summary>
        /// Standard GetWindowLong and SetWindowLong indices, a window style bit, a GetWindow
        /// relation, a virtual key, a message and an error-mode flag, all used by the helpers
        /// below.
        /// </summary>
        private const int GWL_WNDPROC = -4;
        private const int GWL_STYLE = -16;
        private const int GWL_ID = -12;
        private const int WS_CHILD = 0x40000000;
        private const uint GW_OWNER = 4u;
        private const int VK_CONTROL = 17;
        private const uint WM_ERASEBKGND = 20u;
        private const uint SEM_NOOPENFILEERRORBOX = 0x8000u;
        /// <summary>
        /// Message id that DragMessage and DragTargetMessage send for every drag notification.
        /// </summary>
        private const uint DragMessageId = 45359u;
        /// <summary>
        /// Added to a message id in DoControlMsg before the message is passed to the owning
        /// control.
        /// </summary>
        private const int ControlNotifyBase = 48128;

        /// <summary>
        /// Raw user32 imports: SendMessage posts drag and application messages, and the two
        /// CallWindowProc overloads take either a managed delegate or a native pointer, the latter
        /// used by WndProcHost.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([Borland.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int DefWindowProc([Borland.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int CallWindowProc(Borland.Vcl.TFNWndProc lpPrevWndFunc, [Borland.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int CallWindowProc(IntPtr lpPrevWndFunc, [Borland.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Sets up all static fields, then runs the class constructors of the units this one
        /// depends on before InitializeControlSystem, which uses the Forms, Windows and Classes
        /// state.
        /// </summary>
        static Controls() {
            SupportsAnimateWindow = false;
            // DefaultDockTreeClass is declared in another part of this partial class.
            DefaultDockTreeClass = Borland.Vcl.TDockTree.DockTreeClassRef.Instance;
            InitProcDelegate = new Borland.Vcl.TFNWndProc(InitWndProc);
            WindowProcDelegate = new Borland.Vcl.TFNWndProc(Windows.DefWindowProc);
            AnchorAlign = new Borland.Vcl.TAnchors[] {
                Borland.Vcl.TAnchors.akLeft | Borland.Vcl.TAnchors.akTop,
                Borland.Vcl.TAnchors.akLeft | Borland.Vcl.TAnchors.akTop | Borland.Vcl.TAnchors.akRight,
                Borland.Vcl.TAnchors.akLeft | Borland.Vcl.TAnchors.akRight | Borland.Vcl.TAnchors.akBottom,
                Borland.Vcl.TAnchors.akLeft | Borland.Vcl.TAnchors.akTop | Borland.Vcl.TAnchors.akBottom,
                Borland.Vcl.TAnchors.akTop | Borland.Vcl.TAnchors.akRight | Borland.Vcl.TAnchors.akBottom,
                Borland.Vcl.TAnchors.akLeft | Borland.Vcl.TAnchors.akTop | Borland.Vcl.TAnchors.akRight | Borland.Vcl.TAnchors.akBottom,
                Borland.Vcl.TAnchors.akLeft | Borland.Vcl.TAnchors.akTop
            };
            IMM32DLL = false;
            IMM32DLLChecked = false;
            // The names let streaming write a cursor property as text; InitControls registers this
            // table for TCursor through RegisterIntegerConsts.
            Cursors = new Borland.Vcl.TIdentMapEntry[] {
                CursorEntry(0, "crDefault"),
                CursorEntry(-2, "crArrow"),
                CursorEntry(-3, "crCross"),
                CursorEntry(-4, "crIBeam"),
                CursorEntry(-6, "crSizeNESW"),
                CursorEntry(-7, "crSizeNS"),
                CursorEntry(-8, "crSizeNWSE"),
                CursorEntry(-9, "crSizeWE"),
                CursorEntry(-10, "crUpArrow"),
                CursorEntry(-11, "crHourGlass"),
                CursorEntry(-12, "crDrag"),
                CursorEntry(-13, "crNoDrop"),
                CursorEntry(-14, "crHSplit"),
                CursorEntry(-15, "crVSplit"),
                CursorEntry(-16, "crMultiDrag"),
                CursorEntry(-17, "crSQLWait"),
                CursorEntry(-18, "crNo"),
                CursorEntry(-19, "crAppStart"),
                CursorEntry(-20, "crHelp"),
                CursorEntry(-21, "crHandPoint"),
                CursorEntry(-22, "crSizeAll"),
                CursorEntry(-22, "crSize")
            };
            TreeStreamEndFlag = -1;
            ImeConversionMasks = new byte[] { 0, 8, 9, 3, 11, 9, 1, 9 };
            // Running these class constructors now means their static state is ready before
            // InitializeControlSystem below reaches into it.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MultiMon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Imm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            // Must come last, after every field above and every dependent unit is set up.
            InitializeControlSystem();
        }

        /// <summary>
        /// Builds one cursor value and name pair for the Cursors table.
        /// </summary>
        private static Borland.Vcl.TIdentMapEntry CursorEntry(int value, string name) {
            Borland.Vcl.TIdentMapEntry entry = default(Borland.Vcl.TIdentMapEntry);
            entry.Value = value;
            entry.Name = name;
            return entry;
        }

        /// <summary>
        /// Mirrors left and right justification for right-to-left layouts; any other alignment,
        /// such as centered, is left unchanged.
        /// </summary>
        public static void ChangeBiDiModeAlignment(ref Borland.Vcl.TAlignment Alignment) {
            switch (Alignment) {
            case Borland.Vcl.TAlignment.taLeftJustify:
                Alignment = Borland.Vcl.TAlignment.taRightJustify;
                break;
            case Borland.Vcl.TAlignment.taRightJustify:
                Alignment = Borland.Vcl.TAlignment.taLeftJustify;
                break;
            }
        }

        /// <summary>
        /// Runs as the first window procedure of each new window and reads CreationControl, which
        /// must refer to the control whose window is being created. It stores the handle on that
        /// control and replaces the window procedure with the control's own object instance, so
        /// later messages go straight to the control. It also registers the handle in ControlHash
        /// and forwards this first message to the control.
        /// </summary>
        public static int InitWndProc([Borland.Vcl.HWND] uint HWindow, uint Msg, int WParam, int LParam) {
            CreationControl.WindowHandle = HWindow;
            Windows.SetWindowLong(HWindow, GWL_WNDPROC, CreationControl.FHandle.FObjInstance);
            // A child window whose id is still 0 gets its own handle as id, so each child ends up
            // with a nonzero id.
            if ((Windows.GetWindowLong(HWindow, GWL_STYLE) & WS_CHILD) != 0 && Windows.GetWindowLong(HWindow, GWL_ID) == 0) {
                Windows.SetWindowLong(HWindow, GWL_ID, (int)HWindow);
            }
            if (ControlHash == null) {
                ControlHash = new System.Collections.Hashtable();
            }
            // Registering before the message is forwarded lets FindControl resolve the handle
            // while the control handles its creation messages.
            ControlHash[HWindow] = CreationControl;
            return CreationControl.FHandle.FObjInstance.Invoke(HWindow, Msg, WParam, LParam);
        }

        /// <summary>
        /// Returns null when no window has been created yet or when the handle does not belong to a
        /// registered control.
        /// </summary>
        public static Borland.Vcl.TWinControl FindControl([Borland.Vcl.HWND] uint Handle) {
            if (ControlHash == null) {
                return null;
            }
            return ControlHash[Handle] as Borland.Vcl.TWinControl;
        }

        public static bool IsVCLControl([Borland.Vcl.HWND] uint Handle) {
            return FindControl(Handle) != null;
        }

        /// <summary>
        /// Returns 0 without sending anything when the application has no window handle yet.
        /// </summary>
        public static int SendAppMessage(uint Msg, int WParam, int LParam) {
            if (Forms.Application.Handle == 0u) {
                return 0;
            }
            return SendMessage(Forms.Application.Handle, Msg, WParam, LParam);
        }

        /// <summary>
        /// Looks the cursor value up in the Cursors table and writes its name into Ident; returns
        /// false when no entry matches.
        /// </summary>
        public static bool CursorToIdent(int Cursor, ref string Ident) {
            return Classes.IntToIdent(Cursor, ref Ident, Cursors);
        }

        /// <summary>
        /// Reverse of CursorToIdent, also through the Cursors table.
        /// </summary>
        public static bool IdentToCursor([In] string Ident, ref int Cursor) {
            return Classes.IdentToInt(Ident, ref Cursor, Cursors);
        }

        /// <summary>
        /// Returns the text before the first "|" or the whole hint when there is none. Pos is
        /// 1-based, so for "Save|Saves the file" it returns 5 and Substring(0, 4) gives "Save".
        /// </summary>
        public static string GetShortHint([In] string Hint) {
            int separator = Borland.Delphi.Units.System.Pos("|", Hint);
            if (separator == 0) {
                return Hint;
            }
            return Hint.Substring(0, separator - 1);
        }

        /// <summary>
        /// Returns the text after the first "|" or the whole hint when there is none. For
        /// "Save|Saves the file", Pos gives 5 and Substring(5) gives "Saves the file", because the
        /// 1-based position is also the 0-based index just past the bar.
        /// </summary>
        public static string GetLongHint([In] string Hint) {
            int separator = Borland.Delphi.Units.System.Pos("|", Hint);
            if (separator == 0) {
                return Hint;
            }
            return Hint.Substring(separator);
        }

        /// <summary>
        /// Lets the parent paint the background behind a child into the child's DC. For a control
        /// at Left 20 and Top 10, the origin moves from (0,0) to (20,10), so the parent's point
        /// (20,10) lands at the DC's (0,0). The origin is put back afterwards so later drawing on
        /// this DC is not offset.
        /// </summary>
        public static void PerformEraseBackground(Borland.Vcl.TControl Control, [Borland.Vcl.HDC] uint DC) {
            Borland.Vcl.TPoint origin;
            Windows.GetWindowOrgEx(DC, out origin);
            Windows.SetWindowOrgEx(DC, origin.X + Control.Left, origin.Y + Control.Top, IntPtr.Zero);
            Control.Parent.Perform(WM_ERASEBKGND, (int)DC, (int)DC);
            Windows.SetWindowOrgEx(DC, origin.X, origin.Y, IntPtr.Zero);
        }

        /// <summary>
        /// Finds the control for the window holding the mouse capture. When a non-windowed control
        /// captured through that window as its parent, that control is returned instead.
        /// </summary>
        public static Borland.Vcl.TControl GetCaptureControl() {
            Borland.Vcl.TControl result = FindControl(Windows.GetCapture());
            if (result != null && CaptureControl != null && object.Equals(CaptureControl.Parent, result)) {
                result = CaptureControl;
            }
            return result;
        }

        /// <summary>
        /// Always releases the current capture and clears CaptureControl first, so passing null
        /// just ends the capture.
        /// </summary>
        public static void SetCaptureControl(Borland.Vcl.TControl Control) {
            Windows.ReleaseCapture();
            CaptureControl = null;
            if (Control == null) {
                return;
            }
            // A non-windowed control has no handle of its own, so the capture goes to its parent
            // window while CaptureControl remembers the real control. Without a parent nothing is
            // captured.
            if (!(Control is Borland.Vcl.TWinControl)) {
                if (Control.Parent == null) {
                    return;
                }
                CaptureControl = Control;
                Control = Control.Parent;
            }
            Windows.SetCapture((Control as Borland.Vcl.TWinControl).Handle);
        }

        /// <summary>
        /// Decides whether another top-level window covers the dock target at the mouse. It returns
        /// false only when a window that comes before the target's top window in the enumeration is
        /// visible, is not the dragged client's window, and overlaps the site rectangle the target
        /// reports.
        /// </summary>
        internal static bool IsDockTargetClear([In] ref Borland.Vcl.DockDragArgs Args, Borland.Vcl.TWinControl Target) {
            Borland.Vcl.TRect siteRect = default(Borland.Vcl.TRect);
            Borland.Vcl.TWinControl topControl;
            Borland.Vcl.PanelHost host = new Borland.Vcl.PanelHost();
            host.CurrentWnd = DragFindWindow(Args.MousePos);
            // A window not owned by the application window is mapped to the top-level control that
            // owns it; if it is not a control at all, nothing of ours is in the way.
            if (Windows.GetWindow(host.CurrentWnd, GW_OWNER) != Forms.Application.Handle) {
                topControl = FindControl(host.CurrentWnd);
                if (topControl == null) {
                    return true;
                }
                while (topControl.Parent != null) {
                    topControl = topControl.Parent;
                }
                host.CurrentWnd = topControl.Handle;
            }
            // No window under the mouse, or the mouse is over the target's own top window: nothing
            // covers the target.
            if (host.CurrentWnd == 0u) {
                return true;
            }
            topControl = Target;
            while (topControl.Parent != null) {
                topControl = topControl.Parent;
            }
            host.TargetWnd = topControl.Handle;
            if (host.CurrentWnd == host.TargetWnd) {
                return true;
            }
            // The client's own top window is recorded so PanelHost skips it; otherwise the
            // floating window being dragged would always count as covering the target.
            if (Args.Client.Parent != null) {
                topControl = Args.Client.Parent;
                while (topControl.Parent != null) {
                    topControl = topControl.Parent;
                }
                host.ClientWnd = topControl.Handle;
            } else if (Args.Client is Borland.Vcl.TWinControl) {
                host.ClientWnd = (Args.Client as Borland.Vcl.TWinControl).Handle;
            } else {
                host.ClientWnd = 0u;
            }
            host.Found = false;
            host.MousePos = Args.MousePos;
            // PanelHost.IsBeforeTargetWindow stops at the target or at the covering window and
            // sets Found only in the second case.
            Windows.EnumThreadWindows(Windows.GetCurrentThreadId(), new Borland.Vcl.TFNWndEnumProc(host.IsBeforeTargetWindow), 0);
            if (host.Found) {
                Borland.Vcl.TRect windowRect;
                Windows.GetWindowRect(host.CurrentWnd, out windowRect);
                Target.GetSiteInfo(Args.Client, ref siteRect, Args.MousePos, ref Args.CanDock);
                Borland.Vcl.TDragDockObject dockObject = DragObject as Borland.Vcl.TDragDockObject;
                // A window that is the dragged control's current host dock site does not block the
                // drop, even when it overlaps.
                if (dockObject == null || dockObject.Control.HostDockSite == null || dockObject.Control.HostDockSite.Handle != host.CurrentWnd) {
                    if (Types.IntersectRect(out windowRect, windowRect, siteRect)) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when the site lies inside the dragged windowed control, which would mean docking a
        /// control into its own descendant; always false for a non-windowed client.
        /// </summary>
        internal static bool IsChildOfDockSite([In] ref Borland.Vcl.DockDragArgs Args) {
            if (Args.Client is Borland.Vcl.TWinControl) {
                return (int)Windows.IsChild((Args.Client as Borland.Vcl.TWinControl).Handle, Args.Site.Handle) != 0;
            }
            return false;
        }

        /// <summary>
        /// Returns the top registered dock site under the mouse that accepts the client, or null.
        /// It builds the candidate list in QualifyingSites, lets GetTopSite choose among them, and
        /// drops the choice when IsDockTargetClear finds it covered.
        /// </summary>
        internal static Borland.Vcl.TWinControl GetDockSiteAtPos(Borland.Vcl.TPoint MousePos, Borland.Vcl.TControl Client) {
            Borland.Vcl.DockDragArgs args = default(Borland.Vcl.DockDragArgs);
            args.Client = Client;
            args.MousePos = MousePos;
            Borland.Vcl.TWinControl result = null;
            Borland.Vcl.TRect siteRect = default(Borland.Vcl.TRect);
            // Holding Ctrl inverts AutoDragDocking (the high bit of GetKeyState means the key is
            // down). With AutoDragDocking true and Ctrl held, the exclusive or is false and no
            // site is returned; with AutoDragDocking false, only Ctrl enables docking.
            if (DockSiteList != null && (Forms.Application.AutoDragDocking ^ ((Windows.GetKeyState(VK_CONTROL) & -32768) != 0))) {
                QualifyingSites.Clear();
                int lastIndex = DockSiteList.Count - 1;
                for (int index = 0; index <= lastIndex; index++) {
                    args.Site = DockSiteList.get_Items(index) as Borland.Vcl.TWinControl;
                    // Skips the client itself, hidden or disabled sites, sites without a visible
                    // window, and sites inside the client.
                    if (!object.Equals(args.Site, args.Client) && args.Site.Showing && args.Site.Enabled
                        && (int)Windows.IsWindowVisible(args.Site.Handle) != 0 && !IsChildOfDockSite(ref args)) {
                        // Redocking into the current host is only considered when that host shows
                        // more than one client; otherwise dropping there would change nothing.
                        if (!object.Equals(args.Client.HostDockSite, args.Site) || args.Site.VisibleDockClientCount > 1) {
                            args.CanDock = true;
                            // CanDock starts true for each site, and GetSiteInfo may clear it and
                            // fills siteRect; the mouse must lie inside that rectangle for the
                            // site to qualify.
                            args.Site.GetSiteInfo(args.Client, ref siteRect, args.MousePos, ref args.CanDock);
                            if (args.CanDock && Types.PtInRect(siteRect, args.MousePos)) {
                                QualifyingSites.AddSite(args.Site);
                            }
                        }
                    }
                }
                if (QualifyingSites.Count > 0) {
                    result = QualifyingSites.GetTopSite();
                }
                if (result != null && !IsDockTargetClear(ref args, result)) {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds or removes a site, keeping each site at most once; registering twice or removing an
        /// unregistered site does nothing, and a null site is ignored.
        /// </summary>
        internal static void RegisterDockSite(Borland.Vcl.TWinControl Site, bool DoRegister) {
            if (Site == null) {
                return;
            }
            if (DockSiteList == null) {
                DockSiteList = new Borland.Vcl.TList();
            }
            int index = DockSiteList.IndexOf(Site);
            if (DoRegister) {
                if (index == -1) {
                    DockSiteList.Add(Site);
                }
            } else if (index != -1) {
                DockSiteList.Delete(index);
            }
        }

        /// <summary>
        /// Sends one drag notification to a window and returns the receiver's result, or 0 when the
        /// handle is 0. Docking in the record reflects whether the active drag is a dock drag.
        /// </summary>
        internal static int DragMessage([Borland.Vcl.HWND] uint Handle, Borland.Vcl.TDragMessage Msg, Borland.Vcl.TDragObject Source, object Target, [In] Borland.Vcl.TPoint Pos) {
            int result = 0;
            if (Handle != 0u) {
                Borland.Vcl.TDragRec dragRec = new Borland.Vcl.TDragRec();
                dragRec.Pos = Pos;
                dragRec.Target = Target;
                dragRec.Source = Source;
                dragRec.Docking = ActiveDrag == Borland.Vcl.DragOperation.dopDock;
                Borland.Vcl.TCMDrag message = new Borland.Vcl.TCMDrag();
                message.DragMessage = Msg;
                message.DragRec = dragRec;
                // The message object is kept in DragMsgRef after the send, and the previously kept
                // one is freed, so only the latest message stays alive until DragDone frees it.
                result = SendMessage(Handle, DragMessageId, ((Borland.Vcl.TMessageCracker)message).OriginalMessage.WParam, ((Borland.Vcl.TMessageCracker)message).OriginalMessage.LParam);
                if (DragMsgRef != null) {
                    ((Borland.Vcl.TMessageCracker)DragMsgRef).Free();
                }
                DragMsgRef = message;
            }
            return result;
        }

        /// <summary>
        /// Like DragMessage, but starts with a null target and returns whatever dragRec.Target
        /// holds once the receiving window has handled the message; DragFindTarget uses it with
        /// dmFindTarget.
        /// </summary>
        internal static object DragTargetMessage([Borland.Vcl.HWND] uint Handle, Borland.Vcl.TDragMessage Msg, Borland.Vcl.TDragObject Source, [In] Borland.Vcl.TPoint Pos) {
            object result = null;
            if (Handle != 0u) {
                Borland.Vcl.TDragRec dragRec = new Borland.Vcl.TDragRec();
                dragRec.Pos = Pos;
                dragRec.Target = null;
                dragRec.Source = Source;
                dragRec.Docking = ActiveDrag == Borland.Vcl.DragOperation.dopDock;
                Borland.Vcl.TCMDrag message = new Borland.Vcl.TCMDrag();
                message.DragMessage = Msg;
                message.DragRec = dragRec;
                SendMessage(Handle, DragMessageId, ((Borland.Vcl.TMessageCracker)message).OriginalMessage.WParam, ((Borland.Vcl.TMessageCracker)message).OriginalMessage.LParam);
                result = dragRec.Target;
                if (DragMsgRef != null) {
                    ((Borland.Vcl.TMessageCracker)DragMsgRef).Free();
                }
                DragMsgRef = message;
            }
            return result;
        }

        /// <summary>
        /// True only for a nonzero handle of a window in this process that is registered in
        /// ControlHash.
        /// </summary>
        internal static bool IsDelphiHandle([Borland.Vcl.HWND] uint Handle) {
            uint processId;
            if (Handle != 0u && Windows.GetWindowThreadProcessId(Handle, out processId) != 0u && processId == Windows.GetCurrentProcessId()) {
                return FindControl(Handle) != null;
            }
            return false;
        }

        [return: Borland.Vcl.HWND]
        internal static uint DragFindWindow([In] Borland.Vcl.TPoint Pos) {
            uint window = Windows.WindowFromPoint(Pos);
            while (window != 0u) {
                if (IsDelphiHandle(window)) {
                    break;
                }
                window = Windows.GetParent(window);
            }
            return window;
        }

        /// <summary>
        /// Plain drags hit-test windows and ask the found window for its target; dock drags pick a
        /// site with GetDockSiteAtPos. In both cases Handle ends up naming the target's window, and
        /// it is left unchanged when a dock search finds nothing.
        /// </summary>
        internal static object DragFindTarget([In] Borland.Vcl.TPoint Pos, [Borland.Vcl.HWND] ref uint Handle, Borland.Vcl.TDragKind DragKind, Borland.Vcl.TControl Client) {
            object result;
            if (DragKind == Borland.Vcl.TDragKind.dkDrag) {
                Handle = DragFindWindow(Pos);
                result = DragTargetMessage(Handle, Borland.Vcl.TDragMessage.dmFindTarget, DragObject, Pos);
            } else {
                result = GetDockSiteAtPos(Pos, Client);
                if (result != null) {
                    Handle = (result as Borland.Vcl.TWinControl).Handle;
                }
            }
            return result;
        }

        /// <summary>
        /// Sends a drag message to the current target at the last drag position; returns false
        /// without sending when there is no target, and otherwise true when the receiver returned
        /// nonzero.
        /// </summary>
        internal static bool DoDragOver(Borland.Vcl.TDragMessage DragMsg) {
            if (DragObject.DragTarget == null) {
                return false;
            }
            return DragMessage(DragObject.DragHandle, DragMsg, DragObject, DragObject.DragTarget, DragObject.DragPos) != 0;
        }

        /// <summary>
        /// For a dock drag over a managed site, finds which of the site's dock clients is under the
        /// mouse by walking up from the control there until the site is reached. Returns null when
        /// the only client is the dragged control itself.
        /// </summary>
        internal static Borland.Vcl.TControl FindDockClientAtTarget() {
            Borland.Vcl.TControl result = null;
            Borland.Vcl.TWinControl site = DragObject.DragTarget as Borland.Vcl.TWinControl;
            if (site != null && site.UseDockManager && site.FDockClients != null && site.DockClientCount != 0) {
                if (site.DockClientCount != 1 || !object.Equals(site.FDockClients.get_Items(0), (DragObject as Borland.Vcl.TDragDockObject).Control)) {
                    for (Borland.Vcl.TControl control = FindDragTarget(DragObject.DragPos, false); control != null && !object.Equals(control, site); control = control.Parent) {
                        int index = site.FDockClients.IndexOf(control);
                        if (index != -1) {
                            result = site[index];
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Handles one mouse move of a started drag.
        /// </summary>
        internal static void DragTo([In] Borland.Vcl.TPoint Pos) {
            uint targetHandle = 0u;
            // Before any drag is active, a move smaller than DragThreshold on both axes is
            // ignored. With a start at (100,100), a threshold of 5 and the mouse at (103,102),
            // both differences are below 5 and nothing happens.
            if (ActiveDrag == Borland.Vcl.DragOperation.dopNone
                && System.Math.Abs(DragStartPos.X - Pos.X) < DragThreshold
                && System.Math.Abs(DragStartPos.Y - Pos.Y) < DragThreshold) {
                return;
            }
            Borland.Vcl.TControl target = (Borland.Vcl.TControl)DragFindTarget(Pos, ref targetHandle, DragControl.DragKind, DragControl);
            // The first move past the threshold starts the drag image at the original start point.
            if (ActiveDrag == Borland.Vcl.DragOperation.dopNone && DragImageList != null) {
                DragImageList.BeginDrag(Windows.GetDesktopWindow(), DragStartPos.X, DragStartPos.Y);
            }
            bool wasDocking;
            if (DragControl.DragKind == Borland.Vcl.TDragKind.dkDrag) {
                ActiveDrag = Borland.Vcl.DragOperation.dopDrag;
                wasDocking = false;
            } else {
                // Remembers whether a dock drag was already running, so the old dock rectangle is
                // erased only after one was drawn.
                wasDocking = ActiveDrag != Borland.Vcl.DragOperation.dopNone;
                ActiveDrag = Borland.Vcl.DragOperation.dopDock;
            }
            // On a target change, the old target gets dmDragLeave and the new one dmDragEnter. A
            // handler can end the drag through DragDone, which leaves DragObject null, so it is
            // checked after each send.
            if (!object.Equals(target, DragObject.DragTarget)) {
                DoDragOver(Borland.Vcl.TDragMessage.dmDragLeave);
                if (DragObject == null) {
                    return;
                }
                DragObject.DragTarget = target;
                DragObject.DragHandle = targetHandle;
                DragObject.DragPos = Pos;
                DoDragOver(Borland.Vcl.TDragMessage.dmDragEnter);
                if (DragObject == null) {
                    return;
                }
            }
            DragObject.DragPos = Pos;
            if (DragObject.DragTarget != null) {
                // The target position is kept in the target's client coordinates for the later
                // dock edge and drop.
                DragObject.DragTargetPos = (DragObject.DragTarget as Borland.Vcl.TControl).ScreenToClient(Pos);
            }
            // The dmDragMove result says whether the target accepts, and the drag object turns
            // that into the cursor to show.
            Borland.Vcl.TCursor cursor = DragObject.GetDragCursor(DoDragOver(Borland.Vcl.TDragMessage.dmDragMove), Pos.X, Pos.Y);
            if (DragImageList != null) {
                // The drag image is shown only without a target, over a control that displays drag
                // images, or when the drag object asks to always show them; otherwise the image is
                // hidden and only the cursor is set.
                if (target == null || (target.ControlStyle & Borland.Vcl.TControlStyle.csDisplayDragImage) != 0 || DragObject.AlwaysShowDragImages) {
                    DragImageList.DragCursor = cursor;
                    if (!DragImageList.Dragging) {
                        DragImageList.BeginDrag(Windows.GetDesktopWindow(), Pos.X, Pos.Y);
                    } else {
                        DragImageList.DragMove(Pos.X, Pos.Y);
                    }
                } else {
                    DragImageList.EndDrag();
                    Windows.SetCursor(Forms.Screen.get_Cursors((short)cursor));
                }
            }
            Windows.SetCursor(Forms.Screen.get_Cursors((short)cursor));
            if (ActiveDrag == Borland.Vcl.DragOperation.dopDock) {
                Borland.Vcl.TDragDockObject dockObject = DragObject as Borland.Vcl.TDragDockObject;
                // Without a target the dragged control tracks a floating position; otherwise the
                // drop alignment comes from the dock client under the mouse, or from the site
                // itself when there is none.
                if (target == null) {
                    dockObject.Control.DockTrackNoTarget(DragObject as Borland.Vcl.TDragDockObject, Pos.X, Pos.Y);
                } else {
                    dockObject.FDropOnControl = FindDockClientAtTarget();
                    if (dockObject.FDropOnControl == null) {
                        dockObject.FDropAlign = (DragObject.DragTarget as Borland.Vcl.TWinControl).GetDockEdge(DragObject.DragTargetPos);
                    } else {
                        dockObject.FDropAlign = dockObject.FDropOnControl.GetDockEdge(dockObject.FDropOnControl.ScreenToClient(Pos));
                    }
                }
                if (DragObject != null) {
                    Borland.Vcl.TDragDockObject currentDock = DragObject as Borland.Vcl.TDragDockObject;
                    // The dock outline is redrawn only when its rectangle changed since the last
                    // draw, and FEraseDockRect then records what is on screen for the next erase.
                    if (!currentDock.FDockRect.Equals(currentDock.FEraseDockRect)) {
                        if (wasDocking && currentDock.EraseWhenMoving) {
                            currentDock.EraseDragDockImage();
                        }
                        currentDock.DrawDragDockImage();
                        currentDock.FEraseDockRect = currentDock.FDockRect;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a drag or dock for a control. It asks the control for a drag object through
        /// DoStartDrag or DoStartDock and creates a default one when the control supplies none,
        /// then passes it to DragInit.
        /// </summary>
        internal static void DragInitControl(Borland.Vcl.TControl Control, bool Immediate, int Threshold) {
            DragControl = Control;
            try {
                Borland.Vcl.TDragObject dragObject = null;
                DragInternalObject = false;
                if (Control.FDragKind == Borland.Vcl.TDragKind.dkDrag) {
                    Control.DoStartDrag(ref dragObject);
                    // The start handler may cancel by clearing DragControl; the method then quits
                    // quietly and clears LastException.
                    if (DragControl == null) {
                        Borland.Delphi.Units.System.LastException = null;
                        return;
                    }
                    if (dragObject == null) {
                        dragObject = new Borland.Vcl.TDragControlObject(Control);
                        DragInternalObject = true;
                    }
                } else {
                    Control.DoStartDock(ref dragObject);
                    if (DragControl == null) {
                        Borland.Delphi.Units.System.LastException = null;
                        return;
                    }
                    if (dragObject == null) {
                        dragObject = new Borland.Vcl.TDragDockObject(Control);
                        DragInternalObject = true;
                    }
                    // The starting dock rectangle is the window rectangle for a windowed control,
                    // or the control's size placed at its screen position. A control whose client
                    // origin maps to screen (200,150), 80 wide and 20 high, gives
                    // (200,150)-(280,170); a parentless one is placed at the cursor.
                    Borland.Vcl.TDragDockObject dockObject = dragObject as Borland.Vcl.TDragDockObject;
                    if (dockObject.Control is Borland.Vcl.TWinControl) {
                        Windows.GetWindowRect((dockObject.Control as Borland.Vcl.TWinControl).Handle, out dockObject.FDockRect);
                    } else {
                        if (dockObject.Control.Parent == null && !(dockObject.Control is Borland.Vcl.TWinControl)) {
                            Borland.Vcl.TPoint cursorPos;
                            Windows.GetCursorPos(out cursorPos);
                            dockObject.FDockRect.TopLeft = cursorPos;
                        } else {
                            dockObject.FDockRect.TopLeft = dockObject.Control.ClientToScreen(Types.Point(0, 0));
                        }
                        dockObject.FDockRect.BottomRight = Types.Point(dockObject.FDockRect.Left + dockObject.Control.Width, dockObject.FDockRect.Top + dockObject.Control.Height);
                    }
                    // Equal rectangles mean DragTo draws nothing until the rectangle first moves.
                    dockObject.FEraseDockRect = dockObject.FDockRect;
                }
                DragInit(dragObject, Immediate, Threshold);
            } catch (System.Exception error) {
                // Non-CLS exceptions are unwrapped before being stored in LastException;
                // DragControl is cleared so no half-started drag remains, and the exception is
                // rethrown.
                object raised = error is RuntimeWrappedException ? ((RuntimeWrappedException)error).WrappedException : error;
                Borland.Delphi.Units.System.LastException = raised;
                DragControl = null;
                throw;
            }
        }

        /// <summary>
        /// True when there is a target. For a dock drop, a floating or undocked control can always
        /// drop, even without a target, and a docked control can drop only when its host site
        /// agrees to undock it.
        /// </summary>
        internal static bool CanDropOnDockTarget([In] ref Borland.Vcl.DropHolder Holder) {
            bool result = DragObject.DragTarget != null;
            if (Holder.Drop && ActiveDrag == Borland.Vcl.DragOperation.dopDock) {
                if (DragControl.Floating || DragControl.FHostDockSite == null) {
                    result = true;
                } else if (DragControl.FHostDockSite != null) {
                    result = DragControl.FHostDockSite.DoUnDock(DragObject.DragTarget as Borland.Vcl.TWinControl, DragControl);
                }
            }
            return result;
        }

        /// <summary>
        /// Ends the current drag, dropping when Drop is true and cancelling otherwise. Cancelling
        /// is set during the call, so a second call made from inside it returns at once.
        /// </summary>
        public static void DragDone(bool Drop) {
            Borland.Vcl.DropHolder holder = default(Borland.Vcl.DropHolder);
            holder.Drop = Drop;
            Borland.Vcl.TDragDockObject dockObject = null;
            bool accepted = false;
            Borland.Vcl.TDragMessage finalMessage;
            Borland.Vcl.TPoint dropPos = default(Borland.Vcl.TPoint);
            if (DragObject == null || DragObject.Cancelling) {
                return;
            }
            try {
                // DragSave keeps the drag object reachable after DragObject is cleared below, for
                // the final message and Finished.
                DragSave = DragObject;
                try {
                    DragObject.Cancelling = true;
                    DragObject.FDropped = holder.Drop;
                    DragObject.ReleaseCapture(DragCapture);
                    if (ActiveDrag == Borland.Vcl.DragOperation.dopDock) {
                        dockObject = (Borland.Vcl.TDragDockObject)DragObject;
                        dockObject.EraseDragDockImage();
                        // A dock drag ending without a target makes the control float.
                        dockObject.Floating = dockObject.DragTarget == null;
                    }
                    if (DragObject.DragTarget != null && DragObject.DragTarget is Borland.Vcl.TControl) {
                        dropPos = DragObject.DragTargetPos;
                    } else {
                        dropPos = DragObject.DragPos;
                    }
                    // The drop is accepted only when Drop is true, CanDropOnDockTarget agrees, and
                    // either the dock control floats or the target, sent dmDragLeave, returns
                    // nonzero. Because of short-circuiting, dmDragLeave is not sent when
                    // CanDropOnDockTarget fails or the dock control floats.
                    accepted = CanDropOnDockTarget(ref holder)
                        && ((ActiveDrag == Borland.Vcl.DragOperation.dopDock && dockObject.Floating)
                            || (ActiveDrag != Borland.Vcl.DragOperation.dopNone && DoDragOver(Borland.Vcl.TDragMessage.dmDragLeave)))
                        && holder.Drop;
                    if (ActiveDrag == Borland.Vcl.DragOperation.dopDock) {
                        if (accepted && dockObject.Floating) {
                            // Before a control floats away, its form stops pointing at it as the
                            // active control.
                            Borland.Vcl.TCustomForm parentForm = Forms.GetParentForm(dockObject.Control, true);
                            if (parentForm != null && object.Equals(parentForm.ActiveControl, dockObject.Control)) {
                                parentForm.ActiveControl = null;
                            }
                            DragControl.FloatControl((Borland.Vcl.TDragDockObject)DragObject);
                        }
                    } else if (DragImageList != null) {
                        DragImageList.EndDrag();
                    } else {
                        Windows.SetCursor(DragSaveCursor);
                    }
                    DragControl = null;
                    if (DragMsgRef != null) {
                        ((Borland.Vcl.TMessageCracker)DragMsgRef).Free();
                        DragMsgRef = null;
                    }
                    DragObject = null;
                    // The target receives dmDragDrop when accepted, otherwise dmDragCancel with
                    // the drag position and the drop position set to (0,0).
                    if (DragSave != null && DragSave.DragTarget != null) {
                        finalMessage = Borland.Vcl.TDragMessage.dmDragDrop;
                        if (!accepted) {
                            finalMessage = Borland.Vcl.TDragMessage.dmDragCancel;
                            DragSave.FDragPos.X = 0;
                            DragSave.FDragPos.Y = 0;
                            dropPos.X = 0;
                            dropPos.Y = 0;
                        }
                        DragMessage(DragSave.DragHandle, finalMessage, DragSave, DragSave.DragTarget, DragSave.DragPos);
                    }
                } finally {
                    // Runs even when a handler throws: frees the candidate site list, reports the
                    // outcome through Finished with the drop point and acceptance, and frees the
                    // last kept drag message.
                    QualifyingSites.Free();
                    QualifyingSites = null;
                    if (DragSave != null) {
                        DragSave.Cancelling = false;
                        DragSave.Finished(DragSave.DragTarget, dropPos.X, dropPos.Y, accepted);
                    }
                    if (DragMsgRef != null) {
                        ((Borland.Vcl.TMessageCracker)DragMsgRef).Free();
                        DragMsgRef = null;
                    }
                    DragObject = null;
                }
            } finally {
                // The outermost reset ensures no drag state survives, whatever happened above.
                DragControl = null;
                DragSave = null;
                ActiveDrag = Borland.Vcl.DragOperation.dopNone;
            }
        }

        /// <summary>
        /// Cancels a running drag and always clears DragControl, which also covers a control that
        /// set up a drag without producing a drag object.
        /// </summary>
        public static void CancelDrag() {
            if (DragObject != null) {
                DragDone(false);
            }
            DragControl = null;
        }

        /// <summary>
        /// Walks up from the window under the point through its parents and returns the first one
        /// registered as a control, or null. Unlike DragFindWindow it does not check the owning
        /// process.
        /// </summary>
        public static Borland.Vcl.TWinControl FindVCLWindow([In] Borland.Vcl.TPoint Pos) {
            uint window = Windows.WindowFromPoint(Pos);
            Borland.Vcl.TWinControl result = null;
            while (window != 0u) {
                result = FindControl(window);
                if (result != null) {
                    break;
                }
                window = Windows.GetParent(window);
            }
            return result;
        }

        /// <summary>
        /// Returns the deepest control under the point: the child found by ControlAtPos in the
        /// window's client coordinates, or the window itself when no child is there. AllowDisabled
        /// lets disabled children be found.
        /// </summary>
        public static Borland.Vcl.TControl FindDragTarget([In] Borland.Vcl.TPoint Pos, bool AllowDisabled) {
            Borland.Vcl.TControl result = null;
            Borland.Vcl.TWinControl window = FindVCLWindow(Pos);
            if (window != null) {
                result = window;
                Borland.Vcl.TControl child = window.ControlAtPos(window.ScreenToClient(Pos), AllowDisabled, false, false);
                if (child != null) {
                    result = child;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the list on first add, so callers can start with a null list.
        /// </summary>
        internal static void ListAdd(ref Borland.Vcl.TList List, object Item) {
            if (List == null) {
                List = new Borland.Vcl.TList();
            }
            List.Add(Item);
        }

        /// <summary>
        /// Sets the list to null once it is empty, so it must not be null when called.
        /// </summary>
        internal static void ListRemove(ref Borland.Vcl.TList List, object Item) {
            List.Remove(Item);
            if (List.Count == 0) {
                List = null;
            }
        }

        /// <summary>
        /// Subtracts the offset from the origin so drawing moves by DX and DY. With origin (0,0)
        /// and DX 10, the origin becomes (-10,0) and logical x 0 is drawn at device x 10.
        /// </summary>
        public static void MoveWindowOrg([Borland.Vcl.HDC] uint DC, int DX, int DY) {
            Borland.Vcl.TPoint origin;
            Windows.GetWindowOrgEx(DC, out origin);
            Windows.SetWindowOrgEx(DC, origin.X - DX, origin.Y - DY, IntPtr.Zero);
        }

        /// <summary>
        /// Frees the handle of only the first canvas it can lock, skipping canvases locked by
        /// others, and clears LastException before returning; the list lock is released in every
        /// case.
        /// </summary>
        internal static void FreeDeviceContext() {
            Borland.Vcl.TList canvases = CanvasList.LockList();
            try {
                int lastIndex = canvases.Count - 1;
                for (int index = 0; index <= lastIndex; index++) {
                    Borland.Vcl.TControlCanvas canvas = canvases.get_Items(index) as Borland.Vcl.TControlCanvas;
                    if (canvas.TryLock()) {
                        try {
                            canvas.FreeHandle();
                            Borland.Delphi.Units.System.LastException = null;
                            return;
                        } finally {
                            canvas.Unlock();
                        }
                    }
                }
            } finally {
                CanvasList.UnlockList();
            }
        }

        /// <summary>
        /// Frees the handle of every canvas it can lock, walking from the end of the list; canvases
        /// locked elsewhere keep their handles.
        /// </summary>
        internal static void FreeDeviceContexts() {
            Borland.Vcl.TList canvases = CanvasList.LockList();
            try {
                for (int index = canvases.Count - 1; index >= 0; index--) {
                    Borland.Vcl.TControlCanvas canvas = canvases.get_Items(index) as Borland.Vcl.TControlCanvas;
                    if (canvas.TryLock()) {
                        try {
                            canvas.FreeHandle();
                        } finally {
                            canvas.Unlock();
                        }
                    }
                }
            } finally {
                CanvasList.UnlockList();
            }
        }

        /// <summary>
        /// Wraps a native window procedure pointer so it can be called as a TFNWndProc; calls go
        /// through CallWindowProc.
        /// </summary>
        internal static Borland.Vcl.TFNWndProc IntPtrToWndProc(IntPtr WndProc) {
            Borland.Vcl.WndProcHost host = new Borland.Vcl.WndProcHost(WndProc);
            return new Borland.Vcl.TFNWndProc(host.WndProc);
        }

        /// <summary>
        /// Copies a native class description into a tagWNDCLASS, wrapping the procedure pointer and
        /// reading the menu and class name pointers as strings (a zero pointer gives null).
        /// </summary>
        internal static Borland.Vcl.tagWNDCLASS WndClassFromWndClassInfo(Borland.Vcl.TWndClassInfo WndClassInfo) {
            Borland.Vcl.tagWNDCLASS wndClass = default(Borland.Vcl.tagWNDCLASS);
            wndClass.style = WndClassInfo.style;
            wndClass.lpfnWndProc = IntPtrToWndProc(WndClassInfo.lpfnWndProc);
            wndClass.cbClsExtra = WndClassInfo.cbClsExtra;
            wndClass.cbWndExtra = WndClassInfo.cbWndExtra;
            wndClass.hInstance = WndClassInfo.hInstance;
            wndClass.hIcon = WndClassInfo.hIcon;
            wndClass.hCursor = WndClassInfo.hCursor;
            wndClass.hbrBackground = WndClassInfo.hbrBackground;
            wndClass.lpszMenuName = Marshal.PtrToStringAuto(WndClassInfo.lpszMenuName);
            wndClass.lpszClassName = Marshal.PtrToStringAuto(WndClassInfo.lpszClassName);
            return wndClass;
        }

        /// <summary>
        /// Passes a message to the control that owns the handle under the id Msg +
        /// ControlNotifyBase; returns false, and does nothing, when the handle is not a registered
        /// control.
        /// </summary>
        internal static bool DoControlMsg([Borland.Vcl.HWND] uint ControlHandle, ref object Message) {
            Borland.Vcl.TWinControl control = FindControl(ControlHandle);
            if (control == null) {
                return false;
            }
            Borland.Vcl.TMessage unwrapped = Messages.UnwrapMessage(Message);
            unwrapped.Result = control.Perform((uint)(unwrapped.Msg + ControlNotifyBase), unwrapped.WParam, unwrapped.LParam);
            return true;
        }

        /// <summary>
        /// Turns client coordinates into coordinates relative to the window's outer rectangle.
        /// Client (5,5) mapping to screen (113,135) in a window whose rectangle starts at (100,100)
        /// gives (13,35).
        /// </summary>
        internal static Borland.Vcl.TPoint ClientToWindow([Borland.Vcl.HWND] uint Handle, int X, int Y) {
            Borland.Vcl.TPoint result = default(Borland.Vcl.TPoint);
            Borland.Vcl.TRect windowRect;
            Borland.Vcl.TPoint screenPos = default(Borland.Vcl.TPoint);
            screenPos.X = X;
            screenPos.Y = Y;
            Windows.ClientToScreen(Handle, ref screenPos);
            Windows.GetWindowRect(Handle, out windowRect);
            result.X = screenPos.X - windowRect.Left;
            result.Y = screenPos.Y - windowRect.Top;
            return result;
        }

        /// <summary>
        /// Returns StartZone itself when it is visible, otherwise its first visible following
        /// sibling, or null when none is left.
        /// </summary>
        internal static Borland.Vcl.TDockZone NextVisibleZone(Borland.Vcl.TDockZone StartZone) {
            Borland.Vcl.TDockZone zone = StartZone;
            while (zone != null && !zone.Visible) {
                zone = zone.FNextSibling;
            }
            return zone;
        }

        /// <summary>
        /// True when the parent zone has an orientation, or when the zone is the tree's top zone
        /// and has one itself.
        /// </summary>
        internal static bool IsOrientationSet(Borland.Vcl.TDockZone Zone) {
            return (Zone.FParentZone != null && Zone.FParentZone.FOrientation != Borland.Vcl.TDockOrientation.doNoOrient)
                || (object.Equals(Zone.FTree.FTopZone, Zone) && Zone.FOrientation != Borland.Vcl.TDockOrientation.doNoOrient);
        }

        /// <summary>
        /// Only Far East locales probe for the IME library, and only once. The error mode
        /// suppresses a system dialog if the file is missing and is restored even if the probe
        /// throws. The library is freed right away because the probe only records whether it loads.
        /// </summary>
        internal static void InitIMM32() {
            if (!SysUtils.SysLocale.FarEast) {
                return;
            }
            uint oldErrorMode = Windows.SetErrorMode(SEM_NOOPENFILEERRORBOX);
            try {
                if (!IMM32DLLChecked) {
                    IMM32DLLChecked = true;
                    int library = Windows.LoadLibrary("imm32.dll");
                    IMM32DLL = library != 0;
                    if (IMM32DLL) {
                        Windows.FreeLibrary(library);
                    }
                }
            } finally {
                Windows.SetErrorMode(oldErrorMode);
            }
        }

        /// <summary>
        /// Returns false without calling when imm32.dll was not found; true is passed as -1.
        /// </summary>
        public static bool Win32NLSEnableIME([Borland.Vcl.HWND] uint hWnd, bool Enable) {
            if (!IMM32DLL) {
                return false;
            }
            return Imm.WINNLSEnableIME(hWnd, (Borland.Delphi.LongBool)(Enable ? -1 : 0));
        }

        /// <summary>
        /// Applies an IME mode to a window, only for Far East locales. imDontCare changes nothing,
        /// imDisable turns the IME off, and every other mode enables it and then sets the open
        /// state or the conversion mode through the input context.
        /// </summary>
        public static void SetImeMode([Borland.Vcl.HWND] uint hWnd, Borland.Vcl.TImeMode Mode) {
            if (!SysUtils.SysLocale.FarEast || Mode == Borland.Vcl.TImeMode.imDontCare) {
                return;
            }
            if (Mode == Borland.Vcl.TImeMode.imDisable) {
                Win32NLSEnableIME(hWnd, false);
                return;
            }
            Win32NLSEnableIME(hWnd, true);
            if (!IMM32DLL) {
                return;
            }
            int context = Imm.ImmGetContext(hWnd);
            // Without an input context there is nothing to set, and no context is released.
            if (context == 0) {
                return;
            }
            uint conversion, sentence;
            Imm.ImmGetConversionStatus(context, out conversion, out sentence);
            switch (Mode) {
            case Borland.Vcl.TImeMode.imClose:
                Imm.ImmSetOpenStatus(context, false);
                break;
            case Borland.Vcl.TImeMode.imOpen:
                Imm.ImmSetOpenStatus(context, true);
                break;
            default:
                Imm.ImmSetOpenStatus(context, true);
                Imm.ImmGetConversionStatus(context, out conversion, out sentence);
                // Clears the bits in 11 and sets those from the table entry for this mode; modes
                // reaching here must have an ordinal from 4 to 11 to stay inside the eight
                // entries.
                conversion = (conversion & ~11u) | ImeConversionMasks[(int)Mode - 4];
                break;
            }
            // The conversion status is written back for every mode, and the context is always
            // released after the context was obtained.
            Imm.ImmSetConversionStatus(context, conversion, sentence);
            Imm.ImmReleaseContext(hWnd, context);
        }

        /// <summary>
        /// This and the following Imm32 wrappers call through only when imm32.dll was found by
        /// InitIMM32, and return 0 or false otherwise.
        /// </summary>
        public static int Imm32GetContext([Borland.Vcl.HWND] uint hWnd) {
            if (!IMM32DLL) {
                return 0;
            }
            return Imm.ImmGetContext(hWnd);
        }

        public static bool Imm32ReleaseContext([Borland.Vcl.HWND] uint hWnd, int hImc) {
            if (!IMM32DLL) {
                return false;
            }
            return Imm.ImmReleaseContext(hWnd, hImc);
        }

        public static bool Imm32SetCompositionWindow(int hImc, Borland.Vcl.tagCOMPOSITIONFORM lpCompForm) {
            if (!IMM32DLL) {
                return false;
            }
            return Imm.ImmSetCompositionWindow(hImc, ref lpCompForm);
        }

        public static bool Imm32SetCompositionFont(int hImc, ref Borland.Vcl.tagLOGFONT lpLogfont) {
            if (!IMM32DLL) {
                return false;
            }
            return Imm.ImmSetCompositionFont(hImc, ref lpLogfont);
        }

        public static bool Imm32IsIME([Borland.Vcl.HKL] uint hKl) {
            if (!IMM32DLL) {
                return false;
            }
            return Imm.ImmIsIME(hKl);
        }

        public static bool Imm32NotifyIME(int hImc, uint dwAction, uint dwIndex, uint dwValue) {
            if (!IMM32DLL) {
                return false;
            }
            return Imm.ImmNotifyIME(hImc, dwAction, dwIndex, dwValue);
        }

        /// <summary>
        /// Frees the application, screen, mouse and canvas list and sets each to null, the reverse
        /// of the order in which InitControls creates them.
        /// </summary>
        internal static void DoneControls() {
            Forms.Application.Free();
            Forms.Application = null;
            Forms.Screen.Free();
            Forms.Screen = null;
            Mouse.Free();
            Mouse = null;
            CanvasList.Free();
            CanvasList = null;
        }

        /// <summary>
        /// Hooked to DomainUnload by InitControls so the global objects are freed when the domain
        /// goes away.
        /// </summary>
        internal static void AppDomainUnload(object Sender, EventArgs E) {
            DoneControls();
        }

        /// <summary>
        /// Creates the shared objects in dependency order: the canvas list and IME probe first,
        /// then the mouse, screen and application. It then hooks unload cleanup, registers cursor
        /// names for streaming and checks for AnimateWindow.
        /// </summary>
        internal static void InitControls() {
            CanvasList = new Borland.Vcl.TThreadList();
            InitIMM32();
            Mouse = new Borland.Vcl.TMouse();
            Forms.Screen = new Borland.Vcl.TScreen(null);
            Forms.Application = new Borland.Vcl.TApplication(null);
            Forms.Application.ShowHint = true;
            AppDomain.CurrentDomain.DomainUnload += new EventHandler(AppDomainUnload);
            Classes.RegisterIntegerConsts(typeof(Borland.Vcl.TCursor), new Borland.Vcl.TIdentToInt(IdentToCursor), new Borland.Vcl.TIntToIdent(CursorToIdent));
            int user32 = Windows.GetModuleHandle("USER32");
            if (user32 != 0) {
                SupportsAnimateWindow = Windows.GetProcAddress(user32, "AnimateWindow") != IntPtr.Zero;
            }
            // FlagControl is declared in another part of this partial class.
            FlagControl = new Borland.Vcl.TControl(null);
        }

        /// <summary>
        /// Called once from the static constructor; NullDockSite is created only after InitControls
        /// has built the application objects.
        /// </summary>
        public static void InitializeControlSystem() {
            NewStyleControls = (Windows.GetVersion() & 0xFF) >= 4;
            InitControls();
            NullDockSite = new Borland.Vcl.TWinControl(null);
        }
    }
}

namespace Borland.Vcl {

    // The frame of GetDockSiteAtPos: the dragged control, the mouse and the site looked at.
    internal struct DockDragArgs {
        /// <summary>
        /// The dragged control; its parent, host dock site and window are checked against each
        /// candidate site.
        /// </summary>
        public Borland.Vcl.TControl Client;
        public Borland.Vcl.TPoint MousePos;
        /// <summary>
        /// The site being tested; set for each entry of DockSiteList in turn.
        /// </summary>
        public Borland.Vcl.TWinControl Site;
        /// <summary>
        /// Reset to true before each GetSiteInfo call, which may clear it.
        /// </summary>
        public bool CanDock;
    }

    // The frame of DragDone: whether the drag ends with a drop.
    internal struct DropHolder {
        /// <summary>
        /// True to drop and false to cancel; read by CanDropOnDockTarget and DragDone.
        /// </summary>
        public bool Drop;
    }

    // The frame of IsDockTargetClear: walks the thread's top-level windows in z-order; Found tells that the
    // window under the mouse comes before (covers) the target's top window.
    internal class PanelHost {
        /// <summary>
        /// Top window under the mouse, the dock target's top window, and the dragged client's top
        /// window (0 when it has none).
        /// </summary>
        [Borland.Vcl.HWND] public uint CurrentWnd;
        [Borland.Vcl.HWND] public uint TargetWnd;
        [Borland.Vcl.HWND] public uint ClientWnd;
        /// <summary>
        /// Set only when the enumeration reaches CurrentWnd before TargetWnd.
        /// </summary>
        public bool Found;
        public Borland.Vcl.TPoint MousePos;

        /// <summary>
        /// Enumeration callback: returning 0 stops the walk. Reaching the target first stops with
        /// Found false; reaching a visible current window that is not the client's sets Found and
        /// stops; any other window continues the walk.
        /// </summary>
        public Borland.Delphi.LongBool IsBeforeTargetWindow([Borland.Vcl.HWND] uint Window, int Data) {
            if (Window == TargetWnd) {
                return (Borland.Delphi.LongBool)0;
            }
            if (Window == CurrentWnd && Window != ClientWnd && (int)Borland.Vcl.Units.Windows.IsWindowVisible(Window) != 0) {
                Found = true;
                return (Borland.Delphi.LongBool)0;
            }
            return (Borland.Delphi.LongBool)1;
        }
    }

    // A native window procedure called as a TFNWndProc.
    internal class WndProcHost {
        /// <summary>
        /// Native procedure pointer given at construction and passed on every call.
        /// </summary>
        private IntPtr FWndProc;

        public WndProcHost(IntPtr WndProc) {
            FWndProc = WndProc;
        }

        /// <summary>
        /// Forwards each message to the native procedure through CallWindowProc and returns its
        /// result.
        /// </summary>
        public int WndProc([Borland.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam) {
            return Borland.Vcl.Units.Controls.CallWindowProc(FWndProc, hWnd, Msg, wParam, lParam);
        }
    }
}
