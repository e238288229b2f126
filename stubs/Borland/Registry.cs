// Replaces the Delphi for .NET runtime unit Registry (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls, on
// Microsoft.Win32.Registry (under Mono it keeps the keys in files under ~/.mono/registry).
using System;
using System.IO;
using System.Security;
using Microsoft.Win32;

namespace Borland.Vcl
{
	public class ERegistryException : Exception
	{
		public ERegistryException(string Msg) : base(Msg) { }
	}

	public class TRegistry : IDisposable
	{
		private uint FRootKey = 0x80000001;	// HKEY_CURRENT_USER
		private RegistryKey FCurrentKey;
		private string FCurrentPath = "";

		public TRegistry() { }

		// Changing the root key closes the open key.
		public uint RootKey
		{
			get { return FRootKey; }
			set { if (value != FRootKey) { CloseKey(); FRootKey = value; } }
		}

		// A key path without a leading backslash is relative to the open key, as in Delphi.
		public bool OpenKey(string Key, bool CanCreate)
		{
			string Path = FullPath(Key);
			RegistryKey NewKey = Open(Path, true, CanCreate);
			if (NewKey == null) return false;
			ChangeKey(NewKey, Path);
			return true;
		}

		public bool OpenKeyReadOnly(string Key)
		{
			string Path = FullPath(Key);
			RegistryKey NewKey = Open(Path, false, false);
			if (NewKey == null) return false;
			ChangeKey(NewKey, Path);
			return true;
		}

		public void CloseKey()
		{
			if (FCurrentKey != null) FCurrentKey.Close();
			FCurrentKey = null;
			FCurrentPath = "";
		}

		public bool CreateKey(string Key)
		{
			RegistryKey NewKey = Open(FullPath(Key), true, true);
			if (NewKey == null) throw new ERegistryException("Failed to create key " + Key);
			NewKey.Close();
			return true;
		}

		public bool ValueExists(string Name)
		{
			return FCurrentKey != null && FCurrentKey.GetValue(Name) != null;
		}

		// A missing value reads as ''; a value of another type is an error.
		public string ReadString(string Name)
		{
			object Value = FCurrentKey == null ? null : FCurrentKey.GetValue(Name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
			if (Value == null) return "";
			RegistryValueKind Kind = FCurrentKey.GetValueKind(Name);
			if (Kind != RegistryValueKind.String && Kind != RegistryValueKind.ExpandString)
				throw new ERegistryException("Invalid data type for '" + Name + "'");
			return (string)Value;
		}

		public int ReadInteger(string Name)
		{
			object Value = FCurrentKey == null ? null : FCurrentKey.GetValue(Name);
			if (Value == null) throw new ERegistryException("Failed to get data for '" + Name + "'");
			if (FCurrentKey.GetValueKind(Name) != RegistryValueKind.DWord)
				throw new ERegistryException("Invalid data type for '" + Name + "'");
			return (int)Value;
		}

		public bool ReadBool(string Name)
		{
			return ReadInteger(Name) != 0;
		}

		public void WriteString(string Name, string Value)
		{
			SetValue(Name, Value ?? "", RegistryValueKind.String);
		}

		public void WriteInteger(string Name, int Value)
		{
			SetValue(Name, Value, RegistryValueKind.DWord);
		}

		// Delphi writes booleans as the integers 1 and 0.
		public void WriteBool(string Name, bool Value)
		{
			WriteInteger(Name, Value ? 1 : 0);
		}

		public bool DeleteValue(string Name)
		{
			try
			{
				if (FCurrentKey == null) return false;
				FCurrentKey.DeleteValue(Name, true);
				return true;
			}
			catch (Exception E)
			{
				if (!IsAccessError(E)) throw;
				return false;
			}
		}

		public void Free() { Dispose(); }

		public virtual void Dispose() { CloseKey(); }

		protected RegistryKey CurrentKey { get { return FCurrentKey; } }

		// Puts another key in place of the open one, leaving its path as it is.
		protected void SetCurrentKey(RegistryKey Value)
		{
			FCurrentKey = Value;
		}

		// The key that Key names, opened for writing; null when it cannot be opened.
		protected RegistryKey GetKey(string Key)
		{
			return Open(FullPath(Key), true, false);
		}

		// The path from the root key that Key names.
		private string FullPath(string Key)
		{
			bool Relative = !Key.StartsWith("\\");
			string S = Relative ? Key : Key.Substring(1);
			if (Relative && FCurrentKey != null && FCurrentPath != "")
				S = S == "" ? FCurrentPath : FCurrentPath + "\\" + S;
			return S.TrimEnd('\\');
		}

		// Null when the key does not exist (and may not be made) or cannot be opened.
		private RegistryKey Open(string Path, bool Writable, bool Create)
		{
			RegistryKey Root = null;
			try
			{
				Root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)FRootKey), RegistryView.Default);
				if (Create && Path != "") return Root.CreateSubKey(Path);
				return Root.OpenSubKey(Path, Writable);
			}
			catch (Exception E)
			{
				if (!IsAccessError(E)) throw;
				return null;
			}
			finally
			{
				if (Root != null) Root.Close();
			}
		}

		private void ChangeKey(RegistryKey Value, string Path)
		{
			CloseKey();
			FCurrentKey = Value;
			FCurrentPath = Path;
		}

		private void SetValue(string Name, object Value, RegistryValueKind Kind)
		{
			try
			{
				if (FCurrentKey != null)
				{
					FCurrentKey.SetValue(Name, Value, Kind);
					return;
				}
			}
			catch (Exception E)
			{
				if (!IsAccessError(E)) throw;
			}
			throw new ERegistryException("Failed to set data for '" + Name + "'");
		}

		private static bool IsAccessError(Exception E)
		{
			return E is ArgumentException || E is IOException || E is SecurityException || E is UnauthorizedAccessException || E is ObjectDisposedException;
		}
	}

	// The registry seen as an ini file: a section is a key under the key FileName, an ident a value
	// in it ("" is the key's default value).
	public class TRegIniFile : TRegistry
	{
		public TRegIniFile(string FileName)
		{
			OpenKey(FileName, true);
		}

		public void WriteString(string Section, string Ident, string Value)
		{
			CreateKey(Section);
			RegistryKey Key = GetKey(Section);
			if (Key == null) return;
			RegistryKey OldKey = CurrentKey;
			SetCurrentKey(Key);
			try
			{
				base.WriteString(Ident, Value);
			}
			finally
			{
				SetCurrentKey(OldKey);
				Key.Close();
			}
		}
	}
}
