// Replaces the Delphi for .NET runtime unit SysUtils (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls, under the names it calls.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
	public class EAbort : Exception
	{
	}

	public class EConvertError : Exception
	{
		public EConvertError(string Message) : base(Message) { }
	}

	/// <summary>Exception's constructors as class methods: they create an instance of the class Self stands for.</summary>
	public static class ExceptionHelper
	{
		public static Exception CreateFmt(ClassReference Self, string Msg, object[] Args)
		{
			return (Exception)Self.CreateInstance(Borland.Vcl.Units.SysUtils.Format(Msg, Args));
		}

		public static Exception CreateHelp(ClassReference Self, string Msg, int AHelpContext)
		{
			Exception E = (Exception)Self.CreateInstance(Msg);
			E.HelpLink = AHelpContext.ToString();
			return E;
		}

		public static Exception CreateFmtHelp(ClassReference Self, string Msg, object[] Args, int AHelpContext)
		{
			return CreateHelp(Self, Borland.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext);
		}
	}

	/// <summary>Marks a file-name string.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TFileNameAttribute : Attribute { }

	public class EOutOfResources : Exception
	{
		public EOutOfResources(string Message) : base(Message) { }
	}

	public class EAbstractError : Exception
	{
		public EAbstractError() : base("Abstract Error") { }
	}

	public class EOSError : Exception
	{
		public uint ErrorCode;

		public EOSError(string Message) : base(Message) { }
	}

	// What the system's locale is like: its language and whether it writes right to left or with double-byte characters.
	public struct TSysLocale
	{
		public int PriLangID;
		public int SubLangID;
		public bool FarEast;
		public bool MiddleEast;
	}

	// The set of (rfReplaceAll, rfIgnoreCase), its elements in a bit mask; a struct, as callers also build one
	// with TReplaceFlags.Create(TReplaceFlagsEnum.rfReplaceAll).
	public enum TReplaceFlagsEnum { rfReplaceAll, rfIgnoreCase }

	public struct TReplaceFlags
	{
		private int FBits;

		public static readonly TReplaceFlags rfReplaceAll = Create(TReplaceFlagsEnum.rfReplaceAll);

		public static TReplaceFlags Create(params TReplaceFlagsEnum[] Elements)
		{
			TReplaceFlags Result = new TReplaceFlags();
			foreach (TReplaceFlagsEnum E in Elements)
				Result.FBits |= 1 << (int)E;
			return Result;
		}

		public bool Contains(TReplaceFlagsEnum Element) { return (FBits & (1 << (int)Element)) != 0; }
	}
}

namespace Borland.Vcl.Units
{
	public static class SysUtils
	{
		// The Windows the VCL is told it runs on: Windows NT 5.1 (XP); the VCL takes its code paths from these.
		public static int Win32Platform = 2;
		public static int Win32MajorVersion = 5;
		public static int Win32MinorVersion = 1;

		public static TSysLocale SysLocale;

		// The number and currency formats of the user's locale, read by GetFormatSettings.
		public static char DecimalSeparator;
		public static char ThousandSeparator;
		public static string CurrencyString;
		public static byte CurrencyFormat;
		public static byte NegCurrFormat;
		public static byte CurrencyDecimals;

		private const char PathDelim = '\\';
		private const char DriveDelim = ':';

		static SysUtils()
		{
			GetFormatSettings();
			CultureInfo Culture = CultureInfo.CurrentCulture;
			SysLocale.PriLangID = Culture.LCID & 0x3FF;
			SysLocale.SubLangID = (Culture.LCID >> 10) & 0x3F;
			// Double-byte ANSI code pages: Japanese, Simplified Chinese, Korean, Traditional Chinese.
			int CodePage = Culture.TextInfo.ANSICodePage;
			// Delphi sets FarEast from whether Windows reports double-byte support
			// (SM_DBCSENABLED); this stub decides it from the current culture's ANSI code page
			// instead, so a double-byte system running a culture with a single-byte code page gets
			// false here.
			SysLocale.FarEast = CodePage == 932 || CodePage == 936 || CodePage == 949 || CodePage == 950;
			// MiddleEast likewise comes from the current culture's writing direction here, where
			// Delphi asks Windows whether Middle East support is enabled (SM_MIDEASTENABLED).
			SysLocale.MiddleEast = Culture.TextInfo.IsRightToLeft;
		}

