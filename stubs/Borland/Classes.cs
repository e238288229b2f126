// Replaces the Delphi for .NET runtime unit Classes (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls, doing the real work:
// components (TComponent is System.ComponentModel.Component, its Delphi state kept by TComponentHelper),
// persistence, lists, string lists, streams, filers and collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Borland.Delphi;
using RTLConsts = Borland.Vcl.Units.RTLConsts;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace Borland.Vcl
{
	public delegate void TNotifyEvent(object Sender);
	public delegate void TGetChildProc(Component Child);
	public delegate void TWndMethod(ref TMessage Message);
	public delegate void TReaderProc(TReader Reader);
	public delegate void TWriterProc(TWriter Writer);
	public delegate void TStreamProc(TStream Stream);
	public delegate bool TIdentToInt(string Ident, ref int Int);
	public delegate bool TIntToIdent(int Int, ref string Ident);
	public delegate Component TFindGlobalComponent(string Name);
	public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);
	public delegate void DataModuleAddHandler(TDataModule DataModule);
	public delegate void DataModuleRemoveHandler(TDataModule DataModule);

	[Flags]
	public enum TComponentState
	{
		csLoading = 0x1, csReading = 0x2, csWriting = 0x4, csDestroying = 0x8, csDesigning = 0x10, csAncestor = 0x20,
		csUpdating = 0x40, csFixups = 0x80, csFreeNotification = 0x100, csInline = 0x200, csDesignInstance = 0x400
	}

	/// <summary>The component-state set as some callers name it.</summary>
	public static class TComponentStateSet
	{
		public const TComponentState None = 0;
		public const TComponentState CsDesigning = TComponentState.csDesigning;
	}

	[Flags]
	public enum TShiftState { ssShift = 0x1, ssAlt = 0x2, ssCtrl = 0x4, ssLeft = 0x8, ssRight = 0x10, ssMiddle = 0x20, ssDouble = 0x40 }

	public enum TOperation { opInsert, opRemove }
	public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
	public enum TLeftRight { taLeftJustify, taRightJustify }
	public enum TVerticalAlignment { taAlignTop, taAlignBottom, taVerticalCenter }
	public enum TBiDiMode { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }
	public enum THelpType { htKeyword, htContext }
	public enum THelpContext { }
	public enum TShortCut : ushort { }
	public enum TSeekOrigin { soBeginning, soCurrent, soEnd }
	public enum TDuplicates { dupIgnore, dupAccept, dupError }
	public enum TCollectionNotification { cnAdded, cnExtracting, cnDeleting }
	public enum TStreamOwnership { soReference, soOwned }
	public enum TValueType { vaNull, vaList, vaInt8, vaInt16, vaInt32, vaExtended, vaString, vaIdent, vaFalse, vaTrue, vaBinary, vaSet, vaLString, vaNil, vaCollection, vaSingle, vaCurrency, vaDate, vaWString, vaInt64, vaUTF8String }

	public struct TIdentMapEntry
	{
		public int Value;
		public string Name;

		public TIdentMapEntry(int AValue, string AName) { Value = AValue; Name = AName; }
	}

	/// <summary>Marks a component-name string.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TComponentNameAttribute : Attribute { }

	public class EStreamError : Exception { public EStreamError(string Msg) : base(Msg) { } }
	public class EReadError : EStreamError { public EReadError(string Msg) : base(Msg) { } }
	public class EWriteError : EStreamError { public EWriteError(string Msg) : base(Msg) { } }
	public class EListError : Exception { public EListError(string Msg) : base(Msg) { } }
	public class EStringListError : Exception { public EStringListError(string Msg) : base(Msg) { } }
	public class EComponentError : Exception { public EComponentError(string Msg) : base(Msg) { } }
	public class EClassNotFound : Exception { public EClassNotFound(string Msg) : base(Msg) { } }

	public interface IPersistent
	{
		void Assign(MarshalByRefObject Source);
		void AssignTo(MarshalByRefObject Dest);
		void DefineProperties(TFiler Filer);
		MarshalByRefObject GetOwner();
	}

	public interface IStreamPersist
	{
		void LoadFromStream(TStream Stream);
		void SaveToStream(TStream Stream);
	}

	public interface IDesignerNotify
	{
		void Modified();
		void Notification(MarshalByRefObject AnObject, TOperation Operation);
	}

	/// <summary>The virtual methods of TComponent that the helper calls on a component.</summary>
	public interface IComponentHooks
	{
		void Loaded();
		void Notification(Component AComponent, TOperation Operation);
		void ReadState(TReader Reader);
		void SetName(string Value);
		void GetChildren(TGetChildProc Proc, Component Root);
		Component GetChildOwner();
		Component GetChildParent();
		void SetChildOrder(Component Child, int Order);
		void Updating();
		void Updated();
		void ValidateRename(Component AComponent, string CurName, string NewName);
		void ValidateContainer(Component AComponent);
		void ValidateInsert(Component AComponent);
		void WriteState(TWriter Writer);
		void PaletteCreated();
		bool HasParent();
	}

	/// <summary>The site a component was given by a designer; none at run time.</summary>
	public class TComponentSite
	{
	}

	/// <summary>Walks the components a component owns.</summary>
	public class TComponentEnumerator
	{
		private Component FComponent;

		/// <summary>
		/// This enumerator only holds the component and has no MoveNext or Current, so a foreach
		/// over it cannot compile; Delphi's TComponentEnumerator steps through the owner's
		/// Components by index.
		/// </summary>
		public TComponentEnumerator(Component AComponent) { FComponent = AComponent; }
	}

	/// <summary>TComponent's fields and non-virtual methods for a System.ComponentModel.Component.
	/// The virtual ones are reached through IComponentHooks when the component implements it.</summary>
	public static class TComponentHelper
	{
		private class TComponentData
		{
			public Component Owner;
			public List<Component> Components;
			public List<Component> FreeNotifies;
			public string Name = "";
			public TComponentState State;
			public object Tag;
			public int DesignInfo;
		}

		private static readonly ConditionalWeakTable<Component, TComponentData> FData = new ConditionalWeakTable<Component, TComponentData>();

		private static TComponentData Data(object Self) { return FData.GetValue((Component)Self, C => new TComponentData()); }
		private static IComponentHooks Hooks(object Self) { return Self as IComponentHooks; }

		// TComponent.Create: joins the owner and makes Dispose run the destructor's work.
		public static void Create(object Self, Component AOwner)
		{
			Component C = (Component)Self;
			Data(C);
			C.Disposed += delegate(object Sender, EventArgs Args) { HandleDisposed(C, Sender, Args); };
			if (AOwner != null) InsertComponent(AOwner, C);
		}

		public static void HandleDisposed(object Self, object Sender, EventArgs Args)
		{
			Component C = (Component)Self;
			TComponentData D = Data(C);
			if ((D.State & TComponentState.csDestroying) == 0) Destroying(C);
			if (D.FreeNotifies != null)
				while (D.FreeNotifies.Count > 0)
				{
					Component N = D.FreeNotifies[D.FreeNotifies.Count - 1];
					D.FreeNotifies.RemoveAt(D.FreeNotifies.Count - 1);
					TComponentData ND = Data(N);
					if (ND.FreeNotifies != null) ND.FreeNotifies.Remove(C);
					Notify(N, C, TOperation.opRemove);
				}
			DestroyComponents(C);
			if (D.Owner != null) RemoveComponent(D.Owner, C);
		}

		private static void Notify(Component Target, Component AComponent, TOperation Operation)
		{
			if (Hooks(Target) != null) Hooks(Target).Notification(AComponent, Operation);
			else Notification(Target, AComponent, Operation);
		}

		public static TComponentState get_ComponentState(object Self) { return Data(Self).State; }
		public static Component get_Owner(object Self) { return Data(Self).Owner; }
		public static MarshalByRefObject GetOwner(object Self) { return Data(Self).Owner; }
		public static string get_Name(Component Self) { return Data(Self).Name; }
		public static string GetName(object Self) { return Data(Self).Name; }
		public static object GetTag(object Self) { return Data(Self).Tag; }
		public static void SetTag(object Self, object Value) { Data(Self).Tag = Value; }
		public static int get_DesignInfo(Component Self) { return Data(Self).DesignInfo; }
		public static void set_DesignInfo(Component Self, int Value) { Data(Self).DesignInfo = Value; }
		public static bool stored_Name(object Self) { return true; }
		public static TComponentSite GetSiteObject(object Self) { return null; }
		public static TComponentEnumerator GetEnumerator(object Self) { return new TComponentEnumerator((Component)Self); }

		public static int get_ComponentCount(object Self)
		{
			List<Component> L = Data(Self).Components;
			return L == null ? 0 : L.Count;
		}

		public static Component get_Components(object Self, int Index) { return Data(Self).Components[Index]; }

		public static void set_ComponentIndex(Component Self, int Value)
		{
			Component Owner = Data(Self).Owner;
			if (Owner == null) return;
			List<Component> L = Data(Owner).Components;
			L.Remove(Self);
			L.Insert(Math.Max(0, Math.Min(Value, L.Count)), Self);
		}

		private static void SetState(object Self, TComponentState Flag, bool Value)
		{
			TComponentData D = Data(Self);
			if (Value) D.State |= Flag; else D.State &= ~Flag;
		}

		public static void InsertComponent(object Self, Component AComponent)
		{
			ValidateContainerOf(AComponent, (Component)Self);
			if (Hooks(Self) != null) Hooks(Self).ValidateRename(AComponent, null, GetName(AComponent));
			else ValidateRename(Self, AComponent, null, GetName(AComponent));
			TComponentData D = Data(Self);
			if (D.Components == null) D.Components = new List<Component>();
			D.Components.Add(AComponent);
			Data(AComponent).Owner = (Component)Self;
			if ((D.State & TComponentState.csDesigning) != 0) SetDesigning(AComponent, true, true);
			// Only the base notification runs here, so an override of Notification on the owner
			// (through IComponentHooks) is not called for its own insert. Delphi's InsertComponent
			// calls the virtual Notification, so the owner's override runs before the notice is
			// passed to the owned components.
			Notification(Self, AComponent, TOperation.opInsert);
		}

		private static void ValidateContainerOf(Component AComponent, Component Container)
		{
			if (Hooks(AComponent) != null) Hooks(AComponent).ValidateContainer(Container);
			else ValidateContainer(AComponent, Container);
		}

		public static void RemoveComponent(object Self, Component AComponent)
		{
			// As in InsertComponent, the owner's own Notification override is skipped and only the
			// base forwarding runs. Here the notification also comes before ValidateRename, and
			// ValidateRename runs only when the owner implements IComponentHooks. Delphi calls
			// ValidateRename first and the virtual Notification after it.
			Notification(Self, AComponent, TOperation.opRemove);
			if (Hooks(Self) != null) Hooks(Self).ValidateRename(AComponent, GetName(AComponent), "");
			TComponentData D = Data(Self);
			if (D.Components != null) D.Components.Remove(AComponent);
			Data(AComponent).Owner = null;
		}

		// TComponent.Notification: passes the change on to the owned components.
		public static void Notification(object Self, Component AComponent, TOperation Operation)
		{
			TComponentData D = Data(Self);
			if (Operation == TOperation.opRemove && AComponent != null && D.FreeNotifies != null)
			{
				D.FreeNotifies.Remove(AComponent);
			}
			if (D.Components == null) return;
			for (int I = D.Components.Count - 1; I >= 0; I--)
			{
				if (I >= D.Components.Count) continue;
				Component C = D.Components[I];
				// An owned component that does not implement IComponentHooks gets no notice, and
				// its own owned components get none either. In Delphi every owned component's
				// Notification runs, so the notice reaches the whole ownership tree.
				if (Hooks(C) != null) Hooks(C).Notification(AComponent, Operation);
			}
		}

		public static void FreeNotification(object Self, Component AComponent)
		{
			// The two-way link is made even when both components have the same owner, and
			// csFreeNotification is set only on Self. Delphi skips the link when the two share an
			// owner, because that owner already notifies both. Its mutual FreeNotification call
			// also sets the flag on AComponent.
			if (AComponent == null || ReferenceEquals(AComponent, Self)) return;
			TComponentData D = Data(Self), AD = Data(AComponent);
			if (D.FreeNotifies == null) D.FreeNotifies = new List<Component>();
			if (!D.FreeNotifies.Contains(AComponent)) D.FreeNotifies.Add(AComponent);
			if (AD.FreeNotifies == null) AD.FreeNotifies = new List<Component>();
			if (!AD.FreeNotifies.Contains((Component)Self)) AD.FreeNotifies.Add((Component)Self);
			D.State |= TComponentState.csFreeNotification;
		}

		public static void RemoveFreeNotification(object Self, Component AComponent)
		{
			if (AComponent == null) return;
			TComponentData D = Data(Self), AD = Data(AComponent);
			if (D.FreeNotifies != null) D.FreeNotifies.Remove(AComponent);
			if (AD.FreeNotifies != null) AD.FreeNotifies.Remove((Component)Self);
		}

		public static Component FindComponent(object Self, string AName)
		{
			List<Component> L = Data(Self).Components;
			if (string.IsNullOrEmpty(AName) || L == null) return null;
			foreach (Component C in L)
				if (string.Compare(GetName(C), AName, StringComparison.OrdinalIgnoreCase) == 0) return C;
			return null;
		}

		public static void SetName(object Self, string NewName)
		{
			TComponentData D = Data(Self);
			if (D.Name == NewName) return;
			if (!string.IsNullOrEmpty(NewName) && !IsValidIdent(NewName))
				throw new EComponentError(SysUtils.Format(RTLConsts.SInvalidName, NewName));
			if (D.Owner != null)
			{
				if (Hooks(D.Owner) != null) Hooks(D.Owner).ValidateRename((Component)Self, D.Name, NewName);
				else ValidateRename(D.Owner, (Component)Self, D.Name, NewName);
			}
			else ValidateRename(Self, null, D.Name, NewName);
			ChangeName(Self, NewName);
		}

		private static bool IsValidIdent(string S)
		{
			// Any Unicode letter or digit is accepted here, so a name such as "Ärger1" passes.
			// Delphi's IsValidIdent allows only ASCII letters, digits and the underscore, and
			// raises EComponentError with SInvalidName for that name.
			if (!(char.IsLetter(S[0]) || S[0] == '_')) return false;
			foreach (char Ch in S) if (!(char.IsLetterOrDigit(Ch) || Ch == '_')) return false;
			return true;
		}

		public static void ChangeName(object Self, string NewName) { Data(Self).Name = NewName ?? ""; }
		public static void ChangeComponentName(Component Self, string NewName) { ChangeName(Self, NewName); }

		public static void ValidateRename(object Self, Component AComponent, string CurName, string NewName)
		{
			if (AComponent != null && !string.IsNullOrEmpty(NewName) && string.Compare(CurName, NewName, StringComparison.OrdinalIgnoreCase) != 0)
			{
				Component Found = FindComponent(Self, NewName);
				if (Found != null && !ReferenceEquals(Found, AComponent))
					throw new EComponentError(SysUtils.Format(RTLConsts.SDuplicateName, NewName));
			}
		}

		public static void ValidateContainer(object Self, Component AComponent)
		{
			if (Hooks(AComponent) != null) Hooks(AComponent).ValidateInsert((Component)Self);
		}

		public static void ValidateInsert(object Self, Component AComponent) { }

		public static void DestroyComponents(object Self)
		{
			TComponentData D = Data(Self);
			while (D.Components != null && D.Components.Count > 0)
			{
				Component C = D.Components[D.Components.Count - 1];
				RemoveComponent(Self, C);
				C.Dispose();
			}
		}

		public static void Destroying(object Self)
		{
			TComponentData D = Data(Self);
			if ((D.State & TComponentState.csDestroying) != 0) return;
			D.State |= TComponentState.csDestroying;
			if (D.Components != null)
				foreach (Component C in D.Components.ToArray())
				{
					MethodInfo M = C.GetType().GetMethod("Destroying", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
					if (M != null) M.Invoke(C, null); else Destroying(C);
				}
		}

		public static void Loaded(object Self) { SetState(Self, TComponentState.csLoading, false); }
		public static void Updating(object Self) { SetState(Self, TComponentState.csUpdating, true); }
		public static void Updated(object Self) { SetState(Self, TComponentState.csUpdating, false); }
		public static void SetAncestor(object Self, bool Value) { SetState(Self, TComponentState.csAncestor, Value); }
		public static void SetInline(object Self, bool Value) { SetState(Self, TComponentState.csInline, Value); }
		public static void SetDesignInstance(object Self, bool Value) { SetState(Self, TComponentState.csDesignInstance, Value); }
		/// <summary>
		/// Does nothing in this stub, so no sub-component flag is ever kept. Delphi adds or removes
		/// csSubComponent in the component's style.
		/// </summary>
		public static void SetSubComponent(object Self, bool Value) { }

		public static void SetDesigning(object Self, bool Value, bool SetChildren)
		{
			SetState(Self, TComponentState.csDesigning, Value);
			if (SetChildren && Data(Self).Components != null)
				foreach (Component C in Data(Self).Components) SetDesigning(C, Value, true);
		}

		public static void SetLoading(object Self, bool Value) { SetState(Self, TComponentState.csLoading, Value); }
		public static void SetReading(object Self, bool Value) { SetState(Self, TComponentState.csReading, Value); }

		public static void ReadState(object Self, TReader Reader) { Reader.ReadData((Component)Self); }
		/// <summary>
		/// Writes nothing here. Delphi's TComponent.WriteState calls Writer.WriteData(Self), which
		/// streams the component's properties and its child components.
		/// </summary>
		public static void WriteState(object Self, TWriter Writer) { }
		public static void GetChildren(object Self, TGetChildProc Proc, Component Root) { }
		public static Component GetChildOwner(object Self) { return null; }
		public static Component GetChildParent(object Self) { return (Component)Self; }
		public static void SetChildOrder(object Self, Component Child, int Order) { }
		public static Component GetParentComponent(object Self) { return null; }
		public static void SetParentComponent(object Self, Component Value) { }
		public static void SetComponentParent(Component Self, Component Value) { }
		public static bool HasParent(object Self) { return false; }
		public static void PaletteCreated(object Self) { }
		/// <summary>
		/// Defines no properties here. Delphi's TComponent.DefineProperties defines Left and Top,
		/// taken from DesignInfo, so that a non-visual component keeps its place on a form.
		/// </summary>
		public static void DefineProperties(object Self, TFiler Filer) { }
		public static void UpdateRegistry(object Self, bool Register, string ClassID, string ProgID) { }

		public static string GetNamePath(object Self) { return GetName(Self); }

		public static bool ExecuteAction(object Self, TBasicAction Action)
		{
			if (!Action.HandlesTarget(Self)) return false;
			Action.ExecuteTarget(Self);
			return true;
		}

		public static bool UpdateAction(object Self, TBasicAction Action)
		{
			if (!Action.HandlesTarget(Self)) return false;
			Action.UpdateTarget(Self);
			return true;
		}

		public static bool IsImplementorOf(object Self, object I) { return ReferenceEquals(Self, I); }

		public static bool ReferenceInterface(object Self, object I, TOperation Operation)
		{
			Component C = I as Component;
			if (C == null) return false;
			if (Operation == TOperation.opInsert) FreeNotification(Self, C); else RemoveFreeNotification(Self, C);
			return true;
		}

		// The hooks of a component: the component itself when it implements them.
		public static object GetHelperInterface(object Self) { return Self as IComponentHooks; }
	}

	/// <summary>TPersistent's methods for classes that derive from MarshalByRefObject and implement IPersistent.</summary>
	public static class TPersistentHelper
	{
		public static void Create(object Self) { }

		// Source copies itself into Self through its AssignTo.
		public static void Assign(object Self, MarshalByRefObject Source)
		{
			if (Source is IPersistent) ((IPersistent)Source).AssignTo((MarshalByRefObject)Self);
			else AssignTo(Source, (MarshalByRefObject)Self);
		}

		public static void AssignTo(object Self, MarshalByRefObject Dest)
		{
			string SourceName = Self == null ? "nil" : Self.GetType().Name;
			throw new EConvertError(SysUtils.Format(RTLConsts.SAssignError, SourceName, Dest == null ? "nil" : Dest.GetType().Name));
		}

		public static void DefineProperties(object Self, TFiler Filer) { }
		public static MarshalByRefObject GetOwner(object Self) { return null; }
		public static IDesignerNotify GetRootDesigner(object Self) { return null; }

		public static string GetNamePath(object Self)
		{
			// Gives only the owner's name path, or an empty string when there is no owner.
			// Delphi's TPersistent.GetNamePath starts from the class name and puts the owner's
			// path and a dot in front of it, so a collection item under an owner named Form1 gives
			// "Form1.TItemClass" there but "Form1" here.
			MarshalByRefObject Owner = Self is IPersistent ? ((IPersistent)Self).GetOwner() : null;
			return Owner == null ? "" : Owner is Component ? TComponentHelper.GetNamePath(Owner) : GetNamePath(Owner);
		}
	}

	/// <summary>The base of the classes that are only persistent (TPersistent).</summary>
	public class TPersistent : MarshalByRefObject, IPersistent
	{
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		protected virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		protected virtual void DefineProperties(TFiler Filer) { }
		protected virtual MarshalByRefObject GetOwner() { return null; }
		public void Free() { TObjectHelper.Free(this); }
		void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
		void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }
	}

	/// <summary>A list of objects.</summary>
	public class TList : IEnumerable
	{
		protected List<object> FList = new List<object>();

		public int Count { get { return FList.Count; } set { while (FList.Count < value) FList.Add(null); if (value < FList.Count) FList.RemoveRange(value, FList.Count - value); } }
		public List<object> List { get { return FList; } }
		public object this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }

		public object get_Items(int Index) { CheckIndex(Index); return FList[Index]; }
		public void set_Items(int Index, object Item) { CheckIndex(Index); FList[Index] = Item; }

		private void CheckIndex(int Index)
		{
			if (Index < 0 || Index >= FList.Count) throw new EListError(SysUtils.Format(RTLConsts.SListIndexError, Index));
		}

		public int Add(object Item) { FList.Add(Item); return FList.Count - 1; }
		public void Insert(int Index, object Item)
		{
			if (Index < 0 || Index > FList.Count) throw new EListError(SysUtils.Format(RTLConsts.SListIndexError, Index));
			FList.Insert(Index, Item);
		}
		public void Delete(int Index) { CheckIndex(Index); FList.RemoveAt(Index); }
		public int IndexOf(object Item) { return FList.IndexOf(Item); }
		public int Remove(object Item) { int I = FList.IndexOf(Item); if (I >= 0) FList.RemoveAt(I); return I; }
		public void Clear() { FList.Clear(); }
		public object First() { return get_Items(0); }
		public object Last() { return get_Items(FList.Count - 1); }
		public void Free() { }
		public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }
	}

	/// <summary>A list guarded by a lock.</summary>
	public class TThreadList
	{
		private TList FList = new TList();

		public TList LockList() { System.Threading.Monitor.Enter(FList); return FList; }
		public void UnlockList() { System.Threading.Monitor.Exit(FList); }
		public void Add(object Item) { lock (FList) if (FList.IndexOf(Item) < 0) FList.Add(Item); }
		public void Remove(object Item) { lock (FList) FList.Remove(Item); }
		public void Free() { }
	}

	/// <summary>A set of bits that grows as needed.</summary>
	public class TBits
	{
		private List<bool> FBits = new List<bool>();

		public int Size { get { return FBits.Count; } set { while (FBits.Count < value) FBits.Add(false); if (value < FBits.Count) FBits.RemoveRange(value, FBits.Count - value); } }
		public bool get_Bits(int Index) { return Index < FBits.Count && FBits[Index]; }
		public void set_Bits(int Index, bool Value) { if (Index >= Size) Size = Index + 1; FBits[Index] = Value; }
		public int OpenBit() { int I = FBits.IndexOf(false); return I < 0 ? FBits.Count : I; }
		public void Free() { }
	}

	/// <summary>A list of strings, each with an object; the base of TStringList.</summary>
	public abstract class TStrings : TPersistent, IEnumerable
	{
		private int FUpdateCount;
		private char FDelimiter = ',';
		private char FQuoteChar = '"';
		private char FNameValueSeparator = '=';

		public abstract int Count { get; }
		public abstract string get_Strings(int Index);
		public abstract void set_Strings(int Index, string S);
		public abstract object get_Objects(int Index);
		public abstract void set_Objects(int Index, object AObject);
		public abstract void Insert(int Index, string S);
		public abstract void Delete(int Index);
		public abstract void Clear();

		public string this[int Index] { get { return get_Strings(Index); } set { set_Strings(Index, value); } }
		protected int UpdateCount { get { return FUpdateCount; } }

		public virtual int Add(string S) { int I = Count; Insert(I, S); return I; }
		public virtual int AddObject(string S, object AObject) { int I = Add(S); set_Objects(I, AObject); return I; }
		public void InsertObject(int Index, string S, object AObject) { Insert(Index, S); set_Objects(Index, AObject); }
		public void AddStrings(TStrings Strings) { BeginUpdate(); try { for (int I = 0; I < Strings.Count; I++) AddObject(Strings.get_Strings(I), Strings.get_Objects(I)); } finally { EndUpdate(); } }

		public virtual int IndexOf(string S)
		{
			for (int I = 0; I < Count; I++) if (CompareStrings(get_Strings(I), S) == 0) return I;
			return -1;
		}

		public int IndexOfObject(object AObject)
		{
			for (int I = 0; I < Count; I++) if (Equals(get_Objects(I), AObject)) return I;
			return -1;
		}

		public int IndexOfName(string Name)
		{
			for (int I = 0; I < Count; I++) if (CompareStrings(get_Names(I), Name) == 0) return I;
			return -1;
		}

		/// <summary>
		/// Ordinal, case-insensitive comparison here. Delphi's TStrings.CompareStrings uses
		/// AnsiCompareText, which follows the user's locale, so IndexOf and IndexOfName can match
		/// differently for accented or other non-ASCII text.
		/// </summary>
		protected virtual int CompareStrings(string S1, string S2) { return string.Compare(S1, S2, StringComparison.OrdinalIgnoreCase); }

		public virtual void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex == NewIndex) return;
			BeginUpdate();
			try
			{
				string S = get_Strings(CurIndex);
				object O = get_Objects(CurIndex);
				Delete(CurIndex);
				InsertObject(NewIndex, S, O);
			}
			finally { EndUpdate(); }
		}

		public virtual void Exchange(int Index1, int Index2)
		{
			string S = get_Strings(Index1); object O = get_Objects(Index1);
			set_Strings(Index1, get_Strings(Index2)); set_Objects(Index1, get_Objects(Index2));
			set_Strings(Index2, S); set_Objects(Index2, O);
		}

		public string get_Names(int Index)
		{
			string S = get_Strings(Index);
			int P = S.IndexOf(FNameValueSeparator);
			return P < 0 ? "" : S.Substring(0, P);
		}

		public string get_Values(string Name)
		{
			int I = IndexOfName(Name);
			return I < 0 ? "" : get_ValueFromIndex(I);
		}

		public void set_Values(string Name, string Value)
		{
			int I = IndexOfName(Name);
			if (string.IsNullOrEmpty(Value)) { if (I >= 0) Delete(I); }
			else if (I < 0) Add(Name + FNameValueSeparator + Value);
			else set_Strings(I, Name + FNameValueSeparator + Value);
		}

		public string get_ValueFromIndex(int Index)
		{
			string S = get_Strings(Index);
			int P = S.IndexOf(FNameValueSeparator);
			return P < 0 ? "" : S.Substring(P + 1);
		}

		public virtual string Text
		{
			get
			{
				StringBuilder B = new StringBuilder();
				for (int I = 0; I < Count; I++) B.Append(get_Strings(I)).Append("\r\n");
				return B.ToString();
			}
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					if (string.IsNullOrEmpty(value)) return;
					string[] Lines = value.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
					int N = Lines.Length;
					if (Lines[N - 1] == "") N--;
					for (int I = 0; I < N; I++) Add(Lines[I]);
				}
				finally { EndUpdate(); }
			}
		}

		// The strings delimited by Delimiter, quoted with QuoteChar where they hold a space, the delimiter or a quote.
		public string DelimitedText
		{
			get
			{
				StringBuilder B = new StringBuilder();
				for (int I = 0; I < Count; I++)
				{
					string S = get_Strings(I);
					if (I > 0) B.Append(FDelimiter);
					bool Quote = S.Length == 0 && Count == 1;
					foreach (char Ch in S) if (Ch <= ' ' || Ch == FDelimiter || Ch == FQuoteChar) Quote = true;
					if (Quote) B.Append(FQuoteChar).Append(S.Replace(FQuoteChar.ToString(), new string(FQuoteChar, 2))).Append(FQuoteChar);
					else B.Append(S);
				}
				return B.ToString();
			}
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					int P = 0, L = value.Length;
					while (P < L && value[P] > '\0' && value[P] <= ' ') P++;
					while (P < L)
					{
						StringBuilder S = new StringBuilder();
						if (value[P] == FQuoteChar)
						{
							P++;
							while (P < L)
							{
								if (value[P] == FQuoteChar)
								{
									if (P + 1 < L && value[P + 1] == FQuoteChar) { S.Append(FQuoteChar); P += 2; continue; }
									P++;
									break;
								}
								S.Append(value[P++]);
							}
						}
						else
							while (P < L && value[P] > ' ' && value[P] != FDelimiter) S.Append(value[P++]);
						Add(S.ToString());
						while (P < L && value[P] > '\0' && value[P] <= ' ') P++;
						if (P < L && value[P] == FDelimiter)
						{
							P++;
							if (P == L) Add("");
							while (P < L && value[P] > '\0' && value[P] <= ' ') P++;
						}
					}
				}
				finally { EndUpdate(); }
			}
		}

		public string CommaText
		{
			get { char D = FDelimiter, Q = FQuoteChar; FDelimiter = ','; FQuoteChar = '"'; try { return DelimitedText; } finally { FDelimiter = D; FQuoteChar = Q; } }
			set { char D = FDelimiter, Q = FQuoteChar; FDelimiter = ','; FQuoteChar = '"'; try { DelimitedText = value; } finally { FDelimiter = D; FQuoteChar = Q; } }
		}

		public void BeginUpdate() { if (FUpdateCount++ == 0) SetUpdateState(true); }
		public void EndUpdate() { if (--FUpdateCount == 0) SetUpdateState(false); }
		protected virtual void SetUpdateState(bool Updating) { }

		public override void Assign(MarshalByRefObject Source)
		{
			TStrings S = Source as TStrings;
			if (S == null) { base.Assign(Source); return; }
			BeginUpdate();
			try
			{
				Clear();
				FDelimiter = S.FDelimiter; FQuoteChar = S.FQuoteChar; FNameValueSeparator = S.FNameValueSeparator;
				AddStrings(S);
			}
			finally { EndUpdate(); }
		}

		public void LoadFromFile(string FileName) { Text = File.ReadAllText(FileName, Encoding.Default); }

		public string[] ToStringArray()
		{
			string[] A = new string[Count];
			for (int I = 0; I < Count; I++) A[I] = get_Strings(I);
			return A;
		}

		public IEnumerator GetEnumerator() { return ToStringArray().GetEnumerator(); }
	}

	/// <summary>A string list that holds its strings, sorted on request.</summary>
	public class TStringList : TStrings
	{
		private List<string> FStrings = new List<string>();
		private List<object> FObjects = new List<object>();
		private bool FSorted;
		private bool FCaseSensitive;
		private TDuplicates FDuplicates = TDuplicates.dupIgnore;
		private TNotifyEvent FOnChange, FOnChanging;

		public TStringList() { }

		public override int Count { get { return FStrings.Count; } }
		public bool Sorted { get { return FSorted; } set { if (FSorted != value) { if (value) Sort(); FSorted = value; } } }
		public TDuplicates Duplicates { get { return FDuplicates; } set { FDuplicates = value; } }

		protected virtual void Changed() { if (UpdateCount == 0 && FOnChange != null) FOnChange(this); }
		protected virtual void Changing() { if (UpdateCount == 0 && FOnChanging != null) FOnChanging(this); }
		protected override void SetUpdateState(bool Updating) { if (Updating) Changing(); else Changed(); }

		private void CheckIndex(int Index, int Limit)
		{
			if (Index < 0 || Index >= Limit) throw new EStringListError(SysUtils.Format(RTLConsts.SListIndexError, Index));
		}

		public override string get_Strings(int Index) { CheckIndex(Index, FStrings.Count); return FStrings[Index]; }

		public override void set_Strings(int Index, string S)
		{
			if (FSorted) throw new EStringListError(RTLConsts.SSortedListError);
			CheckIndex(Index, FStrings.Count);
			Changing(); FStrings[Index] = S; Changed();
		}

		public override object get_Objects(int Index) { CheckIndex(Index, FObjects.Count); return FObjects[Index]; }
		public override void set_Objects(int Index, object AObject) { CheckIndex(Index, FObjects.Count); Changing(); FObjects[Index] = AObject; Changed(); }

		public override int Add(string S) { return AddObject(S, null); }

		public override int AddObject(string S, object AObject)
		{
			int Index;
			if (!FSorted) Index = FStrings.Count;
			else if (Find(S, out Index))
			{
				if (FDuplicates == TDuplicates.dupIgnore) return Index;
				if (FDuplicates == TDuplicates.dupError) throw new EStringListError(RTLConsts.SDuplicateString);
			}
			InsertItem(Index, S, AObject);
			return Index;
		}

		public override void Insert(int Index, string S)
		{
			if (FSorted) throw new EStringListError(RTLConsts.SSortedListError);
			if (Index < 0 || Index > FStrings.Count) throw new EStringListError(SysUtils.Format(RTLConsts.SListIndexError, Index));
			InsertItem(Index, S, null);
		}

		private void InsertItem(int Index, string S, object AObject)
		{
			Changing();
			FStrings.Insert(Index, S);
			FObjects.Insert(Index, AObject);
			Changed();
		}

		public override void Delete(int Index)
		{
			CheckIndex(Index, FStrings.Count);
			Changing(); FStrings.RemoveAt(Index); FObjects.RemoveAt(Index); Changed();
		}

		public override void Clear()
		{
			if (FStrings.Count == 0) return;
			Changing(); FStrings.Clear(); FObjects.Clear(); Changed();
		}

		public override void Exchange(int Index1, int Index2)
		{
			CheckIndex(Index1, FStrings.Count); CheckIndex(Index2, FStrings.Count);
			Changing();
			string S = FStrings[Index1]; FStrings[Index1] = FStrings[Index2]; FStrings[Index2] = S;
			object O = FObjects[Index1]; FObjects[Index1] = FObjects[Index2]; FObjects[Index2] = O;
			Changed();
		}

		public override void Move(int CurIndex, int NewIndex)
		{
			if (FSorted) throw new EStringListError(RTLConsts.SSortedListError);
			base.Move(CurIndex, NewIndex);
		}

		protected override int CompareStrings(string S1, string S2)
		{
			return FCaseSensitive ? string.Compare(S1, S2, StringComparison.CurrentCulture) : string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
		}

		// Binary search of a sorted list: the index of S, or where it would go.
		public virtual bool Find(string S, out int Index)
		{
			int L = 0, H = FStrings.Count - 1;
			bool Result = false;
			while (L <= H)
			{
				int I = (L + H) / 2, C = CompareStrings(FStrings[I], S);
				if (C < 0) L = I + 1;
				else
				{
					H = I - 1;
					if (C == 0) { Result = true; if (FDuplicates != TDuplicates.dupAccept) L = I; }
				}
			}
			Index = L;
			return Result;
		}

		public override int IndexOf(string S)
		{
			if (!FSorted) return base.IndexOf(S);
			int Index;
			return Find(S, out Index) ? Index : -1;
		}

		public virtual void Sort() { CustomSort((List, I1, I2) => CompareStrings(List.FStrings[I1], List.FStrings[I2])); }

		public virtual void CustomSort(TStringListSortCompare Compare)
		{
			if (FSorted || FStrings.Count < 2) return;
			Changing();
			// A stable merge of indexes through the caller's compare, then the lists rebuilt in that order.
			List<int> Order = new List<int>();
			for (int I = 0; I < FStrings.Count; I++) Order.Add(I);
			// Equal strings keep their old relative order here. Delphi sorts a TStringList with a
			// quicksort, which gives no fixed order for strings that compare as equal.
			Order = MergeSort(Order, (A, B) => Compare(this, A, B));
			List<string> S = new List<string>(); List<object> O = new List<object>();
			foreach (int I in Order) { S.Add(FStrings[I]); O.Add(FObjects[I]); }
			FStrings = S; FObjects = O;
			Changed();
		}

		private static List<int> MergeSort(List<int> Items, Comparison<int> Compare)
		{
			if (Items.Count < 2) return Items;
			List<int> A = MergeSort(Items.GetRange(0, Items.Count / 2), Compare);
			List<int> B = MergeSort(Items.GetRange(Items.Count / 2, Items.Count - Items.Count / 2), Compare);
			List<int> R = new List<int>(Items.Count);
			int IA = 0, IB = 0;
			while (IA < A.Count && IB < B.Count) R.Add(Compare(A[IA], B[IB]) <= 0 ? A[IA++] : B[IB++]);
			while (IA < A.Count) R.Add(A[IA++]);
			while (IB < B.Count) R.Add(B[IB++]);
			return R;
		}
	}

	/// <summary>A stream of bytes (Delphi's TStream), with the read and write helpers the VCL uses.</summary>
	public abstract class TStream
	{
		public abstract int Read(byte[] Buffer, int Offset, int Count);
		public abstract int Write(byte[] Buffer, int Offset, int Count);
		public abstract long Seek(long Offset, TSeekOrigin Origin);

		public long Position { get { return Seek(0, TSeekOrigin.soCurrent); } set { Seek(value, TSeekOrigin.soBeginning); } }

		public virtual long Size
		{
			get { long P = Seek(0, TSeekOrigin.soCurrent), S = Seek(0, TSeekOrigin.soEnd); Seek(P, TSeekOrigin.soBeginning); return S; }
			set { SetSize(value); }
		}

		public virtual void SetSize(long NewSize) { }

		public int Write(byte[] Buffer, int Count) { return Write(Buffer, 0, Count); }
		public int Read(ref byte Buffer, int Count) { byte[] B = new byte[1]; int N = Read(B, 0, 1); Buffer = B[0]; return N; }
		public int Read(ref byte[] Buffer, int Count)
		{
			if (Buffer == null || Buffer.Length < Count) Array.Resize(ref Buffer, Count);
			return Read(Buffer, 0, Count);
		}
		public int Read(ref int Buffer, int Count) { byte[] B = new byte[4]; int N = Read(B, 0, Count); Buffer = BitConverter.ToInt32(B, 0); return N; }
		public int Write(int Buffer, int Count) { return Write(BitConverter.GetBytes(Buffer), 0, Count); }

		public static implicit operator Stream(TStream AStream) { return AStream == null ? null : TStreamToCLRStream.GetStream(AStream); }

		public void ReadBuffer(byte[] Buffer, int Count)
		{
			if (Count != 0 && Read(Buffer, 0, Count) != Count) throw new EReadError(RTLConsts.SReadError);
		}

		public void ReadBuffer(ref int Buffer, int Count) { byte[] B = ReadBytes(Count, 4); Buffer = BitConverter.ToInt32(B, 0); }
		public void ReadBuffer(ref short Buffer, int Count) { byte[] B = ReadBytes(Count, 2); Buffer = BitConverter.ToInt16(B, 0); }
		public void ReadBuffer(ref uint Buffer, int Count) { byte[] B = ReadBytes(Count, 4); Buffer = BitConverter.ToUInt32(B, 0); }
		public void ReadBuffer(ref byte Buffer, int Count) { byte[] B = ReadBytes(Count, 1); Buffer = B[0]; }
		public void ReadBuffer(ref sbyte Buffer, int Count) { byte[] B = ReadBytes(Count, 1); Buffer = (sbyte)B[0]; }

		private byte[] ReadBytes(int Count, int Width)
		{
			byte[] B = new byte[Math.Max(Count, Width)];
			ReadBuffer(B, Count);
			return B;
		}

		public void WriteBuffer(byte[] Buffer, int Count)
		{
			if (Count != 0 && Write(Buffer, 0, Count) != Count) throw new EWriteError(RTLConsts.SWriteError);
		}

		public void WriteBuffer(int Buffer, int Count) { WriteBuffer(BitConverter.GetBytes(Buffer), Count); }
		public void WriteBuffer(short Buffer, int Count) { WriteBuffer(BitConverter.GetBytes(Buffer), Count); }
		public void WriteBuffer(uint Buffer, int Count) { WriteBuffer(BitConverter.GetBytes(Buffer), Count); }
		public void WriteBuffer(byte Buffer, int Count) { WriteBuffer(new byte[] { Buffer }, Count); }
		public void WriteBuffer(sbyte Buffer, int Count) { WriteBuffer(new byte[] { (byte)Buffer }, Count); }

		// A component's own data, as TWriter.WriteData writes it and TReader.ReadData reads it back.
		public void WriteComponent(Component Instance) { new TWriter(this, 4096).WriteData(Instance); }
		/// <summary>
		/// Both methods move only the component's own defined properties, not a full component
		/// image. Delphi's WriteComponent writes the filer signature, the class name, the component
		/// name, the published and defined properties and the child components. Its ReadComponent
		/// reads that image back and creates the component when Instance is nil; here Instance is
		/// only filled in and is never created.
		/// </summary>
		public Component ReadComponent(Component Instance) { new TReader(this, 4096).ReadData(Instance); return Instance; }

		public long CopyFrom(TStream Source, long Count)
		{
			if (Count == 0) { Source.Position = 0; Count = Source.Size; }
			long Result = Count;
			byte[] Buffer = new byte[Math.Min(Count, 0xF000)];
			while (Count > 0)
			{
				int N = (int)Math.Min(Count, Buffer.Length);
				Source.ReadBuffer(Buffer, N);
				WriteBuffer(Buffer, N);
				Count -= N;
			}
			return Result;
		}

		public void Free() { Dispose(); }
		public virtual void Dispose() { }
	}

	/// <summary>A stream over a .NET stream.</summary>
	public class TCLRStreamWrapper : TStream
	{
		protected Stream FHandle;

		public TCLRStreamWrapper(Stream AHandle) { FHandle = AHandle; }
		public Stream Handle { get { return FHandle; } }
		public override int Read(byte[] Buffer, int Offset, int Count) { return FHandle.Read(Buffer, Offset, Count); }
		public override int Write(byte[] Buffer, int Offset, int Count) { FHandle.Write(Buffer, Offset, Count); return Count; }
		public override long Seek(long Offset, TSeekOrigin Origin) { return FHandle.Seek(Offset, (SeekOrigin)Origin); }
		public override void SetSize(long NewSize) { FHandle.SetLength(NewSize); }
		public override void Dispose() { FHandle.Dispose(); }
	}

	public class TFileStream : TCLRStreamWrapper
	{
		public const ushort fmCreate = 0xFFFF, fmOpenRead = 0, fmOpenWrite = 1;

		public TFileStream(string FileName, ushort Mode)
			: base(Mode == fmCreate ? new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite)
				: new FileStream(FileName, FileMode.Open, (Mode & 3) == fmOpenRead ? FileAccess.Read : (Mode & 3) == fmOpenWrite ? FileAccess.Write : FileAccess.ReadWrite, FileShare.ReadWrite)) { }
	}

	public class TCustomMemoryStream : TCLRStreamWrapper
	{
		public TCustomMemoryStream() : base(new MemoryStream()) { }
		public byte[] Memory { get { return ((MemoryStream)FHandle).GetBuffer(); } }
	}

	public class TMemoryStream : TCustomMemoryStream
	{
		public void LoadFromStream(TStream Stream) { Stream.Position = 0; FHandle.SetLength(0); CopyFrom(Stream, 0); Position = 0; }
	}

	/// <summary>A memory stream read and written as a string.</summary>
	public class TStringStream : TCustomMemoryStream
	{
		public TStringStream(string AString) { WriteString(AString); Position = 0; }
		public string DataString { get { return Encoding.Default.GetString(((MemoryStream)FHandle).ToArray()); } }
		public void WriteString(string AString) { byte[] B = Encoding.Default.GetBytes(AString ?? ""); WriteBuffer(B, B.Length); }
	}

	/// <summary>A COM stream over a Delphi stream, for the image-list streaming functions.</summary>
	public class TStreamAdapter : System.Runtime.InteropServices.ComTypes.IStream, IStream
	{
		private TStream FStream;
		private TStreamOwnership FOwnership;

		public TStreamAdapter(TStream Stream, TStreamOwnership Ownership) { FStream = Stream; FOwnership = Ownership; }

		public void Read(byte[] pv, int cb, IntPtr pcbRead)
		{
			int N = FStream.Read(pv, 0, cb);
			if (pcbRead != IntPtr.Zero) System.Runtime.InteropServices.Marshal.WriteInt32(pcbRead, N);
		}

		public void Write(byte[] pv, int cb, IntPtr pcbWritten)
		{
			int N = FStream.Write(pv, 0, cb);
			if (pcbWritten != IntPtr.Zero) System.Runtime.InteropServices.Marshal.WriteInt32(pcbWritten, N);
		}

		public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
		{
			long P = FStream.Seek(dlibMove, (TSeekOrigin)dwOrigin);
			if (plibNewPosition != IntPtr.Zero) System.Runtime.InteropServices.Marshal.WriteInt64(plibNewPosition, P);
		}

		public void SetSize(long libNewSize) { FStream.Size = libNewSize; }

		public void CopyTo(System.Runtime.InteropServices.ComTypes.IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
		{
			byte[] B = new byte[(int)cb];
			int N = FStream.Read(B, 0, B.Length);
			pstm.Write(B, N, pcbWritten);
			if (pcbRead != IntPtr.Zero) System.Runtime.InteropServices.Marshal.WriteInt64(pcbRead, N);
		}

		public void Commit(int grfCommitFlags) { }
		public void Revert() { }
		public void LockRegion(long libOffset, long cb, int dwLockType) { }
		public void UnlockRegion(long libOffset, long cb, int dwLockType) { }

		public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
		{
			pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
			pstatstg.type = 2;
			pstatstg.cbSize = FStream.Size;
		}

		public void Clone(out System.Runtime.InteropServices.ComTypes.IStream ppstm) { ppstm = new TStreamAdapter(FStream, TStreamOwnership.soReference); }

		public void Free() { if (FOwnership == TStreamOwnership.soOwned) FStream.Free(); }
	}

	/// <summary>A .NET stream over a Delphi stream.</summary>
	public class TStreamToCLRStream : Stream
	{
		private TStream FStream;

		private TStreamToCLRStream(TStream AStream) { FStream = AStream; }

		public static Stream GetStream(TStream AStream)
		{
			return AStream is TCLRStreamWrapper ? ((TCLRStreamWrapper)AStream).Handle : new TStreamToCLRStream(AStream);
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { return FStream.Size; } }
		public override long Position { get { return FStream.Position; } set { FStream.Position = value; } }
		public override void Flush() { }
		public override int Read(byte[] Buffer, int Offset, int Count) { return FStream.Read(Buffer, Offset, Count); }
		public override void Write(byte[] Buffer, int Offset, int Count) { FStream.Write(Buffer, Offset, Count); }
		public override long Seek(long Offset, SeekOrigin Origin) { return FStream.Seek(Offset, (TSeekOrigin)Origin); }
		public override void SetLength(long Value) { FStream.SetSize(Value); }
	}

	/// <summary>Reading and writing components: the base of TReader and TWriter.</summary>
	public class TFiler
	{
		protected TStream FStream;
		protected object FAncestor;
		protected Component FRoot, FLookupRoot;

		public TFiler(TStream Stream, int BufSize) { FStream = Stream; }

		public object Ancestor { get { return FAncestor; } set { FAncestor = value; } }
		public Component Root { get { return FRoot; } set { FRoot = value; } }

		public virtual void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) { }
		public virtual void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData) { }
		public void Free() { }
	}

	/// <summary>Reads values in the Delphi binary form (a value-type byte, then the value).</summary>
	public class TReader : TFiler
	{
		private Component FParent, FOwner;

		public TReader(TStream Stream, int BufSize) : base(Stream, BufSize) { }

		public Component Parent { get { return FParent; } set { FParent = value; } }
		public Component Owner { get { return FOwner; } set { FOwner = value; } }

		public TValueType ReadValue() { byte B = 0; FStream.ReadBuffer(ref B, 1); return (TValueType)B; }

		public TValueType NextValue()
		{
			TValueType Result = ReadValue();
			FStream.Position = FStream.Position - 1;
			return Result;
		}

		private void CheckValue(TValueType Value)
		{
			if (ReadValue() != Value) throw new EReadError(RTLConsts.SInvalidPropertyValue);
		}

		public void ReadListBegin() { CheckValue(TValueType.vaList); }
		public void ReadListEnd() { CheckValue(TValueType.vaNull); }
		public bool EndOfList() { return NextValue() == TValueType.vaNull; }

		public int ReadInteger()
		{
			switch (ReadValue())
			{
				case TValueType.vaInt8: { sbyte V = 0; FStream.ReadBuffer(ref V, 1); return V; }
				case TValueType.vaInt16: { short V = 0; FStream.ReadBuffer(ref V, 2); return V; }
				case TValueType.vaInt32: { int V = 0; FStream.ReadBuffer(ref V, 4); return V; }
				default: throw new EReadError(RTLConsts.SInvalidPropertyValue);
			}
		}

		public bool ReadBoolean()
		{
			TValueType V = ReadValue();
			if (V != TValueType.vaTrue && V != TValueType.vaFalse) throw new EReadError(RTLConsts.SInvalidPropertyValue);
			return V == TValueType.vaTrue;
		}

		private string ReadStr()
		{
			byte L = 0;
			FStream.ReadBuffer(ref L, 1);
			byte[] B = new byte[L];
			FStream.ReadBuffer(B, L);
			return Encoding.Default.GetString(B);
		}

		public string ReadString()
		{
			TValueType V = ReadValue();
			if (V == TValueType.vaString) return ReadStr();
			int L = 0;
			FStream.ReadBuffer(ref L, 4);
			if (V == TValueType.vaWString) { byte[] W = new byte[L * 2]; FStream.ReadBuffer(W, W.Length); return Encoding.Unicode.GetString(W); }
			byte[] B = new byte[L];
			FStream.ReadBuffer(B, L);
			return V == TValueType.vaUTF8String ? Encoding.UTF8.GetString(B) : Encoding.Default.GetString(B);
		}

		public string ReadIdent()
		{
			switch (ReadValue())
			{
				case TValueType.vaIdent: return ReadStr();
				case TValueType.vaFalse: return "False";
				case TValueType.vaTrue: return "True";
				case TValueType.vaNil: return "nil";
				case TValueType.vaNull: return "Null";
				default: throw new EReadError(RTLConsts.SInvalidPropertyValue);
			}
		}

		// Reads the items of a collection: each a list of Name=value properties set by name.
		public void ReadCollection(TCollection Collection)
		{
			// The vaCollection marker is read and checked here. In Delphi that marker is taken off
			// by the property reader before ReadCollection is called, so ReadCollection starts at
			// the first item.
			CheckValue(TValueType.vaCollection);
			Collection.BeginUpdate();
			try
			{
				Collection.Clear();
				while (!EndOfList())
				{
					TValueType V = NextValue();
					if (V == TValueType.vaInt8 || V == TValueType.vaInt16 || V == TValueType.vaInt32) ReadInteger();
					TCollectionItem Item = Collection.Add();
					ReadListBegin();
					while (!EndOfList()) ReadProperty(Item);
					ReadListEnd();
				}
				ReadListEnd();
			}
			finally { Collection.EndUpdate(); }
		}

		private string FPropName;
		private bool FPropRead;

		// A property name, then its value: a property the instance defines (DefineProperties) reads it
		// itself; a published property is set through reflection; anything else is skipped.
		protected void ReadProperty(object Instance)
		{
			FPropName = ReadStr();
			FPropRead = false;
			if (Instance is IPersistent) ((IPersistent)Instance).DefineProperties(this);
			if (FPropRead) return;
			PropertyInfo P = Instance.GetType().GetProperty(FPropName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
			object Value;
			switch (NextValue())
			{
				case TValueType.vaInt8: case TValueType.vaInt16: case TValueType.vaInt32: Value = ReadInteger(); break;
				case TValueType.vaTrue: case TValueType.vaFalse: Value = ReadBoolean(); break;
				case TValueType.vaIdent: Value = ReadIdent(); break;
				case TValueType.vaString: case TValueType.vaLString: case TValueType.vaWString: case TValueType.vaUTF8String: Value = ReadString(); break;
				// Values of other types are skipped and the property keeps its old value: sets,
				// floating-point values, currency, dates, Int64, nil, lists, collections and
				// binary data. Delphi's reader converts these into the property by its type, for
				// example a set of flags or a nested collection.
				default: SkipValue(); return;
			}
			// A property name that has no public writable property is dropped without a sound
			// here. Delphi's reader raises EReadError for an unknown property unless an OnError
			// handler marks the error as handled.
			if (P == null || !P.CanWrite) return;
			if (P.PropertyType.IsEnum) Value = Value is string ? Enum.Parse(P.PropertyType, (string)Value, true) : Enum.ToObject(P.PropertyType, Value);
			else Value = Convert.ChangeType(Value, P.PropertyType);
			P.SetValue(Instance, Value, null);
		}

		public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
		{
			if (FPropRead || ReadData == null || string.Compare(Name, FPropName, StringComparison.OrdinalIgnoreCase) != 0) return;
			ReadData(this);
			FPropRead = true;
		}

		public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
		{
			if (FPropRead || ReadData == null || string.Compare(Name, FPropName, StringComparison.OrdinalIgnoreCase) != 0) return;
			CheckValue(TValueType.vaBinary);
			int Count = 0;
			FStream.ReadBuffer(ref Count, 4);
			TMemoryStream Data = new TMemoryStream();
			if (Count > 0) Data.CopyFrom(FStream, Count);
			Data.Position = 0;
			ReadData(Data);
			FPropRead = true;
		}

		public void SkipValue()
		{
			int Count = 0;
			// Only the cases below are skipped past their data. For vaExtended, vaSingle,
			// vaCurrency, vaDate, vaInt64, vaSet and vaCollection only the type byte is read, so
			// the stream is left inside the value. Delphi's SkipValue also skips the bodies of all
			// of these.
			switch (ReadValue())
			{
				case TValueType.vaList: while (!EndOfList()) SkipValue(); ReadListEnd(); break;
				case TValueType.vaInt8: FStream.Position += 1; break;
				case TValueType.vaInt16: FStream.Position += 2; break;
				case TValueType.vaInt32: FStream.Position += 4; break;
				case TValueType.vaString: case TValueType.vaIdent: { byte L = 0; FStream.ReadBuffer(ref L, 1); FStream.Position += L; break; }
				case TValueType.vaBinary: case TValueType.vaLString: case TValueType.vaUTF8String: FStream.ReadBuffer(ref Count, 4); FStream.Position += Count; break;
				case TValueType.vaWString: FStream.ReadBuffer(ref Count, 4); FStream.Position += Count * 2; break;
			}
		}

		// Reads a component's properties until the end of its list.
		public virtual void ReadData(Component Instance)
		{
			while (!EndOfList()) ReadProperty(Instance);
			// Reads only the property list and one list end. Delphi's ReadData then reads the
			// owned child components up to a second list end; a stream that holds such children is
			// not understood here.
			ReadListEnd();
		}
	}

	/// <summary>Writes values in the Delphi binary form that TReader reads.</summary>
	public class TWriter : TFiler
	{
		public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize) { }

		public void WriteValue(TValueType Value) { FStream.WriteBuffer((byte)Value, 1); }
		public void WriteListBegin() { WriteValue(TValueType.vaList); }
		public void WriteListEnd() { WriteValue(TValueType.vaNull); }
		public void WriteBoolean(bool Value) { WriteValue(Value ? TValueType.vaTrue : TValueType.vaFalse); }

		public void WriteInteger(int Value)
		{
			if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) { WriteValue(TValueType.vaInt8); FStream.WriteBuffer((sbyte)Value, 1); }
			else if (Value >= short.MinValue && Value <= short.MaxValue) { WriteValue(TValueType.vaInt16); FStream.WriteBuffer((short)Value, 2); }
			else { WriteValue(TValueType.vaInt32); FStream.WriteBuffer(Value, 4); }
		}

		private void WriteStr(string S)
		{
			byte[] B = Encoding.Default.GetBytes(S);
			FStream.WriteBuffer((byte)B.Length, 1);
			FStream.WriteBuffer(B, B.Length);
		}

		// The properties a component defines itself (DefineProperties), each as its name and its data.
		public void WriteData(Component Instance)
		{
			// Writes only the properties the component defines itself, then one list end. Delphi's
			// WriteData also writes the published properties, and after the first list end it
			// writes the child components and a second list end.
			if (Instance is IPersistent) ((IPersistent)Instance).DefineProperties(this);
			WriteListEnd();
		}

		public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
		{
			if (!HasData || WriteData == null) return;
			WriteStr(Name);
			WriteData(this);
		}

		public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
		{
			if (!HasData || WriteData == null) return;
			WriteStr(Name);
			TMemoryStream Data = new TMemoryStream();
			WriteData(Data);
			WriteValue(TValueType.vaBinary);
			FStream.WriteBuffer((int)Data.Size, 4);
			Data.Position = 0;
			if (Data.Size > 0) CopyFrom(Data);
		}

		private void CopyFrom(TStream Data) { byte[] B = new byte[Data.Size]; Data.ReadBuffer(B, B.Length); FStream.WriteBuffer(B, B.Length); }
	}

	/// <summary>An item of a TCollection.</summary>
	public class TCollectionItem : TPersistent
	{
		private TCollection FCollection;
		private int FID;

		public TCollectionItem(TCollection Collection) { SetCollection(Collection); }

		/// <summary>The metaclass of collection items.</summary>
		public class ItemClassReference : ClassReference
		{
			public static ItemClassReference Instance = new ItemClassReference();
			public ItemClassReference() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }
		}

		public TCollection Collection { get { return FCollection; } set { SetCollection(value); } }
		public int ID { get { return FID; } }

		public int Index
		{
			get { return FCollection == null ? -1 : FCollection.FItems.IndexOf(this); }
			set
			{
				int Cur = Index;
				if (Cur < 0 || Cur == value) return;
				FCollection.FItems.RemoveAt(Cur);
				FCollection.FItems.Insert(value, this);
				Changed(true);
			}
		}

		public virtual string DisplayName { get { return GetDisplayName(); } set { } }
		protected virtual string GetDisplayName() { return GetType().Name; }

		protected virtual void SetCollection(TCollection Value)
		{
			if (FCollection == Value) return;
			if (FCollection != null) FCollection.RemoveItem(this);
			if (Value != null) Value.InsertItem(this);
		}

		internal void SetCollectionField(TCollection Value, int AID) { FCollection = Value; FID = AID; }

		protected void Changed(bool AllItems)
		{
			if (FCollection != null && FCollection.UpdateCount == 0) FCollection.Update(AllItems ? null : this);
		}

		protected override MarshalByRefObject GetOwner() { return FCollection; }
		public virtual void Dispose() { SetCollection(null); }
	}

	/// <summary>A list of items of one class.</summary>
	public class TCollection : TPersistent, IEnumerable
	{
		internal List<TCollectionItem> FItems = new List<TCollectionItem>();
		private Type FItemClass;
		private int FUpdateCount, FNextID;

		public TCollection(Type ItemClass) { FItemClass = ItemClass; }

		/// <summary>The metaclass of collections.</summary>
		public class CollectionClass2 : ClassReference
		{
			public static CollectionClass2 Instance = new CollectionClass2();
			public CollectionClass2() { FInstanceTypeHandle = typeof(TCollection).TypeHandle; }
		}

		public int Count { get { return FItems.Count; } }
		internal int UpdateCount { get { return FUpdateCount; } }
		public TCollectionItem this[int Index] { get { return GetItem(Index); } set { SetItem(Index, value); } }

		public virtual TCollectionItem Add()
		{
			TCollectionItem Item = (TCollectionItem)Activator.CreateInstance(FItemClass, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
			Added(ref Item);
			return Item;
		}

		public TCollectionItem Insert(int Index)
		{
			TCollectionItem Item = Add();
			Item.Index = Index;
			return Item;
		}

		internal void InsertItem(TCollectionItem Item)
		{
			FItems.Add(Item);
			Item.SetCollectionField(this, FNextID++);
			Notify(Item, TCollectionNotification.cnAdded);
			Changed();
		}

		internal void RemoveItem(TCollectionItem Item)
		{
			Notify(Item, TCollectionNotification.cnExtracting);
			FItems.Remove(Item);
			Item.SetCollectionField(null, Item.ID);
			Changed();
		}

		protected virtual void Added(ref TCollectionItem Item) { }
		protected virtual void Notify(TCollectionItem Item, TCollectionNotification Action) { }
		protected internal virtual void Update(TCollectionItem Item) { }
		protected void Changed() { if (FUpdateCount == 0) Update(null); }

		public TCollectionItem GetItem(int Index) { return FItems[Index]; }
		public void SetItem(int Index, TCollectionItem Value) { FItems[Index].Assign(Value); }

		public void Delete(int Index)
		{
			Notify(FItems[Index], TCollectionNotification.cnDeleting);
			FItems[Index].Dispose();
		}

		public void Clear()
		{
			if (FItems.Count == 0) return;
			BeginUpdate();
			try { while (FItems.Count > 0) FItems[FItems.Count - 1].Dispose(); }
			finally { EndUpdate(); }
		}

		public virtual void BeginUpdate() { FUpdateCount++; }
		public virtual void EndUpdate() { if (--FUpdateCount == 0) Changed(); }

		public override void Assign(MarshalByRefObject Source)
		{
			TCollection C = Source as TCollection;
			if (C == null) { base.Assign(Source); return; }
			BeginUpdate();
			try
			{
				Clear();
				foreach (TCollectionItem Item in C.FItems) Add().Assign(Item);
			}
			finally { EndUpdate(); }
		}

		public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }
	}

	/// <summary>A collection that knows its owner.</summary>
	public class TOwnedCollection : TCollection
	{
		private MarshalByRefObject FOwner;

		public TOwnedCollection(MarshalByRefObject AOwner, Type ItemClass) : base(ItemClass) { FOwner = AOwner; }

		/// <summary>The metaclass of owned collections.</summary>
		public class OwnedCollectionClass : ClassReference
		{
			public static OwnedCollectionClass Instance = new OwnedCollectionClass();
			public OwnedCollectionClass() { FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle; }

			public virtual object CreateInstance(MarshalByRefObject AOwner, TCollectionItem.ItemClassReference ItemClass) { return new TOwnedCollection(AOwner, ItemClass); }
		}

		public MarshalByRefObject Owner() { return FOwner; }
		protected override MarshalByRefObject GetOwner() { return FOwner; }
	}

	/// <summary>An action: a component that runs its OnExecute for its clients (TBasicAction).</summary>
	public class TBasicAction : Component, IComponentHooks, IPersistent
	{
		protected internal List<TBasicActionLink> FClients = new List<TBasicActionLink>();
		private Component FActionComponent;
		private TNotifyEvent FOnChange, FOnExecute, FOnUpdate;

		public TBasicAction(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		public Component ActionComponent { get { return FActionComponent; } set { FActionComponent = value; } }
		public event TNotifyEvent OnExecute { add { FOnExecute += value; } remove { FOnExecute -= value; } }
		public event TNotifyEvent OnUpdate { add { FOnUpdate += value; } remove { FOnUpdate -= value; } }
		protected internal event TNotifyEvent OnChange { add { FOnChange += value; } remove { FOnChange -= value; } }
		public TNotifyEvent get_OnExecute() { return FOnExecute; }
		public virtual void set_OnExecute(TNotifyEvent Value) { FOnExecute = Value; Change(); }
		public TNotifyEvent get_OnUpdate() { return FOnUpdate; }
		public void set_OnUpdate(TNotifyEvent Value) { FOnUpdate = Value; }

		protected virtual void Change() { if (FOnChange != null) FOnChange(this); }

		public virtual bool Execute()
		{
			if (FOnExecute == null) return false;
			FOnExecute(this);
			return true;
		}

		public virtual bool Update()
		{
			if (FOnUpdate == null) return false;
			FOnUpdate(this);
			return true;
		}

		public virtual bool HandlesTarget(object Target) { return false; }
		public virtual void ExecuteTarget(object Target) { }
		public virtual void UpdateTarget(object Target) { }

		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public void RegisterChanges(TBasicActionLink Value) { Value.FAction = this; FClients.Add(Value); }
		public void UnRegisterChanges(TBasicActionLink Value) { FClients.Remove(Value); Value.FAction = null; }

		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void Free() { Dispose(); }

		public new virtual void Dispose()
		{
			while (FClients.Count > 0) FClients[FClients.Count - 1].Action = null;
			base.Dispose();
		}

		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
		protected internal virtual void SetName(string Value) { TComponentHelper.SetName(this, Value); }
		public virtual bool HasParent() { return TComponentHelper.HasParent(this); }
		public virtual Component GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
		protected internal virtual void SetParentComponent(Component Value) { TComponentHelper.SetParentComponent(this, Value); }
		void IComponentHooks.Loaded() { Loaded(); }
		void IComponentHooks.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
		void IComponentHooks.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		void IComponentHooks.SetName(string Value) { SetName(Value); }
		void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root) { }
		Component IComponentHooks.GetChildOwner() { return null; }
		Component IComponentHooks.GetChildParent() { return this; }
		void IComponentHooks.SetChildOrder(Component Child, int Order) { }
		void IComponentHooks.Updating() { TComponentHelper.Updating(this); }
		void IComponentHooks.Updated() { TComponentHelper.Updated(this); }
		void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponentHooks.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		void IComponentHooks.ValidateInsert(Component AComponent) { }
		void IComponentHooks.WriteState(TWriter Writer) { }
		void IComponentHooks.PaletteCreated() { }
		bool IComponentHooks.HasParent() { return HasParent(); }
		void IPersistent.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		void IPersistent.DefineProperties(TFiler Filer) { }
		MarshalByRefObject IPersistent.GetOwner() { return TComponentHelper.get_Owner(this); }
	}

	/// <summary>A container of non-visual components; the screen lists the ones that exist.</summary>
	public class TDataModule : Component
	{
		/// <summary>The metaclass of data modules.</summary>
		public class DataModuleClass : ClassReference
		{
			public static DataModuleClass Instance = new DataModuleClass();
			public DataModuleClass() { FInstanceTypeHandle = typeof(TDataModule).TypeHandle; }
		}

		public TDataModule(Component AOwner)
		{
			// The constructor only joins the owner and hands the module to AddDataModule. Delphi's
			// TDataModule constructor also loads the module's stored form data and raises
			// OnCreate, and its destructor passes the module to RemoveDataModule. Here no code
			// calls RemoveDataModule when the module is disposed.
			TComponentHelper.Create(this, AOwner);
			if (Units.Classes.AddDataModule != null) Units.Classes.AddDataModule(this);
		}
	}

	/// <summary>Joins a client (a control or a menu item) to its action.</summary>
	public class TBasicActionLink
	{
		internal TBasicAction FAction;
		private TNotifyEvent FOnChange;
		protected internal object FClient;

		public TBasicActionLink(object AClient) { FClient = AClient; AssignClient(AClient); }

		public TBasicAction Action
		{
			get { return FAction; }
			set
			{
				if (FAction == value) return;
				if (FAction != null) FAction.UnRegisterChanges(this);
				if (value != null) value.RegisterChanges(this);
				Change();
			}
		}

		public event TNotifyEvent OnChange { add { FOnChange += value; } remove { FOnChange -= value; } }

		protected virtual void AssignClient(object AClient) { }
		protected virtual void Change() { if (FOnChange != null) FOnChange(FAction); }
		public virtual bool Execute(Component AComponent) { if (FAction == null) return false; FAction.ActionComponent = AComponent; try { return FAction.Execute(); } finally { if (FAction != null) FAction.ActionComponent = null; } }
		public virtual bool Update() { return FAction != null && FAction.Update(); }
		public void Free() { Action = null; }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Classes unit's routines and variables.</summary>
	public static partial class Classes
	{
		public static TNotifyEvent WakeMainThread;
		public static System.Threading.ReaderWriterLock GlobalNameSpace = new System.Threading.ReaderWriterLock();
		public static Delegate ApplicationHandleException, ApplicationShowException;
		public static DataModuleAddHandler AddDataModule;
		public static DataModuleRemoveHandler RemoveDataModule;

		private static readonly Dictionary<string, Type> FClasses = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<Type, Delegate[]> FIntConsts = new Dictionary<Type, Delegate[]>();
		private static readonly List<TFindGlobalComponent> FFindGlobalComponents = new List<TFindGlobalComponent>();

		public static bool IdentToInt(string Ident, ref int Int, TIdentMapEntry[] Map)
		{
			foreach (TIdentMapEntry E in Map)
				if (string.Compare(E.Name, Ident, StringComparison.OrdinalIgnoreCase) == 0) { Int = E.Value; return true; }
			return false;
		}

		public static bool IntToIdent(int Int, ref string Ident, TIdentMapEntry[] Map)
		{
			foreach (TIdentMapEntry E in Map)
				if (E.Value == Int) { Ident = E.Name; return true; }
			return false;
		}

		// The converters the form reader uses for the integer properties of this type (colours, cursors, ...).
		public static void RegisterIntegerConsts(Type IntegerType, TIdentToInt IdentToIntFn, TIntToIdent IntToIdentFn)
		{
			FIntConsts[IntegerType] = new Delegate[] { IdentToIntFn, IntToIdentFn };
		}

		public static TIdentToInt FindIdentToInt(Type IntegerType)
		{
			Delegate[] D;
			return FIntConsts.TryGetValue(IntegerType, out D) ? (TIdentToInt)D[0] : null;
		}

		public static void RegisterClass(Type AClass) { FClasses[AClass.Name] = AClass; }

		public static Type GetClass(string AClassName)
		{
			Type T;
			return FClasses.TryGetValue(AClassName, out T) ? T : null;
		}

		/// <summary>
		/// Does nothing here, so every registered class stays visible to GetClass. Delphi's
		/// GroupDescendentsWith moves the descendants of AClass into the group of AClassGroup.
		/// </summary>
		public static void GroupDescendentsWith(Type AClass, Type AClassGroup) { }
		public static void RegisterFindGlobalComponentProc(TFindGlobalComponent AFindGlobalComponent) { FFindGlobalComponents.Add(AFindGlobalComponent); }

		public static Component FindGlobalComponent(string Name)
		{
			foreach (TFindGlobalComponent F in FFindGlobalComponents)
			{
				Component C = F(Name);
				if (C != null) return C;
			}
			return null;
		}

		/// <summary>
		/// Does nothing here. Delphi removes any pending fixups of component references that point
		/// into Root.
		/// </summary>
		public static void RemoveFixupReferences(Component Root, string RootName) { }
		/// <summary>
		/// Always returns false and runs nothing. Delphi's CheckSynchronize runs the methods that
		/// threads queued with Synchronize and returns true when at least one of them ran.
		/// </summary>
		public static bool CheckSynchronize(int Timeout) { return false; }

		public static bool DelegatesEqual(Delegate A, Delegate B)
		{
			if (A == null || B == null) return A == null && B == null;
			return A.Method == B.Method && ReferenceEquals(A.Target, B.Target);
		}
	}
}
