// Replaces the Delphi for .NET runtime unit TypInfo (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls; a type's TypeInfo is its System.Type.
using System;
using System.Globalization;

namespace Borland.Vcl.Units
{
	public static class TypInfo
	{
		// The name of the enum member with ordinal Value; the number itself when no member has it.
		public static string GetEnumName(Type TypeInfo, int Value)
		{
			if (!TypeInfo.IsEnum) return Value.ToString(CultureInfo.InvariantCulture);
			string Name = Enum.GetName(TypeInfo, Enum.ToObject(TypeInfo, Value));
			return Name ?? Value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