		public static bool CheckWin32Version(int AMajor, int AMinor)
		{
			return Win32MajorVersion > AMajor || (Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor);
		}

		public static void GetFormatSettings()
		{
			// Delphi reads these separators and currency settings from the Windows locale through
			// GetLocaleInfo; this stub reads the .NET current culture of the calling thread
			// instead, so a culture the program sets on that thread before the call changes the
			// values.
			CultureInfo.CurrentCulture.ClearCachedData();
			NumberFormatInfo Info = CultureInfo.CurrentCulture.NumberFormat;
			DecimalSeparator = FirstChar(Info.NumberDecimalSeparator, '.');
			ThousandSeparator = FirstChar(Info.NumberGroupSeparator, ',');
			CurrencyString = Info.CurrencySymbol;
			// .NET's currency patterns number the same layouts as Windows' ICURRENCY and INEGCURR.
			CurrencyFormat = (byte)Info.CurrencyPositivePattern;
			NegCurrFormat = (byte)Info.CurrencyNegativePattern;
			CurrencyDecimals = (byte)Info.CurrencyDecimalDigits;
		}

		private static char FirstChar(string S, char Default) { return string.IsNullOrEmpty(S) ? Default : S[0]; }

		// ---- Integers and strings

		public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }

		// Negative values show as their two's complement, as many digits as needed but at least Digits.
		public static string IntToHex(int Value, int Digits) { return ((uint)Value).ToString("X" + global::System.Math.Max(Digits, 0), CultureInfo.InvariantCulture); }

		public static int StrToInt(string S)
		{
			int Result;
			if (!TryStrToInt(S, out Result))
				throw new EConvertError(Format(SysConst.SInvalidInteger, S));
			return Result;
		}

		// Delphi's Val: leading blanks, a sign, then decimal digits or a hex number after $, x or 0x.
		private static bool TryStrToInt(string S, out int Value)
		{
			Value = 0;
			if (S == null) return false;
			int I = 0, Len = S.Length;
			while (I < Len && S[I] == ' ') I++;
			bool Negative = false;
			if (I < Len && (S[I] == '-' || S[I] == '+'))
			{
				Negative = S[I] == '-';
				I++;
			}
			int Base = 10;
			if (I < Len && (S[I] == '$' || S[I] == 'x' || S[I] == 'X'))
			{
				Base = 16;
				I++;
			}
			else if (I + 1 < Len && S[I] == '0' && (S[I + 1] == 'x' || S[I + 1] == 'X'))
			{
				Base = 16;
				I += 2;
			}
			if (I >= Len) return false;
			ulong Acc = 0;
			for (; I < Len; I++)
			{
				int Digit = HexDigit(S[I]);
				if (Digit < 0 || Digit >= Base) return false;
				Acc = Acc * (ulong)Base + (ulong)Digit;
				if (Acc > 0xFFFFFFFFUL) return false;
			}
			if (Base == 16)
			{
				// A hex number fills all 32 bits: $FFFFFFFF is -1.
				Value = (int)(uint)Acc;
				if (Negative) Value = -Value;
				return true;
			}
			if (Acc > (Negative ? 2147483648UL : 2147483647UL)) return false;
			Value = Negative ? (int)-(long)Acc : (int)Acc;
			return true;
		}

		private static int HexDigit(char C)
		{
			if (C >= '0' && C <= '9') return C - '0';
			if (C >= 'A' && C <= 'F') return C - 'A' + 10;
			if (C >= 'a' && C <= 'f') return C - 'a' + 10;
			return -1;
		}

		// Removes the blanks and control characters at both ends.
		public static string Trim(string S)
		{
			if (S == null) return "";
			int First = 0, Last = S.Length - 1;
			while (First <= Last && S[First] <= ' ') First++;
			while (Last >= First && S[Last] <= ' ') Last--;
			return S.Substring(First, Last - First + 1);
		}

