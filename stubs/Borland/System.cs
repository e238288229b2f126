// Replaces the Delphi for .NET runtime unit System (Borland.Delphi.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls, under the names it calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Borland.Delphi
{
	/// <summary>A Win32 BOOL: zero is false, anything else is true.</summary>
	public struct LongBool
	{
		private int FValue;

		public LongBool(int Value) { FValue = Value; }

		public static implicit operator bool(LongBool Value) { return Value.FValue != 0; }
		public static implicit operator LongBool(bool Value) { return new LongBool(Value ? -1 : 0); }
		public static explicit operator LongBool(int Value) { return new LongBool(Value); }
		public static explicit operator int(LongBool Value) { return Value.FValue; }
		public static bool operator ==(LongBool A, LongBool B) { return (A.FValue != 0) == (B.FValue != 0); }
		public static bool operator !=(LongBool A, LongBool B) { return !(A == B); }
		public static bool operator ==(LongBool A, int B) { return A.FValue == B; }
		public static bool operator !=(LongBool A, int B) { return A.FValue != B; }
		public override bool Equals(object Obj) { return Obj is LongBool && this == (LongBool)Obj; }
		public override int GetHashCode() { return FValue != 0 ? 1 : 0; }
	}

	/// <summary>A COM VARIANT_BOOL: zero is false, anything else is true.</summary>
	public struct WordBool
	{
		private short FValue;

		public WordBool(short Value) { FValue = Value; }

		public static implicit operator bool(WordBool Value) { return Value.FValue != 0; }
		public static implicit operator WordBool(bool Value) { return new WordBool((short)(Value ? -1 : 0)); }
		public static explicit operator WordBool(int Value) { return new WordBool((short)Value); }
		public static explicit operator int(WordBool Value) { return Value.FValue; }
		public static explicit operator uint(WordBool Value) { return (uint)Value.FValue; }
		public static bool operator ==(WordBool A, WordBool B) { return (A.FValue != 0) == (B.FValue != 0); }
		public static bool operator !=(WordBool A, WordBool B) { return !(A == B); }
		public override bool Equals(object Obj) { return Obj is WordBool && this == (WordBool)Obj; }
		public override int GetHashCode() { return FValue != 0 ? 1 : 0; }
	}

	/// <summary>An 8-bit string (a record holding its bytes).</summary>
	public struct AnsiString
	{
		public byte[] Data;

		public AnsiString(byte[] AData) { Data = AData; }

		public static implicit operator string(AnsiString S) { return S.Data == null ? "" : Encoding.Default.GetString(S.Data); }
		public override string ToString() { return this; }
	}

	// A date and time: days since 1899-12-30, the time as the fraction of a day (an OLE date).
	public struct TDateTime
	{
		private double FValue;

		public TDateTime(double AValue) { FValue = AValue; }

		public static implicit operator double(TDateTime Value) { return Value.FValue; }
		public static implicit operator DateTime(TDateTime Value) { return DateTime.FromOADate(Value.FValue); }
		public static implicit operator TDateTime(DateTime Value) { return new TDateTime(Value.ToOADate()); }
	}

	/// <summary>A metaclass ("class of"): the class it stands for, its parent metaclass and its virtual constructors.</summary>
	public class ClassReference
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;
		protected ClassReference FClassParent;

		public ClassReference() { }
		public ClassReference(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }

		public virtual Type InstanceType() { return Type.GetTypeFromHandle(FInstanceTypeHandle); }
		internal void SetInstanceType(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }
		public ClassReference ClassParent() { return FClassParent; }
		public virtual object CreateInstance() { return Activator.CreateInstance(InstanceType(), true); }
		public virtual object CreateInstance(params object[] Args) { return Activator.CreateInstance(InstanceType(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Args, null); }
		// The metaclass of a type: the metaclass nested in its class (the instance its class constructor makes), or,
		// for a class with none of its own, its nearest ancestor's metaclass class standing for it.
		private static readonly global::System.Collections.Generic.Dictionary<Type, ClassReference> FMetaclasses = new global::System.Collections.Generic.Dictionary<Type, ClassReference>();

		public static implicit operator ClassReference(Type AType)
		{
			if (AType == null) return null;
			lock (FMetaclasses)
			{
				ClassReference R;
				if (FMetaclasses.TryGetValue(AType, out R)) return R;
				for (Type T = AType; T != null && R == null; T = T.BaseType)
					foreach (Type N in T.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (!typeof(ClassReference).IsAssignableFrom(N) || N.IsAbstract) continue;
						ClassReference Own = null;
						foreach (FieldInfo F in N.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							ClassReference V = typeof(ClassReference).IsAssignableFrom(F.FieldType) ? F.GetValue(null) as ClassReference : null;
							if (V != null && V.GetType() == N && V.InstanceType() == T) { Own = V; break; }
						}
						if (Own == null && N.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) continue;
						if (Own == null) Own = (ClassReference)Activator.CreateInstance(N, true);
						if (Own.InstanceType() != T) continue;
						if (T == AType) R = Own;
						else { R = (ClassReference)Activator.CreateInstance(N, true); R.SetInstanceType(AType); }
						break;
					}
				if (R == null) R = new ClassReference(AType);
				FMetaclasses[AType] = R;
				return R;
			}
		}
		public static implicit operator Type(ClassReference AClass) { return AClass == null ? null : AClass.InstanceType(); }
	}

	/// <summary>Conversions of .NET values to and from Variant (an object).</summary>
	public static class VariantHelper
	{
		public static object op_Implicit(string Value) { return Value; }
	}

	/// <summary>The class of a class method's Self.</summary>
	public class ClassHandle : ClassReference
	{
	}

	/// <summary>The methods every Delphi object has, for objects that are plain .NET objects.</summary>
	public static class TObjectHelper
	{
		private static Type TypeOf(object Self)
		{
			if (Self is ClassReference) return ((ClassReference)Self).InstanceType();
			if (Self is Type) return (Type)Self;
			return Self.GetType();
		}

		public static void Free(object Self)
		{
			if (Self is IDisposable) ((IDisposable)Self).Dispose();
		}

		public static bool InheritsFrom(object Self, object AClass)
		{
			return AClass != null && TypeOf(AClass).IsAssignableFrom(TypeOf(Self));
		}

		public static ClassReference ClassType(object Self) { return TypeOf(Self); }
		public static Type ClassInfo(object Self) { return TypeOf(Self); }
		public static string ClassName(object Self) { return TypeOf(Self).Name; }

		public static bool ClassNameIs(object Self, string Name)
		{
			return string.Compare(TypeOf(Self).Name, Name, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public static ClassReference ClassParent(object Self) { return TypeOf(Self).BaseType; }

		// Calls the method marked with [MessageMethod] for the message's id, else DefaultHandler. A handler
		// that takes a message cracker gets the message wrapped in that cracker.
		public static void Dispatch(object Self, ref object Message)
		{
			PropertyInfo MsgProperty = Message.GetType().GetProperty("Msg");
			int Id = Convert.ToInt32(MsgProperty != null ? MsgProperty.GetValue(Message, null) : Message.GetType().GetField("Msg").GetValue(Message));
			for (Type T = Self.GetType(); T != null; T = T.BaseType)
				foreach (MethodInfo M in T.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool Handles = false;
					foreach (MessageMethodAttribute A in M.GetCustomAttributes(typeof(MessageMethodAttribute), false))
						if (A.ID == Id) Handles = true;
					if (!Handles) continue;
					Type ParamType = M.GetParameters()[0].ParameterType.GetElementType() ?? M.GetParameters()[0].ParameterType;
					object[] Args = { ParamType.IsInstanceOfType(Message) ? Message : Activator.CreateInstance(ParamType, Message) };
					M.Invoke(Self, Args);
					return;
				}
			MethodInfo Default = Self.GetType().GetMethod("DefaultHandler", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (Default != null)
			{
				object[] Args = { Message };
				Default.Invoke(Self, Args);
				Message = Args[0];
			}
		}

		public static object FieldAddress(object Self, string Name)
		{
			return TypeOf(Self).GetField(Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
		}

		public static MemberInfo MethodAddress(object Self, string Name)
		{
			return TypeOf(Self).GetMethod(Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
		}

		public static string MethodName(object Self, MemberInfo Code) { return Code == null ? "" : Code.Name; }
	}

	public enum MethodKind { ClassMethod = 4 }

	public enum MethodFlags { StaticMethod = 8 }

	/// <summary>Names the Delphi unit a class belongs to.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TUnitNameAttribute : Attribute
	{
		public string Name;
		public TUnitNameAttribute() { }
		public TUnitNameAttribute(string AName) { Name = AName; }
	}

	/// <summary>Marks a message handler with the id of the message it handles.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class MessageMethodAttribute : Attribute
	{
		public int ID;
		public MessageMethodAttribute(int AID) { ID = AID; }
		public MessageMethodAttribute(uint AID) { ID = (int)AID; }
	}

	/// <summary>Marks a class method or a static method.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TMethodAttribute : Attribute
	{
		public uint Flags;
		public TMethodAttribute(uint AFlags) { Flags = AFlags; }
		public TMethodAttribute(int AFlags) { Flags = (uint)AFlags; }
		public TMethodAttribute(MethodKind AKind) { Flags = (uint)AKind; }
		public TMethodAttribute(MethodFlags AFlags) { Flags = (uint)AFlags; }
	}

	/// <summary>Names the Delphi type a .NET type stands for.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TAliasTypeAttribute : Attribute
	{
		public Type AliasType;
		public TAliasTypeAttribute(Type AType) { AliasType = AType; }
	}

	/// <summary>Names the element type of a set.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TSetElementTypeAttribute : Attribute
	{
		public Type ElementType;
		public TSetElementTypeAttribute(Type AType) { ElementType = AType; }
	}

	/// <summary>Marks a subrange type.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TSubrangeAttribute : Attribute
	{
		public TSubrangeAttribute() { }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TUInt32SubrangeAttribute : Attribute
	{
		public uint Low, High;
		public Type BaseType;
		public TUInt32SubrangeAttribute(uint ALow, uint AHigh, Type ABaseType) { Low = ALow; High = AHigh; BaseType = ABaseType; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TInt32SubrangeAttribute : Attribute
	{
		public int Low, High;
		public Type BaseType;
		public TInt32SubrangeAttribute(int ALow, int AHigh, Type ABaseType) { Low = ALow; High = AHigh; BaseType = ABaseType; }
	}

	/// <summary>Marks a resource string's key.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TResourceKeyStringAttribute : Attribute
	{
		public TResourceKeyStringAttribute() { }
	}

	/// <summary>The Delphi name of a constructor (CreateNew, CreateSize ...).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TIdentifierAttribute : Attribute
	{
		public string Name;
		public TIdentifierAttribute(string AName) { Name = AName; }
	}

	/// <summary>Marks a Variant parameter or result.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class VariantAttribute : Attribute { }

	/// <summary>Marks an OleVariant parameter or result.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class OleVariantAttribute : Attribute { }

	/// <summary>Marks an IInterface parameter or result.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class IInterfaceAttribute : Attribute { }
}

// The System unit under its Delphi 8 namespace, for the callers that name it so.
namespace Borland.Delphi.System
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class VariantAttribute : Borland.Delphi.VariantAttribute { }
}

namespace Borland.Delphi.Units
{
	/// <summary>The System unit's routines and variables.</summary>
	public static class System
	{
		/// <summary>The exception being handled (set in each except block).</summary>
		public static object LastException;
		/// <summary>
		/// Nothing here sets it, so it reads false until something assigns it. Delphi sets it to
		/// true when the program is a console program.
		/// </summary>
		public static bool IsConsole;

		// The resource strings: "Unit:Name" names the static field Name of the unit class AType. A field that
		// holds its text gives it; a field that holds only its key (the VCL's Consts, ComStrs) has its text in the
		// unit's string table: the resource "Unit.txt" of AType's assembly, one Name=Text a line.
		public static string LoadResString(Type AType, string Key)
		{
			int Colon = Key.LastIndexOf(':');
			string Name = Key.Substring(Colon + 1);
			string Value = null;
			FieldInfo F = AType.GetField(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (F != null) Value = (string)F.GetValue(null);
			else
			{
				PropertyInfo P = AType.GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				if (P != null) Value = (string)P.GetValue(null, null);
			}
			if (Value != null && Value != Key) return Value;
			string Text;
			if (Colon > 0 && ResStringTable(AType.Assembly, Key.Substring(0, Colon)).TryGetValue(Name, out Text)) return Text;
			return Value ?? Name;
		}

		private static readonly Dictionary<string, Dictionary<string, string>> FResStringTables = new Dictionary<string, Dictionary<string, string>>();

		// The string table of a unit ("Borland.Vcl.Consts" -> resource "Borland.Vcl.Consts.txt"), read once.
		private static Dictionary<string, string> ResStringTable(Assembly A, string Unit)
		{
			lock (FResStringTables)
			{
				Dictionary<string, string> Table;
				if (FResStringTables.TryGetValue(Unit, out Table)) return Table;
				Table = new Dictionary<string, string>(StringComparer.Ordinal);
				global::System.IO.Stream S = A.GetManifestResourceStream(Unit + ".txt");
				if (S != null)
					using (global::System.IO.StreamReader R = new global::System.IO.StreamReader(S, Encoding.UTF8, true))
					{
						string Line;
						while ((Line = R.ReadLine()) != null)
						{
							int Eq = Line.IndexOf('=');
							if (Line.StartsWith(";") || Eq <= 0) continue;
							Table[Line.Substring(0, Eq).Trim()] = Line.Substring(Eq + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
						}
					}
				FResStringTables[Unit] = Table;
				return Table;
			}
		}

		public static string LoadResourceString(Type AType, string Key) { return LoadResString(AType, Key); }
		public static string ResStringToString(Type AType, string Key) { return LoadResString(AType, Key); }
		public static string ResourceStringToString(Type AType, string Key) { return LoadResString(AType, Key); }
		public static string _GetResString(Type AType, string Key) { return LoadResString(AType, Key); }

		/// <summary>ConvertSet: a set value moved between element offsets; the sets used here share their offsets.</summary>
		public static ulong ConvertSet(ulong Value, int FromLow, int FromHigh, int ToLow, int ToHigh)
		{
			return FromLow >= ToLow ? Value << (FromLow - ToLow) : Value >> (ToLow - FromLow);
		}

		private static global::System.Random FRandom = new global::System.Random();

		public static int Random(int Range) { return FRandom.Next(Range); }
		public static void Randomize() { FRandom = new global::System.Random(); }

		public static long Round(double X) { return (long)Math.Round(X, MidpointRounding.ToEven); }

		public static int Pos(string SubStr, string S)
		{
			if (string.IsNullOrEmpty(SubStr) || S == null) return 0;
			return S.IndexOf(SubStr, StringComparison.Ordinal) + 1;
		}

		public static string Copy(string S, int Index, int Count)
		{
			if (S == null) return "";
			if (Index < 1) Index = 1;
			if (Index > S.Length || Count <= 0) return "";
			return S.Substring(Index - 1, Math.Min(Count, S.Length - Index + 1));
		}

		public static void Delete(ref string S, int Index, int Count)
		{
			if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
			S = S.Remove(Index - 1, Math.Min(Count, S.Length - Index + 1));
		}

		public static void Insert(string Source, ref string S, int Index)
		{
			if (S == null) S = "";
			if (Index < 1) Index = 1;
			S = S.Insert(Math.Min(Index - 1, S.Length), Source ?? "");
		}

		public static void SetStringChar(ref string S, int Index, char C)
		{
			char[] Chars = S.ToCharArray();
			Chars[Index] = C;   // the compiler passes S[I] as the 0-based index I - 1
			S = new string(Chars);
		}

		public static string StringOfChar(char C, int Count) { return Count > 0 ? new string(C, Count) : ""; }
		public static string CharToString(char C) { return C.ToString(); }
		public static string stringCast(Type AType, string S) { return S; }

		public static int CompareStr(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }
		public static int _StrCmp(string S1, string S2) { return CompareStr(S1, S2); }
		public static int stringCompare(string S1, string S2) { return CompareStr(S1, S2); }
		public static int CompareStrings(string S1, string S2) { return CompareStr(S1, S2); }
		public static int CompareWideStrings(string S1, string S2) { return CompareStr(S1, S2); }

		public static byte[] BytesOf(string S) { return Encoding.Default.GetBytes(S ?? ""); }
		// the platform's characters: ANSI where Marshal.SystemDefaultCharSize is 1 (Mono on Linux), else UTF-16
		public static byte[] PlatformBytesOf(string S) { return global::System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1 ? BytesOf(S) : WideBytesOf(S); }
		public static byte[] WideBytesOf(string S) { return Encoding.Unicode.GetBytes(S ?? ""); }
		/// <summary>
		/// A null array throws ArgumentNullException here. In Delphi a nil byte array is empty and
		/// gives an empty string.
		/// </summary>
		public static string StringOf(byte[] B) { return Encoding.Default.GetString(B); }
		public static string PlatformStringOf(byte[] B) { return global::System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1 ? StringOf(B) : WideStringOf(B); }
		/// <summary>
		/// As with StringOf, a null array throws here instead of giving an empty string.
		/// </summary>
		public static string WideStringOf(byte[] B) { return Encoding.Unicode.GetString(B); }

		public static string ParamStr(int Index)
		{
			string[] Args = Environment.GetCommandLineArgs();
			// the program's file: the assembly this runtime is compiled into, also when a host (a test runner) loaded it
			if (Index == 0) return Assembly.GetExecutingAssembly().Location;
			return Index < Args.Length ? Args[Index] : "";
		}

		public static int ParamCount() { return Environment.GetCommandLineArgs().Length - 1; }

		public static int GetLastError() { return global::System.Runtime.InteropServices.Marshal.GetLastWin32Error(); }

		public static object ExceptObject() { return LastException; }

		// The thread that started the program (the one that first ran this unit).
		private static readonly global::System.Threading.Thread FMainThread = global::System.Threading.Thread.CurrentThread;
		public static global::System.Threading.Thread MainThread() { return FMainThread; }

		// 8-bit strings as their bytes in the system code page.
		public static byte[] _StrToStringA(string S) { return Encoding.Default.GetBytes(S ?? ""); }
		public static string _StrFromStringA(byte[] B) { return B == null ? "" : Encoding.Default.GetString(B); }
		public static byte[] UnicodeToAnsi(string S) { return _StrToStringA(S); }
		public static string AnsiToUnicode(byte[] B) { return _StrFromStringA(B); }

		public static byte[] AnsiCopy(byte[] B, int Index, int Count)
		{
			if (B == null || Index < 1 || Index > B.Length || Count <= 0) return new byte[0];
			byte[] R = new byte[Math.Min(Count, B.Length - Index + 1)];
			Array.Copy(B, Index - 1, R, 0, R.Length);
			return R;
		}

		// The interface a helper class gives an object (TComponentHelper: the component's IComponentHooks).
		public static object GetHelperInterface(object Obj, Type HelperType)
		{
			MethodInfo M = HelperType.GetMethod("GetHelperInterface", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(object) }, null);
			return M == null ? Obj : M.Invoke(null, new object[] { Obj });
		}

		// The metaclass of an object: the nearest metaclass nested in its class or an ancestor, standing for its class.
		public static ClassReference GetClassReference(object Obj) { return Obj.GetType(); }

		/// <summary>
		/// This always exits with code 0. Delphi's Halt without an argument exits with the value of
		/// its ExitCode variable.
		/// </summary>
		public static void Halt() { Environment.Exit(0); }
	}
}
