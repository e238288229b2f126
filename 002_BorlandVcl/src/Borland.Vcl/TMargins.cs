/*
 * Stores four margin sizes for a control and converts between the control's own bounds and the
 * larger margin box around it. The Left, Top, Right and Bottom setters go through SetMargin, and
 * SetBounds and AssignTo also store values; each of these raises Change, which calls the single
 * OnChange handler. GetControlBound and SetControlBounds add or subtract the margins only while
 * the control has AlignWithMargins set and has a parent; otherwise they pass bounds through
 * unchanged. The constructor binds the control first and then applies defaults through
 * MarginsClass.InitDefaults. The persistence and class-reference members forward to
 * TPersistentHelper and TObjectHelper.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.Controls")]
	public partial class TMargins : System.MarshalByRefObject, IPersistent
	{
		internal TMarginSize FBottom;
		internal TControl FControl;
		internal TMarginSize FLeft;
		internal TNotifyEvent FOnChange;
		internal TMarginSize FRight;
		internal TMarginSize FTop;

		/// <summary>
		/// Index 0 to 3 selects left, top, right or bottom, matching the property setters. Any
		/// other index does nothing. Change fires only when the stored value actually differs, so
		/// setting the same value twice raises no notification.
		/// </summary>
		internal void SetMargin(int Index, TMarginSize Value)
		{
			switch (Index)
			{
				case 0:
					if (Value != FLeft)
					{
						FLeft = Value;
						Change();
					}
					break;
				case 1:
					if (Value != FTop)
					{
						FTop = Value;
						Change();
					}
					break;
				case 2:
					if (Value != FRight)
					{
						FRight = Value;
						Change();
					}
					break;
				case 3:
					if (Value != FBottom)
					{
						FBottom = Value;
						Change();
					}
					break;
			}
		}
		/// <summary>
		/// Passes this instance as the sender. With no handler attached, the call has no effect.
		/// </summary>
		protected internal virtual void Change()
		{
			if (FOnChange != null) FOnChange(this);
		}
		/// <summary>
		/// Writes the destination's fields directly rather than through SetMargin, so the
		/// destination raises Change exactly once, even when every value was already equal. A
		/// destination that is not TMargins falls back to the generic helper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TMargins)
			{
				TMargins ttDest = Dest as TMargins;
				ttDest.FLeft = FLeft;
				ttDest.FTop = FTop;
				ttDest.FRight = FRight;
				ttDest.FBottom = FBottom;
				ttDest.Change();
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		/// <summary>
		/// Indexes 0 to 3 read the control's current Left, Top, Width and Height; 4 to 7 read its
		/// Explicit values. Example: with Left 10, Width 50 and margins left 3, right 4, aligned
		/// with a parent, index 0 gives 7 and index 2 gives 57. It returns 0 when there is no
		/// control or the index is unknown.
		/// </summary>
		protected internal virtual int GetControlBound(int Index)
		{
			int Result = 0;
			if (FControl != null)
			{
				switch (Index)
				{
					case 0:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.Left - (int)FLeft;
						else
							Result = FControl.Left;
						break;
					case 1:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.Top - (int)FTop;
						else
							Result = FControl.Top;
						break;
					case 2:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.Width + (int)FLeft + (int)FRight;
						else
							Result = FControl.Width;
						break;
					case 3:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.Height + (int)FTop + (int)FBottom;
						else
							Result = FControl.Height;
						break;
					case 4:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.ExplicitLeft - (int)FLeft;
						else
							Result = FControl.ExplicitLeft;
						break;
					case 5:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.ExplicitTop - (int)FTop;
						else
							Result = FControl.ExplicitTop;
						break;
					case 6:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.ExplicitWidth + (int)FLeft + (int)FRight;
						else
							Result = FControl.ExplicitWidth;
						break;
					case 7:
						if (FControl.AlignWithMargins && (FControl.Parent != null))
							Result = FControl.ExplicitHeight + (int)FTop + (int)FBottom;
						else
							Result = FControl.ExplicitHeight;
						break;
				}
			}
			return Result;
		}
		protected internal TControl Control
		{
			get
			{
				TControl Result = FControl;
				return Result;
			}
		}
		/// <summary>
		/// FControl is assigned before InitDefaults runs. InitDefaults writes the fields directly,
		/// so construction raises no Change.
		/// </summary>
		public TMargins(TControl Control)
		{
			TPersistentHelper.Create(this);
			FControl = Control;
			(ClassType() as MarginsClass).InitDefaults(this);
		}
		public void SetControlBounds([In] TRect ARect, [DefaultParameterValue(false)] bool Aligning)
		{
			// Converts the rectangle's right and bottom edges into a width and height before
			// delegating.
			SetControlBounds(ARect.Left, ARect.Top, ARect.Right - ARect.Left, ARect.Bottom - ARect.Top, Aligning);
		}
		// Sets the control's bounds from the bounds of its margin box; aligning moves it without touching its anchors.
		public void SetControlBounds(int ALeft, int ATop, int AWidth, int AHeight, [DefaultParameterValue(false)] bool Aligning)
		{
			if (FControl != null)
			{
				if (Aligning)
				{
					FControl.FAnchorMove = true;
					FControl.FControlState |= TControlState.csAligning;
				}
				try
				{
					// This is the inverse of GetControlBound. Example: a margin box of 0,0,100,50
					// with all margins at 3 places the control at 3,3 with size 94 by 44.
					if (FControl.AlignWithMargins && (FControl.Parent != null))
						FControl.SetBounds(ALeft + (int)FLeft, ATop + (int)FTop, AWidth - ((int)FLeft + (int)FRight), AHeight - ((int)FTop + (int)FBottom));
					else
						FControl.SetBounds(ALeft, ATop, AWidth, AHeight);
				}
				finally
				{
					// The finally block clears the aligning flags even if SetBounds throws, so the
					// control is not left marked as aligning.
					if (Aligning)
					{
						FControl.FAnchorMove = false;
						FControl.FControlState &= ~TControlState.csAligning;
					}
				}
			}
		}
		/// <summary>
		/// The arguments are the four margin sizes in left, top, right, bottom order, not a
		/// rectangle. A change to any of them replaces all four and raises a single Change rather
		/// than one per side.
		/// </summary>
		public void SetBounds(int ALeft, int ATop, int ARight, int ABottom)
		{
			if (((int)FLeft != ALeft) || ((int)FTop != ATop) || ((int)FRight != ARight) || ((int)FBottom != ABottom))
			{
				FLeft = (TMarginSize)ALeft;
				FTop = (TMarginSize)ATop;
				FRight = (TMarginSize)ARight;
				FBottom = (TMarginSize)ABottom;
				Change();
			}
		}
		/// <summary>
		/// This and the next three properties report the margin-box rectangle of the control's
		/// current bounds, through GetControlBound indexes 0 to 3.
		/// </summary>
		[Browsable(false)]
		public int ControlLeft
		{
			get
			{
				int Result = GetControlBound(0);
				return Result;
			}
		}
		[Browsable(false)]
		public int ControlTop
		{
			get
			{
				int Result = GetControlBound(1);
				return Result;
			}
		}
		[Browsable(false)]
		public int ControlWidth
		{
			get
			{
				int Result = GetControlBound(2);
				return Result;
			}
		}
		[Browsable(false)]
		public int ControlHeight
		{
			get
			{
				int Result = GetControlBound(3);
				return Result;
			}
		}
		/// <summary>
		/// This and the next three properties do the same for the control's Explicit bounds,
		/// through indexes 4 to 7.
		/// </summary>
		[Browsable(false)]
		public int ExplicitLeft
		{
			get
			{
				int Result = GetControlBound(4);
				return Result;
			}
		}
		[Browsable(false)]
		public int ExplicitTop
		{
			get
			{
				int Result = GetControlBound(5);
				return Result;
			}
		}
		[Browsable(false)]
		public int ExplicitWidth
		{
			get
			{
				int Result = GetControlBound(6);
				return Result;
			}
		}
		[Browsable(false)]
		public int ExplicitHeight
		{
			get
			{
				int Result = GetControlBound(7);
				return Result;
			}
		}
		/// <summary>
		/// Synchronized instance methods lock on this object, so reads and writes of the handler
		/// are serialized with each other and with the event accessors.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent Result = FOnChange;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		/// <summary>
		/// The event holds one handler only. Adding a handler replaces any previous one, and
		/// removing clears the slot only when the given handler is the current one.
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
				if (get_OnChange() == value)
				{
					set_OnChange(null);
				}
			}
		}
		/// <summary>
		/// The designer default of 3 matches the value that InitDefaults assigns to every side.
		/// </summary>
		[Browsable(true), DefaultValue(3)]
		public TMarginSize Left
		{
			get
			{
				TMarginSize Result = FLeft;
				return Result;
			}
			set
			{
				SetMargin(0, value);
			}
		}
		[Browsable(true), DefaultValue(3)]
		public TMarginSize Top
		{
			get
			{
				TMarginSize Result = FTop;
				return Result;
			}
			set
			{
				SetMargin(1, value);
			}
		}
		[Browsable(true), DefaultValue(3)]
		public TMarginSize Right
		{
			get
			{
				TMarginSize Result = FRight;
				return Result;
			}
			set
			{
				SetMargin(2, value);
			}
		}
		[Browsable(true), DefaultValue(3)]
		public TMarginSize Bottom
		{
			get
			{
				TMarginSize Result = FBottom;
				return Result;
			}
			set
			{
				SetMargin(3, value);
			}
		}
		/// <summary>
		/// This and the following persistence members forward to TPersistentHelper, and the
		/// explicit IPersistent implementations route back to the virtual methods, so overrides
		/// also take effect through the interface.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		System.MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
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
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// These static methods take the class reference as Self and forward it to TObjectHelper.
		/// </summary>
		public static string ClassName(TMargins.MarginsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TMargins.MarginsClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TMargins.MarginsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static System.Type ClassInfo(TMargins.MarginsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TMargins.MarginsClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static System.Reflection.MemberInfo MethodAddress(TMargins.MarginsClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TMargins.MarginsClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MarginsClass : ClassReference
		{
			/// <summary>
			/// A shared class reference for TMargins. Its constructor records TMargins' type
			/// handle.
			/// </summary>
			public static readonly MarginsClass instance = new TMargins.MarginsClass();
			public MarginsClass()
			{
				FInstanceTypeHandle = typeof(TMargins).TypeHandle;
			}
			/// <summary>
			/// This is virtual, so a derived class reference can change the defaults. The
			/// constructor calls it through ClassType(), cast to MarginsClass.
			/// </summary>
			protected internal virtual void InitDefaults(TMargins Margins)
			{
				Margins.FLeft = (TMarginSize)3U;
				Margins.FRight = (TMarginSize)3U;
				Margins.FTop = (TMarginSize)3U;
				Margins.FBottom = (TMarginSize)3U;
			}
			/// <summary>
			/// Builds a new TMargins bound to the given control.
			/// </summary>
			public virtual object CreateMargins(TControl Control)
			{
				object Result = new TMargins(Control);
				return Result;
			}
		}
	}
}