		// Only 'A'..'Z' change.
		public static string LowerCase(string S)
		{
			if (S == null) return "";
			char[] Chars = S.ToCharArray();
			for (int I = 0; I < Chars.Length; I++)
				if (Chars[I] >= 'A' && Chars[I] <= 'Z') Chars[I] = (char)(Chars[I] + 32);
			return new string(Chars);
		}

		public static string WideLowerCase(string S) { return (S ?? "").ToLower(CultureInfo.CurrentCulture); }
		public static string WideUpperCase(string S) { return (S ?? "").ToUpper(CultureInfo.CurrentCulture); }

		// Ordinal, with 'a'..'z' taken as 'A'..'Z': < 0, 0 or > 0.
		public static int CompareText(string S1, string S2)
		{
			S1 = S1 ?? "";
			S2 = S2 ?? "";
			int Len = global::System.Math.Min(S1.Length, S2.Length);
			for (int I = 0; I < Len; I++)
			{
				int C1 = S1[I], C2 = S2[I];
				if (C1 >= 'a' && C1 <= 'z') C1 -= 32;
				if (C2 >= 'a' && C2 <= 'z') C2 -= 32;
				if (C1 != C2) return C1 - C2;
			}
			return S1.Length - S2.Length;
		}

		// By the user's locale.
		public static int WideCompareStr(string S1, string S2)
		{
			return CultureInfo.CurrentCulture.CompareInfo.Compare(S1 ?? "", S2 ?? "", CompareOptions.None);
		}

		public static int WideCompareText(string S1, string S2)
		{
			return CultureInfo.CurrentCulture.CompareInfo.Compare(S1 ?? "", S2 ?? "", CompareOptions.IgnoreCase);
		}

