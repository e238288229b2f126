/*
 * Wraps the Win32 common open-file dialog as a component. Execute copies the stored properties
 * into an OPENFILENAME structure, marshals it to unmanaged memory and runs the dialog, then reads
 * the chosen names back into FileName, Files and the options. While the dialog is up, ExplorerHook
 * subclasses the explorer-style window so that its notifications reach WndProc. WndProc raises the
 * selection, folder, type, include-item and can-close events and tracks the current filter index.
 * FHandle, set by the hook, is what switches FileName and FilterIndex from stored to live values,
 * and ContainFileNames splits a multiple selection out of the single name buffer.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
  /// <summary>
  /// Provides a standard dialog box for opening files
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Dialogs")]
  public partial class TOpenDialog : TCommonDialog
  {
    /// <summary>
    /// Set by the first Dispose call, so that a second call frees nothing twice.
    /// </summary>
    internal bool Disposed_;
    /// <summary>
    /// Filter index as last reported by the open dialog; Execute seeds it from FFilterIndex and
    /// CDN_TYPECHANGE updates it.
    /// </summary>
    internal int FCurrentFilterIndex;
    internal string FDefaultExt;
    internal TFileEditStyle FFileEditStyle;
    internal string FFileName;
    internal TStrings FFiles;
    internal string FFilter;
    internal int FFilterIndex;
    internal TStrings FHistoryList;
    internal string FInitialDir;
    internal TCloseQueryEvent FOnCanClose;
    internal TNotifyEvent FOnFolderChange;
    internal TIncludeItemEvent FOnIncludeItem;
    internal TNotifyEvent FOnSelectionChange;
    internal TNotifyEvent FOnTypeChange;
    internal TOpenOptions FOptions;
    internal TOpenOptionsEx FOptionsEx;
    internal string FTitle;
    /// <summary>
    /// The hook handed to the explorer-style dialog; holding it in a field keeps the delegate
    /// referenced for as long as the component lives.
    /// </summary>
    internal TFNCommDlgHook FExplorerHookDelegate;

    private const int WM_NOTIFY = 0x004E;
    private const int WM_INITDIALOG = 0x0110;
    private const uint CDM_GETFILEPATH = 0x0465;
    private const int CDN_INITDONE = -601;
    private const int CDN_SELCHANGE = -602;
    private const int CDN_FOLDERCHANGE = -603;
    private const int CDN_FILEOK = -606;
    private const int CDN_TYPECHANGE = -607;
    private const int CDN_INCLUDEITEM = -608;
    private const int DWLP_MSGRESULT = 0;
    private const int GWLP_WNDPROC = -4;
    private const int GWLP_HWNDPARENT = -8;
    private const int stc32 = 0x045F;

    [return: TFileName]
    internal string GetFileName()
    {
      string Result = default;
      string Temp;
      int i;
      string Buffer = default;
      if (Controls.NewStyleControls && (FHandle != 0))
      {
        // While the dialog is open the live path is asked from the dialog window (the parent of
        // the hooked child), into a buffer of at most 260 characters.
        _ = Borland.Vcl.Units.Messages.SendGetTextMessage(Windows.GetParent(FHandle), CDM_GETFILEPATH, 260, ref Buffer, 260, false);
        // Pos is 1-based and yields 0 when no null is found, in which case the whole buffer is the
        // name.
        i = global::Borland.Delphi.Units.System.Pos("\0", Buffer);
        if (i > 0)
        {
          // For "C:\a.txt" followed by a null, Pos returns 9, so the first 8 characters are kept.
          Temp = Buffer.Substring(0, i - 1);
        }
        else
        {
          Temp = Buffer;
        }
      }
      else
        Temp = FFileName;
      Result = Temp;
      return Result;
    }

    internal TStrings GetFiles()
    {
      TStrings Result;
      Result = FFiles;
      return Result;
    }

    internal int GetFilterIndex()
    {
      int Result;
      // While the dialog is open, the index reflects the filter the user picked so far rather than
      // the one set before Execute.
      if (FHandle != 0)
        Result = FCurrentFilterIndex;
      else
        Result = FFilterIndex;
      return Result;
    }

    internal string GetInitialDir()
    {
      string Result;
      Result = FInitialDir;
      return Result;
    }

    internal void ReadFileEditStyle(TReader Reader)
    {
      // The stored identifier is read and thrown away, so that older streams holding FileEditStyle
      // still load.
      _ = Reader.ReadIdent();
    }

    internal void SetFileName([TFileName] string Value)
    {
      if (!string.Equals(Value, FFileName))
      {
        // The comparison is ordinal and case-sensitive, so a name differing only in case is still
        // stored.
        FFileName = Value;
      }
    }

    internal void SetHistoryList(TStrings Value)
    {
      // Assign copies the lines into the list owned here; the caller keeps its own list.
      FHistoryList.Assign(Value);
    }

    internal void SetInitialDir([In] string Value)
    {
      // A null value gives length 0, so nothing is trimmed and FInitialDir becomes null.
      int L = Value?.Length ?? 0;
      // One trailing delimiter is dropped unless it follows a colon: "C:\Temp\" becomes "C:\Temp",
      // while "C:\" stays as it is because its second character is ':'.
      if (((L > 1) && SysUtils.IsPathDelimiter(Value, L)) && !SysUtils.IsDelimiter(":", Value, L - 1))
      {
        L--;
      }
      FInitialDir = Value?.Substring(0, L);
    }

    /// <summary>
    /// Called for CDN_FILEOK. Files is filled only for the duration of the OnCanClose handler and
    /// is cleared again whatever it answers; Execute refills it after a successful close.
    /// </summary>
    protected internal bool CanClose(ref tagOFN OpenFileName)
    {
      bool Result = default;
      GetFileNames(ref OpenFileName);
      Result = DoCanClose();
      FFiles.Clear();
      return Result;
    }

    protected internal virtual bool DoCanClose()
    {
      bool Result = false;
      // Closing is allowed unless an OnCanClose handler sets the flag to false.
      Result = true;
      if (FOnCanClose != null)
      {
        FOnCanClose(this, ref Result);
      }
      return Result;
    }

    protected internal override LongBool LaunchDialog(nint DialogData)
    {
      LongBool Result;
      Result = CommDlg.GetOpenFileName(DialogData);
      return Result;
    }

    // The OPENFILENAME flag of each TOpenOption (OFN_READONLY .. OFN_FORCESHOWHIDDEN).
    private static readonly uint[] OpenOptionFlags = {
      0x1, 0x2, 0x4, 0x8, 0x10, 0x100, 0x200, 0x400, 0x800, 0x1000, 0x2000, 0x4000, 0x8000, 0x10000,
      0x20000, 0x40000, 0x80000, 0x100000, 0x400000, 0x800000, 0x2000000, 0x10000000 };

    // Shows the open dialog (GetSaveFileName in TSaveDialog, through LaunchDialog); on OK, FileName, Files,
    // FilterIndex and the ofReadOnly and ofExtensionDifferent options hold the user's choice.
    public override bool Execute([HWND] uint ParentWnd)
    {
      // Win32 OPENFILENAME flag values used directly by this method.
      const uint OFN_READONLY = 0x1, OFN_ENABLEHOOK = 0x20, OFN_ENABLETEMPLATE = 0x40,
        OFN_EXTENSIONDIFFERENT = 0x400, OFN_EXPLORER = 0x80000, OFN_EX_NOPLACESBAR = 0x1;
      bool Result;
      tagOFN OpenFileName = new tagOFN();
      // Clearing first means Files stays empty after a cancelled dialog.
      FFiles.Clear();
      OpenFileName.lStructSize = (uint)Marshal.SizeOf(typeof(tagOFN));
      OpenFileName.hInstance = WinUtils.HInstance();
      // The '|' separated filter becomes a list of null-terminated strings ending with an empty one.
      if (!string.IsNullOrEmpty(FFilter))
        OpenFileName.lpstrFilter = FFilter.Replace('|', '\0') + "\0";
      OpenFileName.nFilterIndex = (uint)FFilterIndex;
      FCurrentFilterIndex = FFilterIndex;
      // A multi-select dialog gets a buffer of 0xFFFF - 16 = 65519 characters; a single-select
      // dialog gets 260.
      OpenFileName.nMaxFile = (FOptions & TOpenOptions.ofAllowMultiSelect) != 0 ? 0xFFFFu - 16 : 260u;
      string InitialFile = FFileName ?? "";
      // The initial name is cut to the buffer size, so that the padded string below is never
      // longer than nMaxFile + 2.
      if (InitialFile.Length > (int)OpenFileName.nMaxFile)
        InitialFile = InitialFile.Substring(0, (int)OpenFileName.nMaxFile);
      // Null padding turns the initial name into a writable buffer for the dialog's answer; it is
      // unmanaged memory that the outer finally frees.
      OpenFileName.lpstrFile = Marshal.StringToHGlobalAuto(InitialFile.PadRight((int)OpenFileName.nMaxFile + 2, '\0'));
      try
      {
        OpenFileName.lpstrInitialDir = FInitialDir;
        OpenFileName.lpstrTitle = FTitle;
        // The hook flag is always set, so that either FDialogHookDelegate or FExplorerHookDelegate
        // is called.
        OpenFileName.Flags = OFN_ENABLEHOOK;
        for (int I = 0; I < OpenOptionFlags.Length; I++)
          if (((uint)FOptions & (1u << I)) != 0)
            OpenFileName.Flags |= OpenOptionFlags[I];
        if (Controls.NewStyleControls)
        {
          OpenFileName.Flags ^= OFN_EXPLORER;
          // The places bar can only be hidden through FlagsEx on Windows major version 5 or later.
          if ((SysUtils.Win32MajorVersion >= 5) && ((FOptionsEx & TOpenOptionsEx.ofExNoPlacesBar) != 0))
            OpenFileName.FlagsEx = OFN_EX_NOPLACESBAR;
        }
        else
          OpenFileName.Flags &= ~OFN_EXPLORER;
        string TempExt = FDefaultExt;
        // Without a DefaultExt, a non-explorer dialog takes the extension of the current FileName
        // without its dot, so "report.txt" gives "txt".
        if (string.IsNullOrEmpty(TempExt) && ((OpenFileName.Flags & OFN_EXPLORER) == 0))
          TempExt = System.IO.Path.GetExtension(FFileName ?? "").TrimStart('.');
        if (!string.IsNullOrEmpty(TempExt))
          OpenFileName.lpstrDefExt = TempExt;
        if (((FOptions & TOpenOptions.ofOldStyleDialog) != 0) || !Controls.NewStyleControls)
          OpenFileName.lpfnHook = FDialogHookDelegate;
        else
          OpenFileName.lpfnHook = FExplorerHookDelegate;
        if (!string.IsNullOrEmpty(Template))
        {
          OpenFileName.Flags |= OFN_ENABLETEMPLATE;
          OpenFileName.lpTemplateName = Template;
          if (FTemplateModule != 0)
            OpenFileName.hInstance = FTemplateModule;
        }
        // With a modal popup mode, a DialogRedirector bound to ParentWnd owns the dialog;
        // otherwise the application window does.
        if (Forms.Application.ModalPopupMode != TPopupMode.pmNone)
        {
          DialogRedirector Redirector = new DialogRedirector(null);
          FRedirector = Redirector;
          Redirector.FCommonDialog = this;
          Redirector.FFormHandle = (int)ParentWnd;
          OpenFileName.hWndOwner = Redirector.Handle;
        }
        else
          OpenFileName.hWndOwner = Forms.Application.Handle;
        // The structure is copied into unmanaged memory because the dialog API takes a pointer. On
        // success the copy is read back, since the dialog writes its results there.
        IntPtr DialogData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagOFN)));
        try
        {
          Marshal.StructureToPtr(OpenFileName, DialogData, false);
          Result = (int)TaskModalDialog(DialogData) != 0;
          if (Result)
            OpenFileName = (tagOFN)Marshal.PtrToStructure(DialogData, typeof(tagOFN));
        }
        finally
        {
          // DestroyStructure releases what marshalling allocated for the structure's fields before
          // the block itself is freed; lpstrFile is a raw pointer and is freed separately below.
          Marshal.DestroyStructure(DialogData, typeof(tagOFN));
          Marshal.FreeHGlobal(DialogData);
        }
        if (Result)
        {
          // The OK results are copied out: names into FileName and Files, the extension-different
          // and read-only answers into Options, and the final filter into FilterIndex.
          GetFileNames(ref OpenFileName);
          if ((OpenFileName.Flags & OFN_EXTENSIONDIFFERENT) != 0)
            FOptions |= TOpenOptions.ofExtensionDifferent;
          else
            FOptions &= ~TOpenOptions.ofExtensionDifferent;
          if ((OpenFileName.Flags & OFN_READONLY) != 0)
            FOptions |= TOpenOptions.ofReadOnly;
          else
            FOptions &= ~TOpenOptions.ofReadOnly;
          FFilterIndex = (int)OpenFileName.nFilterIndex;
        }
      }
      finally
      {
        // Runs even when the dialog call or marshalling throws, so the name buffer never outlives
        // Execute.
        Marshal.FreeHGlobal(OpenFileName.lpstrFile);
      }
      return Result;
    }

    protected internal virtual void DoSelectionChange()
    {
      if (FOnSelectionChange != null)
        FOnSelectionChange(this);
    }

    protected internal virtual void DoFolderChange()
    {
      if (FOnFolderChange != null)
        FOnFolderChange(this);
    }

    protected internal virtual void DoTypeChange()
    {
      if (FOnTypeChange != null)
        FOnTypeChange(this);
    }

    /// <summary>
    /// Starts with Include set to true, so an item is listed unless the OnIncludeItem handler
    /// clears the flag.
    /// </summary>
    protected internal virtual void DoIncludeItem([In][TOFNotifyEx] _OFNOTIFYEX OFN, ref bool Include)
    {
      if (FOnIncludeItem != null)
      {
        FOnIncludeItem(OFN, ref Include);
      }
    }

    protected internal override void DefineProperties(TFiler Filer)
    {
      base.DefineProperties(Filer);
      // No writer is given and HasData is false, so FileEditStyle is read from old streams but
      // never written.
      Filer.DefineProperty("FileEditStyle", ReadFileEditStyle, null, false);
    }

    protected internal void GetFileNames(ref tagOFN OpenFileName)
    {
      SeparatorHolder Info = default;
      // Explorer-style buffers separate names with nulls; old-style multi-select buffers separate
      // them with spaces.
      Info.Separator = '\0';
      if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
      {
        if (((FOptions & TOpenOptions.ofOldStyleDialog) != 0) || !Controls.NewStyleControls)
          Info.Separator = ' ';
      }
      if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
      {
        // The length passed is in bytes: nMaxFile times the system character size. The first entry
        // of Files becomes FileName.
        ContainFileNames(this, ref Info, OpenFileName.lpstrFile, (int)(OpenFileName.nMaxFile) * Marshal.SystemDefaultCharSize);
        FFileName = FFiles[0];
      }
      else
      {
        // Single select: the buffer holds one null-terminated full path.
        FFileName = Marshal.PtrToStringAuto(OpenFileName.lpstrFile);
        _ = FFiles.Add(FFileName);
      }
    }

    protected internal virtual TRect GetStaticRect()
    {
      TRect Result;
      if (FHandle != 0)
      {
        // The explorer dialog's area is the rectangle of its stc32 control, mapped into the
        // dialog's client coordinates (two points). An old-style dialog uses its whole client
        // area, and without a window the result is empty.
        if ((Options & TOpenOptions.ofOldStyleDialog) == 0)
        {
          _ = Windows.GetWindowRect(Windows.GetDlgItem(FHandle, stc32), out Result);
          _ = Windows.MapWindowPoints(0, FHandle, ref Result, 2);
        }
        else
          _ = Windows.GetClientRect(FHandle, out Result);
      }
      else
        Result = Types.EmptyRect;
      return Result;
    }

    protected internal override void WndProc(ref TMessage Message)
    {
      _OFNOTIFY Notify = default;
      _OFNOTIFYEX NotifyEx = default;
      tagOFN OpenInfo = default;
      int NewIndex;
      bool AllowChange;
      Message.Result = 0;
      // An explorer-style dialog's WM_INITDIALOG is neither handled nor passed on, because
      // ExplorerHook has already dealt with it.
      if ((Message.Msg != WM_INITDIALOG) || ((Options & TOpenOptions.ofOldStyleDialog) != 0))
      {
        if (Message.Msg == WM_NOTIFY)
        {
          Notify = (_OFNOTIFY)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(_OFNOTIFY));
          switch (Notify.hdr.code)
          {
            case CDN_FILEOK:
              OpenInfo = (tagOFN)Marshal.PtrToStructure(Notify.lpOFN, typeof(tagOFN));
              // Rejecting the OK must reach the dialog through DWLP_MSGRESULT as well as
              // Message.Result. The early return keeps the base handler from overwriting that
              // answer.
              if (!CanClose(ref OpenInfo))
              {
                Message.Result = 1;
                _ = Windows.SetWindowLong(Handle, DWLP_MSGRESULT, Message.Result);
                return;
              }
              break;
            case CDN_INITDONE:
              DoShow();
              break;
            case CDN_SELCHANGE:
              DoSelectionChange();
              break;
            case CDN_FOLDERCHANGE:
              DoFolderChange();
              break;
            case CDN_TYPECHANGE:
              OpenInfo = (tagOFN)Marshal.PtrToStructure(Notify.lpOFN, typeof(tagOFN));
              NewIndex = (int)(OpenInfo.nFilterIndex);
              // The type-change event fires only when the index really differs from the tracked
              // one, and the tracked index is updated before the handler runs so FilterIndex
              // already shows the new value.
              if (NewIndex != FCurrentFilterIndex)
              {
                FCurrentFilterIndex = NewIndex;
                DoTypeChange();
              }
              break;
            case CDN_INCLUDEITEM:
              // A zero LParam carries no item data, so the message passes on with result 0.
              // Otherwise the result is 1 to show the item and 0 to hide it.
              if (Message.LParam != 0)
              {
                NotifyEx = (_OFNOTIFYEX)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(_OFNOTIFYEX));
                AllowChange = true;
                DoIncludeItem(NotifyEx, ref AllowChange);
                Message.Result = AllowChange ? 1 : 0;
              }
              break;
            default:
              break;
          }
        }
        base.WndProc(ref Message);
      }
    }

    public TOpenDialog(Component AOwner) : base(AOwner)
    {
      FHistoryList = new TStringList();
      // Defaults: read-only box hidden, resizing on, first filter selected, and an edit box for
      // the file name.
      FOptions = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
      FOptionsEx = 0;
      FFiles = new TStringList();
      FFilterIndex = 1;
      FFileEditStyle = TFileEditStyle.fsEdit;
      FExplorerHookDelegate = ExplorerHook;
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        // The owned lists are freed before the base class disposes.
        FFiles.Free();
        FHistoryList.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Returns 0 in every case, so the dialog also does its own default processing.
    /// </summary>
    public uint ExplorerHook([HWND] uint Wnd, uint Msg, int WParam, int LParam)
    {
      uint Result = default;
      tagNMHDR NMHdr = default;
      if (Msg == WM_INITDIALOG)
      {
        // The first message records the dialog window and swaps its window procedure for
        // FObjectInstance, keeping the old one in FDefWndProc. The init message is then run
        // through the new procedure so that WndProc sees it too.
        FHandle = Wnd;
        FDefWndProc = Windows.SetWindowLong(Wnd, GWLP_WNDPROC, FObjectInstance);
        _ = Windows.CallWindowProc(FObjectInstance, Wnd, Msg, WParam, LParam);
      }
      else if (Msg == WM_NOTIFY)
      {
        NMHdr = (tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMHDR));
        if (NMHdr.code == CDN_INITDONE)
        {
          // Once the dialog is ready, the window that gets centred is the hook window's parent,
          // the visible dialog frame.
          Borland.Vcl.Units.Dialogs.CenterWindow((uint)Windows.GetWindowLong(Wnd, GWLP_HWNDPARENT));
        }
      }
      return Result;
    }

    [Browsable(false)]
    public TFileEditStyle FileEditStyle
    {
      get
      {
        TFileEditStyle Result;
        Result = FFileEditStyle;
        return Result;
      }
      set
      {
        FFileEditStyle = value;
      }
    }

    /// <summary>
    /// Contains the list of selected files
    /// </summary>
    [Browsable(false)]
    public TStrings Files
    {
      get
      {
        TStrings Result;
        Result = GetFiles();
        return Result;
      }
    }

    [Browsable(false)]
    public TStrings HistoryList
    {
      get
      {
        TStrings Result;
        Result = FHistoryList;
        return Result;
      }
      set
      {
        SetHistoryList(value);
      }
    }

    /// <summary>
    /// Default file extension
    /// </summary>
    [Browsable(true)]
    public string DefaultExt
    {
      get
      {
        string Result;
        Result = FDefaultExt;
        return Result;
      }
      set
      {
        FDefaultExt = value;
      }
    }

    /// <summary>
    /// Name of selected file
    /// </summary>
    /// <remarks>
    /// Reflects the file the user selected using the open-file dialog box.
    /// </remarks>
    [Browsable(true)]
    [TFileName]
    public string FileName
    {
      [return: TFileName]
      get
      {
        string Result;
        Result = GetFileName();
        return Result;
      }
      [param: TFileName]
      set
      {
        SetFileName(value);
      }
    }

    /// <summary>
    /// File filter text
    /// </summary>
    [Browsable(true)]
    public string Filter
    {
      get
      {
        string Result;
        Result = FFilter;
        return Result;
      }
      set
      {
        FFilter = value;
      }
    }

    /// <summary>
    /// Indicates the index number of the default file filter
    /// </summary>
    [DefaultValue(1)]
    [Browsable(true)]
    public int FilterIndex
    {
      get
      {
        int Result;
        Result = GetFilterIndex();
        return Result;
      }
      set
      {
        FFilterIndex = value;
      }
    }

    /// <summary>
    /// Initial file directory
    /// </summary>
    [Browsable(true)]
    public string InitialDir
    {
      get
      {
        string Result;
        Result = GetInitialDir();
        return Result;
      }
      [param: In]
      set
      {
        SetInitialDir(value);
      }
    }

    /// <summary>
    /// Determines the behavior of the open-file dialog box
    /// </summary>
    [DefaultValue(TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing)]
    [Browsable(true)]
    public TOpenOptions Options
    {
      get
      {
        TOpenOptions Result;
        Result = FOptions;
        return Result;
      }
      set
      {
        FOptions = value;
      }
    }

    /// <summary>
    /// Determines the behavior of the Open File dialog box
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public TOpenOptionsEx OptionsEx
    {
      get
      {
        TOpenOptionsEx Result;
        Result = FOptionsEx;
        return Result;
      }
      set
      {
        FOptionsEx = value;
      }
    }

    /// <summary>
    /// String that appears in the caption bar of the open-file dialog box
    /// </summary>
    [Browsable(true)]
    public string Title
    {
      get
      {
        string Result;
        Result = FTitle;
        return Result;
      }
      set
      {
        FTitle = value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCloseQueryEvent get_OnCanClose()
    {
      TCloseQueryEvent Result;
      Result = FOnCanClose;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCanClose(TCloseQueryEvent Value)
    {
      FOnCanClose = Value;
    }

    /// <summary>
    /// Occurs after clicking OK button, and before closing the dialog box
    /// </summary>
    /// <remarks>
    /// Use OnCanClose to add extra validation of user-entry. If one or more of the values does not meet the special criteria, CanClose should be set to False, where by the control will continue to be displayed until the appropriate action is taken or the correct information is entered.
    /// </remarks>
    public event TCloseQueryEvent OnCanClose
    {
      // Only one handler is held: adding replaces any earlier handler, and removing clears it only
      // when the given handler is the stored one.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnCanClose(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnCanClose() == value)
          set_OnCanClose(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnFolderChange()
    {
      TNotifyEvent Result;
      Result = FOnFolderChange;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFolderChange(TNotifyEvent Value)
    {
      FOnFolderChange = Value;
    }

    /// <summary>
    /// Occurs when the Windows directory list box indicates a new directory selection
    /// </summary>
    public event TNotifyEvent OnFolderChange
    {
      // Holds a single handler, like OnCanClose: add replaces, and remove clears only a matching
      // handler.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnFolderChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnFolderChange() == value)
          set_OnFolderChange(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnSelectionChange()
    {
      TNotifyEvent Result;
      Result = FOnSelectionChange;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSelectionChange(TNotifyEvent Value)
    {
      FOnSelectionChange = Value;
    }

    /// <summary>
    /// Occurs when a new file is selected from the Windows file-list box in the dialog box
    /// </summary>
    public event TNotifyEvent OnSelectionChange
    {
      // Single-handler storage: a new handler replaces the old one, and remove clears only when
      // the handler matches.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSelectionChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnSelectionChange() == value)
          set_OnSelectionChange(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnTypeChange()
    {
      TNotifyEvent Result;
      Result = FOnTypeChange;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTypeChange(TNotifyEvent Value)
    {
      FOnTypeChange = Value;
    }

    /// <summary>
    /// Occurs when the file type selected in the dialog box changes
    /// </summary>
    public event TNotifyEvent OnTypeChange
    {
      // Single-handler storage: add overwrites, and remove clears only the handler currently
      // stored.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnTypeChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnTypeChange() == value)
          set_OnTypeChange(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TIncludeItemEvent get_OnIncludeItem()
    {
      TIncludeItemEvent Result;
      Result = FOnIncludeItem;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnIncludeItem(TIncludeItemEvent Value)
    {
      FOnIncludeItem = Value;
    }

    /// <summary>
    /// Notifies you upon enumeration of an item in the dialog box
    /// </summary>
    public event TIncludeItemEvent OnIncludeItem
    {
      // Single-handler storage: add overwrites, and remove clears only the handler currently
      // stored.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnIncludeItem(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnIncludeItem() == value)
          set_OnIncludeItem(null);
      }
    }

    /// <summary>
    /// Reads one name starting at byte offset Idx and returns the offset just past its separator.
    /// If the name is empty, it returns MaxPos so that every later call also yields an empty name.
    /// </summary>
    private static int ContainFileName([In] ref SeparatorHolder Info, nint Str, int Idx, int MaxPos, [TFileName] ref string Name)
    {
      int Result = default;
      char Ch = default;
      Name = "";
      Result = Idx;
      if (Result < MaxPos)
      {
        do
        {
          // Characters are one or two bytes wide depending on the system default character size,
          // and offsets step by that size.
          if (Marshal.SystemDefaultCharSize == 1)
            Ch = unchecked((char)Marshal.ReadByte(Str, Result));
          else
            Ch = unchecked((char)Marshal.ReadInt16(Str, Result));
          if ((Ch == Info.Separator) || (Ch == 0))
          {
            // For two-byte characters and "C:\dir" followed by a null at offset 0, the null sits
            // at byte 12 and the call returns 14. A null right at Idx returns MaxPos instead.
            if (Result == Idx)
              Result = MaxPos;
            else
              Result += Marshal.SystemDefaultCharSize;
            break;
          }
          Name += Ch;
          Result += Marshal.SystemDefaultCharSize;
        }
        while (!(Result >= MaxPos));
      }
      return Result;
    }

    /// <summary>
    /// The first name in the buffer is the directory and the rest are names within it. A single
    /// name means the directory entry is itself the full path of the one selected file.
    /// </summary>
    private static void ContainFileNames([In] TOpenDialog Self, [In] ref SeparatorHolder Info, nint buffer, int maxLen)
    {
      int Index = new int();
      string Dir = default, Name = default;
      Index = 0;
      Index = ContainFileName(ref Info, buffer, Index, maxLen, ref Dir);
      Index = ContainFileName(ref Info, buffer, Index, maxLen, ref Name);
      if (string.IsNullOrEmpty(Name))
      {
        _ = Self.FFiles.Add(Dir);
      }
      else
      {
        // The directory is given a trailing backslash once, so that each joined path has exactly
        // one.
        char LastChar = Dir[(Dir?.Length ?? 0) - 1];
        if (LastChar != '\\')
        {
          Dir = $"{Dir}{@"\"}";
        }
        do
        {
          char FirstChar = Name[0];
          if (FirstChar != '\\')
          {
            // Names that start with a backslash or look like "X:\..." (longer than three
            // characters) are kept as they are; others are joined to the directory.
            if (! ((Name?.Length ?? 0) > 3 && Name[1] == ':' && Name[2] == '\\'))
            {
              Name = $"{Dir}{Name}";
            }
          }
          _ = Self.FFiles.Add(Name);
          // The loop stops at the first empty name, which is the double null (or MaxPos) at the
          // end of the buffer.
          Index = ContainFileName(ref Info, buffer, Index, maxLen, ref Name);
        }
        while (!string.IsNullOrEmpty(Name));
      }
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class OpenDialogFactory : TCommonDialog.CommonDialogClass
    {
      // The class reference of TOpenDialog.
      public static OpenDialogFactory Instance;

      public OpenDialogFactory()
      {
        // Ties the factory to TOpenDialog as the class it creates, with the common-dialog class as
        // its parent.
        FInstanceTypeHandle = typeof (TOpenDialog).TypeHandle;
        FClassParent = TCommonDialog.CommonDialogClass.commonDialogClass;
      }

      static OpenDialogFactory()
      {
        // The single shared instance is made when the factory class is first used.
        Instance = new OpenDialogFactory();
      }

      public override object CreateInstance(Component AOwner)
      {
        object Result = new TOpenDialog(AOwner);
        return Result;
      }
    }
  }

  // The character that separates the file names of a multiple selection (GetFileNames).
  internal struct SeparatorHolder
  {
    public char Separator;
  }
}
