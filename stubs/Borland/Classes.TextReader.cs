// Part of the Classes unit stand-in (stubs/Borland/Classes.cs; the Delphi for .NET runtime unit Classes,
// Borland.VclRtl.dll, outside code): the reading of a form's view. A view is the form's .dfm in Delphi's TEXT
// form format, embedded in the form's assembly as "<ClassName>.dfm"; InitInheritedComponent reads it for
// each class from the most derived form class down, the way TCustomForm.Create asks it to.
//   object frmMain: TfrmMain            the root (or "inherited"/"inline")
//     Caption = 'Windows Sudoku'        integers, floats, strings ('a''b' + #13), identifiers, sets [a, b],
//     Font.Style = [fsBold]             nested properties, string lists Items.Strings = ('a' 'b'),
//     Panels = <item Width = 80 end>    collections, component references (Action = actSolve),
//     OnShow = FormShow                 events: the form's method of that name
//     object StatusBar1: TStatusBar ... end   owned components, children of the enclosing one
//   end
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Borland.Delphi;
using RTLConsts = Borland.Vcl.Units.RTLConsts;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace Borland.Vcl
{
	public class EResNotFound : Exception { public EResNotFound(string Msg) : base(Msg) { } }

	public enum TViewValueKind { Integer, Float, String, Ident, Set, List, Collection, Binary }

	/// <summary>A property value of a text view.</summary>
	public class TViewValue
	{
		public TViewValueKind Kind;
		public object Scalar;                              // long, double, string (String/Ident/Binary)
		public List<TViewValue> Items = new List<TViewValue>();        // Set (Ident items), List
		public List<List<TViewProperty>> CollectionItems = new List<List<TViewProperty>>();

		public override string ToString()
		{
			switch (Kind)
			{
				case TViewValueKind.Set: return "[" + string.Join(", ", Items.ConvertAll(V => V.ToString()).ToArray()) + "]";
				case TViewValueKind.List: return "(" + string.Join(" ", Items.ConvertAll(V => V.ToString()).ToArray()) + ")";
				case TViewValueKind.Collection: return "<" + CollectionItems.Count + " items>";
				case TViewValueKind.String: return "'" + Scalar + "'";
				default: return Convert.ToString(Scalar, CultureInfo.InvariantCulture);
			}
		}
	}

	public class TViewProperty
	{
		public string Name;                                // may be dotted: Font.Style, Items.Strings
		public TViewValue Value;
		public int Line;
	}

	/// <summary>An object of a text view: its class, name, properties and owned children.</summary>
	public class TViewObject
	{
		public string Kind = "object";                     // object, inherited, inline
		public string Name = "", ClassName = "";
		public List<TViewProperty> Properties = new List<TViewProperty>();
		public List<TViewObject> Children = new List<TViewObject>();
		public int Line;
	}

	/// <summary>Parses Delphi's text form format into a TViewObject tree.</summary>
	public class TViewParser
	{
		private readonly string S;
		private int P, FLine = 1;

		private TViewParser(string Text) { S = Text; }

		public static TViewObject Parse(string Text)
		{
			TViewParser Parser = new TViewParser(Text);
			TViewObject Result = Parser.ReadObject();
			Parser.SkipBlanks();
			if (Parser.P < Parser.S.Length) Parser.Error("end of view expected");
			return Result;
		}

		private void Error(string Msg) { throw new EReadError(string.Format("Line {0}: {1}", FLine, Msg)); }

		private void SkipBlanks()
		{
			while (P < S.Length)
			{
				char C = S[P];
				if (C == '\n') { FLine++; P++; }
				else if (char.IsWhiteSpace(C) || C == '\uFEFF') P++;
				else if (C == '/' && P + 1 < S.Length && S[P + 1] == '/') { while (P < S.Length && S[P] != '\n') P++; }
				else break;
			}
		}

		private char Peek() { SkipBlanks(); return P < S.Length ? S[P] : '\0'; }

		private static bool IsIdentStart(char C) { return char.IsLetter(C) || C == '_'; }
		private static bool IsIdentChar(char C) { return char.IsLetterOrDigit(C) || C == '_'; }

		private string ReadIdent()
		{
			SkipBlanks();
			if (P >= S.Length || !IsIdentStart(S[P])) Error("identifier expected");
			int Start = P;
			while (P < S.Length && IsIdentChar(S[P])) P++;
			return S.Substring(Start, P - Start);
		}

		// An identifier with dots: Font.Style, Items.Strings, Form1.Button1.
		private string ReadQualifiedIdent()
		{
			StringBuilder B = new StringBuilder(ReadIdent());
			while (P < S.Length && S[P] == '.' && P + 1 < S.Length && IsIdentStart(S[P + 1])) { P++; B.Append('.').Append(ReadIdent()); }
			return B.ToString();
		}

		private void Expect(char C)
		{
			if (Peek() != C) Error("'" + C + "' expected");
			P++;
		}

		private bool IsKeyword(string Word)
		{
			SkipBlanks();
			if (string.Compare(S, P, Word, 0, Word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
			int E = P + Word.Length;
			return E >= S.Length || !IsIdentChar(S[E]);
		}

		private TViewObject ReadObject()
		{
			TViewObject Obj = new TViewObject();
			SkipBlanks();
			Obj.Line = FLine;
			string Kind = ReadIdent().ToLowerInvariant();
			if (Kind != "object" && Kind != "inherited" && Kind != "inline") Error("'object' expected");
			Obj.Kind = Kind;
			string First = ReadIdent();
			if (Peek() == ':') { P++; Obj.Name = First; Obj.ClassName = ReadIdent(); }
			else Obj.ClassName = First;
			if (Peek() == '[') { while (P < S.Length && S[P] != ']') P++; P++; }
			while (true)
			{
				SkipBlanks();
				if (P >= S.Length) Error("'end' expected");
				if (IsKeyword("end")) { P += 3; break; }
				if (IsKeyword("object") || IsKeyword("inherited") || IsKeyword("inline")) { Obj.Children.Add(ReadObject()); continue; }
				Obj.Properties.Add(ReadProperty());
			}
			return Obj;
		}

		private TViewProperty ReadProperty()
		{
			TViewProperty Prop = new TViewProperty();
			SkipBlanks();
			Prop.Line = FLine;
			Prop.Name = ReadQualifiedIdent();
			Expect('=');
			Prop.Value = ReadValue();
			return Prop;
		}

		private TViewValue ReadValue()
		{
			char C = Peek();
			TViewValue V = new TViewValue();
			if (C == '\'' || C == '#') { V.Kind = TViewValueKind.String; V.Scalar = ReadString(); }
			else if (C == '-' || C == '+' || C == '$' || char.IsDigit(C)) ReadNumber(V);
			else if (C == '[')
			{
				P++;
				V.Kind = TViewValueKind.Set;
				while (Peek() != ']')
				{
					TViewValue Item = ReadValue();
					V.Items.Add(Item);
					if (Peek() == ',') P++;
				}
				P++;
			}
			else if (C == '(')
			{
				P++;
				V.Kind = TViewValueKind.List;
				while (Peek() != ')') V.Items.Add(ReadValue());
				P++;
			}
			else if (C == '<')
			{
				P++;
				V.Kind = TViewValueKind.Collection;
				while (Peek() != '>')
				{
					if (!IsKeyword("item")) Error("'item' expected");
					P += 4;
					if (Peek() == '[') { while (P < S.Length && S[P] != ']') P++; P++; }
					List<TViewProperty> Item = new List<TViewProperty>();
					while (!IsKeyword("end")) { if (P >= S.Length) Error("'end' expected"); Item.Add(ReadProperty()); }
					P += 3;
					V.CollectionItems.Add(Item);
				}
				P++;
			}
			else if (C == '{')
			{
				P++;
				int Start = P;
				while (P < S.Length && S[P] != '}') { if (S[P] == '\n') FLine++; P++; }
				V.Kind = TViewValueKind.Binary;
				V.Scalar = S.Substring(Start, P - Start);
				P++;
			}
			else if (IsIdentStart(C)) { V.Kind = TViewValueKind.Ident; V.Scalar = ReadQualifiedIdent(); }
			else Error("value expected");
			return V;
		}

		private void ReadNumber(TViewValue V)
		{
			SkipBlanks();
			int Start = P;
			bool Neg = false;
			if (S[P] == '-' || S[P] == '+') { Neg = S[P] == '-'; P++; }
			if (P < S.Length && S[P] == '$')
			{
				P++;
				int HS = P;
				while (P < S.Length && Uri.IsHexDigit(S[P])) P++;
				long H = long.Parse(S.Substring(HS, P - HS), NumberStyles.HexNumber);
				V.Kind = TViewValueKind.Integer;
				V.Scalar = Neg ? -H : H;
				return;
			}
			while (P < S.Length && (char.IsDigit(S[P]) || S[P] == '.' || S[P] == 'e' || S[P] == 'E' ||
				((S[P] == '-' || S[P] == '+') && (S[P - 1] == 'e' || S[P - 1] == 'E')))) P++;
			string T = S.Substring(Start, P - Start);
			long L;
			if (long.TryParse(T, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out L)) { V.Kind = TViewValueKind.Integer; V.Scalar = L; }
			else { V.Kind = TViewValueKind.Float; V.Scalar = double.Parse(T, CultureInfo.InvariantCulture); }
		}

		// 'text' with '' for a quote, #13 for a character, pieces joined with + (also across lines).
		private string ReadString()
		{
			StringBuilder B = new StringBuilder();
			bool Blanks = true;	// blanks only before the first part and after '+': 'a' 'b' in a list are two strings
			while (true)
			{
				char C = Blanks || P < S.Length && (S[P] == '\'' || S[P] == '#') ? Peek() : Peek() == '+' ? '+' : '\0';
				Blanks = false;
				if (C == '\'')
				{
					P++;
					while (true)
					{
						if (P >= S.Length || S[P] == '\n') Error("unterminated string");
						if (S[P] == '\'')
						{
							if (P + 1 < S.Length && S[P + 1] == '\'') { B.Append('\''); P += 2; continue; }
							P++;
							break;
						}
						B.Append(S[P++]);
					}
				}
				else if (C == '#')
				{
					P++;
					int Start = P;
					if (P < S.Length && S[P] == '$') { P++; while (P < S.Length && Uri.IsHexDigit(S[P])) P++; B.Append((char)int.Parse(S.Substring(Start + 1, P - Start - 1), NumberStyles.HexNumber)); }
					else { while (P < S.Length && char.IsDigit(S[P])) P++; B.Append((char)int.Parse(S.Substring(Start, P - Start))); }
				}
				else if (C == '+')
				{
					int Save = P;
					P++;
					char N = Peek();
					if (N != '\'' && N != '#') { P = Save; break; }
					Blanks = true;
				}
				else break;
			}
			return B.ToString();
		}
	}

	/// <summary>TReader for a text view: creates each component by class name (owner: the root; parent: the enclosing
	/// component), assigns the root's field of its name, sets its properties, binds its events to the root's methods,
	/// links component references once everything is read, then calls each component's Loaded.</summary>
	public class TTextReader : TReader
	{
		private struct TFixup { public object Instance; public MemberInfo Setter; public string Name; public int Line; }

		private readonly TViewObject FView;
		private readonly Stack<KeyValuePair<Component, TViewObject>> FPending = new Stack<KeyValuePair<Component, TViewObject>>();
		private readonly List<Component> FLoaded = new List<Component>();
		private readonly List<TFixup> FFixups = new List<TFixup>();

		private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static bool FUnitsReady;

		// The units whose initialization registers the identifier converters (clX, crX) a view uses.
		private static void InitConverterUnits()
		{
			if (FUnitsReady) return;
			FUnitsReady = true;
			Assembly A = typeof(TTextReader).Assembly;
			foreach (string[] Unit in new[] { new[] { "Borland.Vcl.Units.Graphics", "Borland.Vcl.TColor" }, new[] { "Borland.Vcl.Units.Controls", "Borland.Vcl.TCursor" } })
			{
				Type T = A.GetType(Unit[0]), Converted = A.GetType(Unit[1]);
				if (T != null && (Converted == null || Units.Classes.FindIdentToInt(Converted) == null))
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
			}
		}

		public TTextReader(TViewObject View) : base(null, 0) { FView = View; }

		// ---- lookup helpers (public: a test can check a view against the classes without creating anything) ----

		/// <summary>A component class by name: a registered class, else a component type of that name in the
		/// runtime's assembly (namespace Borland.Vcl first).</summary>
		public static Type FindComponentClass(string ClassName)
		{
			Type T = Units.Classes.GetClass(ClassName);
			if (T != null) return T;
			Assembly A = typeof(TTextReader).Assembly;
			T = A.GetType("Borland.Vcl." + ClassName, false, true);
			if (T != null && typeof(Component).IsAssignableFrom(T)) return T;
			Type[] All;
			try { All = A.GetTypes(); } catch (ReflectionTypeLoadException E) { All = E.Types; }
			foreach (Type C in All)
				if (C != null && !C.IsNested && string.Compare(C.Name, ClassName, StringComparison.OrdinalIgnoreCase) == 0 && typeof(Component).IsAssignableFrom(C))
					return C;
			return null;
		}

		/// <summary>The published property Name of T: the most derived declaration with a setter.</summary>
		public static PropertyInfo FindProperty(Type T, string Name, bool Writable)
		{
			PropertyInfo Fallback = null;
			for (Type C = T; C != null; C = C.BaseType)
				foreach (PropertyInfo P in C.GetProperties(AnyInstance))
				{
					if (string.Compare(P.Name, Name, StringComparison.OrdinalIgnoreCase) != 0 || P.GetIndexParameters().Length != 0) continue;
					if (!Writable) { if (P.GetGetMethod(true) != null) return P; continue; }
					if (P.GetSetMethod(false) != null) return P;
					if (P.GetSetMethod(true) != null && Fallback == null) Fallback = P;
				}
			return Fallback;
		}

		/// <summary>A one-argument method Name of T (set_X, SetParentComponent): the most derived, public first.</summary>
		public static List<MethodInfo> FindMethods(Type T, string Name, int ArgCount)
		{
			List<MethodInfo> Result = new List<MethodInfo>();
			for (Type C = T; C != null; C = C.BaseType)
			{
				MethodInfo[] Ms = C.GetMethods(AnyInstance);
				foreach (bool Public in new[] { true, false })
					foreach (MethodInfo M in Ms)
						if (M.IsPublic == Public && string.Compare(M.Name, Name, StringComparison.OrdinalIgnoreCase) == 0 && M.GetParameters().Length == ArgCount)
							Result.Add(M);
			}
			return Result;
		}

		/// <summary>The setters of the event Name of T, most derived first: set_OnX methods, then the event's add.</summary>
		public static List<MethodInfo> FindEventSetters(Type T, string Name)
		{
			List<MethodInfo> Result = new List<MethodInfo>();
			foreach (MethodInfo M in FindMethods(T, "set_" + Name, 1))
				if (typeof(Delegate).IsAssignableFrom(M.GetParameters()[0].ParameterType)) Result.Add(M);
			for (Type C = T; C != null; C = C.BaseType)
				foreach (EventInfo E in C.GetEvents(AnyInstance))
					if (string.Compare(E.Name, Name, StringComparison.OrdinalIgnoreCase) == 0 && E.GetAddMethod(true) != null)
						Result.Add(E.GetAddMethod(true));
			return Result;
		}

		/// <summary>The root's method (event handler) of that name.</summary>
		public static List<MethodInfo> FindHandlers(Type RootType, string Name)
		{
			List<MethodInfo> Result = new List<MethodInfo>();
			for (Type C = RootType; C != null; C = C.BaseType)
				foreach (MethodInfo M in C.GetMethods(AnyInstance))
					if (string.Compare(M.Name, Name, StringComparison.OrdinalIgnoreCase) == 0) Result.Add(M);
			return Result;
		}

		/// <summary>Whether Handler has the signature of the delegate type.</summary>
		public static bool Matches(Type DelegateType, MethodInfo Handler)
		{
			MethodInfo Invoke = DelegateType.GetMethod("Invoke");
			ParameterInfo[] A = Invoke.GetParameters(), B = Handler.GetParameters();
			if (A.Length != B.Length || Invoke.ReturnType != Handler.ReturnType) return false;
			for (int I = 0; I < A.Length; I++)
				if (A[I].ParameterType != B[I].ParameterType && !(B[I].ParameterType.IsAssignableFrom(A[I].ParameterType) && !A[I].ParameterType.IsByRef)) return false;
			return true;
		}

		/// <summary>The root's field of a component's name (case-insensitive): the public fields the view fills.</summary>
		public static FieldInfo FindField(Type RootType, string Name)
		{
			for (Type C = RootType; C != null; C = C.BaseType)
				foreach (FieldInfo F in C.GetFields(AnyInstance))
					if (string.Compare(F.Name, Name, StringComparison.OrdinalIgnoreCase) == 0 && F.IsPublic) return F;
			return null;
		}

		// ---- reading ----

		private EReadError Error(int Line, object Instance, string Prop, string Msg)
		{
			string Who = Instance is Component ? TComponentHelper.GetName(Instance) : Instance == null ? "" : Instance.GetType().Name;
			return new EReadError(string.Format("Error reading {0}{1}{2} (view line {3}): {4}", Who, Prop == null ? "" : ".", Prop, Line, Msg));
		}

		private static IComponentHooks Hooks(object C) { return C as IComponentHooks; }

		private static void CallLoaded(Component C)
		{
			if (Hooks(C) != null) Hooks(C).Loaded();
			else
			{
				List<MethodInfo> Ms = FindMethods(C.GetType(), "Loaded", 0);
				if (Ms.Count > 0) Ms[0].Invoke(C, null);
			}
			TComponentHelper.SetLoading(C, false);
		}

		private void CallReadState(Component C, TViewObject Node)
		{
			FPending.Push(new KeyValuePair<Component, TViewObject>(C, Node));
			try
			{
				if (Hooks(C) != null) Hooks(C).ReadState(this);
				else
				{
					List<MethodInfo> Ms = FindMethods(C.GetType(), "ReadState", 1);
					if (Ms.Count > 0) Invoke(Ms[0], C, this); else ReadData(C);
				}
			}
			finally { FPending.Pop(); }
		}

		private static object Invoke(MethodInfo M, object Target, params object[] Args)
		{
			try { return M.Invoke(Target, Args); }
			catch (TargetInvocationException E) { if (E.InnerException != null) throw E.InnerException; throw; }
		}

		/// <summary>Reads the view into Root (TReader.ReadRootComponent): its properties and components, the
		/// references between them, then Loaded for each.</summary>
		public Component ReadRootComponent(Component Root)
		{
			InitConverterUnits();
			this.Root = Root;
			FLookupRoot = Root;
			Owner = Root;
			Parent = null;
			Units.Classes.GlobalNameSpace.AcquireWriterLock(int.MaxValue);
			try
			{
				TComponentHelper.SetLoading(Root, true);
				TComponentHelper.SetReading(Root, true);
				if (FView.Kind == "object" && !string.IsNullOrEmpty(FView.Name) && TComponentHelper.GetName(Root) != FView.Name)
				{
					// A second instance of a form takes a unique name, as Delphi's FindUniqueName gives it.
					string Name = FView.Name;
					for (int I = 1; IsTaken(Root, Name); I++) Name = FView.Name + "_" + I;
					SetCompName(Root, Name);
				}
				FLoaded.Add(Root);
				CallReadState(Root, FView);
				TComponentHelper.SetReading(Root, false);
				FixupReferences();
				foreach (Component C in FLoaded) CallLoaded(C);
			}
			finally
			{
				foreach (Component C in FLoaded) { TComponentHelper.SetLoading(C, false); TComponentHelper.SetReading(C, false); }
				FLoaded.Clear();
				Units.Classes.GlobalNameSpace.ReleaseWriterLock();
			}
			return Root;
		}

		private static bool IsTaken(Component Root, string Name)
		{
			Component C = Units.Classes.FindGlobalComponent(Name);
			return C != null && !ReferenceEquals(C, Root);
		}

		private static void SetCompName(Component C, string Name)
		{
			if (Hooks(C) != null) Hooks(C).SetName(Name); else TComponentHelper.SetName(C, Name);
		}

		/// <summary>TReader.ReadData for the text view: the properties of Instance, then its components.</summary>
		public override void ReadData(Component Instance)
		{
			TViewObject Node = null;
			foreach (KeyValuePair<Component, TViewObject> P in FPending)
				if (ReferenceEquals(P.Key, Instance)) { Node = P.Value; break; }
			if (Node == null) return;
			foreach (TViewProperty Prop in Node.Properties) ReadProperty(Instance, Prop);
			Component OldParent = Parent, OldOwner = Owner;
			try
			{
				Parent = Hooks(Instance) != null ? Hooks(Instance).GetChildParent() : Instance;
				Owner = (Hooks(Instance) != null ? Hooks(Instance).GetChildOwner() : null) ?? Root;
				foreach (TViewObject Child in Node.Children) ReadComponent(Child);
			}
			finally { Parent = OldParent; Owner = OldOwner; }
		}

		private void ReadComponent(TViewObject Node)
		{
			Component C = null;
			if (Node.Kind != "object") C = TComponentHelper.FindComponent(Owner, Node.Name);
			if (C == null)
			{
				Type T = FindComponentClass(Node.ClassName);
				if (T == null) throw new EClassNotFound(string.Format("Class {0} not found (view line {1})", Node.ClassName, Node.Line));
				ConstructorInfo Ctor = T.GetConstructor(new[] { typeof(Component) });
				if (Ctor == null) throw Error(Node.Line, null, null, "class " + T.Name + " has no (AOwner) constructor");
				try { C = (Component)Ctor.Invoke(new object[] { Owner }); }
				catch (TargetInvocationException E) { if (E.InnerException != null) throw E.InnerException; throw; }
				TComponentHelper.SetLoading(C, true);
				if (!string.IsNullOrEmpty(Node.Name)) SetCompName(C, Node.Name);
				FieldInfo F = FindField(Root.GetType(), Node.Name);
				if (F != null)
				{
					if (!F.FieldType.IsInstanceOfType(C)) throw Error(Node.Line, Root, Node.Name, "the field is a " + F.FieldType.Name + ", the view makes a " + T.Name);
					F.SetValue(Root, C);
				}
			}
			TComponentHelper.SetLoading(C, true);
			TComponentHelper.SetReading(C, true);
			// A component with a parent joins it: a control its parent control, a menu item its menu or item,
			// an action its action list.
			if (Parent != null && Hooks(C) != null && Hooks(C).HasParent())
				{
					List<MethodInfo> Ms = FindMethods(C.GetType(), "SetParentComponent", 1);
					if (Ms.Count > 0) Invoke(Ms[0], C, Parent);
				}
			if (!FLoaded.Contains(C)) FLoaded.Add(C);
			CallReadState(C, Node);
			TComponentHelper.SetReading(C, false);
		}

		private void ReadProperty(object Instance, TViewProperty Prop)
		{
			object Target = Instance;
			string[] Path = Prop.Name.Split('.');
			for (int I = 0; I < Path.Length - 1; I++)
			{
				PropertyInfo P = FindProperty(Target.GetType(), Path[I], false);
				if (P == null) throw Error(Prop.Line, Instance, Prop.Name, "property " + Path[I] + " does not exist");
				Target = P.GetValue(Target, null);
				if (Target == null) throw Error(Prop.Line, Instance, Prop.Name, "property " + Path[I] + " is nil");
			}
			string Name = Path[Path.Length - 1];
			TViewValue V = Prop.Value;
			try { SetProperty(Target, Name, V, Prop.Line); }
			catch (EReadError) { throw; }
			catch (Exception E) { throw Error(Prop.Line, Instance, Prop.Name, E.Message); }
		}

		private void SetProperty(object Target, string Name, TViewValue V, int Line)
		{
			// String lists: Items.Strings = ('a' 'b')
			if (Target is TStrings && string.Compare(Name, "Strings", StringComparison.OrdinalIgnoreCase) == 0 && V.Kind == TViewValueKind.List)
			{
				TStrings L = (TStrings)Target;
				L.Clear();
				foreach (TViewValue Item in V.Items) L.Add(Convert.ToString(Item.Scalar, CultureInfo.InvariantCulture));
				return;
			}
			// Events: OnClick = btnOkClick
			if (V.Kind == TViewValueKind.Ident && Name.StartsWith("On", StringComparison.OrdinalIgnoreCase))
			{
				List<MethodInfo> Setters = FindEventSetters(Target.GetType(), Name);
				if (Setters.Count > 0) { BindEvent(Target, Name, Setters, (string)V.Scalar, Line); return; }
			}
			PropertyInfo P = FindProperty(Target.GetType(), Name, true);
			// Collections: Panels = <item ... end>
			if (V.Kind == TViewValueKind.Collection)
			{
				PropertyInfo G = FindProperty(Target.GetType(), Name, false);
				TCollection Coll = G == null ? null : G.GetValue(Target, null) as TCollection;
				if (Coll == null) throw Error(Line, Target, Name, "not a collection property");
				Coll.BeginUpdate();
				try
				{
					Coll.Clear();
					foreach (List<TViewProperty> Item in V.CollectionItems)
					{
						TCollectionItem CI = Coll.Add();
						foreach (TViewProperty IP in Item) ReadProperty(CI, IP);
					}
				}
				finally { Coll.EndUpdate(); }
				return;
			}
			MemberInfo Setter = P;
			Type PType = P != null ? P.PropertyType : null;
			if (P == null)
			{
				List<MethodInfo> Ms = FindMethods(Target.GetType(), "set_" + Name, 1);
				if (Ms.Count == 0) throw Error(Line, Target, Name, "property does not exist");
				Setter = Ms[0];
				PType = Ms[0].GetParameters()[0].ParameterType;
			}
			// Component references: Action = actSolve, resolved once the whole view is read.
			if (!PType.IsValueType && PType != typeof(string) && V.Kind == TViewValueKind.Ident &&
				(typeof(Component).IsAssignableFrom(PType) || PType.IsInterface || PType == typeof(object)))
			{
				string Ref = (string)V.Scalar;
				if (string.Compare(Ref, "nil", StringComparison.OrdinalIgnoreCase) == 0) { Assign(Target, Setter, null); return; }
				FFixups.Add(new TFixup { Instance = Target, Setter = Setter, Name = Ref, Line = Line });
				return;
			}
			Assign(Target, Setter, ConvertValue(V, PType));
		}

		private static void Assign(object Target, MemberInfo Setter, object Value)
		{
			if (Setter is PropertyInfo)
			{
				try { ((PropertyInfo)Setter).SetValue(Target, Value, null); }
				catch (TargetInvocationException E) { if (E.InnerException != null) throw E.InnerException; throw; }
			}
			else Invoke((MethodInfo)Setter, Target, Value);
		}

		/// <summary>A view value as a value of type T: integers, floats, strings, booleans, enumerations
		/// (identifiers through the converters RegisterIntegerConsts registered, then by name), sets.</summary>
		public static object ConvertValue(TViewValue V, Type T)
		{
			Type U = Nullable.GetUnderlyingType(T) ?? T;
			switch (V.Kind)
			{
				case TViewValueKind.String:
					if (U == typeof(string)) return V.Scalar;
					if (U == typeof(char) && ((string)V.Scalar).Length == 1) return ((string)V.Scalar)[0];
					if (U == typeof(object)) return V.Scalar;
					break;
				case TViewValueKind.Integer:
					if (U.IsEnum) return Enum.ToObject(U, V.Scalar);
					if (U == typeof(string)) break;
					return Convert.ChangeType(V.Scalar, U, CultureInfo.InvariantCulture);
				case TViewValueKind.Float:
					if (U.IsPrimitive || U == typeof(decimal)) return Convert.ChangeType(V.Scalar, U, CultureInfo.InvariantCulture);
					break;
				case TViewValueKind.Ident:
					{
						string Id = (string)V.Scalar;
						if (U == typeof(bool))
						{
							if (string.Compare(Id, "True", StringComparison.OrdinalIgnoreCase) == 0) return true;
							if (string.Compare(Id, "False", StringComparison.OrdinalIgnoreCase) == 0) return false;
							break;
						}
						TIdentToInt IdentToInt = Units.Classes.FindIdentToInt(U);
						int N = 0;
						if (IdentToInt != null && IdentToInt(Id, ref N))
							return U.IsEnum ? Enum.ToObject(U, N) : Convert.ChangeType(N, U, CultureInfo.InvariantCulture);
						if (U.IsEnum)
						{
							foreach (string E in Enum.GetNames(U))
								if (E == Id) return Enum.Parse(U, E);
							return Enum.Parse(U, Id, true);
						}
						break;
					}
				case TViewValueKind.Set:
					if (U.IsEnum)
					{
						long Bits = 0;
						foreach (TViewValue Item in V.Items) Bits |= Convert.ToInt64(ConvertValue(Item, U));
						return Enum.ToObject(U, Bits);
					}
					break;
			}
			throw new EReadError(RTLConsts.SInvalidPropertyValue + ": " + V + " for a " + T.Name);
		}

		private void BindEvent(object Target, string Name, List<MethodInfo> Setters, string HandlerName, int Line)
		{
			if (string.Compare(HandlerName, "nil", StringComparison.OrdinalIgnoreCase) == 0) return;
			List<MethodInfo> Handlers = FindHandlers(Root.GetType(), HandlerName);
			if (Handlers.Count == 0) throw Error(Line, Target, Name, "the form has no method " + HandlerName);
			foreach (MethodInfo S in Setters)
			{
				Type DT = S.GetParameters()[0].ParameterType;
				foreach (MethodInfo H in Handlers)
				{
					if (!Matches(DT, H)) continue;
					Delegate D = Delegate.CreateDelegate(DT, Root, H, false);
					if (D == null) continue;
					Invoke(S, Target, D);
					return;
				}
			}
			throw Error(Line, Target, Name, "the method " + HandlerName + " does not have the signature of " + Setters[0].GetParameters()[0].ParameterType.Name);
		}

		/// <summary>A component of the view by name: the root's, or "Form.Component" / a global one.</summary>
		public Component FindReference(string Name)
		{
			if (string.Compare(Name, TComponentHelper.GetName(Root), StringComparison.OrdinalIgnoreCase) == 0) return Root;
			Component C = TComponentHelper.FindComponent(Root, Name);
			if (C != null) return C;
			int Dot = Name.IndexOf('.');
			if (Dot > 0)
			{
				Component G = Units.Classes.FindGlobalComponent(Name.Substring(0, Dot));
				return G == null ? null : TComponentHelper.FindComponent(G, Name.Substring(Dot + 1));
			}
			return Units.Classes.FindGlobalComponent(Name);
		}

		private void FixupReferences()
		{
			foreach (TFixup F in FFixups)
			{
				Component C = FindReference(F.Name);
				if (C == null) throw Error(F.Line, F.Instance, F.Setter.Name, "component " + F.Name + " not found");
				try { Assign(F.Instance, F.Setter, C); }
				catch (Exception E) { throw Error(F.Line, F.Instance, F.Setter.Name, E.Message); }
			}
			FFixups.Clear();
		}
	}
}

namespace Borland.Vcl.Units
{
	public static partial class Classes
	{
		/// <summary>The view of a class: its text .dfm embedded as "ClassName.dfm" in the class's assembly.</summary>
		public static TViewObject FindView(Type ClassType)
		{
			Stream S = ClassType.Assembly.GetManifestResourceStream(ClassType.Name + ".dfm");
			if (S == null) return null;
			using (StreamReader R = new StreamReader(S, Encoding.UTF8, true)) return TViewParser.Parse(R.ReadToEnd());
		}

		// Reads the view resource of each class from the one below RootAncestor down to Instance's class.
		private static bool InitComponent(Component Instance, Type ClassType, Type RootAncestor)
		{
			if (ClassType == null || ClassType == RootAncestor || ClassType == typeof(Component) || ClassType == typeof(object)) return false;
			bool Result = InitComponent(Instance, ClassType.BaseType, RootAncestor);
			TViewObject View = FindView(ClassType);
			if (View == null) return Result;
			new TTextReader(View).ReadRootComponent(Instance);
			return true;
		}

		/// <summary>InitInheritedComponent: reads Instance's views; false when none of its classes has one.</summary>
		public static bool InitInheritedComponent(Component Instance, Type RootAncestor)
		{
			return InitComponent(Instance, Instance.GetType(), RootAncestor);
		}
	}
}
