// Replaces the Delphi for .NET runtime unit StrUtils (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls.
using System;
using System.Globalization;

namespace Borland.Vcl.Units
{
	public static class StrUtils
	{
		// Whether AText begins with ASubText, case ignored by the user's locale.
		public static bool StartsText(string ASubText, string AText)
		{
			ASubText = ASubText ?? "";
			AText = AText ?? "";
			return ASubText.Length <= AText.Length
				&& string.Compare(AText, 0, ASubText, 0, ASubText.Length, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase) == 0;
		}
	}
}
