// Replaces the Delphi for .NET runtime unit IniFiles (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls: the game saves its .wsg
// files with TIniFile and loads them with TMemIniFile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Borland.Vcl
{
	public class EIniFileException : Exception
	{
		public EIniFileException(string Msg) : base(Msg) { }
	}

	// An .ini file: "[Section]" lines, each followed by its "Name=Value" lines. Section and key
	// names compare without regard to case; names and values are read without surrounding blanks.
	public abstract class TCustomIniFile : IDisposable
	{
		protected string FFileName;

		protected TCustomIniFile(string FileName) { FFileName = FileName; }

		public abstract string ReadString(string Section, string Ident, string Default);
		public abstract void WriteString(string Section, string Ident, string Value);
		public abstract void UpdateFile();

		// As in Delphi, a section exists when it holds at least one value.
		public bool SectionExists(string Section)
		{
			TIniLines Lines = GetLines();
			int Header = Lines.FindSection(Section);
			return Header >= 0 && Lines.FirstKey(Header) >= 0;
		}

		// "0x" or "$" introduce hexadecimal; anything else that is not a number gives Default.
		public int ReadInteger(string Section, string Ident, int Default)
		{
			string S = ReadString(Section, Ident, "");
			if (S.Length > 2 && S[0] == '0' && (S[1] == 'x' || S[1] == 'X'))
				S = "$" + S.Substring(2);
			int Value;
			bool Negative = S.StartsWith("-");
			string Digits = Negative || S.StartsWith("+") ? S.Substring(1) : S;
			if (!Digits.StartsWith("$"))
				return int.TryParse(S, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Value) ? Value : Default;
			uint Hex;
			if (!uint.TryParse(Digits.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Hex)) return Default;
			Value = unchecked((int)Hex);
			return Negative ? unchecked(-Value) : Value;
		}

		public void WriteInteger(string Section, string Ident, int Value)
		{
			WriteString(Section, Ident, Value.ToString(CultureInfo.InvariantCulture));
		}

		// Delphi writes booleans as 1 and 0; any non-zero number reads as true.
		public bool ReadBool(string Section, string Ident, bool Default)
		{
			return ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
		}

		public void WriteBool(string Section, string Ident, bool Value)
		{
			WriteString(Section, Ident, Value ? "1" : "0");
		}

		// Floats use the invariant '.' decimal separator.
		public double ReadFloat(string Section, string Ident, double Default)
		{
			string S = ReadString(Section, Ident, "");
			double Value;
			if (S != "" && double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out Value)) return Value;
			return Default;
		}

		// FloatToStr: 15 significant digits, exponent written as E20 / E-7.
		public void WriteFloat(string Section, string Ident, double Value)
		{
			string S = Value.ToString("G15", CultureInfo.InvariantCulture);
			S = Regex.Replace(S, @"E\+?(-?)0*(\d)", "E$1$2");
			WriteString(Section, Ident, S);
		}

		public void Free() { Dispose(); }

		public virtual void Dispose() { }

		protected abstract TIniLines GetLines();

		// The text lines of an ini file with the lookups both kinds of file share.
		protected class TIniLines
		{
			public List<string> Lines = new List<string>();

			public static bool IsHeader(string Line, out string Name)
			{
				string S = Line.Trim();
				Name = S.Length >= 2 && S[0] == '[' && S[S.Length - 1] == ']' ? S.Substring(1, S.Length - 2).Trim() : null;
				return Name != null;
			}

			private static bool IsKey(string Line, out string Name)
			{
				string S = Line.TrimStart();
				int Eq = S.IndexOf('=');
				Name = S.Length > 0 && S[0] != ';' && Eq >= 0 ? S.Substring(0, Eq).Trim() : null;
				return Name != null;
			}

			private static bool SameText(string A, string B)
			{
				return string.Compare(A, B, StringComparison.OrdinalIgnoreCase) == 0;
			}

			public int FindSection(string Section)
			{
				string Name;
				for (int I = 0; I < Lines.Count; I++)
					if (IsHeader(Lines[I], out Name) && SameText(Name, Section)) return I;
				return -1;
			}

			// The line after the last line of the section that starts at Header.
			public int SectionEnd(int Header)
			{
				string Name;
				int I = Header + 1;
				while (I < Lines.Count && !IsHeader(Lines[I], out Name)) I++;
				return I;
			}

			public int FirstKey(int Header)
			{
				string Name;
				int End = SectionEnd(Header);
				for (int I = Header + 1; I < End; I++)
					if (IsKey(Lines[I], out Name)) return I;
				return -1;
			}

			public int FindKey(string Section, string Ident)
			{
				string Name;
				int Header = FindSection(Section);
				if (Header < 0) return -1;
				int End = SectionEnd(Header);
				for (int I = Header + 1; I < End; I++)
					if (IsKey(Lines[I], out Name) && SameText(Name, Ident.Trim())) return I;
				return -1;
			}

			public string Read(string Section, string Ident, string Default)
			{
				int I = FindKey(Section, Ident);
				if (I < 0) return Default;
				string S = Lines[I];
				return S.Substring(S.IndexOf('=') + 1).Trim();
			}

			// Replaces the key's line, or adds it after the last non-blank line of its section,
			// or adds the section at the end of the file.
			public void Write(string Section, string Ident, string Value)
			{
				string Line = Ident + "=" + Value;
				int I = FindKey(Section, Ident);
				if (I >= 0)
				{
					Lines[I] = Line;
					return;
				}
				int Header = FindSection(Section);
				if (Header < 0)
				{
					Lines.Add("[" + Section + "]");
					Lines.Add(Line);
					return;
				}
				int End = SectionEnd(Header);
				while (End > Header + 1 && Lines[End - 1].Trim() == "") End--;
				Lines.Insert(End, Line);
			}

			// TMemIniFile's form: no blank lines, no comments, no lines before the first section,
			// no blanks around names, values and '='.
			public void Normalize()
			{
				List<string> Result = new List<string>();
				bool InSection = false;
				foreach (string Line in Lines)
				{
					string S = Line.Trim(), Name;
					if (S == "" || S[0] == ';') continue;
					if (IsHeader(S, out Name))
					{
						Result.Add("[" + Name + "]");
						InSection = true;
					}
					else if (InSection)
					{
						int Eq = S.IndexOf('=');
						Result.Add(Eq >= 0 ? S.Substring(0, Eq).Trim() + "=" + S.Substring(Eq + 1).Trim() : S);
					}
				}
				Lines = Result;
			}

			public void LoadFromFile(string FileName)
			{
				Lines = File.Exists(FileName) ? new List<string>(File.ReadAllLines(FileName, Encoding.Default)) : new List<string>();
			}

			public void SaveToFile(string FileName)
			{
				StringBuilder Text = new StringBuilder();
				foreach (string Line in Lines) Text.Append(Line).Append("\r\n");
				File.WriteAllBytes(FileName, Encoding.Default.GetBytes(Text.ToString()));
			}
		}
	}

	// Works on the file itself: every read reads the file and every write rewrites it,
	// as the Win32 profile functions do. Other lines and comments stay as they are.
	public class TIniFile : TCustomIniFile
	{
		public TIniFile(string FileName) : base(FileName) { }

		protected override TIniLines GetLines()
		{
			TIniLines Lines = new TIniLines();
			Lines.LoadFromFile(FFileName);
			return Lines;
		}

		public override string ReadString(string Section, string Ident, string Default)
		{
			return GetLines().Read(Section, Ident, Default);
		}

		public override void WriteString(string Section, string Ident, string Value)
		{
			try
			{
				TIniLines Lines = GetLines();
				Lines.Write(Section, Ident, Value);
				Lines.SaveToFile(FFileName);
			}
			catch (Exception E)
			{
				if (!(E is IOException || E is UnauthorizedAccessException || E is ArgumentException || E is NotSupportedException)) throw;
				throw new EIniFileException("Unable to write to " + FFileName);
			}
		}

		// Every write is already in the file.
		public override void UpdateFile() { }
	}

	// Reads the whole file when created and keeps it in memory; UpdateFile writes it back.
	public class TMemIniFile : TCustomIniFile
	{
		private TIniLines FLines = new TIniLines();

		public TMemIniFile(string FileName) : base(FileName)
		{
			if (FileName != "") FLines.LoadFromFile(FileName);
			FLines.Normalize();
		}

		protected override TIniLines GetLines() { return FLines; }

		public override string ReadString(string Section, string Ident, string Default)
		{
			return FLines.Read(Section, Ident, Default);
		}

		public override void WriteString(string Section, string Ident, string Value)
		{
			FLines.Write(Section, Ident, Value);
		}

		// Replaces the contents with List, read as the lines of an ini file.
		public void SetStrings(TStrings List)
		{
			FLines.Lines.Clear();
			for (int I = 0; I < List.Count; I++) FLines.Lines.Add(List.get_Strings(I));
			FLines.Normalize();
		}

		public override void UpdateFile()
		{
			FileLines().SaveToFile(FFileName);
		}

		private TIniLines FileLines()
		{
			TIniLines Result = new TIniLines();
			string Name;
			for (int I = 0; I < FLines.Lines.Count; I++)
			{
				Result.Lines.Add(FLines.Lines[I]);
				if (I == FLines.Lines.Count - 1 || TIniLines.IsHeader(FLines.Lines[I + 1], out Name)) Result.Lines.Add("");
			}
			return Result;
		}
	}
}
