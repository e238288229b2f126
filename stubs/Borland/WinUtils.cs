// Replaces the Delphi for .NET runtime unit WinUtils (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls: instance handles, window
// procedures made from methods, utility windows, and copies between managed and native memory.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	public static class WinUtils
	{
		// The window procedures handed out, kept here so that the GC does not collect them
		// while a window still calls them.
		private static readonly HashSet<TFNWndProc> ObjectInstances = new HashSet<TFNWndProc>();
		// The procedure of each window that AllocateHWnd made.
		private static readonly Dictionary<uint, TFNWndProc> UtilWindows = new Dictionary<uint, TFNWndProc>();
		private static readonly TFNWndProc UtilWindowProc = new TFNWndProc(Windows.DefWindowProc);
		private const string UtilWindowClassName = "TPUtilWindow";

		private class TObjectInstance
		{
			private TWndMethod FMethod;

			public TObjectInstance(TWndMethod Method) { FMethod = Method; }

			public int WndProc([HWND] uint Window, uint Msg, int WParam, int LParam)
			{
				TMessage Message = new TMessage(Msg, WParam, LParam);
				FMethod(ref Message);
				return Message.Result;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct _STARTUPINFO
		{
			public uint cb;
			public IntPtr lpReserved;
			public IntPtr lpDesktop;
			public IntPtr lpTitle;
			public uint dwX;
			public uint dwY;
			public uint dwXSize;
			public uint dwYSize;
			public uint dwXCountChars;
			public uint dwYCountChars;
			public uint dwFillAttribute;
			public uint dwFlags;
			public ushort wShowWindow;
			public ushort cbReserved2;
			public IntPtr lpReserved2;
			public int hStdInput;
			public int hStdOutput;
			public int hStdError;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		private extern static void GetStartupInfo(out _STARTUPINFO lpStartupInfo);

		private static int ModuleInstance(Module M)
		{
			return unchecked((int)Marshal.GetHINSTANCE(M).ToInt64());
		}

		// The module handle of this assembly.
		public static int HInstance()
		{
			return ModuleInstance(typeof(WinUtils).Module);
		}

		// The module handle of the program's own assembly.
		public static int MainInstance()
		{
			Assembly Main = Assembly.GetEntryAssembly();
			return Main == null ? HInstance() : ModuleInstance(Main.ManifestModule);
		}

		// How the program was asked to show its main window (SW_SHOWDEFAULT unless the starter said).
		public static int GetCmdShow()
		{
			_STARTUPINFO StartupInfo;
			GetStartupInfo(out StartupInfo);
			return (StartupInfo.dwFlags & 1) != 0 ? StartupInfo.wShowWindow : 10;	// STARTF_USESHOWWINDOW
		}

		// A window procedure that passes each message to Method as a TMessage and returns its Result.
		public static TFNWndProc MakeObjectInstance(TWndMethod Method)
		{
			TFNWndProc Result = new TFNWndProc(new TObjectInstance(Method).WndProc);
			lock (ObjectInstances) ObjectInstances.Add(Result);
			return Result;
		}

		public static void FreeObjectInstance(TFNWndProc ObjectInstance)
		{
			if (ObjectInstance == null) return;
			lock (ObjectInstances) ObjectInstances.Remove(ObjectInstance);
		}

		// A hidden window of the utility class whose messages go to Method.
		public static uint AllocateHWnd(TWndMethod Method)
		{
			TWndClassInfo TempClass;
			if (Windows.GetClassInfo(HInstance(), UtilWindowClassName, out TempClass) == (LongBool)0)
			{
				tagWNDCLASS UtilWindowClass = new tagWNDCLASS();
				UtilWindowClass.lpfnWndProc = UtilWindowProc;
				UtilWindowClass.hInstance = HInstance();
				UtilWindowClass.lpszClassName = UtilWindowClassName;
				Windows.RegisterClass(ref UtilWindowClass);
			}
			// WS_EX_TOOLWINDOW, WS_POPUP
			uint Result = Windows.CreateWindowEx(0x80, UtilWindowClassName, "", 0x80000000, 0, 0, 0, 0, 0, 0, HInstance(), IntPtr.Zero);
			if (Method != null)
			{
				TFNWndProc Instance = MakeObjectInstance(Method);
				lock (UtilWindows) UtilWindows[Result] = Instance;
				Windows.SetWindowLong(Result, -4, Instance);	// GWL_WNDPROC
			}
			return Result;
		}

		public static void DeallocateHWnd([HWND] uint Wnd)
		{
			TFNWndProc Instance;
			lock (UtilWindows)
				if (UtilWindows.TryGetValue(Wnd, out Instance)) UtilWindows.Remove(Wnd);
			Windows.DestroyWindow(Wnd);
			FreeObjectInstance(Instance);
		}

		// X in the low word, Y in the high word.
		public static int PointToLParam(TPoint P)
		{
			return (P.X & 0xFFFF) | (P.Y << 16);
		}

		public static object BytesToStructure(byte[] Bytes, Type Ty)
		{
			GCHandle Handle = GCHandle.Alloc(Bytes, GCHandleType.Pinned);
			try
			{
				return Marshal.PtrToStructure(Handle.AddrOfPinnedObject(), Ty);
			}
			finally
			{
				Handle.Free();
			}
		}

		public static byte[] StructureToBytes(object Struct)
		{
			byte[] Result = new byte[Marshal.SizeOf(Struct)];
			GCHandle Handle = GCHandle.Alloc(Result, GCHandleType.Pinned);
			try
			{
				Marshal.StructureToPtr(Struct, Handle.AddrOfPinnedObject(), false);
			}
			finally
			{
				Handle.Free();
			}
			return Result;
		}

		// Copies the elements of Arr to native memory, to Buffer or (when it is zero) to a new
		// AllocHGlobal block that the caller frees.
		public static IntPtr ArrayToNativeBuf(Array Arr, IntPtr Buffer)
		{
			Type ElementType = Arr.GetType().GetElementType();
			int Size = Marshal.SizeOf(ElementType);
			int Length = ElementType.IsPrimitive ? global::System.Buffer.ByteLength(Arr) : Arr.Length * Size;
			if (Buffer == IntPtr.Zero) Buffer = Marshal.AllocHGlobal(global::System.Math.Max(Length, 1));
			if (ElementType.IsPrimitive)
			{
				byte[] Bytes = new byte[Length];
				global::System.Buffer.BlockCopy(Arr, 0, Bytes, 0, Length);
				Marshal.Copy(Bytes, 0, Buffer, Length);
			}
			else
				for (int I = 0; I < Arr.Length; I++)
					Marshal.StructureToPtr(Arr.GetValue(I), new IntPtr(Buffer.ToInt64() + I * Size), false);
			return Buffer;
		}

		// Fills Arr from the elements in Buffer and returns it.
		public static Array NativeBufToArray(IntPtr Buffer, Array Arr)
		{
			Type ElementType = Arr.GetType().GetElementType();
			if (ElementType.IsPrimitive)
			{
				byte[] Bytes = new byte[global::System.Buffer.ByteLength(Arr)];
				Marshal.Copy(Buffer, Bytes, 0, Bytes.Length);
				global::System.Buffer.BlockCopy(Bytes, 0, Arr, 0, Bytes.Length);
			}
			else
			{
				int Size = Marshal.SizeOf(ElementType);
				for (int I = 0; I < Arr.Length; I++)
					Arr.SetValue(Marshal.PtrToStructure(new IntPtr(Buffer.ToInt64() + I * Size), ElementType), I);
			}
			return Arr;
		}
	}
}
