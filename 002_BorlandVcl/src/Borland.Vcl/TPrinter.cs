/*
 * Wraps a Windows printer. It lists the installed printers through the spooler, keeps the chosen
 * printer's device mode in unmanaged memory, and creates an information context or a full device
 * context for it when one is needed. The printer and font lists are built on first read and kept
 * until Refresh, SetPrinter or a new index frees them. Setters that change the device mode first
 * drop the device handle through SetState, so the next handle is made from the new settings. A
 * print job runs BeginDoc, then NewPage for each further page, then EndDoc or Abort, and
 * CheckPrinting rejects printer changes while a job is open.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Printers")]
	public partial class TPrinter: IDisposable
	{
		/// <summary>
		/// Created by GetCanvas on first use; SetState points its Handle at the current DC, or at 0
		/// when that DC is deleted.
		/// </summary>
		internal TCanvas FCanvas;

		/// <summary>
		/// 1 after BeginDoc, raised by NewPage, and 0 again after EndDoc.
		/// </summary>
		internal int FPageNumber;
		/// <summary>
		/// Built by GetPrinters; each entry's object is a PrinterDevice with device, driver and
		/// port, and PrinterIndex indexes this list.
		/// </summary>
		internal TStrings FPrinters;
		/// <summary>
		/// -1 while no printer is chosen; GetPrinterIndex then selects the default printer.
		/// </summary>
		internal int FPrinterIndex;
		internal string FTitle;
		internal bool FPrinting;
		internal bool FAborted;
		internal TPrinterCapabilities FCapabilities;
		internal TStrings FFonts;
		internal TPrinterState	State;
		/// <summary>
		/// 0 in psNoHandle; an information context in psHandleIC and a device context in
		/// psHandleDC.
		/// </summary>
		internal uint DC;
		/// <summary>
		/// HGlobal memory this object owns; UpdateDeviceMode and Dispose free it with
		/// Marshal.FreeHGlobal.
		/// </summary>
		internal IntPtr DeviceMode;
		/// <summary>
		/// Spooler handle from OpenPrinter in SetPrinter; closed by the next SetPrinter and by
		/// Dispose.
		/// </summary>
		internal int FPrinterHandle;
		protected internal bool Disposed_;
		
		/// <summary>
		/// EnumFonts calls this once per font; returning 1 lets the enumeration go on.
		/// </summary>
		internal int EnumFontsProc([In] ref tagLOGFONT LogFont, [In] ref tagTEXTMETRIC TextMetric, uint FontType, int Data)
		{
			int Result;
			FFonts.Add(LogFont.lfFaceName);
			Result = 1;
			return Result;
		}
		
		/// <summary>
		/// Only the record's first pointer, the printer name, is read, so the entry gets an empty
		/// driver and port. The return value is Offset plus the record size, which lets GetPrinters
		/// walk the buffer as an array.
		/// </summary>
		internal int GetPrinterInfo4(TStrings FPrinters, int Offset, IntPtr Mem)
		{
			int Result;
			IntPtr P;
			P = Marshal.ReadIntPtr(Mem, Offset);
			string TempS;
			TempS = Marshal.PtrToStringAuto(P);
			FPrinters.AddObject(TempS, new PrinterDevice("", TempS, ""));
			Result = Offset+Marshal.SizeOf(typeof(_PRINTER_INFO_4));
			return Result;
		}
		
		/// <summary>
		/// A level 5 record: its first pointer is the printer name and its second the list of
		/// ports.
		/// </summary>
		internal int GetPrinterInfo5(TStrings FPrinters, int Offset, IntPtr Mem)
		{
			int Result;
			IntPtr P;
			P = Marshal.ReadIntPtr(Mem, Offset);
			string device;
			device = Marshal.PtrToStringAuto(P);
			P = Marshal.ReadIntPtr(Mem, Offset+IntPtr.Size);
			string ports;
			ports = Marshal.PtrToStringAuto(P);
			int pos;
			// One entry is added for each port FetchStr yields, captioned by SDeviceOnPort. A
			// returned position of 0 ends the loop, so if the first call returns 0 the device gets
			// no entry at all.
			pos = Borland.Vcl.Units.Printers.FetchStr(ports, 1, out string port);
			if (pos != 0)
			{
				while (true)
				{
					FPrinters.AddObject(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SDeviceOnPort"), new object [] {device, port}), new PrinterDevice("", device, port));
					pos = Borland.Vcl.Units.Printers.FetchStr(ports, pos, out port);
					if (pos == 0) break;
				}
			}
			Result = Offset+Marshal.SizeOf(typeof(_PRINTER_INFO_5));
			return Result;
		}
		
		/// <summary>
		/// Takes ownership of ADeviceMode. It must be memory Marshal.FreeHGlobal can free, and the
		/// caller must not free it afterwards.
		/// </summary>
		internal void UpdateDeviceMode(IntPtr ADeviceMode)
		{
			if (DeviceMode != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(DeviceMode);
			}
			DeviceMode = ADeviceMode;
		}
		
		internal TCanvas GetCanvas()
		{
			TCanvas Result;
			if (FCanvas == null)
			{
				FCanvas = new PrinterCanvas(this);
			}
			Result = FCanvas;
			return Result;
		}
		
		internal int GetNumCopies()
		{
			int Result;
			// Reading the index first selects the default printer when none is chosen, which also
			// loads DeviceMode; SInvalidPrinterOp is raised only if DeviceMode is still zero.
			GetPrinterIndex();
			if (DeviceMode == IntPtr.Zero)
			{
				Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SInvalidPrinterOp"));
			}
			Result = ((_devicemode)Marshal.PtrToStructure(DeviceMode, typeof(_devicemode))).dmCopies;
			return Result;
		}
		
		internal TStrings GetFonts()
		{
			TStrings Result;
			if (FFonts == null)
			{
				try
				{
					// EnumFonts needs a handle. An IC is enough, and a DC that is already open is
					// reused.
					SetState(TPrinterState.psHandleIC);
					FFonts = new TStringList();
					Borland.Vcl.Units.Windows.EnumFonts(DC, IntPtr.Zero, new TFNOldFontEnumProc(EnumFontsProc), 0);
				}
				catch (Exception E)
				{
					// On failure the partial list is freed and FFonts set to null, so the next
					// call tries again rather than returning an incomplete list. The exception,
					// unwrapped from RuntimeWrappedException, is stored in LastException and
					// rethrown.
					Borland.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
					object fonts = FFonts;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref fonts);
					FFonts = fonts as TStrings;
					throw;
				}
			}
			Result = FFonts;
			return Result;
		}
		
		[return: HDC]
		internal uint GetHandle()
		{
			uint Result;
			// At least an IC; while a document is open this is the job's DC.
			SetState(TPrinterState.psHandleIC);
			Result = DC;
			return Result;
		}
		
		internal TPrinterOrientation GetOrientation()
		{
			TPrinterOrientation Result;
			GetPrinterIndex();
			if (DeviceMode == IntPtr.Zero)
			{
				Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SInvalidPrinterOp"));
			}
			{
				// A dmOrientation of 1 gives poPortrait and any other value gives poLandscape.
				if (((_devicemode)Marshal.PtrToStructure(DeviceMode, typeof(_devicemode))).dmOrientation == /*DMORIENT_PORTRAIT*/1)
				Result = TPrinterOrientation.poPortrait;
				 else 
				Result = TPrinterOrientation.poLandscape;
			}
			return Result;
		}
		
		internal int GetPageHeight()
		{
			int Result;
			SetState(TPrinterState.psHandleIC);
			Result = Borland.Vcl.Units.Windows.GetDeviceCaps(DC, (int)(/*VERTRES*/10));
			return Result;
		}
		
		internal int GetPageWidth()
		{
			int Result;
			SetState(TPrinterState.psHandleIC);
			Result = Borland.Vcl.Units.Windows.GetDeviceCaps(DC, 8);
			return Result;
		}
		
		internal int GetPrinterIndex()
		{
			int Result;
			// SetToDefaultPrinter either sets FPrinterIndex through SetPrinter or raises, so this
			// does not return -1.
			if (FPrinterIndex == -1)
			SetToDefaultPrinter();
			Result = FPrinterIndex;
			return Result;
		}
		
		internal void SetPrinterIndex(int Value)
		{
			CheckPrinting(false);
			// Reading PrinterIndex here itself selects the default printer when none is chosen.
			if ((Value == -1) || (PrinterIndex == -1))
			{
				SetToDefaultPrinter();
			}
			 else 
			{
				if ((Value < 0) || (Value >= Printers.Count))
				{
					Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SPrinterIndexError"));
				}
			}
			// Value is stored as given, so after -1 the index is unset again and the next read
			// repeats the default selection.
			FPrinterIndex = Value;
			// The fonts belong to the previous printer, and dropping the handle makes the next one
			// be created for the new index.
			FreeFonts();
			SetState(TPrinterState.psNoHandle);
		}
		
		internal TStrings GetPrinters()
		{
			TStrings Result;
			if (FPrinters == null)
			{
				FPrinters = new TStringList();
				try
				{
					uint Flags;
					byte Level;
					// Level 4 records are read by GetPrinterInfo4 and level 5 records by
					// GetPrinterInfo5.
					if (Borland.Vcl.Units.SysUtils.Win32Platform == 2)
					{
						Flags = 6;
						Level = 4;
					}
					 else 
					{
						Flags = 2;
						Level = 5;
					}
					uint needed = 0;
					uint count;
					// The first call passes no buffer and only reports the needed size. When that
					// size is 0 the list stays empty.
					WinSpool.EnumPrinters(Flags, IntPtr.Zero, Level, IntPtr.Zero, 0, out needed, out count);
					if (needed > 0)
					{
						IntPtr Mem;
						Mem = Marshal.AllocHGlobal((int)(needed));
						try
						{
							// With the buffer filled, count records are read in turn, and each
							// helper returns the offset of the next record.
							if (Borland.Vcl.Units.WinSpool.EnumPrinters(Flags, IntPtr.Zero, Level, Mem, needed, out needed, out count) != 0)
							{
								{
									int Offset = 0;
									int lastIndex = (int)(count-1);
									for (int I = 0; I <= lastIndex; I++)
									{
										if (Level == 4)
										{
											Offset = GetPrinterInfo4(FPrinters, Offset, Mem);
										}
										 else 
										{
											Offset = GetPrinterInfo5(FPrinters, Offset, Mem);
										}
									}
								}
							}
						}
						finally
						{
							// The names were already copied into managed strings, so the buffer
							// can be freed once the loop ends.
							Marshal.FreeHGlobal(Mem);
						}
					}
				}
				catch (Exception E)
				{
					// Same failure rule as GetFonts: free, set to null so the next read
					// re-enumerates, record, rethrow.
					Borland.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
					FPrinters.Free();
					FPrinters = null;
					throw;
				}
			}
			Result = FPrinters;
			return Result;
		}
		
		internal void SetNumCopies(int Value)
		{
			CheckPrinting(false);
			GetPrinterIndex();
			if (DeviceMode == IntPtr.Zero)
			{
				Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SInvalidPrinterOp"));
			}
			// The handle is dropped before the write, so the next IC or DC is made with the new
			// copy count.
			SetState(TPrinterState.psNoHandle);
			{
				// Reads a managed copy of the structure, changes one field and writes it back over
				// DeviceMode.
				_devicemode devMode = (_devicemode)Marshal.PtrToStructure(DeviceMode, typeof(_devicemode));
				devMode.dmCopies = (short)(Value);
				Marshal.StructureToPtr(devMode, DeviceMode, true);
			}
		}
		
		internal void SetOrientation(TPrinterOrientation Value)
		{
			CheckPrinting(false);
			GetPrinterIndex();
			if (DeviceMode == IntPtr.Zero)
			{
				Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SInvalidPrinterOp"));
			}
			SetState(TPrinterState.psNoHandle);
			{
				_devicemode devMode = (_devicemode)Marshal.PtrToStructure(DeviceMode, typeof(_devicemode));
				// Value's ordinal indexes the map: ordinal 0 stores 1 and ordinal 1 stores 2.
				devMode.dmOrientation = (short)(PrinterOrientationMap.Orientations[(int)(Value)]);
				Marshal.StructureToPtr(devMode, DeviceMode, true);
			}
		}
		
		internal void SetToDefaultPrinter()
		{
			string device = null;
			PrinterDevice info;
			TStrings list;
			uint needed = 0;
			uint count = 0;
			// A size query with no buffer. If it fails with any error other than 122, the method
			// raises SNoDefaultPrinter for error 123 and the last Win32 error otherwise.
			if ((WinSpool.EnumPrinters(1, IntPtr.Zero, 5, IntPtr.Zero, 0, out needed, out count) == 0) && (Borland.Delphi.Units.System.GetLastError() != 122))
			{
				if (Borland.Delphi.Units.System.GetLastError() == 123)
				{
					Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SNoDefaultPrinter"));
				}
				 else 
				{
					Borland.Vcl.Units.SysUtils.RaiseLastWin32Error();
				}
			}
			IntPtr Mem;
			Mem = Marshal.AllocHGlobal((int)(needed));
			try
			{
				Borland.Vcl.Units.WinSpool.EnumPrinters(1, IntPtr.Zero, 5, Mem, needed, out needed, out count);
				// The first record's first pointer is taken as the default device name.
				if (count > 0)
				{
					IntPtr P;
					P = Marshal.ReadIntPtr(Mem, 0);
					device = Marshal.PtrToStringAuto(P);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(Mem);
			}
			// With no record, the default printer name from System.Drawing.Printing is used
			// instead.
			if (count <= 0)
			{
				PrintDocument pd;
				pd = new PrintDocument();
				device = pd.DefaultPageSettings.PrinterSettings.PrinterName;
			}
			// The name is matched against each PrinterDevice.Device, ignoring case. A match calls
			// SetPrinter with a zero device mode, so any previous mode is freed and a new one is
			// loaded through DocumentProperties.
			list = Printers;
			int lastIndex = list.Count-1;
			for (int I = 0; I <= lastIndex; I++)
			{
				string s;
				s = (list.get_Objects(I) as PrinterDevice).Device;
				if (String.Compare(s, device, true) == 0)
				{
					info = list.get_Objects(I) as PrinterDevice;
					SetPrinter(info.Device, info.Driver, info.Port, IntPtr.Zero);
					return;
				}
			}
			Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SNoDefaultPrinter"));
		}
		
		/// <summary>
		/// Moves between no handle, an IC and a DC; asking for the current state does nothing.
		/// </summary>
		internal void SetState(TPrinterState Value)
		{
			if (Value != State)
			{
				bool CreateIC = false;
				switch (Value)
				{
					case TPrinterState.psNoHandle:
						// The handle cannot be dropped while a document is open.
						CheckPrinting(false);
						if (FCanvas != null)
						{
							FCanvas.Handle = 0;
						}
						Borland.Vcl.Units.Windows.DeleteDC(DC);
						DC = 0;
						break;
					case TPrinterState.psHandleIC:
						// An existing DC already serves every IC use, so it is kept and State
						// stays psHandleDC.
						if (State == TPrinterState.psHandleDC)
						{
							return;
						}
						CreateIC = true;
						break;
					case TPrinterState.psHandleDC:
						// An existing IC is replaced. The canvas is detached first so it never
						// holds a deleted handle.
						if (FCanvas != null)
						{
							FCanvas.Handle = 0;
						}
						if (DC != 0)
						{
							Borland.Vcl.Units.Windows.DeleteDC(DC);
						}
						break;
				}
				if (Value != TPrinterState.psNoHandle)
				{
					// Reading PrinterIndex may first select the default printer, which also loads
					// DeviceMode before it is passed to CreateIC or CreateDC.
					PrinterDevice device = Printers.get_Objects(PrinterIndex) as PrinterDevice;
					if (CreateIC)
					{
						DC = Borland.Vcl.Units.Windows.CreateIC(device.Driver, device.Device, IntPtr.Zero, DeviceMode);
					}
					else
					{
						DC = Borland.Vcl.Units.Windows.CreateDC(device.Driver, device.Device, IntPtr.Zero, DeviceMode);
					}
					if (DC == 0)
					{
						// If creation fails this raises before State is set, so State keeps its
						// old value.
						Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SInvalidPrinter"));
					}
					if (FCanvas != null)
					{
						FCanvas.Handle = DC;
					}
				}
				State = Value;
			}
		}
		
		// The capabilities the device mode's dmFields names.
		internal void SetPrinterCapabilities(int Value)
		{
			// Starts from an empty set and adds one capability for each bit set in the device
			// mode's dmFields.
			FCapabilities = 0;
			if ((Value & 0x1 /*DM_ORIENTATION*/) != 0)
			{
				FCapabilities |= TPrinterCapabilities.pcOrientation;
			}
			if ((Value & 0x100 /*DM_COPIES*/) != 0)
			{
				FCapabilities |= TPrinterCapabilities.pcCopies;
			}
			if ((Value & 0x8000 /*DM_COLLATE*/) != 0)
			{
				FCapabilities |= TPrinterCapabilities.pcCollation;
			}
		}
		
		/// <summary>
		/// Raises SNotPrinting when Value is true and no job is open, and SPrinting when Value is
		/// false and a job is open.
		/// </summary>
		internal void CheckPrinting(bool Value)
		{
			if (Printing != Value)
			{
				if (Value)
				{
					Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SNotPrinting"));
				}
				 else 
				{
					Borland.Vcl.Units.Printers.RaiseError(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SPrinting"));
				}
			}
		}
		
		/// <summary>
		/// Frees each PrinterDevice before the list itself; FPrinters ends as null, so the next
		/// read of Printers enumerates again.
		/// </summary>
		internal void FreePrinters()
		{
			if (FPrinters != null)
			{
				int lastIndex = FPrinters.Count-1;
				for (int I = 0; I <= lastIndex; I++)
				{
					TObjectHelper.Free(FPrinters.get_Objects(I));
				}
				object printers = FPrinters;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref printers);
				FPrinters = printers as TStrings;
			}
		}
		
		internal void FreeFonts()
		{
			object fonts = FFonts;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref fonts);
			FFonts = fonts as TStrings;
		}
		
		public TPrinter()
		{
			FPrinterIndex = -1;
		}
		
		/// <summary>
		/// EndDoc comes first because SetState(psNoHandle) raises while printing. Disposed_ makes
		/// any later call do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (Printing)
				{
					EndDoc();
				}
				SetState(TPrinterState.psNoHandle);
				FreePrinters();
				FreeFonts();
				object canvas = FCanvas;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref canvas);
				FCanvas = canvas as TCanvas;
				if (FPrinterHandle != 0)
				{
					WinSpool.ClosePrinter(FPrinterHandle);
					FPrinterHandle = 0;
				}
				if (DeviceMode != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(DeviceMode);
					DeviceMode = IntPtr.Zero;
				}
				System.GC.SuppressFinalize(this);
				Disposed_ = true;
			}
		}
		
		public void Abort()
		{
			CheckPrinting(true);
			// FAborted is set before EndDoc so that EndDoc skips the Windows EndDoc call. EndDoc
			// then clears it, so it is set a second time to leave Aborted true until the next
			// BeginDoc.
			Borland.Vcl.Units.Windows.AbortDoc(Canvas.Handle);
			FAborted = true;
			EndDoc();
			FAborted = true;
		}
		
		public void BeginDoc()
		{
			CheckPrinting(false);
			// A print job needs a full DC, and the canvas is refreshed and its font updated for
			// that DC before drawing starts.
			SetState(TPrinterState.psHandleDC);
			Canvas.Refresh();
			(Canvas as PrinterCanvas).UpdateFont();
			FPrinting = true;
			FAborted = false;
			FPageNumber = 1;
			{
				_DOCINFO DocInfo = default(_DOCINFO);
				DocInfo.cbSize = Marshal.SizeOf(DocInfo.GetType());
				DocInfo.lpszDocName = Title;
				DocInfo.lpszOutput = "";
				DocInfo.lpszDatatype = "";
				DocInfo.fwType = 0;
				// The abort procedure is set before StartDoc. The first page is opened here, which
				// is why FPageNumber starts at 1.
				Borland.Vcl.Units.Windows.SetAbortProc(DC, Borland.Vcl.Units.Printers.AbortProcDelegate);
				Borland.Vcl.Units.Windows.StartDoc(DC, ref DocInfo);
				Borland.Vcl.Units.Windows.StartPage(DC);
			}
		}
		
		public void EndDoc()
		{
			CheckPrinting(true);
			// The current page is always ended, but the document itself is ended only if AbortDoc
			// has not already closed it.
			Borland.Vcl.Units.Windows.EndPage(DC);
			if (! Aborted)
			{
				Borland.Vcl.Units.Windows.EndDoc(DC);
			}
			FPrinting = false;
			FAborted = false;
			FPageNumber = 0;
		}
		
		public void NewPage()
		{
			CheckPrinting(true);
			Borland.Vcl.Units.Windows.EndPage(DC);
			Borland.Vcl.Units.Windows.StartPage(DC);
			// The canvas is refreshed after each new page, as BeginDoc does before the first one.
			FPageNumber++;
			Canvas.Refresh();
		}
		
		public void GetPrinter(ref string ADevice, ref string ADriver, ref string APort, ref IntPtr ADeviceMode)
		{
			{
				PrinterDevice device = Printers.get_Objects(PrinterIndex) as PrinterDevice;
				ADevice = device.Device;
				ADriver = device.Driver;
				APort = device.Port;
			}
			// This is the object's own buffer, not a copy; it stays owned by this object and may
			// be freed by a later SetPrinter or by Dispose.
			ADeviceMode = DeviceMode;
		}
		
		public void SetPrinter(string ADevice, string ADriver, string APort, IntPtr ADeviceMode)
		{
			CheckPrinting(false);
			// ADeviceMode becomes owned by this object, and the mode it replaces is freed.
			if (ADeviceMode != DeviceMode)
			{
				UpdateDeviceMode(ADeviceMode);
			}
			_devicemode devMode = default(_devicemode);
			if (DeviceMode != IntPtr.Zero)
			{
				devMode = (_devicemode)Marshal.PtrToStructure(DeviceMode, typeof(_devicemode));
				SetPrinterCapabilities((int)devMode.dmFields);
			}
			// Cached fonts belong to the previous printer.
			FreeFonts();
			if (FPrinterHandle != 0)
			{
				WinSpool.ClosePrinter(FPrinterHandle);
				FPrinterHandle = 0;
			}
			SetState(TPrinterState.psNoHandle);
			int index;
			index = -1;
			TStrings list;
			list = Printers;
			int lastIndex = list.Count-1;
			for (int I = 0; I <= lastIndex; I++)
			{
				// An existing entry is matched by driver, device and port. On a match its Port is
				// set to APort and its index is kept.
				if ((list.get_Objects(I) as PrinterDevice).IsEqual(ADriver, ADevice, APort))
				{
					(list.get_Objects(I) as PrinterDevice).Port = APort;
					index = I;
					break;
				}
			}
			if (index == -1)
			{
				// With no match, a new entry captioned by SDeviceOnPort is appended, and its index
				// is the old count.
				index = FPrinters.Count;
				TStrings printerList;
				printerList = FPrinters;
				printerList.AddObject(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.@stringCast(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SDeviceOnPort"), new object [] {ADevice, APort}), new PrinterDevice(ADriver, ADevice, APort));
			}
			FPrinterIndex = index;
			if (Borland.Vcl.Units.WinSpool.OpenPrinter(ADevice, out FPrinterHandle, IntPtr.Zero) != 0)
			{
				if (DeviceMode == IntPtr.Zero)
				{
					// When no device mode was given, the first DocumentProperties call, with mode
					// 0, gives the size to allocate. If the second call returns a negative value,
					// the buffer is freed again and DeviceMode is left zero.
					DeviceMode = Marshal.AllocHGlobal(WinSpool.DocumentProperties(0, FPrinterHandle, ADevice, DeviceMode, DeviceMode, 0));
					if ((DeviceMode != IntPtr.Zero) && (WinSpool.DocumentProperties(0, FPrinterHandle, ADevice, DeviceMode, DeviceMode, 2) < 0))
					{
						UpdateDeviceMode(IntPtr.Zero);
					}
				}
				if (DeviceMode != IntPtr.Zero)
				{
					devMode = (_devicemode)Marshal.PtrToStructure(DeviceMode, typeof(_devicemode));
					SetPrinterCapabilities((int)devMode.dmFields);
				}
			}
		}
		
		public void Refresh()
		{
			// Both lists are rebuilt on their next read.
			FreeFonts();
			FreePrinters();
		}
		
		[Browsable(false)]
		public bool Aborted
		{
			// True from Abort until the next BeginDoc.
			get
			{
			bool Result;
				{
					Result = FAborted;
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
			TCanvas Result;
				{
					Result = GetCanvas();
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public TPrinterCapabilities Capabilities
		{
			get
			{
			TPrinterCapabilities Result;
				{
					Result = FCapabilities;
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public int Copies
		{
			get
			{
			int Result;
				{
					Result = GetNumCopies();
				}
 				return Result;
			}
			set
			{
				{
					SetNumCopies(value);
				}
			}
		}
		
		[Browsable(false)]
		public TStrings Fonts
		{
			get
			{
			TStrings Result;
				{
					Result = GetFonts();
				}
 				return Result;
			}
		}
		
		[Browsable(false), HDC]
		public /*Cardinal*/uint Handle
		{
			[return: HDC]
			get
			{
			/*Cardinal*/uint Result;
				{
					Result = GetHandle();
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public TPrinterOrientation Orientation
		{
			get
			{
			TPrinterOrientation Result;
				{
					Result = GetOrientation();
				}
 				return Result;
			}
			set
			{
				{
					SetOrientation(value);
				}
			}
		}
		
		[Browsable(false)]
		public int PageHeight
		{
			get
			{
			int Result;
				{
					Result = GetPageHeight();
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public int PageWidth
		{
			get
			{
			int Result;
				{
					Result = GetPageWidth();
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public int PageNumber
		{
			get
			{
			int Result;
				{
					Result = FPageNumber;
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public int PrinterIndex
		{
			get
			{
			int Result;
				{
					Result = GetPrinterIndex();
				}
 				return Result;
			}
			set
			{
				{
					SetPrinterIndex(value);
				}
			}
		}
		
		[Browsable(false)]
		public bool Printing
		{
			get
			{
			bool Result;
				{
					Result = FPrinting;
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public TStrings Printers
		{
			get
			{
			TStrings Result;
				{
					Result = GetPrinters();
				}
 				return Result;
			}
		}
		
		[Browsable(false)]
		public string Title
		{
			get
			{
			string Result;
				{
					Result = FTitle;
				}
 				return Result;
			}
			set
			{
				{
					FTitle = value;
				}
			}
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
		/// These class methods take a PrinterClassReference and forward to TObjectHelper with it as
		/// a ClassReference.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(PrinterClassReference Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(PrinterClassReference Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(PrinterClassReference Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(PrinterClassReference Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(PrinterClassReference Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(PrinterClassReference Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(PrinterClassReference Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TPrinter()
		{
			// Runs the Printers unit's static initialization before any TPrinter member uses it,
			// such as the AbortProcDelegate that BeginDoc passes on.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Printers).TypeHandle);
		}
	}

	// The device mode orientation of each TPrinterOrientation.
	internal static class PrinterOrientationMap
	{
		/// <summary>
		/// Indexed by the ordinal of a TPrinterOrientation.
		/// </summary>
		internal static readonly int[] Orientations = new int[] { 1 /*DMORIENT_PORTRAIT*/, 2 /*DMORIENT_LANDSCAPE*/ };
	}
}
