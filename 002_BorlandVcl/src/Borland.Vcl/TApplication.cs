/*
 * Runs a VCL-style application object on top of the Win32 message API. It owns a hidden top-level
 * window whose messages reach WndProc, and it pumps the queue in Run through HandleMessage,
 * ProcessMessage and Idle. Each message passes through preprocess, hint, MDI, key and dialog
 * checks before it is translated and dispatched. Around that loop it keeps shared state: hints (a
 * control, one timer and a hint window), topmost and owned-popup windows (nesting counters, so
 * Normalize must pair with Restore and hide with show), popup forms addressed by numeric ID, and
 * help routing from the active forms to the application. While alive it installs itself as the
 * process-wide exception, show-exception and main-thread wakeup handler.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Borland.Delphi;
using WinApi = Borland.Vcl.Units.Windows;
using FormsUnit = Borland.Vcl.Units.Forms;
using ControlsUnit = Borland.Vcl.Units.Controls;
using ClassesUnit = Borland.Vcl.Units.Classes;
using SysUtilsUnit = Borland.Vcl.Units.SysUtils;
using MultiMonUnit = Borland.Vcl.Units.MultiMon;
using WinUtilsUnit = Borland.Vcl.Units.WinUtils;
using TypesUnit = Borland.Vcl.Units.Types;
using DelphiSystem = Borland.Delphi.Units.System;

namespace Borland.Vcl
{
    [System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
    [TUnitName("Borland.Vcl.Forms")]
    public partial class TApplication : Component, IDisposable, IComponentHooks, IPersistent
    {
        internal int FTestLib;
        internal bool Disposed_;
        internal int FActionUpdateDelay;
        internal bool FActive;
        internal bool FAllowTesting;
        internal bool FAutoDragDocking;
        internal string FBiDiKeyboard;
        internal TBiDiMode FBiDiMode;
        /// <summary>
        /// Window that IsDlgMsg offers messages to. When this object did not create Handle itself,
        /// GetDialogHandle reads the value from the window in Handle through message 45105 instead
        /// of this field.
        /// </summary>
        internal uint FDialogHandle;
        /// <summary>
        /// True only after CreateHandle made the window here. Handle, Title, DialogHandle and
        /// InvokeHelp take a different path when the window came from outside through SetHandle, or
        /// when no window was made at all.
        /// </summary>
        internal bool FHandleCreated;
        internal string FHelpFile;
        internal IHelpSystem FHelpSystem;
        internal string FHint;
        /// <summary>
        /// Records whether a hint was shown. HintMouseMessage reads it to pick the short pause and
        /// to decide whether the next hint may appear at once.
        /// </summary>
        internal bool FHintActive;
        internal TColor FHintColor;
        /// <summary>
        /// Control whose hint is pending or showing. ControlDestroyed and CancelHint clear it, so a
        /// destroyed control is not kept here.
        /// </summary>
        internal TControl FHintControl;
        internal int FHintHidePause;
        internal int FHintPause;
        internal bool FHintShortCuts;
        internal int FHintShortPause;
        internal THintWindow FHintWindow;
        internal TIcon FIcon;
        internal TForm FMainForm;
        /// <summary>
        /// Depth of nested modal loops. ModalStarted and ModalFinished raise their events only at
        /// the edges between 0 and 1.
        /// </summary>
        internal int FModalLevel;
        internal TPopupMode FModalPopupMode;
        internal TControl FMouseControl;
        internal string FNonBiDiKeyboard;
        internal TActionEvent FOnActionExecute;
        internal TActionEvent FOnActionUpdate;
        internal TNotifyEvent FOnActivate;
        internal TNotifyEvent FOnDeactivate;
        internal TExceptionEvent FOnException;
        internal TGetHandleEvent FOnGetActiveFormHandle;
        internal TGetHandleEvent FOnGetMainFormHandle;
        internal THelpEvent FOnHelp;
        internal TNotifyEvent FOnHint;
        internal TIdleEvent FOnIdle;
        internal TMessageEvent FOnMessage;
        internal TNotifyEvent FOnMinimize;
        internal TNotifyEvent FOnModalBegin;
        internal TNotifyEvent FOnModalEnd;
        internal TNotifyEvent FOnRestore;
        internal TSettingChangeEvent FOnSettingChange;
        internal TShortCutEvent FOnShortCut;
        internal TShowHintEvent FOnShowHint;
        internal TNotifyEvent FOnShutDown;
        /// <summary>
        /// Windows whose owned popups DoShowOwnedPopups(false) hid. The list is created on first
        /// use and emptied when FPopupLevel falls back to zero.
        /// </summary>
        internal TList FPopupOwners;
        /// <summary>
        /// Holds the application window handle, the popup helper window and the object instance
        /// built from WndProc. GetHandle and GetPopupControlWnd read it, and Dispose frees it.
        /// </summary>
        internal TApplicationResources FResources;
        internal bool FRunning;
        internal bool FShowHint;
        internal bool FShowMainForm;
        /// <summary>
        /// Set only in ProcessMessage, on message 18. Run keeps looping until Terminated reports
        /// it.
        /// </summary>
        internal bool FTerminate;
        /// <summary>
        /// Handle of the single pending hint timer, with 0 meaning none. FTimerMode tells
        /// HintTimerExpired whether to show or hide when the timer fires.
        /// </summary>
        internal ushort FTimerHandle;
        internal TTimerMode FTimerMode;
        /// <summary>
        /// Title kept while no self-made window exists. CreateHandle and SetTitle write it into the
        /// window text and then empty it, so from then on GetTitle reads the window.
        /// </summary>
        internal string FTitle;
        /// <summary>
        /// Topmost windows that DoNormalizeTopMosts made non-topmost. RestoreTopMosts puts them
        /// back in reverse order and then clears the list.
        /// </summary>
        internal TList FTopMostList;
        internal bool FUpdateFormatSettings;
        internal bool FUpdateMetricSettings;
        /// <summary>
        /// TWindowHook delegates that WndProc calls in registration order before its own handling.
        /// The first hook that returns true ends processing of that message.
        /// </summary>
        internal TList FWindowHooks;
        /// <summary>
        /// Nesting counters for topmost normalizing and popup hiding. Only the outermost call
        /// changes windows, so every NormalizeTopMosts needs a matching RestoreTopMosts, and every
        /// hide needs a matching show.
        /// </summary>
        internal int FTopMostLevel;
        internal int FPopupLevel;
        /// <summary>
        /// Slots for registered popup forms. A FormID of -1 marks a slot freed by RemovePopupForm,
        /// which AddPopupForm reuses; the array never shrinks.
        /// </summary>
        internal TPopupForm[] FPopupForms;
        /// <summary>
        /// Next ID AddPopupForm hands out. It only grows, so a freed ID is not given out again
        /// during this object's life.
        /// </summary>
        internal int FCurrentPopupID;
        /// <summary>
        /// List returned by DisableTaskWindows while the application window is disabled. The enable
        /// branch of WndProc hands it back to EnableTaskWindows; it is null when nothing is
        /// pending.
        /// </summary>
        internal object FWindowList;
        /// <summary>
        /// Screen rectangle around the hint control's cursor area. While the mouse stays inside it
        /// over the same control, HintMouseMessage leaves the current hint alone.
        /// </summary>
        internal TRect FHintCursorRect;

        /// <summary>
        /// Builds the object and its window in a fixed order. The global exception handlers are
        /// claimed first, then the popup helper window and the icon are made. The title is derived
        /// before CreateHandle, because the window takes the title and icon at creation, and the
        /// synchronize wakeup is hooked last. The hint defaults give a 500 ms first delay, 50 ms
        /// between hints once one is active, and 2500 ms before a shown hint hides.
        /// </summary>
        public TApplication(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            // Each process-wide handler is taken only when it is unset, so an earlier instance
            // keeps its claim. Dispose releases a handler only if it still points at this
            // instance.
            if (ClassesUnit.ApplicationHandleException == null)
            {
                ClassesUnit.ApplicationHandleException = new SenderEventHandler(HandleException);
            }
            if (ClassesUnit.ApplicationShowException == null)
            {
                ClassesUnit.ApplicationShowException = new ExceptionEventHandler(ShowException);
            }
            FTopMostList = new TList();
            FWindowHooks = new TList();
            FResources = new TApplicationResources();
            // A separate hidden window that receives popup creation requests; PopupControlProc
            // handles its messages.
            FResources.FPopupControlWnd = WinUtilsUnit.AllocateHWnd(new TWndMethod(PopupControlProc));
            FCurrentPopupID = 0;
            FHintControl = null;
            FHintWindow = null;
            FHintColor = (TColor)unchecked((int)0xFF000018); // clInfoBk
            FHintPause = 500;
            FHintShortCuts = true;
            FHintShortPause = 50;
            FHintHidePause = 2500;
            FShowHint = false;
            FActive = true;
            FAutoDragDocking = true;
            FIcon = new TIcon();
            // OnChange is attached only after the first handle is loaded, so loading MAINICON does
            // not run IconChanged, which sends messages to Handle before CreateHandle has run.
            FIcon.Handle = WinApi.LoadIcon(WinUtilsUnit.MainInstance(), "MAINICON");
            FIcon.set_OnChange(new TNotifyEvent(IconChanged));
            // The title is the program's file name without its extension, in lower case but its first letter.
            string moduleName = System.IO.Path.GetFileNameWithoutExtension(GetExeName());
            // The first character is kept as it is and the rest is lower-cased: MyEDITOR.exe gives
            // "Myeditor", myEDITOR.exe gives "myeditor", and an empty name gives an empty title.
            FTitle = string.IsNullOrEmpty(moduleName) ? "" : moduleName.Substring(0, 1) + moduleName.Substring(1).ToLower();
            // CreateHandle reads FTitle and the icon, so both must be set before this call; in a
            // console program it creates nothing.
            CreateHandle();
            UpdateFormatSettings = true;
            UpdateMetricSettings = true;
            FShowMainForm = true;
            FAllowTesting = true;
            FTestLib = 0;
            FActionUpdateDelay = 0;
            FBiDiMode = TBiDiMode.bdLeftToRight;
            // From here on, ClassesUnit.WakeMainThread posts message 0 to Handle, and WndProc
            // answers that message with CheckSynchronize.
            HookSynchronizeWakeup();
        }

        /// <summary>
        /// Installed as a window hook by SetHandle and also called directly by WndProc for every
        /// message. It always returns false, so the remaining hooks and WndProc's own handling
        /// still run. For RM_TaskbarCreated and message 26 it reloads format settings after
        /// SetThreadLocale, and screen metrics, each only when its Update flag is on. Only
        /// RM_TaskbarCreated also resets the screen fonts.
        /// </summary>
        internal bool CheckIniChange(ref TMessage Message)
        {
            if (Message.Msg == FormsUnit.RM_TaskbarCreated || Message.Msg == 26)
            {
                if (UpdateFormatSettings)
                {
                    WinApi.SetThreadLocale(1024u);
                    SysUtilsUnit.GetFormatSettings();
                }
                if (UpdateMetricSettings)
                {
                    FormsUnit.Screen.GetMetricSettings();
                }
                if (Message.Msg == FormsUnit.RM_TaskbarCreated)
                {
                    FormsUnit.Screen.ResetFonts();
                }
            }
            return false;
        }

        /// <summary>
        /// The active form is asked first, and the main form only when it is a different form.
        /// Because || short-circuits, the main form is skipped once the active form returns true.
        /// With no active form nobody is asked, even if a main form exists, and the result is
        /// false.
        /// </summary>
        internal bool DispatchActionCall(bool Execute, TBasicAction Action)
        {
            bool result = false;
            TCustomForm form = FormsUnit.Screen.ActiveForm;
            if (form != null)
            {
                if (Execute)
                {
                    result = form.ActionExecute(Action) ||
                             (!Equals(MainForm, form) && MainForm != null && MainForm.ActionExecute(Action));
                }
                else
                {
                    result = form.ActionUpdate(Action) ||
                             (!Equals(MainForm, form) && MainForm != null && MainForm.ActionUpdate(Action));
                }
            }
            return result;
        }

        /// <summary>
        /// UpdateActions runs only on forms whose window already exists and is both visible and
        /// enabled. Forms without a handle are skipped rather than made to create one.
        /// </summary>
        internal void DoActionIdle()
        {
            for (int i = 0; i < FormsUnit.Screen.CustomFormCount; i++)
            {
                TCustomForm form = FormsUnit.Screen[i];
                if (form.HandleAllocated() && WinApi.IsWindowVisible(form.Handle) != (LongBool)0 &&
                    WinApi.IsWindowEnabled(form.Handle) != (LongBool)0)
                {
                    form.UpdateActions();
                }
            }
        }

        /// <summary>
        /// Finds the control under the cursor and records it in FMouseControl. Idle then cancels
        /// any hint when no control was found.
        /// </summary>
        internal TControl DoMouseIdle()
        {
            TPoint cursorPos;
            WinApi.GetCursorPos(out cursorPos);
            TControl target = ControlsUnit.FindDragTarget(cursorPos, true);
            if (!Equals(FMouseControl, target))
            {
                FMouseControl = target;
            }
            return target;
        }

        /// <summary>
        /// Makes the application's topmost owned windows non-topmost, nested through FTopMostLevel.
        /// Only the call that finds the level at 0 enumerates and moves windows, but every call
        /// increments it. RestoreTopMosts undoes the move when its decrement brings the level back
        /// to 0. Example: Normalize, Normalize, Restore leaves the level at 1 and the windows still
        /// normalized, and a second Restore puts them back. IncludeMain lets the main form be
        /// collected too.
        /// </summary>
        internal void DoNormalizeTopMosts(bool IncludeMain)
        {
            if (FormsUnit.Application.Handle != 0u)
            {
                if (FTopMostLevel == 0)
                {
                    BaseHost host = new BaseHost();
                    host.TopWindow = Handle;
                    host.IncludeMain = IncludeMain;
                    // BaseHost.GetTopMostWindows fills FTopMostList in enumeration order. It stops
                    // at the first owned window that does not qualify and leaves that window in
                    // TopWindow.
                    WinApi.EnumWindows(new TFNWndEnumProc(host.GetTopMostWindows), 0);
                    if (FTopMostList.Count != 0)
                    {
                        // The window GetWindow returns for code 3 relative to that stop point
                        // becomes the insert-after target. If that window has extended-style bit 8
                        // set as well, the uint form of -2 is used instead.
                        host.TopWindow = WinApi.GetWindow(host.TopWindow, 3u);
                        if ((WinApi.GetWindowLong(host.TopWindow, -20) & 8) != 0)
                        {
                            host.TopWindow = 4294967294u;
                        }
                        // Placing the collected windows from last to first after the same target
                        // keeps them in their enumerated order relative to each other.
                        for (int i = FTopMostList.Count - 1; i >= 0; i--)
                        {
                            WinApi.SetWindowPos((uint)FTopMostList[i], host.TopWindow, 0, 0, 0, 0, 531u);
                        }
                    }
                }
                FTopMostLevel++;
            }
        }

        /// <summary>
        /// Help handlers are asked in order, stopping at the first that returns true: the OnHelp of
        /// the form holding the active control, then the active custom form's OnHelp when that is a
        /// different form, then the application's OnHelp. CallHelp is set true before any handler
        /// runs, so callers see true unless a handler cleared it. With no handler at all the result
        /// is false.
        /// </summary>
        internal bool DoOnHelp(ushort Command, object Data, ref bool CallHelp)
        {
            bool result = false;
            CallHelp = true;
            TCustomForm form = null;
            if (FormsUnit.Screen.ActiveControl != null)
            {
                form = FormsUnit.GetParentForm(FormsUnit.Screen.ActiveControl, false);
                if (form != null && form.FOnHelp != null)
                {
                    result = form.FOnHelp(Command, Data, ref CallHelp);
                }
            }
            if (!result)
            {
                if (FormsUnit.Screen.ActiveCustomForm != null && !Equals(FormsUnit.Screen.ActiveCustomForm, form))
                {
                    form = FormsUnit.Screen.ActiveCustomForm;
                    if (form != null && form.FOnHelp != null)
                    {
                        result = form.FOnHelp(Command, Data, ref CallHelp);
                    }
                }
                if (!result && FOnHelp != null)
                {
                    result = FOnHelp(Command, Data, ref CallHelp);
                }
            }
            return result;
        }

        /// <summary>
        /// Hides (Show false) or shows the owned popups of the application's visible owned windows,
        /// nested through FPopupLevel. The first hide collects the owner windows and hides their
        /// popups, and further hides only count. The show that brings the level back to 0 shows
        /// them again and empties the list. A show with the level already at 0 does nothing.
        /// </summary>
        internal void DoShowOwnedPopups(bool Show)
        {
            if (FormsUnit.Application.Handle != 0u)
            {
                if (FPopupOwners == null)
                {
                    FPopupOwners = new TList();
                }
                if (!Show)
                {
                    if (FPopupLevel == 0)
                    {
                        DefaultHost host = new DefaultHost();
                        // DefaultHost adds each visible window owned by the application window to
                        // FPopupOwners.
                        WinApi.EnumWindows(new TFNWndEnumProc(host.GetPopupOwnerWindows), 0);
                        if (FPopupOwners.Count > 0)
                        {
                            for (int i = FPopupOwners.Count - 1; i >= 0; i--)
                            {
                                WinApi.ShowOwnedPopups((uint)FPopupOwners[i], (LongBool)(Show ? -1 : 0));
                            }
                        }
                    }
                    FPopupLevel++;
                }
                else if (FPopupLevel > 0)
                {
                    FPopupLevel--;
                    if (FPopupLevel == 0)
                    {
                        if (FPopupOwners.Count > 0)
                        {
                            for (int i = FPopupOwners.Count - 1; i >= 0; i--)
                            {
                                WinApi.ShowOwnedPopups((uint)FPopupOwners[i], (LongBool)(Show ? -1 : 0));
                            }
                        }
                        FPopupOwners.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the active custom form's help file when it is set and otherwise returns the
        /// application's HelpFile. The Help* methods pass this file to the help system.
        /// </summary>
        internal string GetCurrentHelpFile()
        {
            TCustomForm form = FormsUnit.Screen.ActiveCustomForm;
            if (form != null && !string.IsNullOrEmpty(form.FHelpFile))
            {
                return form.HelpFile;
            }
            return HelpFile;
        }

        /// <summary>
        /// When Handle came from outside, the dialog handle is asked of that window with message
        /// 45105 and wParam 1, which WndProc's 45105 case answers from its own FDialogHandle. With
        /// a self-made window the local field is returned.
        /// </summary>
        [return: HWND]
        internal uint GetDialogHandle()
        {
            if (!FHandleCreated)
            {
                return (uint)FormsUnit.SendMessage(Handle, 45105u, 1, 0);
            }
            return FDialogHandle;
        }

        /// <summary>
        /// Tries three sources and stops at the first non-zero handle: the OnGetActiveFormHandle
        /// handler, the thread's active window, then the last active popup of Handle. MessageBox
        /// uses the result as its owner and as the window to reactivate afterwards.
        /// </summary>
        [return: HWND]
        internal uint GetActiveFormHandle()
        {
            uint result = 0u;
            if (FOnGetActiveFormHandle != null)
            {
                FOnGetActiveFormHandle(ref result);
            }
            if (result == 0u)
            {
                result = WinApi.GetActiveWindow();
            }
            if (result == 0u)
            {
                result = WinApi.GetLastActivePopup(Handle);
            }
            return result;
        }

        /// <summary>
        /// OnGetMainFormHandle may supply the handle. Otherwise the main form's handle is used, and
        /// the result is 0 when there is neither.
        /// </summary>
        [return: HWND]
        internal uint GetMainFormHandle()
        {
            uint result = 0u;
            if (FOnGetMainFormHandle != null)
            {
                FOnGetMainFormHandle(ref result);
            }
            if (result == 0u && FMainForm != null)
            {
                result = FMainForm.Handle;
            }
            return result;
        }

        /// <summary>
        /// ParamStr(0), the program's path; the constructor derives the default title from it.
        /// </summary>
        internal string GetExeName()
        {
            return DelphiSystem.ParamStr(0);
        }

        /// <summary>
        /// Returns the Icon's handle. When that is 0, a predefined icon is loaded with a null
        /// instance and id 32512, so an empty Icon still yields a handle for the window and
        /// PaintIcon.
        /// </summary>
        [return: HICON]
        internal uint GetIconHandle()
        {
            uint result = Icon.Handle;
            if (result == 0u)
            {
                result = WinApi.LoadIcon(0, 32512);
            }
            return result;
        }

        /// <summary>
        /// After CreateHandle has run, the title lives in the window text and is read back here.
        /// GetWindowText copies at most 255 characters plus the terminator into the 256-character
        /// buffer. Before that, or for a window taken over through SetHandle, FTitle holds the
        /// title.
        /// </summary>
        internal string GetTitle()
        {
            if (FHandleCreated)
            {
                StringBuilder buffer = new StringBuilder(256);
                WinApi.GetWindowText(Handle, buffer, buffer.Capacity);
                return buffer.ToString();
            }
            return FTitle;
        }

        /// <summary>
        /// Returns 0 while no resources object exists; SetHandle and CreateHandle create one when
        /// needed.
        /// </summary>
        [return: HWND]
        internal uint GetHandle()
        {
            return FResources != null ? FResources.FHandle : 0u;
        }

        [return: HWND]
        internal uint GetPopupControlWnd()
        {
            return FResources != null ? FResources.FPopupControlWnd : 0u;
        }

        /// <summary>
        /// Timer callback. The timer is stopped first, so each timer fires once. Then tmShow shows
        /// the hint at the current cursor position and tmHide hides it; StartHintTimer set the
        /// mode.
        /// </summary>
        internal void HintTimerExpired()
        {
            StopHintTimer();
            if (FTimerMode == TTimerMode.tmShow)
            {
                TPoint cursorPos;
                WinApi.GetCursorPos(out cursorPos);
                ActivateHint(cursorPos);
            }
            else if (FTimerMode == TTimerMode.tmHide)
            {
                HideHint();
            }
        }

        /// <summary>
        /// With NewStyleControls, the new icon is sent to the window with WM_SETICON and also
        /// stored in the window class at index -14. Otherwise an iconic window is invalidated, so
        /// WndProc repaints it through PaintIcon.
        /// </summary>
        internal void IconChanged(object Sender)
        {
            if (ControlsUnit.NewStyleControls)
            {
                FormsUnit.SendMessage(Handle, Borland.Vcl.Units.Messages.WM_SETICON, 1, (int)GetIconHandle());
                WinApi.SetClassLong(Handle, -14, (int)GetIconHandle());
            }
            else if (WinApi.IsIconic(Handle) != (LongBool)0)
            {
                WinApi.InvalidateRect(Handle, IntPtr.Zero, (LongBool)(-1));
            }
            // Every form then receives message 45085 through Perform.
            NotifyForms(45085);
        }

        /// <summary>
        /// Routes a help command, with handlers first and the help system second, and returns
        /// whether anything took it.
        /// </summary>
        internal bool InvokeHelp(ushort Command, int Data)
        {
            TCustomForm form = null;
            bool handled;
            bool callHelp = true;
            // Command decides how Data is read. Commands 1, 5 and 8 pass it as a help context,
            // while 257, 258 and 261 treat it as the address of an ANSI string, with 0 giving an
            // empty string. Any other command passes the raw integer.
            switch (Command)
            {
                case 1:
                case 5:
                case 8:
                    handled = DoOnHelp(Command, (THelpContext)Data, ref callHelp);
                    break;
                case 257:
                case 258:
                case 261:
                    if (Data != 0)
                    {
                        handled = DoOnHelp(Command, Marshal.PtrToStringAnsi(new IntPtr(Data)), ref callHelp);
                    }
                    else
                    {
                        handled = DoOnHelp(Command, "", ref callHelp);
                    }
                    break;
                default:
                    handled = DoOnHelp(Command, Data, ref callHelp);
                    break;
            }
            // The active custom form is examined only when no handler took the request. A form in
            // design state, or a hidden form at TTabOrder.MinValue with no active control, turns
            // off the built-in help.
            if (!handled)
            {
                form = FormsUnit.Screen.ActiveCustomForm;
                if ((TComponentHelper.get_ComponentState(form) & TComponentState.csDesigning) != 0)
                {
                    callHelp = false;
                }
                if (form != null && form.TabOrder == TTabOrder.MinValue && !form.Visible && form.ActiveControl == null)
                {
                    callHelp = false;
                }
            }
            // The form's own help file is used when that form has a window, and the application's
            // help file otherwise, owned by the main form's window or by Handle. When neither file
            // is set and CreateHandle did not make Handle, the request is posted as message 45087,
            // so WndProc runs InvokeHelp again later. The form is still null here whenever a
            // handler had taken the request.
            if (callHelp)
            {
                if (form != null && form.HandleAllocated() && !string.IsNullOrEmpty(form.FHelpFile))
                {
                    uint window = form.Handle;
                    if (ValidateHelpSystem())
                    {
                        handled = HelpSystem.Hook((int)window, form.FHelpFile, Command, Data);
                    }
                }
                else if (!string.IsNullOrEmpty(FHelpFile))
                {
                    uint window = Handle;
                    if (FMainForm != null)
                    {
                        window = FMainForm.Handle;
                    }
                    if (ValidateHelpSystem())
                    {
                        handled = HelpSystem.Hook((int)window, FHelpFile, Command, Data);
                    }
                }
                else if (!FHandleCreated)
                {
                    WinApi.PostMessage(Handle, 45087u, Command, Data);
                }
            }
            return handled;
        }

        /// <summary>
        /// Sends Msg with zero parameters, synchronously through Perform, to each form in Screen's
        /// form list.
        /// </summary>
        internal void NotifyForms(ushort Msg)
        {
            for (int i = 0; i < FormsUnit.Screen.FormCount; i++)
            {
                FormsUnit.Screen.get_Forms(i).Perform(Msg, 0, 0);
            }
        }

        /// <summary>
        /// Window procedure of the popup helper window that the constructor allocates.
        /// </summary>
        internal void PopupControlProc(ref TMessage Message)
        {
            switch (Message.Msg)
            {
                // Always answers 1 for this helper window.
                case Borland.Vcl.Units.Messages.WM_QUERYENDSESSION:
                    Message.Result = 1;
                    break;
                // Message 45129 carries a popup ID and an owner window. The first live slot with
                // that ID has its form recreated as a popup of that owner when it was a popup at
                // registration. Otherwise the form only gets its handle created and its control
                // state updated.
                case 45129:
                    TCMCreatePopup createPopup = new TCMCreatePopup(Message);
                    int count = FPopupForms != null ? FPopupForms.Length : 0;
                    for (int i = 0; i < count; i++)
                    {
                        if (FPopupForms[i].FormID == createPopup.PopupID && FPopupForms[i].Form != null)
                        {
                            if (FPopupForms[i].WasPopup)
                            {
                                FPopupForms[i].Form.RecreateAsPopup(createPopup.OwnerWnd);
                            }
                            else
                            {
                                FPopupForms[i].Form.HandleNeeded();
                                FPopupForms[i].Form.UpdateControlState();
                            }
                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Takes at most one message without waiting (PeekMessage with flag 1) and reports whether
        /// there was one. HandleMessage runs Idle when there was none, and ProcessMessages loops
        /// until none remain.
        /// </summary>
        internal bool ProcessMessage(ref tagMSG Msg)
        {
            bool result = false;
            if (WinApi.PeekMessage(out Msg, 0u, 0u, 0u, 1u) != (LongBool)0)
            {
                result = true;
                // Message 18 never reaches the filters. It raises OnShutDown, calls
                // DoneApplication and sets FTerminate, which ends Run's loop.
                if (Msg.message != 18u)
                {
                    bool handled = false;
                    if (FOnMessage != null)
                    {
                        // OnMessage sees every other message first, but its Handled flag is tested
                        // third. IsPreProcessMessage and IsHintMsg therefore still run on messages
                        // the handler claimed.
                        FOnMessage(ref Msg, ref handled);
                    }
                    // The first check that returns true consumes the message, and the later
                    // checks, TranslateMessage and DispatchMessage are skipped. IsHintMsg always
                    // returns false and only cancels a showing hint on the way.
                    if (!IsPreProcessMessage(ref Msg) && !IsHintMsg(ref Msg) && !handled && !IsMDIMsg(ref Msg) &&
                        !IsKeyMsg(ref Msg) && !IsDlgMsg(ref Msg))
                    {
                        WinApi.TranslateMessage(ref Msg);
                        WinApi.DispatchMessage(ref Msg);
                    }
                }
                else
                {
                    if (FOnShutDown != null)
                    {
                        FOnShutDown(this);
                    }
                    FormsUnit.DoneApplication();
                    FTerminate = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Only a real change notifies the forms, each through Perform with
        /// CM_PARENTBIDIMODECHANGED.
        /// </summary>
        internal void SetBiDiMode(TBiDiMode Value)
        {
            if (FBiDiMode != Value)
            {
                FBiDiMode = Value;
                for (int i = 0; i < FormsUnit.Screen.FormCount; i++)
                {
                    FormsUnit.Screen.get_Forms(i).Perform(Borland.Vcl.Units.Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
                }
            }
        }

        /// <summary>
        /// Mirrors GetDialogHandle. For a window taken over from outside, the value is also sent
        /// with message 45105 and wParam 0, and that window's WndProc stores it. The local field is
        /// updated either way.
        /// </summary>
        internal void SetDialogHandle([HWND] uint Value)
        {
            if (!FHandleCreated)
            {
                FormsUnit.SendMessage(Handle, 45105u, 0, (int)Value);
            }
            FDialogHandle = Value;
        }

        /// <summary>
        /// An outside window is accepted only while CreateHandle has not made one, and the current
        /// value is ignored. The CheckIniChange hook moves with the handle: it is removed by
        /// delegate equality before the value changes and added again when the new value is
        /// non-zero. FResources is created on demand because GetHandle reads the handle from it.
        /// </summary>
        internal void SetHandle([HWND] uint Value)
        {
            if (!FHandleCreated && Value != Handle)
            {
                if (Handle != 0u)
                {
                    UnhookMainWindow(new TWindowHook(CheckIniChange));
                }
                if (FResources == null)
                {
                    FResources = new TApplicationResources();
                }
                FResources.FHandle = Value;
                if (Value != 0u)
                {
                    HookMainWindow(new TWindowHook(CheckIniChange));
                }
            }
        }

        /// <summary>
        /// Null and empty count as equal, so switching between them raises nothing. On a real
        /// change OnHint is notified when assigned. Otherwise a temporary THintAction carrying the
        /// text is executed and then freed, even when Execute throws.
        /// </summary>
        internal void SetHint(string Value)
        {
            if ((FHint ?? "") != (Value ?? ""))
            {
                FHint = Value;
                if (FOnHint != null)
                {
                    FOnHint(this);
                }
                else
                {
                    THintAction hintAction = new THintAction(this);
                    hintAction.Hint = Value;
                    try
                    {
                        hintAction.Execute();
                    }
                    finally
                    {
                        hintAction.Free();
                    }
                }
            }
        }

        /// <summary>
        /// An existing hint window is recolored at once; ActivateHint also sets the color from the
        /// hint info each time it shows a hint.
        /// </summary>
        internal void SetHintColor(TColor Value)
        {
            if (FHintColor != Value)
            {
                FHintColor = Value;
                if (FHintWindow != null)
                {
                    FHintWindow.Color = FHintColor;
                }
            }
        }

        /// <summary>
        /// Copies into the FIcon this object owns instead of replacing it, so the OnChange handler
        /// attached in the constructor stays on that icon.
        /// </summary>
        internal void SetIcon(TIcon Value)
        {
            Icon.Assign(Value);
        }

        /// <summary>
        /// Turning hints on creates a hint window from HintWindowClass when a class is registered.
        /// Turning them off frees the window and clears the field.
        /// </summary>
        internal void SetShowHint(bool Value)
        {
            if (FShowHint != Value)
            {
                FShowHint = Value;
                if (FShowHint)
                {
                    if (FormsUnit.HintWindowClass != null)
                    {
                        FHintWindow = FormsUnit.HintWindowClass.CreateInstance(this) as THintWindow;
                        FHintWindow.Color = FHintColor;
                    }
                }
                else
                {
                    TObjectHelper.Free(FHintWindow);
                    FHintWindow = null;
                }
            }
        }

        /// <summary>
        /// With a self-made window, the text is written when it differs from the current title or
        /// when FTitle still holds an unwritten value. FTitle is then emptied, so GetTitle keeps
        /// reading the window. Without such a window the value is only stored in FTitle. Null and
        /// empty compare equal.
        /// </summary>
        internal void SetTitle(string Value)
        {
            if (FHandleCreated)
            {
                if ((GetTitle() ?? "") != (Value ?? "") || !string.IsNullOrEmpty(FTitle))
                {
                    WinApi.SetWindowText(Handle, Value);
                    FTitle = "";
                }
            }
            else
            {
                FTitle = Value;
            }
        }

        /// <summary>
        /// The message's Result goes by reference to OnSettingChange, and the handler's value is
        /// written back into the message.
        /// </summary>
        internal void SettingChange(ref TWMSettingChange Message)
        {
            if (FOnSettingChange != null)
            {
                int result = ((TWMNoParams)Message).Result;
                FOnSettingChange(this, Message.Flag, Message.Section, ref result);
                ((TWMNoParams)Message).Result = result;
            }
        }

        /// <summary>
        /// Only one hint timer exists, so a pending one is killed first. A windowless timer calls
        /// HintTimerDelegate after Value milliseconds. When SetTimer returns 0, the whole hint is
        /// cancelled.
        /// </summary>
        internal void StartHintTimer(int Value, TTimerMode TimerMode)
        {
            StopHintTimer();
            FTimerHandle = (ushort)WinApi.SetTimer(0u, 0u, (uint)Value, FormsUnit.HintTimerDelegate);
            FTimerMode = TimerMode;
            if (FTimerHandle == 0)
            {
                CancelHint();
            }
        }

        /// <summary>
        /// Does nothing when no timer is pending. Otherwise it kills the timer and resets the
        /// handle to 0, so later calls see none.
        /// </summary>
        internal void StopHintTimer()
        {
            if (FTimerHandle != 0)
            {
                WinApi.KillTimer(0u, FTimerHandle);
                FTimerHandle = 0;
            }
        }

        /// <summary>
        /// Window procedure of the application window, installed through FObjectInstance by
        /// CreateHandle. Result starts at 0. The registered hooks run first, then CheckIniChange,
        /// then a switch that handles some messages itself and hands the rest to DefWindowProc
        /// through DefaultHandler. Any exception is unwrapped and reported through HandleException,
        /// so it does not leave the window procedure.
        /// </summary>
        internal void WndProc(ref TMessage Message)
        {
            try
            {
                Message.Result = 0;
                // A hook that returns true ends the message here without default processing, and
                // LastException is cleared on that path.
                for (int i = 0; i < FWindowHooks.Count; i++)
                {
                    if ((FWindowHooks[i] as TWindowHook)(ref Message))
                    {
                        DelphiSystem.LastException = null;
                        return;
                    }
                }
                CheckIniChange(ref Message);
                switch (Message.Msg)
                {
                    case 274:
                        // The low four bits of wParam are masked off (65520 is 0xFFF0) before
                        // comparing. 61472 then goes to Minimize and 61728 to Restore whatever
                        // those bits held, and any other value gets default processing.
                        switch (Message.WParam & 65520)
                        {
                            case 61472:
                                Minimize();
                                break;
                            case 61728:
                                Restore();
                                break;
                            default:
                                DefaultHandler(ref Message);
                                break;
                        }
                        break;
                    case 16:
                        // The main form is closed instead of the application window; without a
                        // main form the message is swallowed.
                        if (MainForm != null)
                        {
                            MainForm.Close();
                        }
                        break;
                    case 15:
                        // While the window is iconic, PaintIcon draws the icon itself instead of
                        // default painting.
                        if (WinApi.IsIconic(Handle) != (LongBool)0)
                        {
                            PaintIcon();
                        }
                        else
                        {
                            DefaultHandler(ref Message);
                        }
                        break;
                    case 20:
                        // The message number is rewritten to 39 before default processing, so
                        // DefWindowProc receives 39 in place of 20.
                        Message.Msg = 39;
                        DefaultHandler(ref Message);
                        break;
                    case 55:
                        // Answers with the handle from GetIconHandle, so an empty Icon still
                        // yields an icon.
                        Message.Result = (int)GetIconHandle();
                        break;
                    case 7:
                        // CM_ENTER is posted rather than sent, so it is handled after the current
                        // message finishes.
                        WinApi.PostMessage(Handle, Borland.Vcl.Units.Controls.CM_ENTER, 0, 0);
                        DefaultHandler(ref Message);
                        break;
                    case 28:
                    {
                        // Default processing runs before the active flag is read. Activation
                        // restores topmost windows and posts 45056, and deactivation normalizes
                        // them and posts 45057. OnActivate and OnDeactivate therefore fire later,
                        // from the queue.
                        DefaultHandler(ref Message);
                        TWMActivateApp activateApp = new TWMActivateApp(Message);
                        FActive = activateApp.Active != (LongBool)0;
                        if (activateApp.Active != (LongBool)0)
                        {
                            RestoreTopMosts();
                            WinApi.PostMessage(Handle, 45056u, 0, 0);
                        }
                        else
                        {
                            NormalizeTopMosts();
                            WinApi.PostMessage(Handle, 45057u, 0, 0);
                        }
                        break;
                    }
                    case 10:
                    {
                        // On enable, unless DisablingWindows is set, topmosts are restored and any
                        // window list saved on disable is re-enabled and dropped, all before
                        // default processing. On disable, default processing runs first. The task
                        // windows are then disabled only if no list is pending, and all topmosts,
                        // the main form included, are normalized.
                        TWMEnable enable = new TWMEnable(Message);
                        if (enable.Enabled != (LongBool)0)
                        {
                            if (!FormsUnit.DisablingWindows)
                            {
                                RestoreTopMosts();
                                if (FWindowList != null)
                                {
                                    FormsUnit.EnableTaskWindows(FWindowList);
                                    FWindowList = null;
                                }
                            }
                            DefaultHandler(ref Message);
                        }
                        else
                        {
                            DefaultHandler(ref Message);
                            if (FWindowList == null && !FormsUnit.DisablingWindows)
                            {
                                FWindowList = FormsUnit.DisableTaskWindows(Handle);
                            }
                            NormalizeAllTopMosts();
                        }
                        break;
                    }
                    case 306:
                    case 307:
                    case 308:
                    case 309:
                    case 310:
                    case 311:
                    case 312:
                        // Messages 306 to 312 are forwarded to the window given in lParam as 48128
                        // plus the message number; 306 becomes 48434. That window's answer becomes
                        // the result.
                        Message.Result = FormsUnit.SendMessage((uint)Message.LParam, (uint)(48128 + Message.Msg),
                            Message.WParam, Message.LParam);
                        break;
                    case 22:
                    {
                        TWMEndSession endSession = new TWMEndSession(Message);
                        // A true EndSession flag halts the program immediately through Halt.
                        if (endSession.EndSession != (LongBool)0)
                        {
                            DelphiSystem.Halt();
                        }
                        break;
                    }
                    case 17:
                        // Message 17 is always answered with 1.
                        Message.Result = 1;
                        break;
                    case 83:
                    case 45087:
                        // Both message 83 and the 45087 posted by InvokeHelp end in InvokeHelp,
                        // with wParam as the command and lParam as the data.
                        InvokeHelp((ushort)Message.WParam, Message.LParam);
                        break;
                    case 26:
                    {
                        // Mouse settings are updated before OnSettingChange runs, and default
                        // processing comes after both.
                        ControlsUnit.Mouse.SettingChanged(Message.WParam);
                        TWMSettingChange settingChange = new TWMSettingChange(Message);
                        SettingChange(ref settingChange);
                        DefaultHandler(ref Message);
                        break;
                    }
                    case 29:
                        // Screen fonts are reset before default processing.
                        FormsUnit.Screen.ResetFonts();
                        DefaultHandler(ref Message);
                        break;
                    case 794:
                        // Theme services apply the change; this message gets no default
                        // processing.
                        Borland.Vcl.Units.Themes.ThemeServices().ApplyThemeChange();
                        break;
                    case 0:
                        // Message 0 is the one WakeMainThread posts. It runs pending synchronized
                        // calls with a zero timeout.
                        ClassesUnit.CheckSynchronize(0);
                        break;
                    case 45078:
                    {
                        TWMKey key = new TWMKey(Message);
                        // A key forwarded as message 45078 is offered to IsShortCut, and Result 1
                        // tells the sender the key was used.
                        if (IsShortCut(ref key))
                        {
                            Message.Result = 1;
                        }
                        break;
                    }
                    case 45079:
                    {
                        // Acts only when the main form exists, has a handle, and is enabled and
                        // visible. FocusMessages is switched off and focus moves to the main form
                        // only for a Perform of 274 with the message's parameters. The previous
                        // focus is then restored, so the main form handles the request without
                        // keeping focus.
                        if (MainForm == null)
                        {
                            break;
                        }
                        TForm mainForm = MainForm;
                        if (mainForm.Handle == 0u || WinApi.IsWindowEnabled(mainForm.Handle) == (LongBool)0 ||
                            WinApi.IsWindowVisible(mainForm.Handle) == (LongBool)0)
                        {
                            break;
                        }
                        FormsUnit.FocusMessages = false;
                        uint focusedWindow = WinApi.GetFocus();
                        WinApi.SetFocus(mainForm.Handle);
                        mainForm.Perform(274u, Message.WParam, Message.LParam);
                        WinApi.SetFocus(focusedWindow);
                        FormsUnit.FocusMessages = true;
                        Message.Result = 1;
                        break;
                    }
                    case 45056:
                        if (FOnActivate != null)
                        {
                            FOnActivate(this);
                        }
                        break;
                    case 45057:
                        if (FOnDeactivate != null)
                        {
                            FOnDeactivate(this);
                        }
                        break;
                    case 45082:
                        // When the application window itself holds focus and is not iconic, focus
                        // moves to the window FindTopMostWindow(0) returns, if there is one.
                        if (WinApi.IsIconic(Handle) == (LongBool)0 && WinApi.GetFocus() == Handle)
                        {
                            uint topWindow = FormsUnit.FindTopMostWindow(0u);
                            if (topWindow != 0u)
                            {
                                WinApi.SetFocus(topWindow);
                            }
                        }
                        break;
                    case 45105:
                        // Server side of GetDialogHandle and SetDialogHandle: wParam 1 returns
                        // FDialogHandle in Result, and any other wParam stores lParam as the new
                        // value.
                        if (Message.WParam == 1)
                        {
                            Message.Result = (int)FDialogHandle;
                        }
                        else
                        {
                            FDialogHandle = (uint)Message.LParam;
                        }
                        break;
                    default:
                        DefaultHandler(ref Message);
                        break;
                }
            }
            catch (Exception exception)
            {
                // An object thrown that is not an Exception arrives wrapped in
                // RuntimeWrappedException and is unwrapped here. The object is placed in
                // LastException for the duration of HandleException and cleared afterwards.
                object exceptionObject = exception is RuntimeWrappedException
                    ? ((RuntimeWrappedException)exception).WrappedException
                    : exception;
                DelphiSystem.LastException = exceptionObject;
                HandleException(this);
                DelphiSystem.LastException = null;
            }
        }

        /// <summary>
        /// Shows the application window when at least one visible form stands on its own: it has no
        /// ParentWindow, has no handle yet, or is not a child of its ParentWindow. The window is
        /// hidden otherwise, so forms embedded in another window do not count.
        /// </summary>
        internal void UpdateVisible()
        {
            if (Handle != 0u)
            {
                for (int i = 0; i < FormsUnit.Screen.FormCount; i++)
                {
                    TForm form = FormsUnit.Screen.get_Forms(i);
                    if (form.Visible &&
                        (form.ParentWindow == 0u || !form.HandleAllocated() ||
                         WinApi.IsChild(form.Handle, form.ParentWindow) == (LongBool)0))
                    {
                        SetVisible(true);
                        return;
                    }
                }
                SetVisible(false);
            }
        }

        /// <summary>
        /// Fetches the help system once and caches it in FHelpSystem. The result is false while
        /// none could be obtained, and callers then skip the help system.
        /// </summary>
        internal bool ValidateHelpSystem()
        {
            if (FHelpSystem == null)
            {
                Borland.Vcl.Units.HelpIntfs.GetHelpSystem(out FHelpSystem);
            }
            return FHelpSystem != null;
        }

        /// <summary>
        /// Runs as ClassesUnit.WakeMainThread, possibly from another thread. It only posts message
        /// 0, so the synchronized work itself runs later in WndProc on the thread that owns Handle.
        /// </summary>
        internal void WakeMainThread(object Sender)
        {
            WinApi.PostMessage(Handle, 0u, 0, 0);
        }

        /// <summary>
        /// One idle step of the loop. It tracks the control under the mouse, cancels the hint when
        /// there is none, and sets Application.Hint to the long part of that control's hint. OnIdle
        /// may clear done to ask for further idle calls. With done still true, actions are updated
        /// directly, or through one shared idle timer when ActionUpdateDelay is positive. If that
        /// timer cannot be created, the update runs at once.
        /// </summary>
        protected internal void Idle(tagMSG Msg)
        {
            TControl control = DoMouseIdle();
            if (FShowHint && FMouseControl == null)
            {
                CancelHint();
            }
            FormsUnit.Application.Hint = ControlsUnit.GetLongHint(FormsUnit.GetHint(control));
            bool done = true;
            try
            {
                if (FOnIdle != null)
                {
                    FOnIdle(this, ref done);
                }
                if (done)
                {
                    if (FActionUpdateDelay <= 0)
                    {
                        DoActionIdle();
                    }
                    else if (FormsUnit.IdleTimerHandle == 0)
                    {
                        if (FormsUnit.IdleTimerDelegate == null)
                        {
                            FormsUnit.IdleTimerDelegate = new TFNTimerProc(FormsUnit.IdleTimerProc);
                        }
                        FormsUnit.IdleTimerHandle =
                            (int)WinApi.SetTimer(0u, 0u, (uint)FActionUpdateDelay, FormsUnit.IdleTimerDelegate);
                        if (FormsUnit.IdleTimerHandle == 0)
                        {
                            DoActionIdle();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                object exceptionObject = exception is RuntimeWrappedException
                    ? ((RuntimeWrappedException)exception).WrappedException
                    : exception;
                DelphiSystem.LastException = exceptionObject;
                HandleException(this);
                DelphiSystem.LastException = null;
            }
            // When a synchronized call ran on the main thread, done becomes false. The loop then
            // returns at once to look for more work instead of blocking in WaitMessage.
            if (Equals(Thread.CurrentThread, DelphiSystem.MainThread()) && ClassesUnit.CheckSynchronize(0))
            {
                done = false;
            }
            if (done)
            {
                WinApi.WaitMessage();
            }
        }

        /// <summary>
        /// Runs once, guarded by Disposed_. The global exception hooks are released only when they
        /// still compare equal to delegates for this instance's methods, so another instance's
        /// handlers stay in place. The wakeup hook, however, is cleared in any case.
        /// </summary>
        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                UnhookSynchronizeWakeup();
                if (ClassesUnit.ApplicationHandleException != null &&
                    ClassesUnit.DelegatesEqual(ClassesUnit.ApplicationHandleException as Delegate,
                        new SenderEventHandler(HandleException) as Delegate))
                {
                    ClassesUnit.ApplicationHandleException = null;
                }
                if (ClassesUnit.ApplicationShowException != null &&
                    ClassesUnit.DelegatesEqual(ClassesUnit.ApplicationShowException as Delegate,
                        new ExceptionEventHandler(ShowException) as Delegate))
                {
                    ClassesUnit.ApplicationShowException = null;
                }
                FActive = false;
                // FreeAndNil takes a ref object, so each TList field passes through an object
                // local and is read back from it afterwards.
                object popupOwners = FPopupOwners;
                SysUtilsUnit.FreeAndNil(ref popupOwners);
                FPopupOwners = popupOwners as TList;
                base.Dispose();
                TObjectHelper.Free(FResources);
                if (FHelpSystem != null)
                {
                    FHelpSystem = null;
                }
                object windowHooks = FWindowHooks;
                SysUtilsUnit.FreeAndNil(ref windowHooks);
                FWindowHooks = windowHooks as TList;
                object topMostList = FTopMostList;
                SysUtilsUnit.FreeAndNil(ref topMostList);
                FTopMostList = topMostList as TList;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns the ID of APopupForm, registering it when needed. The scan stops at the form,
        /// returning its existing ID, or at the first slot whose FormID is -1. A new registration
        /// takes that slot, or a slot appended at the end, and the next FCurrentPopupID. Example:
        /// with slots [0:A, -1:free, 2:C] and the counter at 3, adding B fills slot 1 with ID 3 and
        /// the counter becomes 4.
        /// </summary>
        public int AddPopupForm(TCustomForm APopupForm)
        {
            int index = 0;
            while (index < (FPopupForms != null ? FPopupForms.Length : 0))
            {
                if (Equals(FPopupForms[index].Form, APopupForm))
                {
                    return FPopupForms[index].FormID;
                }
                if (FPopupForms[index].FormID == -1)
                {
                    break;
                }
                index++;
            }
            int result = FCurrentPopupID;
            FCurrentPopupID++;
            if (index >= (FPopupForms != null ? FPopupForms.Length : 0))
            {
                index = FPopupForms != null ? FPopupForms.Length : 0;
                Array.Resize(ref FPopupForms, index + 1);
            }
            FPopupForms[index].FormID = result;
            FPopupForms[index].Form = APopupForm;
            // Records whether the form had an internal popup parent window at registration;
            // PopupControlProc uses it to choose between RecreateAsPopup and HandleNeeded.
            FPopupForms[index].WasPopup = APopupForm.FInternalPopupParentWnd != 0u;
            return result;
        }

        /// <summary>
        /// For messages 256 to 264, offers the key message to a control as 48128 plus the message
        /// number (256 becomes 48384). The result is true when that window answers non-zero.
        /// Without mouse capture the target is the message's window, with the main form's MDI
        /// client mapped to the main form; otherwise the target is the nearest ancestor that is a
        /// VCL control, or the message's own window when there is none. With capture, the capturing
        /// window gets the message only when it belongs to the same process as Handle.
        /// </summary>
        public bool IsKeyMsg(ref tagMSG Msg)
        {
            bool result = false;
            if (Msg.message >= 256u && Msg.message <= 264u)
            {
                uint window = WinApi.GetCapture();
                if (window == 0u)
                {
                    window = Msg.hwnd;
                    if (MainForm != null && window == MainForm.ClientHandle)
                    {
                        window = MainForm.Handle;
                    }
                    else
                    {
                        while (!ControlsUnit.IsVCLControl(window) && window != 0u)
                        {
                            window = WinApi.GetParent(window);
                        }
                        if (window == 0u)
                        {
                            window = Msg.hwnd;
                        }
                    }
                    if (FormsUnit.SendMessage(window, 48128u + Msg.message, Msg.wParam, Msg.lParam) != 0)
                    {
                        result = true;
                    }
                }
                else
                {
                    uint captureProcessId;
                    WinApi.GetWindowThreadProcessId(window, out captureProcessId);
                    uint appProcessId;
                    WinApi.GetWindowThreadProcessId(Handle, out appProcessId);
                    if (captureProcessId == appProcessId &&
                        FormsUnit.SendMessage(window, 48128u + Msg.message, Msg.wParam, Msg.lParam) != 0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the DialogHandle window a chance to consume the message through IsDialogMessage;
        /// with no dialog handle nothing is consumed.
        /// </summary>
        public bool IsDlgMsg(ref tagMSG Msg)
        {
            bool result = false;
            if (FDialogHandle != 0u)
            {
                result = WinApi.IsDialogMessage(FDialogHandle, ref Msg) != (LongBool)0;
            }
            return result;
        }

        /// <summary>
        /// Never consumes a message and returns false in every case. It cancels the hint when the
        /// hint window's own IsHintMsg reports true for the message.
        /// </summary>
        public bool IsHintMsg(ref tagMSG Msg)
        {
            if (FHintWindow != null && FHintWindow.IsHintMsg(ref Msg))
            {
                CancelHint();
            }
            return false;
        }

        /// <summary>
        /// TranslateMDISysAccel is applied only when the main form is an MDI frame and the active
        /// form is an MDI child, using the main form's client window.
        /// </summary>
        public bool IsMDIMsg(ref tagMSG Msg)
        {
            bool result = false;
            if (MainForm != null && MainForm.FormStyle == TFormStyle.fsMDIForm &&
                FormsUnit.Screen.ActiveForm != null && FormsUnit.Screen.ActiveForm.FormStyle == TFormStyle.fsMDIChild)
            {
                result = WinApi.TranslateMDISysAccel(MainForm.ClientHandle, ref Msg) != (LongBool)0;
            }
            return result;
        }

        /// <summary>
        /// Does nothing while any window holds mouse capture. Otherwise it finds the VCL control
        /// for the message's window, walking up through parent windows until FindControl succeeds,
        /// with the main form's MDI client mapped to the main form. That control's
        /// PreProcessMessage then decides whether the message is consumed.
        /// </summary>
        public bool IsPreProcessMessage(ref tagMSG Msg)
        {
            bool result = false;
            uint window = WinApi.GetCapture();
            if (window == 0u)
            {
                window = Msg.hwnd;
                TWinControl control;
                if (MainForm != null && window == MainForm.ClientHandle)
                {
                    control = MainForm;
                }
                else
                {
                    control = ControlsUnit.FindControl(window);
                    while (control == null)
                    {
                        window = WinApi.GetParent(window);
                        if (window == 0u)
                        {
                            break;
                        }
                        control = ControlsUnit.FindControl(window);
                    }
                }
                if (control != null)
                {
                    result = control.PreProcessMessage(ref Msg);
                }
            }
            return result;
        }

        /// <summary>
        /// OnShortCut gets the key first. If it did not handle it, the main form tries, but only
        /// when its window is enabled.
        /// </summary>
        public bool IsShortCut(ref TWMKey Message)
        {
            bool handled = false;
            if (FOnShortCut != null)
            {
                FOnShortCut(ref Message, ref handled);
            }
            return handled || (MainForm != null && WinApi.IsWindowEnabled(MainForm.Handle) != (LongBool)0 &&
                               MainForm.IsShortCut(ref Message));
        }

        /// <summary>
        /// Adds the enabled adjustment on top of DispatchActionCall. When nobody handled an enabled
        /// TCustomAction marked DisableIfNoHandler, its Enabled becomes whether it has an OnExecute
        /// handler of its own. An action with no handler anywhere is thereby disabled.
        /// </summary>
        public bool DispatchAction(bool Execute, TBasicAction Action)
        {
            bool result = DispatchActionCall(Execute, Action);
            TCustomAction customAction = Action as TCustomAction;
            if (!result && customAction != null && customAction.Enabled && customAction.DisableIfNoHandler)
            {
                customAction.Enabled = Action.get_OnExecute() != null;
            }
            return result;
        }

        /// <summary>
        /// With EnabledCheck false the action is only dispatched, and Enabled is left untouched.
        /// </summary>
        public bool DispatchAction(bool Execute, TBasicAction Action, bool EnabledCheck)
        {
            if (EnabledCheck)
            {
                return DispatchAction(Execute, Action);
            }
            return DispatchActionCall(Execute, Action);
        }

        /// <summary>
        /// Shows FHintControl's hint near CursorPos. This needs hints on, a hint control set, the
        /// program as the foreground task, and the control under the cursor still resolving to the
        /// same hint control. Otherwise control falls to the end, where ReshowTimeout is still 0,
        /// and the hint is cancelled.
        /// </summary>
        public void ActivateHint(TPoint CursorPos)
        {
            THintInfo hintInfo = default(THintInfo);
            FHintActive = false;
            hintInfo.ReshowTimeout = 0;
            if (FShowHint && FHintControl != null && FormsUnit.ForegroundTask() &&
                Equals(FHintControl, FormsUnit.GetHintControl(ControlsUnit.FindDragTarget(CursorPos, true))))
            {
                hintInfo.HintControl = FHintControl;
                hintInfo.HintPos = CursorPos;
                // The hint is placed below the cursor point by GetCursorHeight, and it may be as
                // wide as the screen.
                hintInfo.HintPos.Y = hintInfo.HintPos.Y + GetCursorHeight();
                hintInfo.HintMaxWidth = FormsUnit.Screen.Width;
                hintInfo.HintColor = FHintColor;
                hintInfo.CursorRect = FHintControl.BoundsRect;
                TPoint clientOrigin = FHintControl.ClientOrigin;
                TPoint parentOrigin;
                parentOrigin.X = 0;
                parentOrigin.Y = 0;
                if (FHintControl.Parent != null)
                {
                    parentOrigin = FHintControl.Parent.ClientOrigin;
                }
                else if (FHintControl is TWinControl && ((TWinControl)FHintControl).ParentWindow != 0u)
                {
                    WinApi.ClientToScreen(((TWinControl)FHintControl).ParentWindow, ref parentOrigin);
                }
                // BoundsRect is in the parent's client coordinates, and this offset turns it into
                // FHintControl's client coordinates. Example: bounds (10,20,110,40), parent origin
                // (100,100) and client origin (110,120) give an offset of (-10,-20) and a cursor
                // rectangle of (0,0,100,20).
                Units.Types.OffsetRect(ref hintInfo.CursorRect, parentOrigin.X - clientOrigin.X,
                    parentOrigin.Y - clientOrigin.Y);
                hintInfo.CursorPos = FHintControl.ScreenToClient(CursorPos);
                hintInfo.HintStr = ControlsUnit.GetShortHint(FormsUnit.GetHint(FHintControl));
                hintInfo.ReshowTimeout = 0;
                hintInfo.HideTimeout = FHintHidePause;
                hintInfo.HintWindowClass = FormsUnit.HintWindowClass;
                hintInfo.HintData = null;
                TCMHintInfo hintMessage = new TCMHintInfo();
                hintMessage.HintInfo = hintInfo;
                // CM_HINTSHOW lets the control edit the hint info and veto the hint by answering
                // non-zero. The possibly edited info is copied back before OnShowHint gets the
                // same chance.
                bool canShow = FHintControl.Perform(Borland.Vcl.Units.Controls.CM_HINTSHOW, (TCMObjectMsg)hintMessage) == 0;
                hintInfo = hintMessage.HintInfo;
                if (canShow && FOnShowHint != null)
                {
                    FOnShowHint(ref hintInfo.HintStr, ref canShow, ref hintInfo);
                }
                FHintActive = canShow && FHintControl != null;
                // Nothing is shown for an empty hint string, even when showing was allowed.
                if (FHintActive && !string.IsNullOrEmpty(hintInfo.HintStr))
                {
                    ValidateHintWindow(hintInfo.HintWindowClass);
                    FHintWindow.BiDiMode = FHintControl.BiDiMode;
                    TRect hintRect = FHintWindow.CalcHintRect(hintInfo.HintMaxWidth, hintInfo.HintStr, hintInfo.HintData);
                    Units.Types.OffsetRect(ref hintRect, hintInfo.HintPos.X, hintInfo.HintPos.Y);
                    // For right-to-left alignment the rectangle moves left by the widest line of
                    // the text plus 5; a widest line of 120 pixels shifts it by 125.
                    if (FHintWindow.UseRightToLeftAlignment())
                    {
                        int shift = MultiLineWidth(hintInfo.HintStr) + 5;
                        hintRect.Left = hintRect.Left - shift;
                        hintRect.Right = hintRect.Right - shift;
                    }
                    // The cursor rectangle is kept in screen coordinates for HintMouseMessage's
                    // PtInRect test.
                    FHintCursorRect.TopLeft = FHintControl.ClientToScreen(hintInfo.CursorRect.TopLeft);
                    FHintCursorRect.BottomRight = FHintControl.ClientToScreen(hintInfo.CursorRect.BottomRight);
                    FHintWindow.Color = hintInfo.HintColor;
                    FHintWindow.ActivateHintData(hintRect, hintInfo.HintStr, hintInfo.HintData);
                    FormsUnit.HookHintHooks();
                    // A positive ReshowTimeout, set by the control or by OnShowHint, runs
                    // ActivateHint again after that many milliseconds. Otherwise the hint hides
                    // after HideTimeout, which is HintHidePause unless it was changed.
                    if (hintInfo.ReshowTimeout > 0)
                    {
                        StartHintTimer(hintInfo.ReshowTimeout, TTimerMode.tmShow);
                    }
                    else
                    {
                        StartHintTimer(hintInfo.HideTimeout, TTimerMode.tmHide);
                    }
                    return;
                }
            }
            if (hintInfo.ReshowTimeout > 0)
            {
                StartHintTimer(hintInfo.ReshowTimeout, TTimerMode.tmShow);
            }
            else
            {
                CancelHint();
            }
        }

        /// <summary>
        /// Brings the last active popup of the application window to the foreground, but only when
        /// it is a different window that is both visible and enabled.
        /// </summary>
        public void BringToFront()
        {
            if (Handle != 0u)
            {
                uint popup = WinApi.GetLastActivePopup(Handle);
                if (popup != 0u && popup != Handle && WinApi.IsWindowVisible(popup) != (LongBool)0 &&
                    WinApi.IsWindowEnabled(popup) != (LongBool)0)
                {
                    WinApi.SetForegroundWindow(popup);
                }
            }
        }

        /// <summary>
        /// Clears each reference this object and Screen hold to a control being destroyed: main
        /// form, mouse control, Screen's active control, the active custom form together with the
        /// active form, the focused form and the hint control. It then calls
        /// Screen.UpdateLastActive.
        /// </summary>
        public void ControlDestroyed(TControl Control)
        {
            if (Equals(FMainForm, Control))
            {
                FMainForm = null;
            }
            if (Equals(FMouseControl, Control))
            {
                FMouseControl = null;
            }
            if (Equals(FormsUnit.Screen.FActiveControl, Control))
            {
                FormsUnit.Screen.FActiveControl = null;
            }
            if (Equals(FormsUnit.Screen.FActiveCustomForm, Control))
            {
                FormsUnit.Screen.FActiveCustomForm = null;
                FormsUnit.Screen.FActiveForm = null;
            }
            if (Equals(FormsUnit.Screen.FFocusedForm, Control))
            {
                FormsUnit.Screen.FFocusedForm = null;
            }
            if (Equals(FHintControl, Control))
            {
                FHintControl = null;
            }
            FormsUnit.Screen.UpdateLastActive();
        }

        /// <summary>
        /// Does nothing when no hint control is set. Otherwise it hides the window, forgets the
        /// control, removes the hint hooks and stops the timer, undoing what ActivateHint set up.
        /// </summary>
        public void CancelHint()
        {
            if (FHintControl != null)
            {
                HideHint();
                FHintControl = null;
                FHintActive = false;
                FormsUnit.UnhookHintHooks();
                StopHintTimer();
            }
        }

        /// <summary>
        /// Creates InstanceClass with this object as owner when it derives from the control, data
        /// module or frame class, and stores the instance in Reference; any other class leaves
        /// Reference null. The first TForm created this way becomes MainForm, with its window
        /// created at once, and later forms do not replace it.
        /// </summary>
        public void CreateForm([TAliasType(typeof(ClassReference))] ClassReference InstanceClass, ref object Reference)
        {
            Component instance = null;
            if (TObjectHelper.InheritsFrom(InstanceClass, TControl.ControlClass.Instance))
            {
                instance = (InstanceClass as TControl.ControlClass).CreateInstance(this) as TControl;
            }
            else if (TObjectHelper.InheritsFrom(InstanceClass, TDataModule.DataModuleClass.Instance))
            {
                instance = (InstanceClass as TDataModule.DataModuleClass).CreateInstance(this) as TDataModule;
            }
            else if (TObjectHelper.InheritsFrom(InstanceClass, TCustomFrame.FrameClassInfo.FrameClass))
            {
                instance = (InstanceClass as TCustomFrame.FrameClassInfo).CreateInstance(this) as TCustomFrame;
            }
            Reference = instance;
            if (FMainForm == null && instance is TForm)
            {
                ((TForm)instance).HandleNeeded();
                FMainForm = (TForm)instance;
            }
        }

        /// <summary>
        /// Creates the application window once; it is skipped when a window was already made here
        /// or in a console program.
        /// </summary>
        public void CreateHandle()
        {
            TWndClassInfo classInfo;
            tagWNDCLASS windowClass = default(tagWNDCLASS);
            if (!FHandleCreated && !DelphiSystem.IsConsole)
            {
                if (FResources == null)
                {
                    FResources = new TApplicationResources();
                }
                // FObjectInstance is built from WndProc. The class is registered with
                // DefWindowProc, and the instance is stored into the window right after creation.
                FResources.FObjectInstance = WinUtilsUnit.MakeObjectInstance(new TWndMethod(WndProc));
                windowClass.lpfnWndProc = new TFNWndProc(FormsUnit.DefWindowProc);
                windowClass.lpszMenuName = "";
                windowClass.lpszClassName = "TApplication";
                // The TApplication class is registered only when GetClassInfo cannot find it in
                // this module, so later instances reuse it. Failure to register raises
                // EOutOfResources.
                if (WinApi.GetClassInfo(WinUtilsUnit.HInstance(), windowClass.lpszClassName, out classInfo) == (LongBool)0)
                {
                    windowClass.hInstance = WinUtilsUnit.HInstance();
                    if (WinApi.RegisterClass(ref windowClass) == 0)
                    {
                        throw new EOutOfResources(DelphiSystem.LoadResString(typeof(Borland.Vcl.Units.Consts),
                            "Borland.Vcl.Consts:SWindowClass"));
                    }
                }
                // Created with the pending FTitle at half of GetSystemMetrics(0) and
                // GetSystemMetrics(1) with zero size; Restore moves the window back to the same
                // point.
                FResources.FHandle = WinApi.CreateWindow(windowClass.lpszClassName, FTitle, 2227830784u,
                    MultiMonUnit.GetSystemMetrics(0) / 2, MultiMonUnit.GetSystemMetrics(1) / 2, 0, 0, 0u, 0u,
                    WinUtilsUnit.HInstance(), IntPtr.Zero);
                // From now on the title lives in the window text, and FHandleCreated switches
                // Title, Handle and DialogHandle to their self-owned paths.
                FTitle = "";
                FHandleCreated = true;
                // Stores FObjectInstance at window index -4 right after creation, before any of
                // the icon messages below are sent to the window.
                WinApi.SetWindowLong(Handle, -4, FResources.FObjectInstance);
                if (ControlsUnit.NewStyleControls)
                {
                    FormsUnit.SendMessage(Handle, Borland.Vcl.Units.Messages.WM_SETICON, 1, (int)GetIconHandle());
                    WinApi.SetClassLong(Handle, -14, (int)GetIconHandle());
                }
                // Three entries are deleted from the window's system menu, the third only with
                // NewStyleControls.
                uint systemMenu = WinApi.GetSystemMenu(Handle, (LongBool)0);
                WinApi.DeleteMenu(systemMenu, 61488u, 0u);
                WinApi.DeleteMenu(systemMenu, 61440u, 0u);
                if (ControlsUnit.NewStyleControls)
                {
                    WinApi.DeleteMenu(systemMenu, 61456u, 0u);
                }
            }
        }

        /// <summary>
        /// Runs one Idle step with an empty message for callers outside the loop; it may block in
        /// WaitMessage like any idle step.
        /// </summary>
        public void DoApplicationIdle()
        {
            tagMSG msg = default(tagMSG);
            msg.message = 0u;
            msg.hwnd = 0u;
            msg.wParam = 0;
            msg.lParam = 0;
            Idle(msg);
        }

        /// <summary>
        /// The result is false unless OnActionExecute sets it.
        /// </summary>
        public bool ExecuteAction(TBasicAction Action)
        {
            bool result = false;
            if (FOnActionExecute != null)
            {
                FOnActionExecute(Action, ref result);
            }
            return result;
        }

        /// <summary>
        /// First sends message 31 to any window holding mouse capture. EAbort is dropped silently.
        /// Other exceptions go to OnException when assigned and to ShowException otherwise, and a
        /// thrown object that is not an Exception goes to SysUtils' ShowException with a zero
        /// address.
        /// </summary>
        public void HandleException(object Sender)
        {
            if (WinApi.GetCapture() != 0u)
            {
                FormsUnit.SendMessage(WinApi.GetCapture(), 31u, 0, 0);
            }
            object exceptionObject = DelphiSystem.ExceptObject();
            if (exceptionObject is Exception)
            {
                if (!(exceptionObject is EAbort))
                {
                    if (FOnException != null)
                    {
                        FOnException(Sender, exceptionObject as Exception);
                    }
                    else
                    {
                        ShowException(exceptionObject as Exception);
                    }
                }
            }
            else
            {
                SysUtilsUnit.ShowException(exceptionObject, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Handles one waiting message if there is one, and otherwise runs one Idle step.
        /// </summary>
        public void HandleMessage()
        {
            tagMSG msg = default(tagMSG);
            if (!ProcessMessage(ref msg))
            {
                Idle(msg);
            }
        }

        public bool HelpCommand(int Command, int Data)
        {
            return InvokeHelp((ushort)Command, Data);
        }

        /// <summary>
        /// callHelp starts false, but DoOnHelp sets it true before consulting handlers, so the help
        /// system is used unless a handler clears it. In that case the result becomes true when a
        /// help system exists, whatever the handler returned, and false when none exists.
        /// </summary>
        public bool HelpContext(THelpContext Context)
        {
            bool callHelp = false;
            bool result = DoOnHelp(1, Context, ref callHelp);
            if (callHelp)
            {
                if (ValidateHelpSystem())
                {
                    result = true;
                    HelpSystem.ShowContextHelp((int)Context, GetCurrentHelpFile());
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Same flow as HelpContext with command 258: handlers get the jump ID, and then the help
        /// system shows that topic from the current help file.
        /// </summary>
        public bool HelpJump(string JumpID)
        {
            bool callHelp = false;
            bool result = DoOnHelp(258, JumpID, ref callHelp);
            if (callHelp)
            {
                if (ValidateHelpSystem())
                {
                    result = true;
                    HelpSystem.ShowTopicHelp(JumpID, GetCurrentHelpFile());
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Handlers see command 258 with the keyword as data; if they leave callHelp set, the help
        /// system's ShowHelp searches the current help file.
        /// </summary>
        public bool HelpKeyword(string Keyword)
        {
            bool callHelp = false;
            bool result = DoOnHelp(258, Keyword, ref callHelp);
            if (callHelp)
            {
                if (ValidateHelpSystem())
                {
                    result = true;
                    HelpSystem.ShowHelp(Keyword, GetCurrentHelpFile());
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Skips the OnHelp handlers and calls the help system's Hook directly with command 3,
        /// Handle as the window and the current help file.
        /// </summary>
        public bool HelpShowTableOfContents()
        {
            bool result = ValidateHelpSystem();
            if (result)
            {
                result = HelpSystem.Hook((int)Handle, GetCurrentHelpFile(), 3, 0);
            }
            return result;
        }

        /// <summary>
        /// Only hides the hint window. The hint control, timer and hooks stay, which CancelHint
        /// then clears.
        /// </summary>
        public void HideHint()
        {
            if (FHintWindow != null && FHintWindow.HandleAllocated() &&
                WinApi.IsWindowVisible(FHintWindow.Handle) != (LongBool)0)
            {
                WinApi.ShowWindow(FHintWindow.Handle, 0);
            }
        }

        /// <summary>
        /// Called for mouse messages over Control. The hint target counts as changed when the
        /// control under the cursor resolves to a different hint control, or to the same one with
        /// the cursor outside FHintCursorRect. With no hint control there, or with its ShowHint
        /// off, the hint is cancelled. Without a change nothing happens.
        /// </summary>
        public void HintMouseMessage(TControl Control, ref TMessage Message)
        {
            TWMMouse mouse = new TWMMouse(Message);
            TSmallPoint mousePos = mouse.Pos;
            TPoint point;
            point.X = mousePos.X;
            point.Y = mousePos.Y;
            TControl hintControl =
                FormsUnit.GetHintControl(ControlsUnit.FindDragTarget(Control.ClientToScreen(point), true));
            if (hintControl == null || !hintControl.ShowHint)
            {
                CancelHint();
            }
            else
            {
                bool changed;
                if (!Equals(hintControl, FHintControl))
                {
                    changed = true;
                }
                else
                {
                    changed = !Units.Types.PtInRect(FHintCursorRect, Control.ClientToScreen(point));
                }
                if (changed)
                {
                    // The control gets message 45121 with wParam 1 when a hint was active, and
                    // lParam holding HintShortPause in that case or HintPause otherwise; it may
                    // change lParam. If a hint was active and the answer is 0, the new hint shows
                    // at once. Otherwise the old one is cancelled and the show timer runs for the
                    // returned pause; with defaults and no active hint that is 500 ms.
                    bool wasActive = FHintActive;
                    int pause = wasActive ? FHintShortPause : FHintPause;
                    TMessage pauseMessage = new TMessage(45121u, wasActive ? 1 : 0, pause);
                    hintControl.get_WindowProc()(ref pauseMessage);
                    if (wasActive && pauseMessage.LParam == 0)
                    {
                        FHintActive = wasActive;
                        FHintControl = hintControl;
                        TPoint cursorPos;
                        WinApi.GetCursorPos(out cursorPos);
                        ActivateHint(cursorPos);
                    }
                    else
                    {
                        CancelHint();
                        // These two are set after CancelHint because CancelHint resets both of
                        // them.
                        FHintActive = wasActive;
                        FHintControl = hintControl;
                        StartHintTimer(pauseMessage.LParam, TTimerMode.tmShow);
                    }
                }
            }
        }

        /// <summary>
        /// Appends without checking, so the same delegate can be registered twice; WndProc calls
        /// the hooks in this order.
        /// </summary>
        public void HookMainWindow(TWindowHook Hook)
        {
            FWindowHooks.Add(Hook);
        }

        /// <summary>
        /// Replaces any wakeup handler already set; UnhookSynchronizeWakeup clears the slot no
        /// matter who filled it.
        /// </summary>
        public void HookSynchronizeWakeup()
        {
            ClassesUnit.WakeMainThread = new TNotifyEvent(WakeMainThread);
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// True only under a Middle East system locale with a BiDiMode other than bdLeftToRight,
        /// the same test UseRightToLeftReading makes.
        /// </summary>
        public bool IsRightToLeft()
        {
            return SysUtilsUnit.SysLocale.MiddleEast && FBiDiMode != TBiDiMode.bdLeftToRight;
        }

        /// <summary>
        /// Shows a modal Win32 message box owned by the active form window, or by Handle when there
        /// is none, and returns its answer.
        /// </summary>
        public int MessageBox(string Text, string Caption, int Flags = 0)
        {
            uint activeWindow = ActiveFormHandle;
            uint owner = activeWindow == 0u ? Handle : activeWindow;
            int activeMonitor = MultiMonUnit.MonitorFromWindow(activeWindow, 2u);
            int appMonitor = MultiMonUnit.MonitorFromWindow(Handle, 2u);
            int result;
            tagMONITORINFO monitorInfo = default(tagMONITORINFO);
            TRect appRect = default(TRect);
            // When the active window is on a different monitor from the application window, the
            // application window moves to the centre of that monitor for the box's duration.
            // Afterwards it returns to the centre of its saved rectangle. Example: a monitor
            // spanning left 1920, right 3840, top 0 and bottom 1080 gives the point (2880, 540).
            if (activeMonitor != appMonitor)
            {
                monitorInfo.cbSize = (uint)Marshal.SizeOf(typeof(tagMONITORINFO));
                MultiMonUnit.GetMonitorInfo(activeMonitor, ref monitorInfo);
                WinApi.GetWindowRect(Handle, out appRect);
                WinApi.SetWindowPos(Handle, 0u,
                    monitorInfo.rcMonitor.Left + (monitorInfo.rcMonitor.Right - monitorInfo.rcMonitor.Left) / 2,
                    monitorInfo.rcMonitor.Top + (monitorInfo.rcMonitor.Bottom - monitorInfo.rcMonitor.Top) / 2,
                    0, 0, 29u);
            }
            // Other task windows are disabled and focus is saved before the box. The finally block
            // re-enables them, reactivates the previously active window and restores focus even
            // when MessageBox throws.
            object windowList = FormsUnit.DisableTaskWindows(activeWindow);
            int focusState = FormsUnit.SaveFocusState();
            if (UseRightToLeftReading())
            {
                // Flag 1048576 is added whenever right-to-left reading applies.
                Flags |= 1048576;
            }
            try
            {
                result = WinApi.MessageBox(owner, Text, Caption, (uint)Flags);
            }
            finally
            {
                if (activeMonitor != appMonitor)
                {
                    WinApi.SetWindowPos(Handle, 0u, appRect.Left + (appRect.Right - appRect.Left) / 2,
                        appRect.Top + (appRect.Bottom - appRect.Top) / 2, 0, 0, 29u);
                }
                FormsUnit.EnableTaskWindows(windowList);
                WinApi.SetActiveWindow(activeWindow);
                FormsUnit.RestoreFocusState(focusState);
            }
            return result;
        }

        /// <summary>
        /// Does nothing when the window is already iconic. Topmosts are normalized and owned popups
        /// hidden first, which Restore undoes. With a shown, enabled main form, the application
        /// window is laid over it with zero height and minimized through DefWindowProc with 274 and
        /// 61472. This is the pair WndProc routes to Minimize, and calling DefWindowProc directly
        /// avoids that route. Otherwise ShowWinNoAnimate with 6 is used, and OnMinimize fires last.
        /// </summary>
        public void Minimize()
        {
            if (WinApi.IsIconic(Handle) == (LongBool)0)
            {
                NormalizeTopMosts();
                WinApi.SetActiveWindow(Handle);
                DoShowOwnedPopups(false);
                if (MainForm != null && (ShowMainForm || MainForm.Visible) &&
                    WinApi.IsWindowEnabled(MainForm.Handle) != (LongBool)0)
                {
                    WinApi.SetWindowPos(Handle, MainForm.Handle, MainForm.Left, MainForm.Top, MainForm.Width, 0, 64u);
                    FormsUnit.DefWindowProc(Handle, 274u, 61472, 0);
                }
                else
                {
                    FormsUnit.ShowWinNoAnimate(Handle, 6);
                }
                if (FOnMinimize != null)
                {
                    FOnMinimize(this);
                }
            }
        }

        /// <summary>
        /// OnModalBegin fires only when the level goes from 0 to 1, and ModalFinished fires
        /// OnModalEnd only when it returns to 0. Nested modal loops therefore raise a single pair
        /// of events.
        /// </summary>
        public void ModalStarted()
        {
            FModalLevel++;
            if (FModalLevel == 1 && FOnModalBegin != null)
            {
                FOnModalBegin(this);
            }
        }

        public void ModalFinished()
        {
            FModalLevel--;
            if (FModalLevel == 0 && FOnModalEnd != null)
            {
                FOnModalEnd(this);
            }
        }

        /// <summary>
        /// Also makes the main form non-topmost; WndProc uses this when the application window is
        /// disabled.
        /// </summary>
        public void NormalizeAllTopMosts()
        {
            DoNormalizeTopMosts(true);
        }

        /// <summary>
        /// Leaves the main form as it is; used on deactivation and in Minimize.
        /// </summary>
        public void NormalizeTopMosts()
        {
            DoNormalizeTopMosts(false);
        }

        /// <summary>
        /// Drains every waiting message without calling Idle, so it never blocks. Message 18 sets
        /// Terminated, but the loop still runs until the queue is empty.
        /// </summary>
        public void ProcessMessages()
        {
            tagMSG msg = default(tagMSG);
            while (ProcessMessage(ref msg))
            {
            }
        }

        /// <summary>
        /// Frees the form's slot by setting Form to null and FormID to -1, so AddPopupForm can
        /// reuse it. The array keeps its length, and an unknown form is ignored.
        /// </summary>
        public void RemovePopupForm(TCustomForm APopupForm)
        {
            int count = FPopupForms != null ? FPopupForms.Length : 0;
            for (int i = 0; i < count; i++)
            {
                if (Equals(FPopupForms[i].Form, APopupForm))
                {
                    FPopupForms[i].Form = null;
                    FPopupForms[i].FormID = -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Counterpart of Minimize for an iconic window. It restores through DefWindowProc with 274
        /// and 61728, or through ShowWinNoAnimate with 9, and moves the zero-size window back to
        /// the point CreateHandle used. A main form that is minimized and hidden is shown normal.
        /// Then topmosts and popups are restored and Screen's active control gets focus before
        /// OnRestore.
        /// </summary>
        public void Restore()
        {
            if (WinApi.IsIconic(Handle) != (LongBool)0)
            {
                WinApi.SetActiveWindow(Handle);
                if (MainForm != null && (ShowMainForm || MainForm.Visible) &&
                    WinApi.IsWindowEnabled(MainForm.Handle) != (LongBool)0)
                {
                    FormsUnit.DefWindowProc(Handle, 274u, 61728, 0);
                }
                else
                {
                    FormsUnit.ShowWinNoAnimate(Handle, 9);
                }
                WinApi.SetWindowPos(Handle, 0u, MultiMonUnit.GetSystemMetrics(0) / 2,
                    MultiMonUnit.GetSystemMetrics(1) / 2, 0, 0, 64u);
                if (FMainForm != null && FMainForm.FWindowState == TWindowState.wsMinimized && !FMainForm.Visible)
                {
                    FMainForm.WindowState = TWindowState.wsNormal;
                    FMainForm.Show();
                }
                RestoreTopMosts();
                DoShowOwnedPopups(true);
                if (FormsUnit.Screen.ActiveControl != null)
                {
                    WinApi.SetFocus(FormsUnit.Screen.ActiveControl.Handle);
                }
                if (FOnRestore != null)
                {
                    FOnRestore(this);
                }
            }
        }

        /// <summary>
        /// Extra calls with the level already at 0 are ignored. At the last matching call the
        /// windows are made topmost again with the uint form of -1, walking from last to first, and
        /// the list is emptied.
        /// </summary>
        public void RestoreTopMosts()
        {
            if (FormsUnit.Application.Handle != 0u && FTopMostLevel > 0)
            {
                FTopMostLevel--;
                if (FTopMostLevel == 0)
                {
                    for (int i = FTopMostList.Count - 1; i >= 0; i--)
                    {
                        WinApi.SetWindowPos((uint)FTopMostList[i], uint.MaxValue, 0, 0, 0, 0, 531u);
                    }
                    FTopMostList.Clear();
                }
            }
        }

        /// <summary>
        /// Does nothing without a main form. Otherwise it applies the start-up show command, shows
        /// or minimizes the main form as ShowMainForm allows, and pumps messages until Terminated.
        /// </summary>
        public void Run()
        {
            FRunning = true;
            try
            {
                if (FMainForm != null)
                {
                    int cmdShow = WinUtilsUnit.GetCmdShow();
                    // Show command 3 maximizes through the WindowState property, while 7 only sets
                    // the field. The window is then left untouched until Minimize below.
                    if (cmdShow == 3)
                    {
                        MainForm.WindowState = TWindowState.wsMaximized;
                    }
                    else if (cmdShow == 7)
                    {
                        FMainForm.FWindowState = TWindowState.wsMinimized;
                    }
                    if (FShowMainForm)
                    {
                        if (FMainForm.FWindowState == TWindowState.wsMinimized)
                        {
                            Minimize();
                        }
                        else
                        {
                            FMainForm.Visible = true;
                        }
                    }
                    // An exception from one message is reported and the loop goes on; only
                    // Terminated ends it, and FRunning is reset on every exit.
                    do
                    {
                        try
                        {
                            HandleMessage();
                        }
                        catch (Exception exception)
                        {
                            object exceptionObject = exception is RuntimeWrappedException
                                ? ((RuntimeWrappedException)exception).WrappedException
                                : exception;
                            DelphiSystem.LastException = exceptionObject;
                            HandleException(this);
                            DelphiSystem.LastException = null;
                        }
                    } while (!Terminated);
                }
            }
            finally
            {
                FRunning = false;
            }
        }

        /// <summary>
        /// Walks GetBaseException down to the innermost exception, keeping the last non-empty
        /// message found along the way, so an empty inner message falls back to an outer one.
        /// </summary>
        public void ShowException(Exception E)
        {
            string message = E.Message;
            while (true)
            {
                Exception baseException = E.GetBaseException();
                if (Equals(baseException, E))
                {
                    break;
                }
                E = baseException;
                if (!string.IsNullOrEmpty(E.Message))
                {
                    message = E.Message;
                }
            }
            if (!string.IsNullOrEmpty(message))
            {
                // A period is added when the last character sorts after '.'; "File not found"
                // becomes "File not found.".
                if (message[message.Length - 1] > '.')
                {
                    message += ".";
                }
            }
            // Shown through this object's MessageBox with flags 16 and the current title as
            // caption.
            MessageBox(message, GetTitle(), 16);
        }

        /// <summary>
        /// Only posts a quit message. Nothing is torn down here, and Terminated changes only in
        /// ProcessMessage.
        /// </summary>
        public void Terminate()
        {
            WinApi.PostQuitMessage(0);
        }

        /// <summary>
        /// Removes only the first hook equal to Hook. Delegate equality compares target and method,
        /// so a freshly created delegate for the same method matches. An absent hook is ignored.
        /// </summary>
        public void UnhookMainWindow(TWindowHook Hook)
        {
            for (int i = 0; i < FWindowHooks.Count; i++)
            {
                TWindowHook windowHook = FWindowHooks[i] as TWindowHook;
                if (((Delegate)windowHook).Equals(Hook))
                {
                    FWindowHooks.Delete(i);
                    break;
                }
            }
        }

        public void UnhookSynchronizeWakeup()
        {
            ClassesUnit.WakeMainThread = null;
        }

        public bool UpdateAction(TBasicAction Action)
        {
            bool result = false;
            if (FOnActionUpdate != null)
            {
                FOnActionUpdate(Action, ref result);
            }
            return result;
        }

        /// <summary>
        /// True only under a Middle East locale with BiDiMode exactly bdRightToLeft.
        /// </summary>
        public bool UseRightToLeftAlignment()
        {
            return SysUtilsUnit.SysLocale.MiddleEast && FBiDiMode == TBiDiMode.bdRightToLeft;
        }

        public bool UseRightToLeftReading()
        {
            return SysUtilsUnit.SysLocale.MiddleEast && FBiDiMode != TBiDiMode.bdLeftToRight;
        }

        /// <summary>
        /// Also true for bdRightToLeftNoAlign, unlike UseRightToLeftAlignment.
        /// </summary>
        public bool UseRightToLeftScrollBar()
        {
            return SysUtilsUnit.SysLocale.MiddleEast &&
                   (FBiDiMode == TBiDiMode.bdRightToLeft || FBiDiMode == TBiDiMode.bdRightToLeftNoAlign);
        }

        [Browsable(false)]
        public bool Active
        {
            get { return FActive; }
        }

        /// <summary>
        /// Zero or less updates actions on every idle step. A positive value, in milliseconds,
        /// delays updates through the shared idle timer.
        /// </summary>
        [Browsable(false)]
        public int ActionUpdateDelay
        {
            get { return FActionUpdateDelay; }
            set { FActionUpdateDelay = value; }
        }

        [Browsable(false)]
        [HWND]
        public uint ActiveFormHandle
        {
            [return: HWND]
            get { return GetActiveFormHandle(); }
        }

        [Browsable(false)]
        public bool AllowTesting
        {
            get { return FAllowTesting; }
            set { FAllowTesting = value; }
        }

        [Browsable(false)]
        public bool AutoDragDocking
        {
            get { return FAutoDragDocking; }
            set { FAutoDragDocking = value; }
        }

        [Browsable(false)]
        public IHelpSystem HelpSystem
        {
            get { return FHelpSystem; }
        }

        [Browsable(false)]
        public string CurrentHelpFile
        {
            get { return GetCurrentHelpFile(); }
        }

        [Browsable(false)]
        [HWND]
        public uint DialogHandle
        {
            [return: HWND]
            get { return GetDialogHandle(); }
            [param: HWND]
            set { SetDialogHandle(value); }
        }

        [Browsable(false)]
        public string ExeName
        {
            get { return GetExeName(); }
        }

        /// <summary>
        /// Setting goes through SetHandle, which accepts an outside window only while no window was
        /// created here.
        /// </summary>
        [HWND]
        [Browsable(false)]
        public uint Handle
        {
            [return: HWND]
            get { return GetHandle(); }
            [param: HWND]
            set { SetHandle(value); }
        }

        [Browsable(false)]
        public string HelpFile
        {
            get { return FHelpFile; }
            set { FHelpFile = value; }
        }

        [Browsable(false)]
        public string Hint
        {
            get { return FHint; }
            set { SetHint(value); }
        }

        [Browsable(false)]
        public TColor HintColor
        {
            get { return FHintColor; }
            set { SetHintColor(value); }
        }

        [Browsable(false)]
        public int HintHidePause
        {
            get { return FHintHidePause; }
            set { FHintHidePause = value; }
        }

        [Browsable(false)]
        public int HintPause
        {
            get { return FHintPause; }
            set { FHintPause = value; }
        }

        [Browsable(false)]
        public bool HintShortCuts
        {
            get { return FHintShortCuts; }
            set { FHintShortCuts = value; }
        }

        [Browsable(false)]
        public int HintShortPause
        {
            get { return FHintShortPause; }
            set { FHintShortPause = value; }
        }

        [Browsable(false)]
        public TIcon Icon
        {
            get { return FIcon; }
            set { SetIcon(value); }
        }

        [Browsable(false)]
        public TForm MainForm
        {
            get { return FMainForm; }
        }

        [HWND]
        [Browsable(false)]
        public uint MainFormHandle
        {
            [return: HWND]
            get { return GetMainFormHandle(); }
        }

        [Browsable(false)]
        public int ModalLevel
        {
            get { return FModalLevel; }
        }

        [Browsable(false)]
        public TPopupMode ModalPopupMode
        {
            get { return FModalPopupMode; }
            set { FModalPopupMode = value; }
        }

        [Browsable(false)]
        public TBiDiMode BiDiMode
        {
            get { return FBiDiMode; }
            set { SetBiDiMode(value); }
        }

        [Browsable(false)]
        public string BiDiKeyboard
        {
            get { return FBiDiKeyboard; }
            set { FBiDiKeyboard = value; }
        }

        [Browsable(false)]
        public string NonBiDiKeyboard
        {
            get { return FNonBiDiKeyboard; }
            set { FNonBiDiKeyboard = value; }
        }

        [Browsable(false)]
        [HWND]
        public uint PopupControlWnd
        {
            [return: HWND]
            get { return GetPopupControlWnd(); }
        }

        [Browsable(false)]
        public bool ShowHint
        {
            get { return FShowHint; }
            set { SetShowHint(value); }
        }

        /// <summary>
        /// Read by Run, Minimize and Restore to decide whether the main form takes part in showing
        /// and minimizing.
        /// </summary>
        [Browsable(false)]
        public bool ShowMainForm
        {
            get { return FShowMainForm; }
            set { FShowMainForm = value; }
        }

        [Browsable(false)]
        public bool Terminated
        {
            get { return FTerminate; }
        }

        /// <summary>
        /// Reads and writes go to the window text once CreateHandle has run, and to FTitle before
        /// that.
        /// </summary>
        [Browsable(false)]
        public string Title
        {
            get { return GetTitle(); }
            set { SetTitle(value); }
        }

        [Browsable(false)]
        public bool UpdateFormatSettings
        {
            get { return FUpdateFormatSettings; }
            set { FUpdateFormatSettings = value; }
        }

        [Browsable(false)]
        public bool UpdateMetricSettings
        {
            get { return FUpdateMetricSettings; }
            set { FUpdateMetricSettings = value; }
        }

        /// <summary>
        /// Each event is single-cast: add replaces whatever handler was set, and remove clears it
        /// only when the given handler equals the current one. The accessors are synchronized on
        /// this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TActionEvent get_OnActionExecute() { return FOnActionExecute; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActionExecute(TActionEvent Value) { FOnActionExecute = Value; }

        [Browsable(false)]
        public event TActionEvent OnActionExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnActionExecute(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnActionExecute(), value)) set_OnActionExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TActionEvent get_OnActionUpdate() { return FOnActionUpdate; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActionUpdate(TActionEvent Value) { FOnActionUpdate = Value; }

        [Browsable(false)]
        public event TActionEvent OnActionUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnActionUpdate(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnActionUpdate(), value)) set_OnActionUpdate(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnActivate() { return FOnActivate; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnActivate(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnActivate(), value)) set_OnActivate(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDeactivate() { return FOnDeactivate; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeactivate(TNotifyEvent Value) { FOnDeactivate = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnDeactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDeactivate(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnDeactivate(), value)) set_OnDeactivate(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TExceptionEvent get_OnException() { return FOnException; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnException(TExceptionEvent Value) { FOnException = Value; }

        [Browsable(false)]
        public event TExceptionEvent OnException
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnException(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnException(), value)) set_OnException(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetHandleEvent get_OnGetActiveFormHandle() { return FOnGetActiveFormHandle; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetActiveFormHandle(TGetHandleEvent Value) { FOnGetActiveFormHandle = Value; }

        [Browsable(false)]
        public event TGetHandleEvent OnGetActiveFormHandle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetActiveFormHandle(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnGetActiveFormHandle(), value)) set_OnGetActiveFormHandle(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetHandleEvent get_OnGetMainFormHandle() { return FOnGetMainFormHandle; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetMainFormHandle(TGetHandleEvent Value) { FOnGetMainFormHandle = Value; }

        [Browsable(false)]
        public event TGetHandleEvent OnGetMainFormHandle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetMainFormHandle(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnGetMainFormHandle(), value)) set_OnGetMainFormHandle(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIdleEvent get_OnIdle() { return FOnIdle; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnIdle(TIdleEvent Value) { FOnIdle = Value; }

        [Browsable(false)]
        public event TIdleEvent OnIdle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnIdle(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnIdle(), value)) set_OnIdle(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public THelpEvent get_OnHelp() { return FOnHelp; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHelp(THelpEvent Value) { FOnHelp = Value; }

        [Browsable(false)]
        public event THelpEvent OnHelp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnHelp(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnHelp(), value)) set_OnHelp(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnHint() { return FOnHint; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHint(TNotifyEvent Value) { FOnHint = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnHint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnHint(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnHint(), value)) set_OnHint(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMessageEvent get_OnMessage() { return FOnMessage; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMessage(TMessageEvent Value) { FOnMessage = Value; }

        [Browsable(false)]
        public event TMessageEvent OnMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnMessage(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnMessage(), value)) set_OnMessage(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMinimize() { return FOnMinimize; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMinimize(TNotifyEvent Value) { FOnMinimize = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnMinimize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnMinimize(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnMinimize(), value)) set_OnMinimize(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnModalBegin() { return FOnModalBegin; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnModalBegin(TNotifyEvent Value) { FOnModalBegin = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnModalBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnModalBegin(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnModalBegin(), value)) set_OnModalBegin(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnModalEnd() { return FOnModalEnd; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnModalEnd(TNotifyEvent Value) { FOnModalEnd = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnModalEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnModalEnd(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnModalEnd(), value)) set_OnModalEnd(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnRestore() { return FOnRestore; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRestore(TNotifyEvent Value) { FOnRestore = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnRestore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnRestore(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnRestore(), value)) set_OnRestore(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TShowHintEvent get_OnShowHint() { return FOnShowHint; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShowHint(TShowHintEvent Value) { FOnShowHint = Value; }

        [Browsable(false)]
        public event TShowHintEvent OnShowHint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnShowHint(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnShowHint(), value)) set_OnShowHint(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TShortCutEvent get_OnShortCut() { return FOnShortCut; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShortCut(TShortCutEvent Value) { FOnShortCut = Value; }

        [Browsable(false)]
        public event TShortCutEvent OnShortCut
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnShortCut(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnShortCut(), value)) set_OnShortCut(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnShutDown() { return FOnShutDown; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShutDown(TNotifyEvent Value) { FOnShutDown = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnShutDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnShutDown(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnShutDown(), value)) set_OnShutDown(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSettingChangeEvent get_OnSettingChange() { return FOnSettingChange; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSettingChange(TSettingChangeEvent Value) { FOnSettingChange = Value; }

        [Browsable(false)]
        public event TSettingChangeEvent OnSettingChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSettingChange(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnSettingChange(), value)) set_OnSettingChange(null); }
        }

        /// <summary>
        /// The component, persistence and object members from here on forward to TComponentHelper,
        /// TPersistentHelper or TObjectHelper with this object as the instance.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [return: TComponentName]
        public string get_Name()
        {
            return GetName();
        }

        protected internal virtual void SetName([TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// The explicit interface implementations call the protected virtual members, so an
        /// override in a subclass is also what the helpers reach through the interface.
        /// </summary>
        void IComponentHooks.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        public void set_Name([TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Variant]
        [Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get { return GetTag(); }
            [param: Variant]
            set { SetTag(value); }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentHooks.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentHooks.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHooks.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentHooks.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHooks.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHooks.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentHooks.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentHooks.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHooks.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHooks.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHooks.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentHooks.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public Component FindComponent(string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public bool IsImplementorOf([Borland.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([Borland.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(Component Instance, string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members take the ApplicationClass reference as Self instead of an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TApplication.ApplicationClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TApplication.ApplicationClass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TApplication.ApplicationClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(TApplication.ApplicationClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TApplication.ApplicationClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(TApplication.ApplicationClass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TApplication.ApplicationClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Default processing for WndProc: the message goes to DefWindowProc for Handle, and its
        /// answer becomes Result.
        /// </summary>
        private void DefaultHandler(ref TMessage Message)
        {
            Message.Result = FormsUnit.DefWindowProc(Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        /// <summary>
        /// Draws the icon at the top-left corner between BeginPaint and EndPaint; WndProc calls
        /// this for paint messages while the window is iconic.
        /// </summary>
        private void PaintIcon()
        {
            tagPAINTSTRUCT paintStruct;
            uint dc = WinApi.BeginPaint(Handle, out paintStruct);
            WinApi.DrawIcon(dc, 0, 0, GetIconHandle());
            WinApi.EndPaint(Handle, ref paintStruct);
        }

        /// <summary>
        /// Acts only when the window's real visibility agrees with AppVisible and Value differs
        /// from it. It then applies the matching WindowShowFlags entry, index 1 to show and 0 to
        /// hide, and records the new state. A window shown or hidden by other means is left alone.
        /// </summary>
        private void SetVisible(bool Value)
        {
            if ((WinApi.IsWindowVisible(Handle) != (LongBool)0) == FormsUnit.AppVisible && FormsUnit.AppVisible != Value)
            {
                WinApi.SetWindowPos(Handle, 0u, 0, 0, 0, 0, WindowShowFlags.ShowFlags[Value ? 1 : 0]);
                FormsUnit.AppVisible = Value;
            }
        }

        /// <summary>
        /// Vertical offset that ActivateHint adds to the hint position below the cursor point.
        /// </summary>
        private static int GetCursorHeight()
        {
            return MultiMonUnit.GetSystemMetrics(14);
        }

        /// <summary>
        /// A null class means HintWindowClass. The window is replaced when none exists or when its
        /// class differs from the one wanted, so a control can ask for its own hint window class
        /// through CM_HINTSHOW.
        /// </summary>
        private void ValidateHintWindow(THintWindow.HintWindowFactory HintClass)
        {
            if (HintClass == null)
            {
                HintClass = FormsUnit.HintWindowClass;
            }
            if (FHintWindow == null || !Equals(FHintWindow.ClassType(), HintClass))
            {
                TObjectHelper.Free(FHintWindow);
                FHintWindow = HintClass.CreateInstance(this) as THintWindow;
            }
        }

        /// <summary>
        /// Returns the widest line of Value in pixels, measured by the hint window's canvas, with
        /// lines ending at CR, LF or CR LF; indexes run from 1. Example: "ab\r\ncde" splits into
        /// "ab" and "cde" and returns the larger TextWidth. Null or empty input gives 0.
        /// </summary>
        private int MultiLineWidth(string Value)
        {
            int result = 0;
            int length = Value != null ? Value.Length : 0;
            int index = 1;
            if (!string.IsNullOrEmpty(Value) && index <= length)
            {
                do
                {
                    int start = index;
                    while (index <= length && Value[index - 1] != '\n' && Value[index - 1] != '\r')
                    {
                        index++;
                    }
                    string line = Value.Substring(start - 1, index - start);
                    int width = FHintWindow.Canvas.TextWidth(line);
                    if (width > result)
                    {
                        result = width;
                    }
                    // A CR directly followed by LF counts as one line break.
                    if (index <= length && Value[index - 1] == '\r')
                    {
                        index++;
                    }
                    if (index <= length && Value[index - 1] == '\n')
                    {
                        index++;
                    }
                } while (index <= length);
            }
            return result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ApplicationClass : ClassReference
        {
            // The class reference of TApplication.
            public static ApplicationClass Instance2;

            /// <summary>
            /// Binds this class reference to TApplication's type handle.
            /// </summary>
            public ApplicationClass()
            {
                FInstanceTypeHandle = typeof(TApplication).TypeHandle;
            }

            /// <summary>
            /// The shared reference is created when the type is first used.
            /// </summary>
            static ApplicationClass()
            {
                Instance2 = new ApplicationClass();
            }

            /// <summary>
            /// Builds a TApplication for the owner; the constructor does all the setup, including
            /// creating the window.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TApplication(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }

    /// <summary>A form whose window the application recreates as a popup when its owner asks (CM_CREATEPOPUP).</summary>
    public struct TPopupForm
    {
        /// <summary>
        /// -1 marks a free slot that AddPopupForm reuses; PopupControlProc also skips slots whose
        /// Form is null.
        /// </summary>
        public int FormID;
        public TCustomForm Form;
        /// <summary>
        /// Chooses between RecreateAsPopup and HandleNeeded when PopupControlProc handles message
        /// 45129.
        /// </summary>
        public bool WasPopup;
    }

    // The frame of DoNormalizeTopMosts: collects the application's topmost windows above TopWindow.
    internal class BaseHost
    {
        /// <summary>
        /// Starts as the application handle and ends as the owned window where the enumeration
        /// stopped; DoNormalizeTopMosts works from it.
        /// </summary>
        [HWND] public uint TopWindow;
        public bool IncludeMain;

        /// <summary>
        /// Enumeration callback. A window owned by the application window is collected when it has
        /// extended-style bit 8 and is not the main form, unless IncludeMain is set or there is no
        /// main form. The first owned window failing that test stops the enumeration and is kept in
        /// TopWindow. Windows not owned by the application are passed over.
        /// </summary>
        public LongBool GetTopMostWindows([HWND] uint Handle, int Info)
        {
            if (WinApi.GetWindow(Handle, 4u) == FormsUnit.Application.Handle)
            {
                TForm mainForm = FormsUnit.Application.MainForm;
                if ((WinApi.GetWindowLong(Handle, -20) & 8) != 0 && (mainForm == null || IncludeMain || Handle != mainForm.Handle))
                {
                    FormsUnit.Application.FTopMostList.Add(Handle);
                }
                else
                {
                    TopWindow = Handle;
                    return (LongBool)0;
                }
            }
            return (LongBool)(-1);
        }
    }

    // The frame of DoShowOwnedPopups: collects the visible windows the application owns.
    internal class DefaultHost
    {
        /// <summary>
        /// Collects each visible window owned by the application window and always lets the
        /// enumeration continue.
        /// </summary>
        public LongBool GetPopupOwnerWindows([HWND] uint Handle, int Info)
        {
            if (WinApi.GetWindow(Handle, 4u) == FormsUnit.Application.Handle && WinApi.IsWindowVisible(Handle) != (LongBool)0)
            {
                FormsUnit.Application.FPopupOwners.Add(Handle);
            }
            return (LongBool)(-1);
        }
    }

    // The SetWindowPos flags that hide and show the application's window, without moving, sizing or activating it.
    internal static class WindowShowFlags
    {
        public static readonly uint[] ShowFlags = { 0x97u, 0x57u };
    }
}
