// Replaces the Delphi for .NET runtime unit Variants (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls. In Delphi.NET a Variant is
// a System.Object, Null is DBNull.Value and Unassigned is null.
using System;
using System.Globalization;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	public static class Variants
	{
		public static object Null() { return DBNull.Value; }

		public static bool VarIsNull(object V) { return V is DBNull; }

		// The variant type code of the value (varEmpty, varNull, varInteger, varOleStr ...).
		public static ushort VarType(object V)
		{
			if (V == null) return 0x0000;                // varEmpty
			if (V is TDateTime) return 0x0007;           // varDate
			if (V is Array) return 0x200C;               // varArray or varVariant
			switch (Convert.GetTypeCode(V))
			{
				case TypeCode.DBNull: return 0x0001;     // varNull
				case TypeCode.Int16: return 0x0002;      // varSmallint
				case TypeCode.Int32: return 0x0003;      // varInteger
				case TypeCode.Single: return 0x0004;     // varSingle
				case TypeCode.Double: return 0x0005;     // varDouble
				case TypeCode.Decimal: return 0x0006;    // varCurrency
				case TypeCode.DateTime: return 0x0007;   // varDate
				case TypeCode.String:
				case TypeCode.Char: return 0x0008;       // varOleStr
				case TypeCode.Boolean: return 0x000B;    // varBoolean
				case TypeCode.SByte: return 0x0010;      // varShortInt
				case TypeCode.Byte: return 0x0011;       // varByte
				case TypeCode.UInt16: return 0x0012;     // varWord
				case TypeCode.UInt32: return 0x0013;     // varLongWord
				case TypeCode.Int64: return 0x0014;      // varInt64
				case TypeCode.UInt64: return 0x0015;     // varUInt64
				default: return 0x0049;                  // varObject
			}
		}

		// Null and Unassigned give ''.
		public static string VarToStr(object V)
		{
			if (V == null || V is DBNull) return "";
			if (V is string) return (string)V;
			return Convert.ToString(V, CultureInfo.CurrentCulture);
		}

		public static string VarToWideStr(object V) { return VarToStr(V); }
	}
}
