/*
 * Keeps screen-level state for the forms layer. It holds the registered forms, custom forms and
 * data modules, a linked list of cursor handles keyed by cursor index, and a cache of monitors. It
 * also holds font and IME name lists that are built on first read, and icon, menu and hint fonts
 * read from system settings. AlignForm lays out forms whose Align is not alNone over the work
 * area, passing through top, bottom, left, right and client in turn, with each pass shrinking the
 * rectangle the next one gets. DisableAlign and EnableAlign nest through a counter, and a request
 * made while the counter is above zero is replayed once it drops back to zero. The constructor
 * must run first: it loads the cursors, creates the lists, enumerates the monitors, fills the
 * fonts and installs the data-module hooks that Dispose removes.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Borland.Vcl
{

    [TUnitName("Borland.Vcl.Forms")]
    [RootDesignerSerializerAttribute("System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design", "System.ComponentModel.Design.Serialization.IDesignerSerializationManager, System.Design", false)]
    public partial class TScreen : System.ComponentModel.Component, System.IDisposable, IComponentHooks, IPersistent
    {
        /// <summary>
        /// FLastActiveControl and FLastActiveCustomForm hold the values UpdateLastActive last
        /// reported. Comparing them with FActiveControl and FActiveCustomForm decides whether a
        /// change event is due.
        /// </summary>
        internal TWinControl FLastActiveControl;
        internal TCustomForm FLastActiveCustomForm;
        /// <summary>
        /// Set at the end of Dispose, so a second Dispose call does nothing.
        /// </summary>
        internal bool Disposed_;
        internal TWinControl FActiveControl;
        internal TCustomForm FActiveCustomForm;
        internal TForm FActiveForm;
        /// <summary>
        /// Nesting depth of DisableAlign calls. Alignment only runs at zero, and AlignForm raises
        /// the depth itself while it moves forms.
        /// </summary>
        internal int FAlignLevel;
        internal TCursor FCursor;
        /// <summary>
        /// Incremented by SetCursor, including for assignments that leave the cursor unchanged, and
        /// read back through CursorCount.
        /// </summary>
        internal int FCursorCount;
        /// <summary>
        /// Holds the default cursor handle and the head of a singly linked list of index and handle
        /// records. It is null after DestroyCursors, and InsertCursor or SetCursors create a new
        /// one on demand.
        /// </summary>
        internal TCursorInfo FCursorList;
        /// <summary>
        /// FCustomForms receives every form passed to AddForm. FForms receives only those that are
        /// TForm, and RemoveForm takes a form out of both.
        /// </summary>
        internal TList FCustomForms;
        internal TList FDataModules;
        internal string FDefaultIme;
        /// <summary>
        /// Keyboard layout taken in the constructor for the creating thread. GetImes names the IME
        /// whose layout equals this value as DefaultIme.
        /// </summary>
        internal uint FDefaultKbLayout;
        internal TCustomForm FFocusedForm;
        /// <summary>
        /// FFonts and FImes are built on their first read and reused after that. ResetFonts frees
        /// FFonts, so the next read enumerates the fonts again.
        /// </summary>
        internal TStrings FFonts;
        internal TList FForms;
        internal TFont FHintFont;
        internal TFont FIconFont;
        internal TStrings FImes;
        internal TFont FMenuFont;
        /// <summary>
        /// Cached TMonitor objects, one per enumerated display in enumeration order. GetMonitors
        /// frees them and rebuilds the list.
        /// </summary>
        internal TList FMonitors;
        internal TNotifyEvent FOnActiveControlChange;
        internal TNotifyEvent FOnActiveFormChange;
        internal int FPixelsPerInch;
        internal TList FSaveFocusedList;
        /// <summary>
        /// Only csAlignmentNeeded is used here. AlignForm sets it while alignment is disabled, and
        /// EnableAlign tests it once the level returns to zero.
        /// </summary>
        internal TControlState FControlState;

        // Aligns the forms that have an Align over the work area, or marks it needed while alignment is disabled.
        internal void AlignForm(TCustomForm AForm)
        {
            // While any DisableAlign is outstanding, the request is only recorded; EnableAlign
            // replays it through Realign when the level comes back to zero.
            if (FAlignLevel != 0)
            {
                FControlState |= TControlState.csAlignmentNeeded;
            }
            else
            {
                // Raising the level first means an AlignForm reached while forms are being resized
                // only sets the flag, so the layout pass does not recurse into itself.
                DisableAlign();
                try
                {
                    TRect Rect = default(TRect);
                    // Fills Rect through the same query GetWorkAreaRect makes. AlignForms then
                    // consumes that rectangle side by side as it places forms.
                    Borland.Vcl.Units.Windows.SystemParametersInfo(48u, 0u, ref Rect, 0u);
                    AlignForms(AForm, ref Rect);
                }
                finally
                {
                    // The flag is cleared before EnableAlign, so requests raised during this pass
                    // are dropped rather than starting a second pass when the level returns to
                    // zero.
                    FControlState &= ~TControlState.csAlignmentNeeded;
                    EnableAlign();
                }
            }
        }

        /// <summary>
        /// Positions aligned forms by calling AlignFormsAt once per side; each call shrinks Rect,
        /// so the order top, bottom, left, right, client decides who claims space first. Example:
        /// Rect 0,0,1024,768 with a top form 100 high and a left form 200 wide ends as
        /// 200,100,1024,768, and a client form then gets 824 by 668. AForm is the form that started
        /// the pass, or null when called through Realign.
        /// </summary>
        internal void AlignForms(TCustomForm AForm, ref TRect Rect)
        {
            if (HasAlignedForms(this))
            {
                // One holder carries AForm and a single scratch list through all five passes; each
                // AlignFormsAt call clears the list before filling it.
                AlignListHolder loc1 = default(AlignListHolder);
                loc1.AForm = AForm;
                loc1.AlignList = new TList();
                try
                {
                    AlignFormsAt(ref Rect, this, ref loc1, TAlign.alTop);
                    AlignFormsAt(ref Rect, this, ref loc1, TAlign.alBottom);
                    AlignFormsAt(ref Rect, this, ref loc1, TAlign.alLeft);
                    AlignFormsAt(ref Rect, this, ref loc1, TAlign.alRight);
                    AlignFormsAt(ref Rect, this, ref loc1, TAlign.alClient);
                }
                finally
                {
                   // The scratch list is freed even if positioning a form throws partway through.
                   loc1.AlignList.Free();
                }
            }
        }

        /// <summary>
        /// Reached through the Classes.AddDataModule hook installed by the constructor. The list
        /// does not check for duplicates, so adding a module twice lists it twice.
        /// </summary>
        internal void AddDataModule(TDataModule DataModule)
        {
            FDataModules.Add((object)DataModule);
        }

        /// <summary>
        /// Every form joins FCustomForms. Only TForm instances also join FForms and make the
        /// application recompute its visibility.
        /// </summary>
        internal void AddForm(TCustomForm AForm)
        {
            FCustomForms.Add((object)AForm);
            bool loc1 = AForm is TForm;
            if (loc1)
            {
                FForms.Add((object)AForm);
                Borland.Vcl.Units.Forms.Application.UpdateVisible();
            }
            return;
        }

        /// <summary>
        /// Frees each cached TMonitor of this instance, then empties the list held by the global
        /// Screen instance.
        /// </summary>
        internal void ClearMonitors()
        {
            int loc1 = 0;
            int loc2 = FMonitors.Count - 1;
            int loc3 = loc1;
            if (loc2 >= loc3)
            {
                loc2++;
                do
                {
                    (FMonitors.get_Items(loc3) as TMonitor).Free();
                    loc3++;
                }
                while (loc3 != loc2);
            }
            Borland.Vcl.Units.Forms.Screen.FMonitors.Clear();
        }

        /// <summary>
        /// Loads the 21 built-in cursors for indexes -22 through -2. The resource id is
        /// CursorMap[index + 22], so -22 reads entry 0 and -2 reads entry 20. Index -21 and indexes
        /// -17 to -12 load from the module instance; the rest load with a zero module handle.
        /// InsertCursor pushes at the head, so the finished list runs from -2 down to -22.
        /// </summary>
        internal void CreateCursors()
        {
            FCursorList = new TCursorInfo();
            // The default cursor uses the same resource id the table gives index -2.
            // DestroyCursors compares the default against a fresh load of this id.
            FCursorList.FDefaultCursor = Borland.Vcl.Units.Windows.LoadCursor(0, 32512);
            int loc1 = -22;
            do
            {
                int loc4;
                // Example: -21 reads entry 1 (32761) and -15 reads entry 7 (32764), both from the
                // module instance, while -22 reads entry 0 (32646) with a zero module.
                bool loc2 = loc1 >= -17 && loc1 <= -12;
                if (!loc2)
                {
                    bool loc3 = loc1 == -21;
                    if (!loc3)
                    {
                        loc4 = 0;
                    }
                    else
                    {
                        loc4 = Borland.Vcl.Units.WinUtils.HInstance();
                    }
                }
                else
                {
                    loc4 = Borland.Vcl.Units.WinUtils.HInstance();
                }
                InsertCursor(loc1, Borland.Vcl.Units.Windows.LoadCursor(loc4, CursorTable.CursorMap[loc1 - -22]));
                // The loop ends after -2, so index -1 gets no record; GetCursors returns 0 for it
                // in any case.
                loc1++;
            }
            while (loc1 != -1);
        }

        /// <summary>
        /// Unlinks and destroys the first record whose Index matches, keeping the previous record
        /// so either the head or a middle link can be repaired. With no list, or no match, nothing
        /// changes. Only the first match is removed.
        /// </summary>
        internal void DeleteCursor(int Index)
        {
            bool loc1 = FCursorList != null;
            if (loc1)
            {
                int loc3;
                TCursorRec loc2 = (TCursorRec)FCursorList.FList;
                TCursorRec loc4 = null;
                for (; loc2 != null; loc2 = (TCursorRec)loc2.Next)
                {
                    loc3 = loc2.Index;
                    bool loc5 = loc3 != Index;
                    if (!loc5)
                    {
                        break;
                    }
                    loc4 = loc2;
                }
                bool loc6 = loc2 != null;
                if (loc6)
                {
                    // The handle is destroyed here, so a handle passed to SetCursors for this
                    // index is no longer usable once the index is replaced or cleared.
                    Borland.Vcl.Units.Windows.DestroyCursor(loc2.Handle);
                    bool loc7 = loc4 == null;
                    if (!loc7)
                    {
                        loc4.Next = loc2.Next;
                    }
                    else
                    {
                        // With no previous record the match was the head, so the head moves on to
                        // its successor.
                        FCursorList.FList = loc2.Next;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Destroys the cursor handles loaded from the module or added by callers, then drops the
        /// whole list. Handles at -21, -17 to -12 and at positive indexes are destroyed. Records at
        /// the other indexes, whose cursors were loaded with a zero module, are only unlinked.
        /// </summary>
        internal void DestroyCursors()
        {
            TCursorRec loc1;
            int loc3;
            bool loc2 = FCursorList != null;
            if (loc2)
            {
                loc1 = (TCursorRec)FCursorList.FList;
                bool loc4 = loc1 != null;
                if (loc4)
                {
                    do
                    {
                        loc3 = loc1.Index;
                        bool loc7 = loc3 >= -17 && loc3 <= -12;
                        if (!loc7)
                        {
                            bool loc8 = loc3 == -21;
                            if (!loc8)
                            {
                                bool loc9 = loc3 > 0;
                                if (loc9)
                                {
                                    Borland.Vcl.Units.Windows.DestroyCursor(loc1.Handle);
                                }
                            }
                            else
                            {
                                Borland.Vcl.Units.Windows.DestroyCursor(loc1.Handle);
                            }
                        }
                        else
                        {
                            Borland.Vcl.Units.Windows.DestroyCursor(loc1.Handle);
                        }
                        loc1 = (TCursorRec)loc1.Next;
                    }
                    while (loc1 != null);
                }
                FCursorList.FList = null;
                // A default that differs from a fresh load of the standard resource came from
                // SetCursors with index 0, so it is destroyed here.
                uint loc10 = Borland.Vcl.Units.Windows.LoadCursor(0, 32512);
                uint loc11 = FCursorList.FDefaultCursor;
                bool loc12 = loc10 != loc11;
                if (loc12)
                {
                    Borland.Vcl.Units.Windows.DestroyCursor(FCursorList.FDefaultCursor);
                    FCursorList.FDefaultCursor = loc10;
                }
                // From here cursor reads return 0 until InsertCursor or SetCursors creates a new,
                // empty list.
                FCursorList = null;
            }
            return;
        }

        /// <summary>
        /// Searches the cached monitors in order for a matching handle. It returns null when the OS
        /// reports a handle that is not in the cache. The three MonitorFrom methods all resolve
        /// their handle here.
        /// </summary>
        internal TMonitor FindMonitor([HMONITOR] int Handle)
        {
            int loc1 = 0;
            int loc2 = MonitorCount - 1;
            int loc4;
            TMonitor Result = null;
            int loc3 = loc1;
            if (loc2 >= loc3)
            {
                loc2++;
                do
                {
                    loc4 = get_Monitors(loc3).Handle;
                    bool loc5 = loc4 == Handle;
                    if (loc5)
                    {
                        Result = get_Monitors(loc3);
                        return Result;
                    }
                    loc3++;
                }
                while (loc3 != loc2);
            }
            return Result;
        }

        /// <summary>
        /// Shared OnChange handler of the icon, menu and hint fonts. It notifies the application's
        /// forms with a fixed message number on every change. Only when the sender is the hint font
        /// and hints are on does it turn ShowHint off and back on, so the application's ShowHint
        /// setter runs with the new font in place.
        /// </summary>
        internal void IconFontChanged(object Sender)
        {
            Borland.Vcl.Units.Forms.Application.NotifyForms(45109);
            bool loc2;
            bool loc1 = Object.Equals(Sender, (object)FHintFont);
            if (loc1)
            {
                loc2 = Borland.Vcl.Units.Forms.Application != null;
            }
            else
            {
                loc2 = false;
            }
            bool loc3;
            if (loc2)
            {
                loc3 = Borland.Vcl.Units.Forms.Application.ShowHint;
            }
            else
            {
                loc3 = false;
            }
            if (loc3)
            {
                Borland.Vcl.Units.Forms.Application.ShowHint = false;
                Borland.Vcl.Units.Forms.Application.ShowHint = true;
            }
            return;
        }

        internal int GetCustomFormCount()
        {
            int Result = FCustomForms.Count;
            return Result;
        }

        internal TCustomForm GetCustomForms(int Index)
        {
            TCustomForm Result = (TCustomForm)FCustomForms.get_Items(Index);
            return Result;
        }

        /// <summary>
        /// Returns 0 when there is no list or for index -1. Otherwise it returns the handle of the
        /// first matching record, which is the newest one for that index, or the default cursor
        /// when nothing matches. Example: after CreateCursors, index -2 returns its loaded handle,
        /// while index 5, never set, returns the default cursor.
        /// </summary>
        [return: HICON]
        internal uint GetCursors(int Index)
        {
            uint loc6 = 0u;
            bool loc1 = FCursorList != null;
            if (loc1)
            {
                bool loc3;
                uint Result;
                bool loc2 = Index != -1;
                if (loc2)
                {
                    int loc4;
                    TCursorRec loc5 = (TCursorRec)FCursorList.FList;
                    for (; loc5 != null; loc5 = (TCursorRec)loc5.Next)
                    {
                        loc4 = loc5.Index;
                        loc3 = loc4 != Index;
                        if (!loc3)
                        {
                            break;
                        }
                    }
                    loc3 = loc5 != null;
                    if (!loc3)
                    {
                        Result = FCursorList.FDefaultCursor;
                    }
                    else
                    {
                        Result = loc5.Handle;
                    }
                    loc6 = Result;
                }
            }
            return loc6;
        }

        internal TDataModule GetDataModule(int Index)
        {
            TDataModule Result = (TDataModule)FDataModules.get_Items(Index);
            return Result;
        }

        internal int GetDataModuleCount()
        {
            int Result = FDataModules.Count;
            return Result;
        }

        /// <summary>
        /// GetImes is called for its side effect, because FDefaultIme is only assigned inside it.
        /// </summary>
        internal string GetDefaultIME()
        {
            GetImes();
            string Result = FDefaultIme;
            return Result;
        }

        /// <summary>
        /// The desktop getters read system metrics on every call, so the values can change after a
        /// display change without any cache to refresh.
        /// </summary>
        internal int GetDesktopTop()
        {
            int Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(77);
            return Result;
        }

        internal int GetDesktopLeft()
        {
            int Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(76);
            return Result;
        }

        internal int GetDesktopHeight()
        {
            int Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(79);
            return Result;
        }

        internal int GetDesktopWidth()
        {
            int Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(78);
            return Result;
        }

        /// <summary>
        /// Bounds turns left, top, width and height into edges. Example: left -1280, top 0, width
        /// 2560 and height 1024 give Right 1280 and Bottom 1024.
        /// </summary>
        internal TRect GetDesktopRect()
        {
            TRect Result = Borland.Vcl.Units.Types.Bounds(DesktopLeft, DesktopTop, DesktopWidth, DesktopHeight);
            return Result;
        }

        /// <summary>
        /// Asked of the OS on each call. The getters below derive height as Bottom minus Top and
        /// width as Right minus Left; for example, 0,0,1920,1040 gives 1920 by 1040.
        /// </summary>
        internal TRect GetWorkAreaRect()
        {
            TRect loc1 = default(TRect);
            Borland.Vcl.Units.Windows.SystemParametersInfo(48u, 0u, ref loc1, 0u);
            return loc1;
        }

        internal int GetWorkAreaHeight()
        {
            int Result;
            TRect loc1 = WorkAreaRect;
            Result = loc1.Bottom - loc1.Top;
            return Result;
        }

        internal int GetWorkAreaLeft()
        {
            TRect loc1 = WorkAreaRect;
            int Result = loc1.Left;
            return Result;
        }

        internal int GetWorkAreaTop()
        {
            TRect loc1 = WorkAreaRect;
            int Result = loc1.Top;
            return Result;
        }

        internal int GetWorkAreaWidth()
        {
            int Result;
            TRect loc1 = WorkAreaRect;
            Result = loc1.Right - loc1.Left;
            return Result;
        }

        /// <summary>
        /// Builds the IME list on first use and returns the same list afterwards. Each layout in
        /// the thread's list that Imm32IsIME accepts is looked up in the registry under a key named
        /// after the layout as 8 hex digits. Its layout text is added with the layout handle as the
        /// item's object. Layouts whose key cannot be opened or whose value cannot be read are
        /// skipped. The list is sorted after all entries are in.
        /// </summary>
        internal TStrings GetImes()
        {
            bool loc12;
            int loc15;
            int loc19;
            int loc14 = 0;
            string CH;
            int i;
            // Room for 64 layouts. GetKeyboardLayoutList is given that size and returns how many
            // it filled, and that count bounds the loop below.
            uint[] buf = new uint[64];
            object[] loc1 = new object[1];
            bool loc2 = FImes == null;
            if (loc2)
            {
                FImes = new TStringList();
                // Reset here so the default name stays empty when no IME layout matches
                // FDefaultKbLayout.
                FDefaultIme = "";
                i = (int)Borland.Vcl.Units.Windows.GetKeyboardLayoutList(64, buf);
                int loc3 = 0;
                loc14 = i - 1;
                int loc4 = loc3;
                if (loc14 >= loc4)
                {
                    loc14++;
                    do
                    {
                        bool loc5 = Borland.Vcl.Units.Controls.Imm32IsIME(buf[loc4]);
                        if (loc5)
                        {
                            // Example: the layout handle 0x00000411 formats to a key name ending
                            // in 00000411.
                            CH = "System\\CurrentControlSet\\Control\\Keyboard Layouts\\%.8x";
                            loc1[0] = (object)buf[loc4];
                            string loc6 = Borland.Vcl.Units.SysUtils.Format(CH, loc1);
                            loc15 = -2147483646;
                            uint loc7;
                            int loc20 = Borland.Vcl.Units.Windows.RegOpenKeyEx((uint)loc15, loc6, 0u, 131097u, out loc7);
                            if (loc20 == 0)
                            {
                                try
                                {
                                    // loc9 carries the buffer size in and the size of the value
                                    // read back out.
                                    StringBuilder loc8 = new StringBuilder(256);
                                    int loc9 = loc8.Capacity;
                                    loc19 = Borland.Vcl.Units.Windows.RegQueryValueEx(loc7, "layout text", (System.IntPtr)0, (System.IntPtr)0, loc8, ref loc9);
                                    loc12 = loc19 == 0;
                                    if (loc12)
                                    {
                                        // The layout handle is kept as the item's object, so
                                        // callers can map a displayed name back to its layout.
                                        FImes.AddObject(loc8.ToString(), (object)buf[loc4]);
                                        loc12 = buf[loc4] == FDefaultKbLayout;
                                        if (loc12)
                                        {
                                            FDefaultIme = loc8.ToString();
                                        }
                                    }
                                }
                                finally
                                {
                                    // The key is closed in finally whether or not the value query
                                    // succeeded.
                                    Borland.Vcl.Units.Windows.RegCloseKey(loc7);
                                }
                            }
                        }
                        loc4++;
                    }
                    while (loc4 != loc14);
                }
                (FImes as TStringList).Duplicates = TDuplicates.dupIgnore;
                (FImes as TStringList).Sorted = true;
            }
            TStrings Result = FImes;
            return Result;
        }

        /// <summary>
        /// Height and Width read system metrics on each call, like the desktop getters.
        /// </summary>
        internal int GetHeight()
        {
            int Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(1);
            return Result;
        }

        internal TMonitor GetMonitor(int Index)
        {
            TMonitor Result = (TMonitor)FMonitors.get_Items(Index);
            return Result;
        }

        /// <summary>
        /// Returns the size of the monitor cache, or a system metric instead when the cache is
        /// empty.
        /// </summary>
        internal int GetMonitorCount()
        {
            int Result;
            int loc1 = FMonitors.Count;
            int loc2 = 0;
            bool loc3 = loc1 == loc2;
            if (loc3)
            {
                Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(80);
            }
            else
            {
                Result = FMonitors.Count;
            }
            return Result;
        }

        /// <summary>
        /// Rebuilds the cache from scratch. The TMonitor objects handed out by earlier reads are
        /// freed first.
        /// </summary>
        internal void GetMonitors()
        {
            ClearMonitors();
            Borland.Vcl.Units.MultiMon.EnumDisplayMonitors(0, (System.IntPtr)0, new MonitorEnumerator(Borland.Vcl.Units.Forms.Screen.FMonitors).FEnumProc, 0);
        }

        /// <summary>
        /// Builds the font-name list on first use. It adds a leading Default entry, then one name
        /// per family the screen DC enumerates for the chosen character set, then sorts the list,
        /// which moves Default to its alphabetical place. The DC is released even if enumeration
        /// throws.
        /// </summary>
        internal TStrings GetFonts()
        {
            uint loc1;
            TStrings Result;
            tagLOGFONT loc3 = default(tagLOGFONT);
            bool loc2 = FFonts == null;
            if (loc2)
            {
                FFonts = new TStringList();
                loc1 = Borland.Vcl.Units.Windows.GetDC(0u);
                try
                {
                    FFonts.Add("Default");
                    loc3.lfCharSet = 1;
                    Borland.Vcl.Units.Windows.EnumFontFamiliesEx(loc1, ref loc3, new StringsHost(FFonts).FEnumProc, 0, 0u);
                    (FFonts as TStringList).Sorted = true;
                }
                finally
                {
                    Borland.Vcl.Units.Windows.ReleaseDC(0u, loc1);
                }
            }
            Result = FFonts;
            return Result;
        }

        internal TForm GetForm(int Index)
        {
            TForm Result = (TForm)FForms.get_Items(Index);
            return Result;
        }

        internal int GetFormCount()
        {
            int Result = FForms.Count;
            return Result;
        }

        /// <summary>
        /// Reloads the icon, hint and menu fonts from system settings, falling back to a stock
        /// object or a fixed size when a query fails. ShowHint is switched off for the duration and
        /// restored in finally to the value saved first, so an exception cannot leave hints off.
        /// Called from the constructor, it runs before the fonts have OnChange handlers, so
        /// IconFontChanged does not fire for these assignments.
        /// </summary>
        internal void GetMetricSettings()
        {
            bool loc1 = false;
            bool loc2 = Borland.Vcl.Units.Forms.Application != null;
            if (loc2)
            {
                loc1 = Borland.Vcl.Units.Forms.Application.ShowHint;
            }
            tagLOGFONT loc3 = default(tagLOGFONT);
            tagNONCLIENTMETRICS loc4 = default(tagNONCLIENTMETRICS);
            try
            {
                bool loc5 = Borland.Vcl.Units.Forms.Application != null;
                if (loc5)
                {
                    Borland.Vcl.Units.Forms.Application.ShowHint = false;
                }
                bool loc6;
                // The size passed is the marshalled size of the LOGFONT structure, and the OS
                // fills loc3 in place.
                Borland.Delphi.LongBool loc7 = Borland.Vcl.Units.Windows.SystemParametersInfo(31u, (uint)(uint)Marshal.SizeOf(((object)loc3).GetType()), ref loc3, 0u);
                loc6 = loc7 != (Borland.Delphi.LongBool)0;
                if (loc6)
                {
                    FIconFont.Handle = Borland.Vcl.Units.Windows.CreateFontIndirect(ref loc3);
                }
                else
                {
                    FIconFont.Handle = Borland.Vcl.Units.Windows.GetStockObject(13);
                }
                loc6 = Borland.Vcl.Units.Forms.GetNonClientMetrics(ref loc4);
                if (loc6)
                {
                    FHintFont.Handle = Borland.Vcl.Units.Windows.CreateFontIndirect(ref loc4.lfStatusFont);
                    FMenuFont.Handle = Borland.Vcl.Units.Windows.CreateFontIndirect(ref loc4.lfMenuFont);
                }
                else
                {
                    // Without non-client metrics the hint font only has its size changed and keeps
                    // its other settings.
                    FHintFont.Size = 8;
                    FMenuFont.Handle = Borland.Vcl.Units.Windows.GetStockObject(13);
                }
                // Both colours are set on either path, after the font handles have been assigned.
                FHintFont.Color = Borland.Vcl.Units.Graphics.clInfoText;
                FMenuFont.Color = Borland.Vcl.Units.Graphics.clMenuText;
            }
            finally
            {
                bool loc8 = Borland.Vcl.Units.Forms.Application != null;
                if (loc8)
                {
                    Borland.Vcl.Units.Forms.Application.ShowHint = loc1;
                }
            }
        }

        internal int GetWidth()
        {
            int Result = Borland.Vcl.Units.MultiMon.GetSystemMetrics(0);
            return Result;
        }

        /// <summary>
        /// Pushes a record onto the head of the list, creating the list if needed. There is no
        /// duplicate check, so a newer record for an index hides an older one from GetCursors until
        /// DeleteCursor removes the newer one.
        /// </summary>
        internal void InsertCursor(int Index, [HICON] uint Handle)
        {
            bool loc1 = FCursorList == null;
            if (loc1)
            {
                FCursorList = new TCursorInfo();
            }
            TCursorRec loc2 = new TCursorRec();
            loc2.Next = FCursorList.FList;
            loc2.Index = Index;
            loc2.Handle = Handle;
            FCursorList.FList = loc2;
        }

        internal void RemoveDataModule(TDataModule DataModule)
        {
            FDataModules.Remove((object)DataModule);
        }

        internal void RemoveForm(TCustomForm AForm)
        {
            FCustomForms.Remove((object)AForm);
            FForms.Remove((object)AForm);
            Borland.Vcl.Units.Forms.Application.UpdateVisible();
            bool loc1 = FCustomForms.Count == 0;
            if (loc1)
            {
                loc1 = Borland.Vcl.Units.Forms.Application.FHintWindow != null;
                if (loc1)
                {
                    Borland.Vcl.Units.Forms.Application.FHintWindow.ReleaseHandle();
                }
            }
        }

        /// <summary>
        /// Index 0 replaces the default cursor, and a handle of 0 restores the standard one. Index
        /// -1 is ignored. Any other index loses its first record and, unless the handle is 0, gets
        /// the new one. Example: SetCursors(5, h) followed by SetCursors(5, 0) destroys h, and
        /// index 5 reads back as the default.
        /// </summary>
        internal void SetCursors(int Index, [HICON] uint Handle)
        {
            bool loc1 = FCursorList == null;
            if (loc1)
            {
                FCursorList = new TCursorInfo();
            }
            bool loc2 = Index == 0;
            if (!loc2)
            {
                bool loc3 = Index != -1;
                if (loc3)
                {
                    DeleteCursor(Index);
                    loc2 = Handle != 0u;
                    if (loc2)
                    {
                        InsertCursor(Index, Handle);
                    }
                }
            }
            else
            {
                loc2 = Handle == 0u;
                if (loc2)
                {
                    FCursorList.FDefaultCursor = Borland.Vcl.Units.Windows.LoadCursor(0, 32512);
                }
                else
                {
                    FCursorList.FDefaultCursor = Handle;
                }
            }
        }

        /// <summary>
        /// Changes the cursor only when the value differs from the current one. For value 0 over a
        /// window of this thread, the window is hit-tested and sent a message whose parameter
        /// carries the hit-test result in its low 16 bits, so the window picks its cursor. That
        /// path returns before the counter. Otherwise the handle for the value is set directly and
        /// the counter is incremented, as it also is when the value is unchanged.
        /// </summary>
        internal void SetCursor(TCursor Value)
        {
            bool loc7;
            bool loc8;
            uint loc9;
            TPoint loc5;
            uint loc6;
            int loc10;
            bool loc1 = Value != Cursor;
            if (loc1)
            {
                FCursor = Value;
                // Only the low 16 bits of the value are used, both here and in the cursor lookup
                // below.
                bool loc3 = (short)Value == 0;
                if (loc3)
                {
                    Borland.Vcl.Units.Windows.GetCursorPos(out loc5);
                    loc6 = Borland.Vcl.Units.Windows.WindowFromPoint(loc5);
                    loc7 = loc6 != 0u;
                    if (loc7)
                    {
                        // The window under the mouse must belong to the calling thread; a window
                        // of another thread falls through to the direct set below.
                        loc10 = (int)Borland.Vcl.Units.Windows.GetWindowThreadProcessId(loc6, (System.IntPtr)0);
                        loc8 = loc10 == Borland.Vcl.Units.Windows.GetCurrentThreadId();
                        if (loc8)
                        {
                            loc9 = loc6;
                            loc10 = Borland.Vcl.Units.Forms.SendMessage(loc9, Borland.Vcl.Units.Messages.WM_NCHITTEST, 0, Borland.Vcl.Units.WinUtils.PointToLParam(loc5));
                            Borland.Vcl.Units.Forms.SendMessage(loc9, 32u, (int)loc6, ((ushort)loc10 | 33554432));
                            return;
                        }
                    }
                }
                Borland.Vcl.Units.Windows.SetCursor(get_Cursors((short)Value));
            }
            FCursorCount++;
        }

        /// <summary>
        /// Each font setter copies the given font's settings into the font this class owns; the
        /// passed object itself is not kept.
        /// </summary>
        internal void SetHintFont(TFont Value)
        {
            FHintFont.Assign((System.MarshalByRefObject)Value);
        }

        internal void SetIconFont(TFont Value)
        {
            FIconFont.Assign((System.MarshalByRefObject)Value);
        }

        internal void SetMenuFont(TFont Value)
        {
            FMenuFont.Assign((System.MarshalByRefObject)Value);
        }

        /// <summary>
        /// Fires OnActiveFormChange and then OnActiveControlChange, each only when its value
        /// differs from the one last reported. The new value is stored before the handler runs, so
        /// a handler that calls back in sees no change and nothing fires twice.
        /// </summary>
        internal void UpdateLastActive()
        {
            bool loc1 = !Object.Equals((object)FLastActiveCustomForm, (object)FActiveCustomForm);
            if (loc1)
            {
                FLastActiveCustomForm = FActiveCustomForm;
                loc1 = FOnActiveFormChange != null;
                if (loc1)
                {
                    FOnActiveFormChange((object)this);
                }
            }
            loc1 = !Object.Equals((object)FLastActiveControl, (object)FActiveControl);
            if (loc1)
            {
                FLastActiveControl = FActiveControl;
                loc1 = FOnActiveControlChange != null;
                if (loc1)
                {
                    FOnActiveControlChange((object)this);
                }
            }
        }

        /// <summary>
        /// Looks for the monitor flagged Primary in the cache. If none is found it re-enumerates
        /// and searches once more, and it returns null if that search also fails.
        /// </summary>
        internal TMonitor GetPrimaryMonitor()
        {
            int loc1 = 0;
            int loc6 = MonitorCount - 1;
            int loc8;
            int loc9;
            int loc7 = loc1;
            TMonitor Result = null;
            if (loc6 >= loc7)
            {
                loc6++;
                do
                {
                    loc8 = loc7;
                    bool loc5 = get_Monitors(loc8).Primary;
                    if (loc5)
                    {
                        Result = get_Monitors(loc8);
                        return Result;
                    }
                    loc7++;
                }
                while (loc7 != loc6);
            }
            // Re-enumeration frees the previously cached TMonitor objects before filling the list
            // again.
            GetMonitors();
            loc8 = 0;
            loc6 = MonitorCount - 1;
            loc9 = loc8;
            if (loc6 >= loc9)
            {
                loc6++;
                do
                {
                    loc7 = loc9;
                    bool loc10 = get_Monitors(loc7).Primary;
                    if (loc10)
                    {
                        Result = get_Monitors(loc7);
                        break;
                    }
                    loc9++;
                }
                while (loc9 != loc6);
            }
            return Result;
        }

        /// <summary>
        /// Order matters here. Cursors load first, the lists exist before monitors are enumerated
        /// into FMonitors, and GetMetricSettings fills the fonts before their OnChange handlers are
        /// attached, so the initial values do not run IconFontChanged.
        /// </summary>
        public TScreen(System.ComponentModel.Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            // These hooks send data-module registration and removal to this instance; Dispose sets
            // both to null.
            Borland.Vcl.Units.Classes.AddDataModule = new DataModuleAddHandler(AddDataModule);
            Borland.Vcl.Units.Classes.RemoveDataModule = new DataModuleRemoveHandler(RemoveDataModule);
            CreateCursors();
            FDefaultKbLayout = Borland.Vcl.Units.Windows.GetKeyboardLayout(0u);
            FForms = new TList();
            FCustomForms = new TList();
            FDataModules = new TList();
            FMonitors = new TList();
            FSaveFocusedList = new TList();
            uint loc1 = Borland.Vcl.Units.Windows.GetDC(0u);
            // PixelsPerInch is read once here from a screen DC and is not refreshed afterwards.
            FPixelsPerInch = Borland.Vcl.Units.Windows.GetDeviceCaps(loc1, 90);
            Borland.Vcl.Units.Windows.ReleaseDC(0u, loc1);
            // Enumerates into this instance's own list, unlike GetMonitors, which goes through the
            // global Screen instance.
            Borland.Vcl.Units.MultiMon.EnumDisplayMonitors(0, (System.IntPtr)0, new MonitorEnumerator(FMonitors).FEnumProc, 0);
            FIconFont = new TFont();
            FMenuFont = new TFont();
            FHintFont = new TFont();
            GetMetricSettings();
            FIconFont.set_OnChange(new TNotifyEvent(IconFontChanged));
            FMenuFont.set_OnChange(new TNotifyEvent(IconFontChanged));
            FHintFont.set_OnChange(new TNotifyEvent(IconFontChanged));
        }

        /// <summary>
        /// Runs the Forms unit's class constructor before TScreen's static state is used.
        /// </summary>
        static TScreen()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Forms).TypeHandle);
        }

        /// <summary>
        /// Releases the resources used by this object.
        /// </summary>
        public virtual void Dispose()
        {
            // Disposed_ turns repeated calls into no-ops.
            bool loc1 = !Disposed_;
            if (loc1)
            {
                int loc2;
                // Each owned object goes through FreeAndNil, so the fields read as null
                // afterwards. The monitor objects are freed one by one before their list is freed.
                object loc4 = FHintFont;
                SysUtils.FreeAndNil(ref loc4);
                FHintFont = loc4 as TFont;
                object loc5 = FMenuFont;
                SysUtils.FreeAndNil(ref loc5);
                FMenuFont = loc5 as TFont;
                object loc6 = FIconFont;
                SysUtils.FreeAndNil(ref loc6);
                FIconFont = loc6 as TFont;
                object loc7 = FDataModules;
                SysUtils.FreeAndNil(ref loc7);
                FDataModules = loc7 as TList;
                object loc8 = FCustomForms;
                SysUtils.FreeAndNil(ref loc8);
                FCustomForms = loc8 as TList;
                object loc9 = FForms;
                SysUtils.FreeAndNil(ref loc9);
                FForms = loc9 as TList;
                object loc10 = FFonts;
                SysUtils.FreeAndNil(ref loc10);
                FFonts = loc10 as TStrings;
                object loc11 = FImes;
                SysUtils.FreeAndNil(ref loc11);
                FImes = loc11 as TStrings;
                object loc12 = FSaveFocusedList;
                SysUtils.FreeAndNil(ref loc12);
                FSaveFocusedList = loc12 as TList;
                bool loc13 = FMonitors != null;
                if (loc13)
                {
                    int loc14 = 0;
                    loc2 = FMonitors.Count - 1;
                    int loc15 = loc14;
                    if (loc2 >= loc15)
                    {
                        loc2++;
                        do
                        {
                            (FMonitors.get_Items(loc15) as TMonitor).Free();
                            loc15++;
                        }
                        while (loc15 != loc2);
                    }
                }
                object loc16 = FMonitors;
                SysUtils.FreeAndNil(ref loc16);
                FMonitors = loc16 as TList;
                // Cursor handles are destroyed after the lists. The data-module hooks are cleared
                // next, so data modules created after disposal no longer register here.
                DestroyCursors();
                Borland.Vcl.Units.Classes.AddDataModule = null;
                Borland.Vcl.Units.Classes.RemoveDataModule = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Calls nest, and each one must be matched by one EnableAlign for alignment to run again.
        /// </summary>
        public void DisableAlign()
        {
            int loc1 = FAlignLevel;
            FAlignLevel = loc1 + 1;
        }

        /// <summary>
        /// Runs Realign only when the level reaches zero and a request was recorded in the
        /// meantime. Example: Disable, Disable, AlignForm (recorded), Enable (level 1, nothing
        /// happens), Enable (level 0, realigns once).
        /// </summary>
        public void EnableAlign()
        {
            int loc1 = FAlignLevel - 1;
            FAlignLevel = loc1;
            bool loc2 = loc1 == 0;
            if (loc2)
            {
                bool loc4 = (FControlState & TControlState.csAlignmentNeeded) != 0;
                if (loc4)
                {
                    Realign();
                }
            }
        }

        /// <summary>
        /// The default-to choice is mapped through MonitorDefaultFlags to the OS flag, and the
        /// returned handle is looked up in the cache. A display added since the last enumeration
        /// therefore gives null.
        /// </summary>
        public TMonitor MonitorFromPoint([In] TPoint Point, [DefaultParameterValue(TMonitorDefaultTo.mdNearest)] TMonitorDefaultTo MonitorDefault)
        {
            TMonitor Result = FindMonitor(Borland.Vcl.Units.MultiMon.MonitorFromPoint(Point, Borland.Vcl.Units.Forms.MonitorDefaultFlags[(int) MonitorDefault]));
            return Result;
        }

        public TMonitor MonitorFromRect([In] TRect Rect, [DefaultParameterValue(TMonitorDefaultTo.mdNearest)] TMonitorDefaultTo MonitorDefault)
        {
            TMonitor Result = FindMonitor(Borland.Vcl.Units.MultiMon.MonitorFromRect(Rect, Borland.Vcl.Units.Forms.MonitorDefaultFlags[(int) MonitorDefault]));
            return Result;
        }

        public TMonitor MonitorFromWindow([In] int Handle, [DefaultParameterValue(TMonitorDefaultTo.mdNearest)] TMonitorDefaultTo MonitorDefault)
        {
            TMonitor Result = FindMonitor(Borland.Vcl.Units.MultiMon.MonitorFromWindow((uint)Handle, Borland.Vcl.Units.Forms.MonitorDefaultFlags[(int) MonitorDefault]));
            return Result;
        }

        /// <summary>
        /// No starting form is passed, so forms of each alignment are ordered only by their
        /// positions.
        /// </summary>
        public void Realign()
        {
            AlignForm(null);
        }

        /// <summary>
        /// Frees the cached font names; the next read of Fonts enumerates the font families again.
        /// </summary>
        public void ResetFonts()
        {
            object loc1 = FFonts;
            SysUtils.FreeAndNil(ref loc1);
            FFonts = loc1 as TStrings;
        }

        [Browsable(false)]
        public TWinControl ActiveControl
        {
            get
            {
                TWinControl Result = FActiveControl;
                return Result;
            }
        }

        [Browsable(false)]
        public TCustomForm ActiveCustomForm
        {
            get
            {
                TCustomForm Result = FActiveCustomForm;
                return Result;
            }
        }

        [Browsable(false)]
        public TForm ActiveForm
        {
            get
            {
                TForm Result = FActiveForm;
                return Result;
            }
        }

        [Browsable(false)]
        public int CustomFormCount
        {
            get
            {
                int Result = GetCustomFormCount();
                return Result;
            }
        }

        /// <summary>
        /// The default indexed property for the class, <see cref="TScreen"/>.
        /// </summary>
        [IndexerName("CustomForms")]
        [Browsable(false)]
        public TCustomForm this[int Index]
        {
            get
            {
                TCustomForm Result = GetCustomForms(Index);
                return Result;
            }
        }

        [Browsable(false)]
        public int CursorCount
        {
            get
            {
                int Result = FCursorCount;
                return Result;
            }
        }

        [Browsable(false)]
        public TCursor Cursor
        {
            get
            {
                TCursor Result = FCursor;
                return Result;
            }
            set
            {
                SetCursor(value);
            }
        }

        [return: HICON]
        [SpecialName]
        public uint get_Cursors(int Index)
        {
            uint Result = GetCursors(Index);
            return Result;
        }

        [SpecialName]
        public void set_Cursors(int Index, [HICON] uint Handle)
        {
            SetCursors(Index, Handle);
        }

        [SpecialName]
        public TDataModule get_DataModules(int Index)
        {
            TDataModule Result = GetDataModule(Index);
            return Result;
        }

        [Browsable(false)]
        public int DataModuleCount
        {
            get
            {
                int Result = GetDataModuleCount();
                return Result;
            }
        }

        [Browsable(false)]
        public TCustomForm FocusedForm
        {
            get
            {
                TCustomForm Result = FFocusedForm;
                return Result;
            }
            // Stored as given, with no event raised.
            set
            {
                FFocusedForm = value;
            }
        }

        [Browsable(false)]
        public TList SaveFocusedList
        {
            get
            {
                TList Result = FSaveFocusedList;
                return Result;
            }
        }

        [Browsable(false)]
        public int MonitorCount
        {
            get
            {
                int Result = GetMonitorCount();
                return Result;
            }
        }

        [SpecialName]
        public TMonitor get_Monitors(int Index)
        {
            TMonitor Result = GetMonitor(Index);
            return Result;
        }

        [Browsable(false)]
        public TRect DesktopRect
        {
            get
            {
                TRect Result = GetDesktopRect();
                return Result;
            }
        }

        [Browsable(false)]
        public int DesktopHeight
        {
            get
            {
                int Result = GetDesktopHeight();
                return Result;
            }
        }

        [Browsable(false)]
        public int DesktopLeft
        {
            get
            {
                int Result = GetDesktopLeft();
                return Result;
            }
        }

        [Browsable(false)]
        public int DesktopTop
        {
            get
            {
                int Result = GetDesktopTop();
                return Result;
            }
        }

        [Browsable(false)]
        public int DesktopWidth
        {
            get
            {
                int Result = GetDesktopWidth();
                return Result;
            }
        }

        [Browsable(false)]
        public TRect WorkAreaRect
        {
            get
            {
                TRect Result = GetWorkAreaRect();
                return Result;
            }
        }

        [Browsable(false)]
        public int WorkAreaHeight
        {
            get
            {
                int Result = GetWorkAreaHeight();
                return Result;
            }
        }

        [Browsable(false)]
        public int WorkAreaLeft
        {
            get
            {
                int Result = GetWorkAreaLeft();
                return Result;
            }
        }

        [Browsable(false)]
        public int WorkAreaTop
        {
            get
            {
                int Result = GetWorkAreaTop();
                return Result;
            }
        }

        [Browsable(false)]
        public int WorkAreaWidth
        {
            get
            {
                int Result = GetWorkAreaWidth();
                return Result;
            }
        }

        [Browsable(false)]
        public TFont HintFont
        {
            get
            {
                TFont Result = FHintFont;
                return Result;
            }
            set
            {
                SetHintFont(value);
            }
        }

        [Browsable(false)]
        public TFont IconFont
        {
            get
            {
                TFont Result = FIconFont;
                return Result;
            }
            set
            {
                SetIconFont(value);
            }
        }

        [Browsable(false)]
        public TFont MenuFont
        {
            get
            {
                TFont Result = FMenuFont;
                return Result;
            }
            set
            {
                SetMenuFont(value);
            }
        }

        [Browsable(false)]
        public TStrings Fonts
        {
            get
            {
                TStrings Result = GetFonts();
                return Result;
            }
        }

        [Browsable(false)]
        public int FormCount
        {
            get
            {
                int Result = GetFormCount();
                return Result;
            }
        }

        [SpecialName]
        public TForm get_Forms(int Index)
        {
            TForm Result = GetForm(Index);
            return Result;
        }

        [Browsable(false)]
        public TStrings Imes
        {
            get
            {
                TStrings Result = GetImes();
                return Result;
            }
        }

        [Browsable(false)]
        public String DefaultIme
        {
            get
            {
                String Result = GetDefaultIME();
                return Result;
            }
        }

        [HKL]
        [Browsable(false)]
        public uint DefaultKbLayout
        {
            [return: HKL]
            get
            {
                uint Result = FDefaultKbLayout;
                return Result;
            }
        }

        [Browsable(false)]
        public int Height
        {
            get
            {
                int Result = GetHeight();
                return Result;
            }
        }

        [Browsable(false)]
        public int PixelsPerInch
        {
            get
            {
                int Result = FPixelsPerInch;
                return Result;
            }
        }

        [Browsable(false)]
        public TMonitor PrimaryMonitor
        {
            get
            {
                TMonitor Result = GetPrimaryMonitor();
                return Result;
            }
        }

        [Browsable(false)]
        public int Width
        {
            get
            {
                int Result = GetWidth();
                return Result;
            }
        }

        /// <summary>
        /// Synchronized accessors lock on the instance, so reads and writes of the handler field do
        /// not interleave across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnActiveControlChange()
        {
            TNotifyEvent Result = FOnActiveControlChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActiveControlChange(TNotifyEvent Value)
        {
            FOnActiveControlChange = Value;
        }

        /// <summary>
        /// Adding a handler replaces the stored one, so only one handler is kept. Removing clears
        /// it only when the same delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnActiveControlChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnActiveControlChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                bool loc1 = get_OnActiveControlChange() == value;
                if (loc1)
                {
                    set_OnActiveControlChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnActiveFormChange()
        {
            TNotifyEvent Result = FOnActiveFormChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActiveFormChange(TNotifyEvent Value)
        {
            FOnActiveFormChange = Value;
        }

        /// <summary>
        /// Follows the same single-handler add and remove rules as OnActiveControlChange.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnActiveFormChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnActiveFormChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                bool loc1 = get_OnActiveFormChange() == value;
                if (loc1)
                {
                    set_OnActiveFormChange(null);
                }
            }
        }

        /// <summary>
        /// From here the component members delegate to TComponentHelper with this instance. Each
        /// explicit IComponentHooks or IPersistent member calls the virtual member, so an override
        /// in a subclass is what the helper reaches through the interface.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            string Result = TComponentHelper.GetName(this);
            return Result;
        }

        [return: TComponentName]
        [SpecialName]
        public string get_Name()
        {
            string Result = GetName();
            return Result;
        }

        virtual protected internal void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void IComponentHooks.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public Boolean stored_Name()
        {
            Boolean Result = TComponentHelper.stored_Name(this);
            return Result;
        }

        [return: Variant]
        protected internal object GetTag()
        {
            object Result = TComponentHelper.GetTag(this);
            return Result;
        }

        [Variant]
        [Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                object Result = GetTag();
                return Result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        virtual protected internal void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        virtual protected internal void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentHooks.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        virtual protected internal System.ComponentModel.Component GetChildOwner()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetChildOwner(this);
            return Result;
        }

        System.ComponentModel.Component IComponentHooks.GetChildOwner()
        {
            System.ComponentModel.Component Result = this.GetChildOwner();
            return Result;
        }

        virtual protected internal System.ComponentModel.Component GetChildParent()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetChildParent(this);
            return Result;
        }

        System.ComponentModel.Component IComponentHooks.GetChildParent()
        {
            System.ComponentModel.Component Result = this.GetChildParent();
            return Result;
        }

        virtual protected internal MarshalByRefObject GetOwner()
        {
            MarshalByRefObject Result = TComponentHelper.GetOwner(this);
            return Result;
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            MarshalByRefObject Result = this.GetOwner();
            return Result;
        }

        protected internal TComponentSite GetSiteObject()
        {
            TComponentSite Result = TComponentHelper.GetSiteObject(this);
            return Result;
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        virtual protected internal void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHooks.Loaded()
        {
            this.Loaded();
        }

        virtual protected internal void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentHooks.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        virtual protected internal void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHooks.PaletteCreated()
        {
            this.PaletteCreated();
        }

        virtual protected internal void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHooks.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(Boolean Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(Boolean Value, [DefaultParameterValue(true)] Boolean SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(Boolean Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(Boolean Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        virtual protected internal void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentHooks.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        virtual protected internal void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentHooks.Updating()
        {
            this.Updating();
        }

        virtual protected internal void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHooks.Updated()
        {
            this.Updated();
        }

        virtual protected internal void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHooks.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        virtual protected internal void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHooks.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        virtual protected internal void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHooks.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        virtual protected internal void WriteState(TWriter Writer)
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

        virtual public Boolean ExecuteAction(TBasicAction Action)
        {
            Boolean Result = TComponentHelper.ExecuteAction(this, Action);
            return Result;
        }

        public System.ComponentModel.Component FindComponent([In] string AName)
        {
            System.ComponentModel.Component Result = TComponentHelper.FindComponent(this, AName);
            return Result;
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            TComponentEnumerator Result = TComponentHelper.GetEnumerator(this);
            return Result;
        }

        virtual public System.ComponentModel.Component GetParentComponent()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetParentComponent(this);
            return Result;
        }

        virtual public string GetNamePath()
        {
            string Result = TComponentHelper.GetNamePath(this);
            return Result;
        }

        virtual public Boolean HasParent()
        {
            Boolean Result = TComponentHelper.HasParent(this);
            return Result;
        }

        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        virtual public void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(Boolean IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        virtual public Boolean UpdateAction(TBasicAction Action)
        {
            Boolean Result = TComponentHelper.UpdateAction(this, Action);
            return Result;
        }

        public Boolean IsImplementorOf([In] [IInterface] object I)
        {
            Boolean Result = TComponentHelper.IsImplementorOf(this, I);
            return Result;
        }

        public Boolean ReferenceInterface([In] [IInterface] object I, TOperation Operation)
        {
            Boolean Result = TComponentHelper.ReferenceInterface(this, I, Operation);
            return Result;
        }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Persistence members delegate to TPersistentHelper in the same way.
        /// </summary>
        virtual protected internal void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        virtual public void Assign(System.MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        virtual public IDesignerNotify GetRootDesigner()
        {
            IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
            return Result;
        }

        /// <summary>
        /// Object members delegate to TObjectHelper; the static ones take the ScreenClass metaclass
        /// as Self and cast it to ClassReference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = TObjectHelper.ClassType((object)this);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static string ClassName(ScreenClass Self)
        {
            string Result = TObjectHelper.ClassName((ClassReference)Self);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static Boolean ClassNameIs(ScreenClass Self, [In] string Name)
        {
            Boolean Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return Result;
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(ScreenClass Self)
        {
            ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(ScreenClass Self)
        {
            Type Result = TObjectHelper.ClassInfo((ClassReference)Self);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static Boolean InheritsFrom(ScreenClass Self, ClassReference AClass)
        {
            Boolean Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(ScreenClass Self, [In] string AName)
        {
            MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static string MethodName(ScreenClass Self, MemberInfo ACode)
        {
            string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return Result;
        }

        public object FieldAddress([In] string AName)
        {
            object Result = TObjectHelper.FieldAddress((object)this, AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch((object)this, ref Message);
        }

        /// <summary>
        /// Decides whether C1 goes ahead of C2 among forms of one alignment: top forms by smaller
        /// Top, bottom forms by larger bottom edge, left forms by smaller Left, right forms by
        /// larger right edge. Any other alignment gives false, so client forms keep their list
        /// order. Example: for alBottom, a form ending at 768 comes before one ending at 700.
        /// </summary>
        static private Boolean ComesBefore(TCustomForm C1, TCustomForm C2, TAlign AAlign)
        {
            bool loc1 = false;
            switch (AAlign)
            {
                case TAlign.alTop:
                    {
                        loc1 = C1.Top < C2.Top;
                    }
                    break;
                case TAlign.alBottom:
                    {
                        loc1 = (C1.Top + C1.Height) > (C2.Top + C2.Height);
                    }
                    break;
                case TAlign.alLeft:
                    {
                        loc1 = C1.Left < C2.Left;
                    }
                    break;
                case TAlign.alRight:
                    {
                        loc1 = (C1.Left + C1.Width) > (C2.Left + C2.Width);
                    }
                    break;
            }
            return loc1;
        }

        /// <summary>
        /// Places one form against the side of Rect for its alignment and shrinks Rect by what the
        /// form took. Width comes from Rect unless the alignment is left or right or Rect is
        /// inverted, and height likewise for top or bottom. A maximized top form keeps its own
        /// position and takes a system-metric width. If the form did not end up at the requested
        /// size, the consumed edge is moved back by the difference.
        /// </summary>
        static private void PositionForm([In] ref TRect Rect, TCustomForm Form, TAlign AAlign)
        {
            int loc1;
            int loc2;
            int loc3;
            int loc4;
            bool loc7;
            bool loc10;
            loc1 = Rect.Right - Rect.Left;
            loc7 = loc1 < 0 || AAlign == TAlign.alLeft || AAlign == TAlign.alRight;
            if (loc7)
            {
                loc1 = Form.Width;
            }
            loc2 = Rect.Bottom - Rect.Top;
            loc7 = loc2 < 0 || AAlign == TAlign.alTop || AAlign == TAlign.alBottom;
            if (loc7)
            {
                loc2 = Form.Height;
            }
            loc10 = AAlign == TAlign.alTop && Form.WindowState == TWindowState.wsMaximized;
            if (loc10)
            {
                loc3 = Form.Left;
                loc4 = Form.Top;
                loc1 = Borland.Vcl.Units.MultiMon.GetSystemMetrics(61);
            }
            else
            {
                loc3 = Rect.Left;
                loc4 = Rect.Top;
            }
            switch (AAlign)
            {
                case TAlign.alTop:
                    {
                        Rect.Top = Rect.Top + loc2;
                    }
                    break;
                case TAlign.alBottom:
                    {
                        // Example: Rect.Bottom 768 and height 50 move Rect.Bottom to 718 and place
                        // the form's top at 718.
                        Rect.Bottom = Rect.Bottom - loc2;
                        loc4 = Rect.Bottom;
                    }
                    break;
                case TAlign.alLeft:
                    {
                        Rect.Left = Rect.Left + loc1;
                    }
                    break;
                case TAlign.alRight:
                    {
                        Rect.Right = Rect.Right - loc1;
                        loc3 = Rect.Right;
                    }
                    break;
            }
            ((TWinControl)Form).SetBounds(loc3, loc4, loc1, loc2);
            TWindowState loc5 = Form.WindowState;
            TWindowState loc6 = TWindowState.wsMaximized;
            if (loc5 == loc6)
            {
                // For a maximized form the requested size is reduced by the form's position before
                // the comparison below.
                loc1 = loc1 - loc3;
                loc2 = loc2 - loc4;
            }
            // Example: a top form asked for 100 pixels that stays 80 high moves Rect.Top from 100
            // back to 80, so the next form starts right below it.
            loc7 = Form.Width != loc1;
            if (!loc7)
            {
                loc7 = Form.Height != loc2;
            }
            if (loc7)
            {
                switch (AAlign)
                {
                    case TAlign.alNone:
                        {
                        }
                        break;
                    case TAlign.alTop:
                        {
                            Rect.Top = Rect.Top - (loc2 - Form.Height);
                        }
                        break;
                    case TAlign.alBottom:
                        {
                            Rect.Bottom = Rect.Bottom + (loc2 - Form.Height);
                        }
                        break;
                    case TAlign.alLeft:
                        {
                            Rect.Left = Rect.Left - (loc1 - Form.Width);
                        }
                        break;
                    case TAlign.alRight:
                        {
                            Rect.Right = Rect.Right + (loc1 - Form.Width);
                        }
                        break;
                    case TAlign.alClient:
                        {
                            Rect.Right = Rect.Right + (loc1 - Form.Width);
                            Rect.Bottom = Rect.Bottom + (loc2 - Form.Height);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Collects the forms of one alignment that have no parent, component state bit 16 clear,
        /// are visible and are not minimized, then positions them in order. AForm goes in first
        /// when it qualifies and is skipped in the scan, so it stays ahead of forms with the same
        /// coordinate. Every other form goes in before the first entry it ComesBefore, or at the
        /// end.
        /// </summary>
        static private void AlignFormsAt([In] ref TRect Rect, [In] TScreen Self, [In] ref AlignListHolder U, TAlign AAlign)
        {
            // Cleared first because all five passes share the one scratch list.
            U.AlignList.Clear();
            bool loc1 = U.AForm != null;
            bool loc2 = false;
            if (loc1)
            {
                loc1 = U.AForm.Parent == null;
                if (loc1)
                {
                    int loc3 = (int)TComponentHelper.get_ComponentState(U.AForm);
                    if ((loc3 & 16) == 0)
                    {
                        loc1 = U.AForm.Visible;
                        if (loc1)
                        {
                            TAlign loc4 = U.AForm.Align;
                            if (loc4 == AAlign)
                            {
                                TWindowState loc5 = U.AForm.WindowState;
                                TWindowState loc6 = TWindowState.wsMinimized;
                                loc2 = loc5 != loc6;
                            }
                        }
                    }
                }
            }
            if (loc2)
            {
                U.AlignList.Add((object)U.AForm);
            }
            int loc7 = 0;
            TCustomForm loc8;
            int loc9;
            int loc10;
            int loc11 = Self.CustomFormCount - 1;
            loc9 = loc7;
            if (loc11 >= loc9)
            {
                loc11++;
                do
                {
                    // The indexer reads CustomForms, so every registered form is considered,
                    // whether or not it is a TForm.
                    loc8 = Self[loc9];
                    loc1 = loc8.Parent == null;
                    if (loc1)
                    {
                        TAlign loc12 = loc8.Align;
                        if (loc12 == AAlign)
                        {
                            int loc13 = (int)TComponentHelper.get_ComponentState(loc8);
                            if ((loc13 & 16) == 0)
                            {
                                loc1 = loc8.Visible;
                                if (loc1)
                                {
                                    TWindowState loc14 = loc8.WindowState;
                                    TWindowState loc15 = TWindowState.wsMinimized;
                                    loc1 = loc14 != loc15;
                                    if (loc1)
                                    {
                                        loc1 = !Equals(loc8, U.AForm);
                                        if (loc1)
                                        {
                                            loc10 = 0;
                                            // Insertion sort: the scan stops at the first entry
                                            // the new form beats, and ties go after the existing
                                            // entries.
                                            for (; loc10 < U.AlignList.Count; loc10++)
                                            {
                                                loc2 = ComesBefore(loc8, U.AlignList.get_Items(loc10) as TCustomForm, AAlign);
                                                if (loc2)
                                                {
                                                    break;
                                                }
                                            }
                                            U.AlignList.Insert(loc10, (object)loc8);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    loc9++;
                }
                while (loc9 != loc11);
            }
            int loc16 = 0;
            int loc17 = U.AlignList.Count - 1;
            loc9 = loc16;
            if (loc17 >= loc9)
            {
                loc17++;
                do
                {
                    PositionForm(ref Rect, U.AlignList.get_Items(loc9) as TCustomForm, AAlign);
                    loc9++;
                }
                while (loc9 != loc17);
            }
        }

        /// <summary>
        /// Scans the custom forms from last to first and returns true at the first parentless,
        /// visible, non-minimized form with component state bit 16 clear and an Align other than
        /// alNone. With no forms, or none that qualify, it returns false and AlignForms does
        /// nothing.
        /// </summary>
        static private Boolean HasAlignedForms([In] TScreen Self)
        {
            int loc2;
            bool Result = true;
            loc2 = Self.CustomFormCount - 1;
            bool loc4;
            if (loc2 >= 0)
            {
                TCustomForm loc1;
                do
                {
                    loc1 = Self[loc2];
                    bool loc3 = loc1.Parent == null;
                    if (loc3)
                    {
                        int loc5 = (int)TComponentHelper.get_ComponentState(loc1);
                        loc3 = (loc5 & 16) == 0;
                        if (loc3)
                        {
                            TAlign loc6 = loc1.Align;
                            loc4 = loc6 == TAlign.alNone;
                            if (!loc4)
                            {
                                loc3 = loc1.Visible;
                                if (loc3)
                                {
                                    TWindowState loc7 = loc1.WindowState;
                                    TWindowState loc8 = TWindowState.wsMinimized;
                                    loc4 = loc7 != loc8;
                                    if (loc4)
                                    {
                                        return Result;
                                    }
                                }
                            }
                        }
                    }
                    loc2--;
                }
                while (loc2 != -1);
            }
            Result = false;
            return Result;
        }

        /// <summary>
        /// Represents the metaclass for the class, <see cref="TScreen"/>.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliant(false)]
        public partial class ScreenClass : ClassReference
        {
            // The class reference of TScreen.
            public static ScreenClass ClassInstance;

            /// <summary>
            /// Records TScreen's type handle as the type this class reference stands for.
            /// </summary>
            public ScreenClass()
            {
                FInstanceTypeHandle = typeof (TScreen).TypeHandle;
            }

            /// <summary>
            /// Creates the shared ClassInstance before running TScreen's static constructor.
            /// </summary>
            static ScreenClass()
            {
                ClassInstance = new TScreen.ScreenClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TScreen).TypeHandle);
            }

            /// <summary>
            /// Creates a new TScreen owned by AOwner on each call.
            /// </summary>
            public virtual object CreateScreen(System.ComponentModel.Component AOwner)
            {
                object Result = new TScreen(AOwner);
                return Result;
            }

            virtual protected internal void UpdateRegistry(Boolean Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry((ClassReference)this, Register, ClassID, ProgID);
            }
        }
    }

    // The frame of AlignForms: the form being aligned and the forms of one alignment.
    internal struct AlignListHolder
    {
        public TCustomForm AForm;
        public TList AlignList;
    }

    // The cursor resource of each TCursor from crSizeAll (-22) to crArrow (-2): the system's IDC_ cursors, and the
    // VCL's own (32761..32767: hand point, SQL wait, multi drag, vertical and horizontal split, drag, no drop).
    internal static class CursorTable
    {
        /// <summary>
        /// Entry i is read for cursor index i - 22, so the order must match the index loop in
        /// CreateCursors.
        /// </summary>
        public static readonly int[] CursorMap = {
            32646, 32761, 32651, 32650, 32648, 32762, 32763, 32764, 32765, 32767, 32766,
            32514, 32516, 32644, 32642, 32645, 32643, 32640, 32513, 32515, 32512 };
    }

    // Lists the monitors EnumDisplayMonitors reports, in order.
    internal class MonitorEnumerator
    {
        /// <summary>
        /// The list passed in is filled in place; the caller chooses which monitor list gets
        /// rebuilt.
        /// </summary>
        private TList FList;
        public readonly TMonitorEnumProc FEnumProc;

        public MonitorEnumerator(TList List)
        {
            FList = List;
            FEnumProc = new TMonitorEnumProc(EnumMonitorsProc);
        }

        /// <summary>
        /// Called once per display. Each TMonitor records its handle and its zero-based position at
        /// the time it is added; for example, the third display gets 2. The nonzero result keeps
        /// the enumeration going.
        /// </summary>
        private LongBool EnumMonitorsProc(int hm, uint dc, ref TRect r, int Data)
        {
            TMonitor M = new TMonitor();
            M.FHandle = hm;
            M.FMonitorNum = FList.Count;
            FList.Add(M);
            return (LongBool)(-1);
        }
    }

    // Adds each font family EnumFontFamiliesEx reports to a string list, once.
    internal class StringsHost
    {
        private TStrings FStrings;
        public readonly TFNOldFontEnumProc FEnumProc;

        public StringsHost(TStrings Strings)
        {
            FStrings = Strings;
            FEnumProc = new TFNOldFontEnumProc(EnumFontsProc);
        }

        /// <summary>
        /// Compares only against the last name added, so it drops consecutive repeats, comparing
        /// case-insensitively under the current culture. Because Default is already last when
        /// enumeration starts, a first family with that name in any case is dropped. Returning 1
        /// keeps the enumeration going.
        /// </summary>
        private int EnumFontsProc(ref tagLOGFONT LogFont, ref tagTEXTMETRIC TextMetric, uint FontType, int Data)
        {
            string Temp = LogFont.lfFaceName;
            if (FStrings.Count == 0 || string.Compare(FStrings[FStrings.Count - 1], Temp, StringComparison.CurrentCultureIgnoreCase) != 0)
                FStrings.Add(Temp);
            return 1;
        }
    }
}
