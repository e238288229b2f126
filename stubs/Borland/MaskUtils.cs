// Replaces the Delphi for .NET runtime unit MaskUtils (Borland.Vcl.dll): outside code that the first
// commit uses and does not hold. Only the members that TCustomMaskEdit calls, with Delphi's edit-mask
// rules. An edit mask is "mask[;save[;blank]]"; mask offsets count from 1 as in Delphi, text offsets from 0.
using System;
using System.Globalization;

namespace Borland.Vcl
{
	public enum TMaskCharType { mcNone, mcLiteral, mcIntlLiteral, mcDirective, mcMask, mcMaskOpt, mcFieldSeparator, mcField }

	public enum TMaskDirective { mdReverseDir, mdUpperCase, mdLowerCase, mdLiteralChar }

	[Flags]
	[Serializable]
	[Borland.Delphi.TSetElementType(typeof(TMaskDirective))]
	public enum TMaskDirectives : byte
	{
		mdReverseDir = 1, mdUpperCase = 2, mdLowerCase = 4, mdLiteralChar = 8
	}
}

namespace Borland.Vcl.Units
{
	public static class MaskUtils
	{
		private const char mDirReverse = '!';
		private const char mDirUpperCase = '>';
		private const char mDirLowerCase = '<';
		private const char mDirLiteral = '\\';
		private const char mMskAlpha = 'L';
		private const char mMskAlphaOpt = 'l';
		private const char mMskAlphaNum = 'A';
		private const char mMskAlphaNumOpt = 'a';
		private const char mMskAscii = 'C';
		private const char mMskAsciiOpt = 'c';
		private const char mMskNumeric = '0';
		private const char mMskNumericOpt = '9';
		private const char mMskNumSymOpt = '#';
		private const char mMskTimeSeparator = ':';
		private const char mMskDateSeparator = '/';
		private const char MaskFieldSeparator = ';';
		private const char MaskNoSave = '0';

		public static char DefaultBlank = '_';

		private static bool IsType(TMaskCharType Value, TMaskCharType A, TMaskCharType B) { return Value == A || Value == B; }

		public static TMaskCharType MaskGetCharType(string EditMask, int MaskOffset)
		{
			EditMask = EditMask ?? "";
			int Length = EditMask.Length;
			if (MaskOffset < 1 || MaskOffset > Length) return TMaskCharType.mcNone;
			char MaskChar = EditMask[MaskOffset - 1];
			// A character after '\' is a literal, unless that '\' is itself escaped.
			if (MaskOffset > 1 && EditMask[MaskOffset - 2] == mDirLiteral
				&& !(MaskOffset > 2 && EditMask[MaskOffset - 3] == mDirLiteral))
				return TMaskCharType.mcLiteral;
			// The save and blank fields sit in the last four characters.
			if (MaskChar == MaskFieldSeparator && Length >= 4 && MaskOffset > Length - 4)
				return TMaskCharType.mcFieldSeparator;
			if (Length >= 4 && MaskOffset > Length - 4 && MaskOffset > 1 && EditMask[MaskOffset - 2] == MaskFieldSeparator
				&& !(MaskOffset > 2 && EditMask[MaskOffset - 3] == mDirLiteral))
				return TMaskCharType.mcField;
			switch (MaskChar)
			{
				case mMskTimeSeparator:
				case mMskDateSeparator:
					return TMaskCharType.mcIntlLiteral;
				case mDirReverse:
				case mDirUpperCase:
				case mDirLowerCase:
				case mDirLiteral:
					return TMaskCharType.mcDirective;
				case mMskAlphaOpt:
				case mMskAlphaNumOpt:
				case mMskAsciiOpt:
				case mMskNumSymOpt:
				case mMskNumericOpt:
					return TMaskCharType.mcMaskOpt;
				case mMskAlpha:
				case mMskAlphaNum:
				case mMskAscii:
				case mMskNumeric:
					return TMaskCharType.mcMask;
			}
			return TMaskCharType.mcLiteral;
		}

