// Replaces the Delphi for .NET runtime unit SysConst (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. The resource strings of the runtime's SysUtils, one static field each
// (System.LoadResString finds "Borland.Vcl.SysConst:Name" as the field Name).
using System;

namespace Borland.Vcl.Units
{
	public static class SysConst
	{
		public static string SInvalidInteger = "'%s' is not a valid integer value";
		public static string SInvalidFormat = "Format '%s' invalid or incompatible with argument";
		public static string SArgumentMissing = "No argument for format '%s'";
		public static string SDateEncodeError = "Invalid argument to date encode";
		public static string SOSError = "System Error.  Code: %d.\r\n%s";
		public static string SUnkOSError = "A call to an OS function failed";
		public static string SException = "Exception %s in module %s at %p.\r\n%s%s\r\n";
		public static string SExceptTitle = "Application Error";
		public static string SThreadingModel = "This thread must be in the %s apartment, but it is in the %s apartment";
	}
}
