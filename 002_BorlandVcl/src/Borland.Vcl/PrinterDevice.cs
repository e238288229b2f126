/*
 * Holds a printer's driver, device and port names and tests whether another triple names the same
 * printer. The other instance and static members forward to TObjectHelper, and the static ones
 * cast the PrinterDeviceClassReference they receive to ClassReference. Before this type is first
 * used, the Printers unit's class constructor is run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	internal partial class PrinterDevice
	{
		/// <summary>
		/// Stored but never consulted by IsEqual.
		/// </summary>
		public string Driver;
		public string Device;
		public string Port;
		
		public PrinterDevice(string ADriver, string ADevice, string APort)
		{
			Driver = ADriver;
			Device = ADevice;
			Port = APort;
		}
		
		public bool IsEqual(string ADriver, string ADevice, string APort)
		{
			bool Result;
			// Driver is never compared. Device must match exactly, and a stored empty Port acts as
			// a wildcard: a device stored with Port "" matches APort "LPT1:", while one stored
			// with "COM1:" does not.
			Result = (Borland.Delphi.Units.System.stringCompare(Device, ADevice) == 0) && ((Borland.Delphi.Units.System.stringCompare(Port, "") == 0) || (Borland.Delphi.Units.System.stringCompare(Port, APort) == 0));
			return Result;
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
		
		[TMethod(4u)]
		public static string ClassName(PrinterDeviceClassReference Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(PrinterDeviceClassReference Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(PrinterDeviceClassReference Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(PrinterDeviceClassReference Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(PrinterDeviceClassReference Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(PrinterDeviceClassReference Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(PrinterDeviceClassReference Self, System.Reflection.MemberInfo ACode)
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
		
		static PrinterDevice()
		{
			// Forces the Units.Printers type's class constructor to run before any PrinterDevice
			// member is used, so that unit's initialization is finished first.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Printers).TypeHandle);
		}
	}
}