		// The directives in force at MaskOffset: '!' anywhere, and the last case directive before it
		// ("<>" turns case conversion off).
		public static TMaskDirectives MaskGetCurrentDirectives(string EditMask, int MaskOffset)
		{
			EditMask = EditMask ?? "";
			TMaskDirectives Result = 0;
			for (int I = 1; I <= EditMask.Length; I++)
			{
				char MaskChar = EditMask[I - 1];
				if (MaskChar == mDirReverse)
					Result |= TMaskDirectives.mdReverseDir;
				else if (MaskChar == mDirUpperCase && I < MaskOffset)
				{
					Result &= ~TMaskDirectives.mdLowerCase;
					if (!(I > 1 && EditMask[I - 2] == mDirLowerCase))
						Result |= TMaskDirectives.mdUpperCase;
				}
				else if (MaskChar == mDirLowerCase && I < MaskOffset)
				{
					Result &= ~TMaskDirectives.mdUpperCase;
					Result |= TMaskDirectives.mdLowerCase;
				}
			}
			if (MaskGetCharType(EditMask, MaskOffset) == TMaskCharType.mcLiteral)
				Result |= TMaskDirectives.mdLiteralChar;
			return Result;
		}

		// ':' and '/' stand for the locale's time and date separators.
		public static char MaskIntlLiteralToChar(char IChar)
		{
			DateTimeFormatInfo Format = CultureInfo.CurrentCulture.DateTimeFormat;
			if (IChar == mMskTimeSeparator && Format.TimeSeparator.Length > 0) return Format.TimeSeparator[0];
			if (IChar == mMskDateSeparator && Format.DateSeparator.Length > 0) return Format.DateSeparator[0];
			return IChar;
		}

		// The number of text characters up to and including MaskOffset.
		public static int MaskOffsetToOffset(string EditMask, int MaskOffset)
		{
			int Result = 0;
			for (int I = 1; I <= MaskOffset; I++)
			{
				TMaskCharType CType = MaskGetCharType(EditMask, I);
				if (CType != TMaskCharType.mcDirective && CType != TMaskCharType.mcField && CType != TMaskCharType.mcFieldSeparator)
					Result++;
			}
			return Result;
		}

		// The mask offset of the text character at Offset; -1 when Offset is past the text.
		public static int OffsetToMaskOffset(string EditMask, int Offset)
		{
			EditMask = EditMask ?? "";
			if (Offset > MaskOffsetToOffset(EditMask, EditMask.Length)) return -1;
			int Result = 0;
			int Count = Offset;
			for (int I = 1; I <= EditMask.Length; I++)
			{
				Result++;
				if (MaskGetCharType(EditMask, I) != TMaskCharType.mcDirective)
				{
					Count--;
					if (Count < 0) return Result;
				}
			}
			return Result;
		}

		public static bool IsLiteralChar(string EditMask, int Offset)
		{
			int MaskOffset = OffsetToMaskOffset(EditMask, Offset);
			return MaskOffset >= 0 && IsType(MaskGetCharType(EditMask, MaskOffset), TMaskCharType.mcLiteral, TMaskCharType.mcIntlLiteral);
		}

		// The save field: false when it is '0' (the value then leaves the literals out).
		public static bool MaskGetMaskSave(string EditMask)
		{
			EditMask = EditMask ?? "";
			int Length = EditMask.Length;
			if (Length < 4) return true;
			int Sep1 = -1, Sep2 = -1;
			for (int I = Length; I > 0 && I >= Length - 4 && Sep2 < 0; I--)
				if (MaskGetCharType(EditMask, I) == TMaskCharType.mcFieldSeparator)
				{
					if (Sep1 < 0) Sep1 = I;
					else Sep2 = I;
				}
			if (Sep2 < 0) Sep2 = Sep1;
			return !(Sep2 > 0 && Sep2 != Length && EditMask[Sep2] == MaskNoSave);
		}

		// The blank field, when the mask has both a save and a blank field.
		public static char MaskGetMaskBlank(string EditMask)
		{
			EditMask = EditMask ?? "";
			int Length = EditMask.Length;
			if (Length >= 4 && MaskGetCharType(EditMask, Length - 1) == TMaskCharType.mcFieldSeparator
				&& (MaskGetCharType(EditMask, Length - 2) == TMaskCharType.mcField || MaskGetCharType(EditMask, Length - 3) == TMaskCharType.mcFieldSeparator))
				return EditMask[Length - 1];
			return DefaultBlank;
		}