		public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
		{
			if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern)) return S ?? "";
			StringComparison Comparison = Flags.Contains(TReplaceFlagsEnum.rfIgnoreCase) ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
			StringBuilder Result = new StringBuilder();
			int Start = 0;
			while (Start <= S.Length)
			{
				int Found = S.IndexOf(OldPattern, Start, Comparison);
				if (Found < 0) break;
				Result.Append(S, Start, Found - Start).Append(NewPattern);
				Start = Found + OldPattern.Length;
				if (!Flags.Contains(TReplaceFlagsEnum.rfReplaceAll)) break;
			}
			Result.Append(S, Start, S.Length - Start);
			return Result.ToString();
		}

		// Index is 1-based.
		public static bool IsDelimiter(string Delimiters, string S, int Index)
		{
			return S != null && Index >= 1 && Index <= S.Length && (Delimiters ?? "").IndexOf(S[Index - 1]) >= 0;
		}

		// The last 1-based position of one of Delimiters in S, 0 when none.
		public static int LastDelimiter(string Delimiters, string S)
		{
			return S == null ? 0 : S.LastIndexOfAny((Delimiters ?? "").ToCharArray()) + 1;
		}

		// ---- Files

		// '\' and the host's own separator (Mono on Linux gives paths with '/').
		private static bool IsPathDelimiterChar(char C) { return C == PathDelim || C == Path.DirectorySeparatorChar; }

		private static string PathDelimiters() { return Path.DirectorySeparatorChar == PathDelim ? "\\" : "\\" + Path.DirectorySeparatorChar; }

		public static bool IsPathDelimiter(string S, int Index)
		{
			return S != null && Index >= 1 && Index <= S.Length && IsPathDelimiterChar(S[Index - 1]);
		}

		// Drive and directories, with the last delimiter.
		public static string ExtractFilePath(string FileName)
		{
			FileName = FileName ?? "";
			return FileName.Substring(0, LastDelimiter(PathDelimiters() + DriveDelim, FileName));
		}

		public static string ChangeFileExt(string FileName, string Extension)
		{
			FileName = FileName ?? "";
			int I = LastDelimiter("." + PathDelimiters() + DriveDelim, FileName);
			if (I == 0 || FileName[I - 1] != '.') I = FileName.Length + 1;
			return FileName.Substring(0, I - 1) + Extension;
		}

		public static bool FileExists(string FileName) { return !string.IsNullOrEmpty(FileName) && File.Exists(FileName); }

		public static bool DeleteFile(string FileName)
		{
			if (!FileExists(FileName)) return false;
			try
			{
				File.Delete(FileName);
				return true;
			}
			catch (IOException) { return false; }
			catch (UnauthorizedAccessException) { return false; }
		}

		// The file's version (major in the high word, minor in the low word); $FFFFFFFF when it has none.
		// A bare name is looked for where LoadLibrary looks: the program's folder, then the system folder.
		public static uint GetFileVersion(string AFileName)
		{
			string Found = AFileName;
			if (!Path.IsPathRooted(AFileName ?? ""))
			{
				Found = null;
				foreach (string Dir in new string[] { AppDomain.CurrentDomain.BaseDirectory, Environment.SystemDirectory })
					if (!string.IsNullOrEmpty(Dir) && File.Exists(Path.Combine(Dir, AFileName)))
					{
						Found = Path.Combine(Dir, AFileName);
						break;
					}
			}
			if (Found == null || !File.Exists(Found)) return 0xFFFFFFFF;
			try
			{
				FileVersionInfo Info = FileVersionInfo.GetVersionInfo(Found);
				if (Info.FileMajorPart == 0 && Info.FileMinorPart == 0 && Info.FileVersion == null) return 0xFFFFFFFF;
				return ((uint)Info.FileMajorPart << 16) | (uint)(Info.FileMinorPart & 0xFFFF);
			}
			catch (Exception) { return 0xFFFFFFFF; }
		}

		// ---- Dates

		public static TDateTime Now() { return DateTime.Now; }

		// A DOS date and time: date in the high word, time (2-second steps) in the low word; 0 outside 1980..2107.
		public static int DateTimeToFileDate(TDateTime Value)
		{
			DateTime D = Value;
			if (D.Year < 1980 || D.Year > 2107) return 0;
			return ((D.Year - 1980) << 25) | (D.Month << 21) | (D.Day << 16) | (D.Hour << 11) | (D.Minute << 5) | (D.Second >> 1);
		}

		public static TDateTime FileDateToDateTime(int FileDate)
		{
			try
			{
				return new DateTime(((FileDate >> 25) & 0x7F) + 1980, (FileDate >> 21) & 0xF, (FileDate >> 16) & 0x1F,
					(FileDate >> 11) & 0x1F, (FileDate >> 5) & 0x3F, (FileDate & 0x1F) * 2);
			}
			catch (ArgumentOutOfRangeException)
			{
				throw new EConvertError(SysConst.SDateEncodeError);
			}
		}

		// ---- System

		[DllImport("user32.dll")]
		private static extern int MessageBeep(uint uType);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int MessageBox(uint hWnd, string lpText, string lpCaption, uint uType);

		public static void Beep() { MessageBeep(0); }

		public static void Sleep(int Milliseconds) { Thread.Sleep(Milliseconds); }

		public static void RaiseLastOSError()
		{
			int LastError = Marshal.GetLastWin32Error();
			EOSError Error;
			if (LastError != 0)
				Error = new EOSError(Format(SysConst.SOSError, LastError, new Win32Exception(LastError).Message));
			else
				Error = new EOSError(SysConst.SUnkOSError);
			Error.ErrorCode = (uint)LastError;
			throw Error;
		}

		public static void RaiseLastWin32Error() { RaiseLastOSError(); }

		// Shows the message of an exception nobody handled: on the console, or in a message box.
		public static void ShowException(object ExceptObject, IntPtr ExceptAddr)
		{
			string Message = ExceptObject is Exception ? ((Exception)ExceptObject).Message : "";
			string MsgEnd = Message.Length > 0 && Message[Message.Length - 1] > '.' ? "." : "";
			// Delphi names the module that holds ExceptAddr; this stub names the module that
			// defines the exception's type, and ExceptAddr is only printed in the text.
			string ModuleName = ExceptObject == null ? "" : Path.GetFileName(ExceptObject.GetType().Module.Name);
			string Text = Format(SysConst.SException, ExceptObject == null ? "" : ExceptObject.GetType().Name, ModuleName, ExceptAddr, Message, MsgEnd);
			if (Borland.Delphi.Units.System.IsConsole)
			{
				Console.Out.Flush();
				Console.Error.WriteLine(Text);
			}
			else
				// MB_OK | MB_ICONSTOP | MB_TASKMODAL
				MessageBox(0, Text, SysConst.SExceptTitle, 0x2010);
		}

		// Raises if the thread lives in another COM apartment than Model; a thread that has none yet is put in it.
		public static void CheckThreadingModel(ApartmentState Model)
		{
			Thread Current = Thread.CurrentThread;
			if (Current.GetApartmentState() == ApartmentState.Unknown)
			{
				try { Current.TrySetApartmentState(Model); }
				catch (ThreadStateException) { }
			}
			ApartmentState State = Current.GetApartmentState();
			if (State != Model && State != ApartmentState.Unknown)
				throw new Exception(Format(SysConst.SThreadingModel, Model.ToString(), State.ToString()));
		}

		// Whether Instance implements the interface IID (for a COM object, asks it); Intf is Instance seen as that.
		public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
		{
			Intf = null;
			if (Instance == null || !Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance)) return false;
			Intf = Instance;
			return true;
		}

		public static void FreeAndNil<T>(ref T Obj) where T : class
		{
			object Temp = Obj;
			Obj = null;
			if (Temp != null) Borland.Delphi.TObjectHelper.Free(Temp);
		}

		// ---- Format

		public static string WideFormat(string Format, params object[] Args) { return SysUtils.Format(Format, Args); }

		// Delphi's format strings: "%" [index ":"] ["-"] [width] ["." precision] type, with * taking a number from Args.
		public static string Format(string Format, params object[] Args)
		{
			if (Format == null) return "";
			if (Args == null) Args = new object[0];
			StringBuilder Result = new StringBuilder(Format.Length + 16);
			int ArgIndex = 0;
			int I = 0;
			while (I < Format.Length)
			{
				char C = Format[I++];
				if (C != '%')
				{
					Result.Append(C);
					continue;
				}
				if (I < Format.Length && Format[I] == '%')
				{
					Result.Append('%');
					I++;
					continue;
				}
				bool LeftJustify = false;
				if (I < Format.Length && Format[I] == '-') { LeftJustify = true; I++; }
				int Number = ReadFormatNumber(Format, ref I, Args, ref ArgIndex);
				if (I < Format.Length && Format[I] == ':')
				{
					I++;
					if (Number < 0) throw FormatError(Format);
					ArgIndex = Number;
					if (I < Format.Length && Format[I] == '-') { LeftJustify = true; I++; }
					Number = ReadFormatNumber(Format, ref I, Args, ref ArgIndex);
				}
				int Width = Number;
				int Precision = -1;
				if (I < Format.Length && Format[I] == '.')
				{
					I++;
					Precision = ReadFormatNumber(Format, ref I, Args, ref ArgIndex);
					if (Precision < 0) Precision = 0;
				}
				if (I >= Format.Length) throw FormatError(Format);
				char Kind = char.ToLowerInvariant(Format[I++]);
				if (ArgIndex >= Args.Length) throw new EConvertError(SysUtils.Format(SysConst.SArgumentMissing, Format));
				string Text = FormatArg(Kind, Args[ArgIndex++], Precision, Format);
				if (Width > Text.Length)
					Text = LeftJustify ? Text.PadRight(Width) : Text.PadLeft(Width);
				Result.Append(Text);
			}
			return Result.ToString();
		}

		// A width, index or precision: digits, or * for the next argument; -1 when there is none.
		private static int ReadFormatNumber(string Format, ref int I, object[] Args, ref int ArgIndex)
		{
			if (I < Format.Length && Format[I] == '*')
			{
				I++;
				if (ArgIndex >= Args.Length) throw new EConvertError(SysUtils.Format(SysConst.SArgumentMissing, Format));
				long Value;
				if (!TryGetInteger(Args[ArgIndex++], out Value)) throw FormatError(Format);
				return (int)Value;
			}
			int Result = -1;
			while (I < Format.Length && Format[I] >= '0' && Format[I] <= '9')
			{
				Result = (Result < 0 ? 0 : Result * 10) + (Format[I] - '0');
				I++;
			}
			return Result;
		}

		private static EConvertError FormatError(string Format)
		{
			return new EConvertError(SysUtils.Format(SysConst.SInvalidFormat, Format));
		}

		private static string FormatArg(char Kind, object Arg, int Precision, string Format)
		{
			long Int;
			double Float;
			switch (Kind)
			{
				case 'd':
				case 'u':
				case 'x':
				{
					if (!TryGetInteger(Arg, out Int)) throw FormatError(Format);
					bool Wide = Arg is long || Arg is ulong;
					string Digits;
					bool Negative = false;
					if (Kind == 'x')
						Digits = Wide ? ((ulong)Int).ToString("X") : ((uint)Int).ToString("X");
					else if (Kind == 'u')
						Digits = Wide ? ((ulong)Int).ToString(CultureInfo.InvariantCulture) : ((uint)Int).ToString(CultureInfo.InvariantCulture);
					else if (Arg is ulong)
						Digits = ((ulong)Int).ToString(CultureInfo.InvariantCulture);
					else
					{
						Negative = Int < 0;
						Digits = Negative ? ((ulong)(-(Int + 1)) + 1).ToString(CultureInfo.InvariantCulture) : Int.ToString(CultureInfo.InvariantCulture);
					}
					if (Precision > Digits.Length) Digits = Digits.PadLeft(Precision, '0');
					return Negative ? "-" + Digits : Digits;
				}
				case 'e':
				case 'f':
				case 'g':
				case 'n':
				case 'm':
					if (!TryGetFloat(Arg, out Float)) throw FormatError(Format);
					return FormatFloatArg(Kind, Float, Precision);
				case 'p':
				{
					// 8 hex digits, 16 for an address above 4 GB.
					ulong Address;
					if (Arg is IntPtr) Address = (ulong)((IntPtr)Arg).ToInt64();
					else if (Arg is UIntPtr) Address = ((UIntPtr)Arg).ToUInt64();
					else if (TryGetInteger(Arg, out Int)) Address = Arg is long || Arg is ulong ? (ulong)Int : (uint)Int;
					else throw FormatError(Format);
					return Address > 0xFFFFFFFFUL ? Address.ToString("X16") : Address.ToString("X8");
				}
				case 's':
				{
					string S = Arg == null ? "" : Arg is string ? (string)Arg : Convert.ToString(Arg, CultureInfo.CurrentCulture);
					return Precision >= 0 && Precision < S.Length ? S.Substring(0, Precision) : S;
				}
				default:
					throw FormatError(Format);
			}
		}

		private static bool TryGetInteger(object Arg, out long Value)
		{
			Value = 0;
			if (Arg is Enum) Arg = Convert.ChangeType(Arg, Enum.GetUnderlyingType(Arg.GetType()), CultureInfo.InvariantCulture);
			if (Arg is int) Value = (int)Arg;
			else if (Arg is long) Value = (long)Arg;
			else if (Arg is uint) Value = (uint)Arg;
			else if (Arg is ulong) Value = (long)(ulong)Arg;
			else if (Arg is short) Value = (short)Arg;
			else if (Arg is ushort) Value = (ushort)Arg;
			else if (Arg is sbyte) Value = (sbyte)Arg;
			else if (Arg is byte) Value = (byte)Arg;
			else return false;
			return true;
		}

		private static bool TryGetFloat(object Arg, out double Value)
		{
			Value = 0;
			if (Arg is double) Value = (double)Arg;
			else if (Arg is float) Value = (float)Arg;
			else if (Arg is decimal) Value = (double)(decimal)Arg;
			else if (Arg is TDateTime) Value = (TDateTime)Arg;
			else return false;
			return true;
		}

		private static string FormatFloatArg(char Kind, double Value, int Precision)
		{
			if (double.IsNaN(Value)) return "NAN";
			if (double.IsInfinity(Value)) return Value > 0 ? "INF" : "-INF";
			switch (Kind)
			{
				case 'e':
					return FormatExponent(Value, Precision < 0 ? 15 : global::System.Math.Min(global::System.Math.Max(Precision, 1), 18));
				case 'g':
					return FormatGeneral(Value, Precision < 0 ? 15 : global::System.Math.Min(global::System.Math.Max(Precision, 1), 18));
				case 'f':
					return Signed(Value, FormatFixed(Value, Precision < 0 ? 2 : global::System.Math.Min(Precision, 18), false));
				case 'n':
					return Signed(Value, FormatFixed(Value, Precision < 0 ? 2 : global::System.Math.Min(Precision, 18), true));
				default:
					return FormatCurrency(Value, Precision < 0 ? CurrencyDecimals : global::System.Math.Min(Precision, 18));
			}
		}

		// The digits of |Value| with Digits decimals and the locale's separators.
		private static string FormatFixed(double Value, int Digits, bool Thousands)
		{
			NumberFormatInfo Info = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
			Info.NumberDecimalSeparator = DecimalSeparator.ToString();
			Info.NumberGroupSeparator = ThousandSeparator.ToString();
			Info.NumberGroupSizes = new int[] { 3 };
			return global::System.Math.Abs(Value).ToString((Thousands ? "N" : "F") + Digits, Info);
		}

		// A minus sign unless the rounded digits are all zero.
		private static string Signed(double Value, string Digits)
		{
			return Value < 0 && Digits.IndexOfAny("123456789".ToCharArray()) >= 0 ? "-" + Digits : Digits;
		}

		// -d.ddd...E+ddd with Precision digits in all.
		private static string FormatExponent(double Value, int Precision)
		{
			string Pattern = (Precision > 1 ? "0." + new string('0', Precision - 1) : "0") + "E+000";
			string S = global::System.Math.Abs(Value).ToString(Pattern, CultureInfo.InvariantCulture).Replace('.', DecimalSeparator);
			return Value < 0 ? "-" + S : S;
		}

		// The shorter of fixed and scientific with Precision significant digits, without trailing zeros.
		private static string FormatGeneral(double Value, int Precision)
		{
			if (Value == 0) return "0";
			string E = global::System.Math.Abs(Value).ToString("E" + (Precision - 1), CultureInfo.InvariantCulture);
			int EPos = E.IndexOf('E');
			string Digits = E.Substring(0, EPos).Replace(".", "").TrimEnd('0');
			if (Digits.Length == 0) Digits = "0";
			int Exponent = int.Parse(E.Substring(EPos + 1), CultureInfo.InvariantCulture);
			string Result;
			if (Exponent + 1 <= Precision && global::System.Math.Abs(Value) >= 0.00001)
			{
				if (Exponent < 0)
					Result = "0" + DecimalSeparator + new string('0', -Exponent - 1) + Digits;
				else if (Digits.Length <= Exponent + 1)
					Result = Digits + new string('0', Exponent + 1 - Digits.Length);
				else
					Result = Digits.Substring(0, Exponent + 1) + DecimalSeparator + Digits.Substring(Exponent + 1);
			}
			else
			{
				Result = Digits.Substring(0, 1) + (Digits.Length > 1 ? DecimalSeparator + Digits.Substring(1) : "") + "E"
					+ (Exponent < 0 ? "-" : "") + global::System.Math.Abs(Exponent).ToString("000", CultureInfo.InvariantCulture);
			}
			return Value < 0 ? "-" + Result : Result;
		}

		// CurrencyFormat and NegCurrFormat place the currency string and the sign as Windows' ICURRENCY and INEGCURR do.
		private static string FormatCurrency(double Value, int Digits)
		{
			string N = FormatFixed(Value, Digits, true);
			string C = CurrencyString ?? "";
			if (Signed(Value, N) == N)
			{
				switch (CurrencyFormat)
				{
					case 1: return N + C;
					case 2: return C + " " + N;
					case 3: return N + " " + C;
					default: return C + N;
				}
			}
			switch (NegCurrFormat)
			{
				case 1: return "-" + C + N;
				case 2: return C + "-" + N;
				case 3: return C + N + "-";
				case 4: return "(" + N + C + ")";
				case 5: return "-" + N + C;
				case 6: return N + "-" + C;
				case 7: return N + C + "-";
				case 8: return "-" + N + " " + C;
				case 9: return "-" + C + " " + N;
				case 10: return N + " " + C + "-";
				case 11: return C + " " + N + "-";
				case 12: return C + " -" + N;
				case 13: return N + "- " + C;
				case 14: return "(" + C + " " + N + ")";
				case 15: return "(" + N + " " + C + ")";
				default: return "(" + C + N + ")";
			}
		}
	}
}
