/*
 * Holds a control's minimum and maximum width and height, where a maximum of 0 means no upper
 * bound. All four properties write through SetConstraints, which keeps each minimum no larger than
 * a nonzero maximum by adjusting the opposite bound. SetConstraints raises the single OnChange
 * handler only when a value actually changes. The remaining members implement IPersistent and
 * TObject-style behaviour by forwarding to TPersistentHelper and TObjectHelper.
 * SizeConstraintsClass builds instances bound to a control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{

	[TUnitName("Borland.Vcl.Controls")]
	public partial class TSizeConstraints : System.MarshalByRefObject, IPersistent
	{
		internal TControl FControl;
		internal TConstraintSize FMaxHeight;
		internal TConstraintSize FMaxWidth;
		internal TConstraintSize FMinHeight;
		internal TConstraintSize FMinWidth;
		internal TNotifyEvent FOnChange;

		/// <summary>
		/// Index 0 to 3 selects MaxHeight, MaxWidth, MinHeight and MinWidth; any other index does
		/// nothing. For example, MinHeight 100 and then MaxHeight 50 lowers MinHeight to 50, while
		/// MaxHeight 0 leaves MinHeight alone.
		/// </summary>
		internal void SetConstraints(int Index, TConstraintSize Value)
		{
			switch (Index)
			{
				case 0:
					if (Value != FMaxHeight)
					{
						FMaxHeight = Value;
						// The comparison is unsigned, and a zero maximum is skipped, so a zero
						// maximum never pulls the minimum down.
						if (((uint)Value > 0) && ((uint)Value < (uint)FMinHeight))
						{
							FMinHeight = Value;
						};
						Change();
					};
					break;
				case 1:
					if (Value != FMaxWidth)
					{
						FMaxWidth = Value;
						if (((uint)Value > 0) && ((uint)Value < (uint)FMinWidth))
						{
							FMinWidth = Value;
						};
						Change();
					};
					break;
				case 2:
					if (Value != FMinHeight)
					{
						FMinHeight = Value;
						// Raising the minimum above a nonzero maximum lifts the maximum too: with
						// MaxHeight 150, setting MinHeight 200 gives MaxHeight 200; with MaxHeight
						// 0, the maximum stays 0.
						if (((uint)FMaxHeight > 0) && ((uint)Value > (uint)FMaxHeight))
						{
							FMaxHeight = Value;
						};
						Change();
					};
					break;
				case 3:
					if (Value != FMinWidth)
					{
						FMinWidth = Value;
						if (((uint)FMaxWidth > 0) && ((uint)Value > (uint)FMaxWidth))
						{
							FMaxWidth = Value;
						};
						Change();
					};
					break;
			};
		}

		protected internal virtual void Change()
		{
			// The sender is this constraints object; with no handler set, nothing happens.
			if (FOnChange != null)
				FOnChange((Object)this);
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// Fields are copied directly, which skips the bound adjustment in SetConstraints, and
			// the target raises Change once for all four values. Any other destination goes to the
			// generic persistent assignment.
			if (((Dest as TSizeConstraints) != null))
			{
				TSizeConstraints Constraints = Dest as TSizeConstraints;
				Constraints.FMinHeight = this.FMinHeight;
				Constraints.FMaxHeight = this.FMaxHeight;
				Constraints.FMinWidth = this.FMinWidth;
				Constraints.FMaxWidth = this.FMaxWidth;
				Constraints.Change();
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
			;
		}

		void IPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		protected internal TControl Control
		{
			get
			{
				TControl RESULT = FControl;
				return RESULT;
			}

		}

		public TSizeConstraints(TControl Control)
		{
			TPersistentHelper.Create(this);
			FControl = Control;
		}

		/// <summary>
		/// These synchronized accessors lock on this instance, so reads and writes of the handler
		/// do not interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent RESULT = FOnChange;
			return RESULT;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// Holds a single handler: adding replaces whatever was set, and removing clears it only
		/// when the given handler is the current one.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnChange(), value))
				{
					set_OnChange(null);
				};
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public TConstraintSize MaxHeight
		{
			get
			{
				TConstraintSize RESULT = FMaxHeight;
				return RESULT;
			}

			set
			{
				SetConstraints(0, value);
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public TConstraintSize MaxWidth
		{
			get
			{
				TConstraintSize RESULT = FMaxWidth;
				return RESULT;
			}

			set
			{
				SetConstraints(1, value);
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public TConstraintSize MinHeight
		{
			get
			{
				TConstraintSize RESULT = FMinHeight;
				return RESULT;
			}

			set
			{
				SetConstraints(2, value);
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public TConstraintSize MinWidth
		{
			get
			{
				TConstraintSize RESULT = FMinWidth;
				return RESULT;
			}

			set
			{
				SetConstraints(3, value);
			}
		}

		/// <summary>
		/// These IPersistent members and their explicit interface forms forward to
		/// TPersistentHelper, so overrides of the virtual ones are also reached through the
		/// interface.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		System.MarshalByRefObject IPersistent.GetOwner()
		{
			return GetOwner();
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Free, ClassType and the members after them forward to TObjectHelper; the static ones
		/// take the class reference as Self.
		/// </summary>
		public void Free()
		{
			global::Borland.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference RESULT = global::Borland.Delphi.TObjectHelper.ClassType(this);
			return RESULT;
		}

		[TMethod(4u)]
		public static string ClassName(SizeConstraintsClass Self)
		{
			return global::Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(SizeConstraintsClass Self, string Name)
		{
			return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(SizeConstraintsClass Self)
		{
			return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(SizeConstraintsClass Self)
		{
			return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(SizeConstraintsClass Self, ClassReference AClass)
		{
			return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(SizeConstraintsClass Self, string AName)
		{
			return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(SizeConstraintsClass Self, System.Reflection.MemberInfo ACode)
		{
			return global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		static TSizeConstraints()
		{
			// Runs the Controls unit's class constructor before these constraints are used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
		}

		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public partial class SizeConstraintsClass : global::Borland.Delphi.ClassReference
		{
			// The class reference of TSizeConstraints.
			public static SizeConstraintsClass Instance;

			public SizeConstraintsClass()
			{
				FInstanceTypeHandle = typeof(TSizeConstraints).TypeHandle;
			}

			static SizeConstraintsClass()
			{
				Instance = new SizeConstraintsClass();
				// Instance is created first, and then TSizeConstraints' class constructor is
				// forced, so both are ready for use.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSizeConstraints).TypeHandle);
			}

			public virtual object CreateSizeConstraints(TControl Control)
			{
				// Returns a new constraints object bound to the given Control.
				object RESULT = new global::Borland.Vcl.TSizeConstraints(Control);
				return RESULT;
			}

		}
	}
}