		// Value with the mask's literals put in and Blank for each missing character, from the
		// left, or from the right when the mask has '!'.
		public static string MaskDoFormatText(string EditMask, string Value, char Blank)
		{
			EditMask = EditMask ?? "";
			string Result = Value ?? "";
			if ((MaskGetCurrentDirectives(EditMask, 1) & TMaskDirectives.mdReverseDir) == 0)
			{
				int Offset = 1;
				for (int MaskOffset = 1; MaskOffset <= EditMask.Length; MaskOffset++)
				{
					TMaskCharType CType = MaskGetCharType(EditMask, MaskOffset);
					if (IsType(CType, TMaskCharType.mcLiteral, TMaskCharType.mcIntlLiteral))
					{
						Result = Result.Insert(global::System.Math.Min(Offset - 1, Result.Length), MaskIntlLiteralToChar(EditMask[MaskOffset - 1]).ToString());
						Offset++;
					}
					else if (IsType(CType, TMaskCharType.mcMask, TMaskCharType.mcMaskOpt))
					{
						if (Offset > Result.Length) Result = Result + Blank;
						Offset++;
					}
				}
			}
			else
			{
				int Offset = Result.Length;
				for (int MaskOffset = EditMask.Length; MaskOffset >= 1; MaskOffset--)
				{
					TMaskCharType CType = MaskGetCharType(EditMask, MaskOffset);
					if (IsType(CType, TMaskCharType.mcLiteral, TMaskCharType.mcIntlLiteral))
						Result = Result.Insert(Offset, MaskIntlLiteralToChar(EditMask[MaskOffset - 1]).ToString());
					else if (IsType(CType, TMaskCharType.mcMask, TMaskCharType.mcMaskOpt))
					{
						if (Offset < 1) Result = Blank + Result;
						else Offset--;
					}
				}
			}
			return Result;
		}

		// Makes the subfield Value[StartFld..StopFld-1] (from 1) Len characters long, padding with
		// Blank or cutting on the side the mask's direction says.
		private static string PadSubField(string EditMask, string Value, int StartFld, int StopFld, int Len, char Blank)
		{
			bool Reverse = (MaskGetCurrentDirectives(EditMask, 1) & TMaskDirectives.mdReverseDir) != 0;
			if (StopFld - StartFld < Len)
			{
				int StartPad = Reverse ? StartFld - 1 : StopFld - 1;
				return Copy(Value, 1, StartPad) + new string(Blank, Len - (StopFld - StartFld)) + Copy(Value, StartPad + 1, Value.Length);
			}
			if (StopFld - StartFld > Len)
			{
				if (Reverse) return Copy(Value, 1, StartFld - 1) + Copy(Value, StopFld - Len, Value.Length);
				return Copy(Value, 1, StartFld + Len - 1) + Copy(Value, StopFld, Value.Length);
			}
			return Value;
		}

		// Value (a text that keeps its literals) with each subfield between literals padded or cut
		// to the length the mask gives it, and missing literals added.
		public static string PadInputLiterals(string EditMask, string Value, char Blank)
		{
			EditMask = EditMask ?? "";
			string Result = Value ?? "";
			int LastLiteral = 0;
			for (int MaskOffset = 1; MaskOffset <= EditMask.Length; MaskOffset++)
			{
				TMaskCharType CType = MaskGetCharType(EditMask, MaskOffset);
				if (IsType(CType, TMaskCharType.mcLiteral, TMaskCharType.mcIntlLiteral))
				{
					char Literal = MaskIntlLiteralToChar(EditMask[MaskOffset - 1]);
					int Offset = MaskOffsetToOffset(EditMask, MaskOffset);
					int EndSubFld = Result.Length + 1;
					for (int J = LastLiteral + 1; J <= Result.Length; J++)
						if (Result[J - 1] == Literal)
						{
							EndSubFld = J;
							break;
						}
					if (EndSubFld > Result.Length) Result = Result + Literal;
					Result = PadSubField(EditMask, Result, LastLiteral + 1, EndSubFld, Offset - (LastLiteral + 1), Blank);
					LastLiteral = Offset;
				}
				else if (CType == TMaskCharType.mcFieldSeparator)
					break;
			}
			int MaxChars = MaskOffsetToOffset(EditMask, EditMask.Length);
			if (Result.Length != MaxChars)
				Result = PadSubField(EditMask, Result, LastLiteral + 1, Result.Length + 1, MaxChars - LastLiteral, Blank);
			return Result;
		}

		// Copy(S, Index, Count) with a 1-based index.
		private static string Copy(string S, int Index, int Count)
		{
			if (Index < 1) Index = 1;
			if (Index > S.Length || Count <= 0) return "";
			return S.Substring(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
		}
	}
}
