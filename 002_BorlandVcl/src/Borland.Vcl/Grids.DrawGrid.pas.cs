#pragma warning disable 109
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.CompilerServices;
namespace Borland.Vcl
{
	using System.Runtime.InteropServices;
	using System.ComponentModel;

	[TUnitName("Borland.Vcl.Grids")]
	public partial class TDrawGrid : TCustomDrawGrid
	{
		/// <seealso cref="P:Borland.Vcl.TControl.Align"/>
		#region Property Align 'Align'
		[DefaultValue(TAlign.alNone)]
		[Browsable(true)]
		public TAlign Align
		{
			// Reads TControl.Align from the base. There is no backing field here, so this property
			// and base.Align can never disagree. DefaultValue(TAlign.alNone) gives designers
			// alNone as the reset value. DebuggerHidden stops the debugger from stepping into this
			// one-line forward.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.Align;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				// Any layout or repaint work that follows a change belongs to the base setter.
				// This setter adds nothing before or after that call, so assigning the current
				// value again behaves exactly as the base decides.
				base.Align = value;
			}
		}
		 // property Align
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.Anchors"/>
		#region Property Anchors 'Anchors'
		[SpecialName]
		public TAnchors get_Anchors()
		{
			// Anchors is exposed as a SpecialName get_/set_ method pair rather than as a property
			// block. Both methods read and write the base TControl.Anchors.
			return base.Anchors;
		}

		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			// Hands the new anchor set to the base unchanged. Nothing here checks or adjusts the
			// value first.
			base.Anchors = Value;
		}

		/// <summary>
		/// Returns the base's stored_Anchors result unchanged. This class adds no condition of its
		/// own, so any change to the base rule changes this answer too.
		/// </summary>
		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		#endregion // property Anchors

		/// <seealso cref="P:Borland.Vcl.TWinControl.BevelEdges"/>
		#region Property BevelEdges 'BevelEdges'
		[DefaultValue((short)15)]
		[Browsable(true)]
		public TBevelEdges BevelEdges
		{
			// The default is written as (short)15, the numeric form of the set, rather than as
			// named members. Designers compare the current value with this number through
			// DefaultValueAttribute. If it drifts from the value the base really starts with, an
			// untouched BevelEdges will be treated as non-default.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.BevelEdges;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.BevelEdges = value;
			}
		}
		 // property BevelEdges
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.BevelInner"/>
		#region Property BevelInner 'BevelInner'
		[DefaultValue(TBevelCut.bvRaised)]
		[Browsable(true)]
		public TBevelCut BevelInner
		{
			// BevelInner and BevelOuter share the TBevelCut type but declare different defaults:
			// bvRaised here and bvLowered below. Swapping the two attributes would make each
			// property look modified at its real starting value.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.BevelInner;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				// Passes the cut style to the base TWinControl.BevelInner. Any repaint caused by
				// the change comes from the base.
				base.BevelInner = value;
			}
		}
		 // property BevelInner
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.BevelKind"/>
		#region Property BevelKind 'BevelKind'
		[DefaultValue(TBevelKind.bkNone)]
		[Browsable(true)]
		public TBevelKind BevelKind
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.BevelKind;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.BevelKind = value;
			}
		}
		 // property BevelKind
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.BevelOuter"/>
		#region Property BevelOuter 'BevelOuter'
		[DefaultValue(TBevelCut.bvLowered)]
		[Browsable(true)]
		public TBevelCut BevelOuter
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.BevelOuter;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.BevelOuter = value;
			}
		}
		 // property BevelOuter
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.BevelWidth"/>
		#region Property BevelWidth 'BevelWidth'
		[DefaultValue(1)]
		[Browsable(true)]
		public TBevelWidth BevelWidth
		{
			// Forwards to TWinControl.BevelWidth. Any range check on the width happens in the base
			// setter, because this getter and the setter below pass values through untouched.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.BevelWidth;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.BevelWidth = value;
			}
		}
		 // property BevelWidth
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.BiDiMode"/>
		#region Property BiDiMode 'BiDiMode'
		[SpecialName]
		public TBiDiMode get_BiDiMode()
		{
			// Returns the base bidirectional mode. It is exposed in get_/set_/stored_ form, like
			// Anchors, Color, Ctl3D, Enabled, Font, ShowHint and Visible.
			return base.BiDiMode;
		}

		[SpecialName]
		public void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}

		/// <summary>
		/// Has no logic of its own. It forwards the base's stored_BiDiMode answer, just as the
		/// other stored_ methods in this class do for their properties.
		/// </summary>
		public bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}
		#endregion // property BiDiMode

		/// <seealso cref="P:Borland.Vcl.TWinControl.BorderStyle"/>
		#region Property BorderStyle 'BorderStyle'
		[DefaultValue(TBorderStyle.bsSingle)]
		[Browsable(true)]
		public TBorderStyle BorderStyle
		{
			// bsSingle is the declared default border. The attribute only informs designers; the
			// actual starting border is set by the base.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.BorderStyle;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.BorderStyle = value;
			}
		}
		 // property BorderStyle
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.Color"/>
		#region Property Color 'Color'
		[SpecialName]
		public TColor get_Color()
		{
			// Reads the base TControl.Color.
			return base.Color;
		}

		[SpecialName]
		public void set_Color(TColor Value)
		{
			// Assigns the base Color.
			base.Color = Value;
		}

		/// <summary>
		/// Mirrors the base's stored_Color result.
		/// </summary>
		public bool stored_Color()
		{
			return base.stored_Color();
		}
		#endregion // property Color

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.ColCount"/>
		#region Property ColCount 'ColCount'
		[DefaultValue(5)]
		[Browsable(true)]
		public int ColCount
		{
			// The column count lives in the base grid. With the declared defaults of 5 columns and
			// 1 fixed column, a grid left at both defaults has 5 - 1 = 4 non-fixed columns.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ColCount;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				// Setting the count goes straight to the base. Any check against FixedCols, and
				// any resizing of per-column data, happens in the base setter.
				base.ColCount = value;
			}
		}
		 // property ColCount
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.Constraints"/>
		#region Property Constraints 'Constraints'
		[Browsable(true)]
		public TSizeConstraints Constraints
		{
			// Constraints has no DefaultValue because an attribute argument must be a constant and
			// cannot be a TSizeConstraints object. Only Browsable(true) is applied.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.Constraints;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				// Hands the object reference to base.Constraints. How the base takes in the new
				// constraints is decided there.
				base.Constraints = value;
			}
		}
		 // property Constraints
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.Ctl3D"/>
		#region Property Ctl3D 'Ctl3D'
		[SpecialName]
		public bool get_Ctl3D()
		{
			// Reads the base Ctl3D flag. ParentCtl3D further down is a separate property that also
			// forwards to the base.
			return base.Ctl3D;
		}

		[SpecialName]
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		/// <summary>
		/// Forwards the base's stored_Ctl3D result.
		/// </summary>
		public bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		#endregion // property Ctl3D

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.DefaultColWidth"/>
		#region Property DefaultColWidth 'DefaultColWidth'
		[DefaultValue(64)]
		[Browsable(true)]
		public int DefaultColWidth
		{
			// 64 is the width that designers treat as the default column width. The value itself
			// is kept by the base TCustomGrid.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.DefaultColWidth;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				// Writes the new default width to the base. Whether existing columns are re-laid
				// out is decided there.
				base.DefaultColWidth = value;
			}
		}
		 // property DefaultColWidth
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.DefaultRowHeight"/>
		#region Property DefaultRowHeight 'DefaultRowHeight'
		[DefaultValue(24)]
		[Browsable(true)]
		public int DefaultRowHeight
		{
			// 24 is the declared designer default for row height. Like DefaultColWidth, it is
			// stored only in the base.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.DefaultRowHeight;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.DefaultRowHeight = value;
			}
		}
		 // property DefaultRowHeight
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.DefaultDrawing"/>
		#region Property DefaultDrawing 'DefaultDrawing'
		[DefaultValue(true)]
		[Browsable(true)]
		public bool DefaultDrawing
		{
			// Reads the base DefaultDrawing flag. This class neither paints nor consults the flag
			// itself.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.DefaultDrawing;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.DefaultDrawing = value;
			}
		}
		 // property DefaultDrawing
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.DragCursor"/>
		#region Property DragCursor 'DragCursor'
		[DefaultValue(TCursor.crDrag)]
		[Browsable(true)]
		public TCursor DragCursor
		{
			// DragCursor, DragKind and DragMode share one shape: a plain forward to TControl.
			// Their declared defaults are crDrag, dkDrag and dmManual respectively.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.DragCursor;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.DragCursor = value;
			}
		}
		 // property DragCursor
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.DragKind"/>
		#region Property DragKind 'DragKind'
		[DefaultValue(TDragKind.dkDrag)]
		[Browsable(true)]
		public TDragKind DragKind
		{
			// The drag kind is read from the base TControl.DragKind.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.DragKind;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.DragKind = value;
			}
		}
		 // property DragKind
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.DragMode"/>
		#region Property DragMode 'DragMode'
		[DefaultValue(TDragMode.dmManual)]
		[Browsable(true)]
		public TDragMode DragMode
		{
			// The drag mode is read from the base TControl.DragMode.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.DragMode;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.DragMode = value;
			}
		}
		 // property DragMode
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.Enabled"/>
		#region Property Enabled 'Enabled'
		[SpecialName]
		public bool get_Enabled()
		{
			// Returns the base Enabled flag through the accessor-method form, not through a
			// property block.
			return base.Enabled;
		}

		[SpecialName]
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		/// <summary>
		/// Forwards the base's stored_Enabled result.
		/// </summary>
		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		#endregion // property Enabled

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.FixedColor"/>
		#region Property FixedColor 'FixedColor'
		[DefaultValue(TColor.clBtnFace)]
		[Browsable(true)]
		public TColor FixedColor
		{
			// clBtnFace is the declared default colour for fixed cells. It is independent of Color
			// above, which has no DefaultValue attribute here.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.FixedColor;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.FixedColor = value;
			}
		}
		 // property FixedColor
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.FixedCols"/>
		#region Property FixedCols 'FixedCols'
		[DefaultValue(1)]
		[Browsable(true)]
		public int FixedCols
		{
			// One fixed column is the declared default. Together with ColCount's default of 5,
			// that leaves four scrollable columns.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.FixedCols;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.FixedCols = value;
			}
		}
		 // property FixedCols
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.RowCount"/>
		#region Property RowCount 'RowCount'
		[DefaultValue(5)]
		[Browsable(true)]
		public int RowCount
		{
			// RowCount is declared between FixedCols and FixedRows rather than next to ColCount.
			// Member order has no effect on behaviour, because each accessor touches only its own
			// base property.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.RowCount;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.RowCount = value;
			}
		}
		 // property RowCount
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.FixedRows"/>
		#region Property FixedRows 'FixedRows'
		[DefaultValue(1)]
		[Browsable(true)]
		public int FixedRows
		{
			// One fixed row is the declared default. Any check that it stays below RowCount
			// belongs to the base setter.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.FixedRows;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.FixedRows = value;
			}
		}
		 // property FixedRows
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.Font"/>
		#region Property Font 'Font'
		[SpecialName]
		public TFont get_Font()
		{
			// Returns the base TControl.Font object itself, not a new font built here.
			return base.Font;
		}

		[SpecialName]
		public void set_Font(TFont Value)
		{
			// Passes the TFont reference to the base setter. What the base does with that object
			// is up to that setter, so callers should not assume that ownership passes to the
			// grid.
			base.Font = Value;
		}

		/// <summary>
		/// Forwards the base's stored_Font result.
		/// </summary>
		public bool stored_Font()
		{
			return base.stored_Font();
		}
		#endregion // property Font

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.GridLineWidth"/>
		#region Property GridLineWidth 'GridLineWidth'
		[DefaultValue(1)]
		[Browsable(true)]
		public int GridLineWidth
		{
			// A line width of 1 is the declared default. Rejecting or clamping other widths, if
			// done at all, is left to the base.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.GridLineWidth;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.GridLineWidth = value;
			}
		}
		 // property GridLineWidth
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.Options"/>
		#region Property Options 'Options'
		[DefaultValue((short)31)]
		[Browsable(true)]
		public TGridOptions Options
		{
			// (short)31 is the default option set in numeric form, as with BevelEdges. Changing
			// the base's starting options without updating this number would make designers report
			// the initial options as modified.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.Options;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.Options = value;
			}
		}
		 // property Options
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.ParentBiDiMode"/>
		#region Property ParentBiDiMode 'ParentBiDiMode'
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentBiDiMode
		{
			// The five Parent* flags in this class all forward to the base. Only ParentColor,
			// below, defaults to false; the others default to true.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ParentBiDiMode;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		 // property ParentBiDiMode
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.ParentColor"/>
		#region Property ParentColor 'ParentColor'
		[DefaultValue(false)]
		[Browsable(true)]
		public bool ParentColor
		{
			// ParentColor defaults to false, unlike the other Parent* flags here.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ParentColor;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.ParentColor = value;
			}
		}
		 // property ParentColor
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.ParentCtl3D"/>
		#region Property ParentCtl3D 'ParentCtl3D'
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentCtl3D
		{
			// Reads the base ParentCtl3D flag, which defaults to true.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ParentCtl3D;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.ParentCtl3D = value;
			}
		}
		 // property ParentCtl3D
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.ParentFont"/>
		#region Property ParentFont 'ParentFont'
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentFont
		{
			// Reads the base ParentFont flag, which defaults to true.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ParentFont;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.ParentFont = value;
			}
		}
		 // property ParentFont
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.ParentShowHint"/>
		#region Property ParentShowHint 'ParentShowHint'
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentShowHint
		{
			// Reads the base ParentShowHint flag, which defaults to true.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ParentShowHint;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.ParentShowHint = value;
			}
		}
		 // property ParentShowHint
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.PopupMenu"/>
		#region Property PopupMenu 'PopupMenu'
		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			// PopupMenu has no DefaultValue, as with Constraints, because its value is an object
			// reference. Browsable(true) still lists it for designers.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.PopupMenu;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				// Stores the menu reference in the base.
				base.PopupMenu = value;
			}
		}
		 // property PopupMenu
		#endregion

		/// <seealso cref="P:Borland.Vcl.TWinControl.ScrollBars"/>
		#region Property ScrollBars 'ScrollBars'
		[DefaultValue(TScrollStyle.ssBoth)]
		[Browsable(true)]
		public TScrollStyle ScrollBars
		{
			// ssBoth is the declared default scroll-bar style.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.ScrollBars;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.ScrollBars = value;
			}
		}
		 // property ScrollBars
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.ShowHint"/>
		#region Property ShowHint 'ShowHint'
		[SpecialName]
		public bool get_ShowHint()
		{
			// Returns the base ShowHint flag.
			return base.ShowHint;
		}

		[SpecialName]
		public void set_ShowHint(bool Value)
		{
			// Writes the base ShowHint flag.
			base.ShowHint = Value;
		}

		/// <summary>
		/// Forwards the base's stored_ShowHint result.
		/// </summary>
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		#endregion // property ShowHint

		/// <seealso cref="P:Borland.Vcl.TWinControl.TabOrder"/>
		#region Property TabOrder 'TabOrder'
		[DefaultValue(-1)]
		[Browsable(true)]
		public TTabOrder TabOrder
		{
			// -1 is the declared default tab position. The base TWinControl.TabOrder decides what
			// that value means.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.TabOrder;
			}

			[System.Diagnostics.DebuggerHidden]
			set
			{
				base.TabOrder = value;
			}
		}
		 // property TabOrder
		#endregion

		/// <seealso cref="P:Borland.Vcl.TControl.Visible"/>
		#region Property Visible 'Visible'
		[SpecialName]
		public bool get_Visible()
		{
			// Returns the base Visible flag.
			return base.Visible;
		}

		[SpecialName]
		public void set_Visible(bool Value)
		{
			// Writes the base Visible flag. Showing or hiding the control is done by the base
			// setter.
			base.Visible = Value;
		}

		/// <summary>
		/// Forwards the base's stored_Visible result.
		/// </summary>
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}
		#endregion // property Visible

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.VisibleColCount"/>
		#region Property VisibleColCount 'VisibleColCount'
		[Browsable(true)]
		public int VisibleColCount
		{
			// No setter is declared, so an assignment does not compile. Each read asks the base
			// for its current value instead of caching one.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.VisibleColCount;
			}
		}
		 // property VisibleColCount
		#endregion

		/// <seealso cref="P:Borland.Vcl.TCustomGrid.VisibleRowCount"/>
		#region Property VisibleRowCount 'VisibleRowCount'
		[Browsable(true)]
		public int VisibleRowCount
		{
			// The same read-only pass-through as VisibleColCount, for rows.
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return base.VisibleRowCount;
			}
		}
		 // property VisibleRowCount
		#endregion

		/// <seealso cref="E:Borland.Vcl.TControl.OnClick"/>
		#region Event OnClick 'OnClick'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			// Synchronized makes this instance method hold the lock on the grid object for the
			// whole call. It therefore cannot overlap with set_OnClick, stored_OnClick or the
			// OnClick add/remove accessors on the same grid, because all of them are marked the
			// same way.
			return base.get_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			// Replaces the handler through the base set_OnClick. The add accessor below instead
			// goes through the base event's += operator.
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			// OnClick is the only event in this class with a stored_ companion. It returns the
			// base's stored_OnClick result.
			return base.stored_OnClick();
		}

		public new event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// new event hides the base event only by name. Because add and remove both forward
				// to the base, a handler added through TDrawGrid can be removed through a
				// base-typed reference, and the reverse also works.
				base.OnClick += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removes the handler from the base event. What happens for a handler that was
				// never added is decided by the base.
				base.OnClick -= value;
			}
		}
		#endregion // event OnClick

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnColumnMoved"/>
		#region Event OnColumnMoved 'OnColumnMoved'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMovedEvent get_OnColumnMoved()
		{
			// Column-move handlers are read from the base. OnRowMoved further down uses the same
			// TMovedEvent delegate type.
			return base.get_OnColumnMoved();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnColumnMoved(TMovedEvent Value)
		{
			// Replaces the column-move handler in the base.
			base.set_OnColumnMoved(Value);
		}

		public new event TMovedEvent OnColumnMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adds to the base OnColumnMoved event under this grid's lock.
				base.OnColumnMoved += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnColumnMoved -= value;
			}
		}
		#endregion // event OnColumnMoved

		/// <seealso cref="E:Borland.Vcl.TControl.OnContextPopup"/>
		#region Event OnContextPopup 'OnContextPopup'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			// Returns the base context-popup handler.
			return base.get_OnContextPopup();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			// Replaces the context-popup handler in the base.
			base.set_OnContextPopup(Value);
		}

		public new event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}
		#endregion // event OnContextPopup

		/// <seealso cref="E:Borland.Vcl.TControl.OnDblClick"/>
		#region Event OnDblClick 'OnDblClick'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			// Double-click handlers share the TNotifyEvent delegate type with OnClick. The event
			// name alone decides which base slot receives them.
			return base.get_OnDblClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}
		#endregion // event OnDblClick

		/// <seealso cref="E:Borland.Vcl.TControl.OnDragDrop"/>
		#region Event OnDragDrop 'OnDragDrop'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			// Returns the base drop handler. Its partner OnDragOver uses a different delegate
			// type, TDragOverEvent.
			return base.get_OnDragDrop();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}
		#endregion // event OnDragDrop

		/// <seealso cref="E:Borland.Vcl.TControl.OnDragOver"/>
		#region Event OnDragOver 'OnDragOver'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			// Returns the base drag-over handler.
			return base.get_OnDragOver();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}
		#endregion // event OnDragOver

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnDrawCell"/>
		#region Event OnDrawCell 'OnDrawCell'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDrawCellEvent get_OnDrawCell()
		{
			// The cell-drawing handler is stored in the base. This pair only reads and replaces
			// it, and nothing in this class calls it, so the decision on when to invoke it belongs
			// to the base.
			return base.get_OnDrawCell();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawCell(TDrawCellEvent Value)
		{
			// Replaces the cell-drawing handler in the base.
			base.set_OnDrawCell(Value);
		}

		public new event TDrawCellEvent OnDrawCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adds to the base OnDrawCell event.
				base.OnDrawCell += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDrawCell -= value;
			}
		}
		#endregion // event OnDrawCell

		/// <seealso cref="E:Borland.Vcl.TControl.OnEndDock"/>
		#region Event OnEndDock 'OnEndDock'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag, so one handler
			// method can be attached to both.
			return base.get_OnEndDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}
		#endregion // event OnEndDock

		/// <seealso cref="E:Borland.Vcl.TControl.OnEndDrag"/>
		#region Event OnEndDrag 'OnEndDrag'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			// Returns the base end-drag handler.
			return base.get_OnEndDrag();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}
		#endregion // event OnEndDrag

		/// <seealso cref="E:Borland.Vcl.TControl.OnEnter"/>
		#region Event OnEnter 'OnEnter'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			// Focus-entry handlers are read from the base. OnExit below has the same TNotifyEvent
			// type.
			return base.get_OnEnter();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public new event TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEnter += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEnter -= value;
			}
		}
		#endregion // event OnEnter

		/// <seealso cref="E:Borland.Vcl.TControl.OnExit"/>
		#region Event OnExit 'OnExit'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			// Returns the base focus-exit handler.
			return base.get_OnExit();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public new event TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnExit += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExit -= value;
			}
		}
		#endregion // event OnExit

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnGetEditMask"/>
		#region Event OnGetEditMask 'OnGetEditMask'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetEditEvent get_OnGetEditMask()
		{
			// OnGetEditMask and OnGetEditText share TGetEditEvent. Only the member name routes a
			// handler to the right base slot, so mixing up the two get_/set_ calls would silently
			// attach a handler to the other event.
			return base.get_OnGetEditMask();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetEditMask(TGetEditEvent Value)
		{
			base.set_OnGetEditMask(Value);
		}

		public new event TGetEditEvent OnGetEditMask
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetEditMask += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetEditMask -= value;
			}
		}
		#endregion // event OnGetEditMask

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnGetEditText"/>
		#region Event OnGetEditText 'OnGetEditText'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetEditEvent get_OnGetEditText()
		{
			// Returns the base edit-text handler.
			return base.get_OnGetEditText();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetEditText(TGetEditEvent Value)
		{
			// Replaces the edit-text handler in the base.
			base.set_OnGetEditText(Value);
		}

		public new event TGetEditEvent OnGetEditText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetEditText += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetEditText -= value;
			}
		}
		#endregion // event OnGetEditText

		/// <seealso cref="E:Borland.Vcl.TControl.OnKeyDown"/>
		#region Event OnKeyDown 'OnKeyDown'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress uses TKeyPressEvent.
			return base.get_OnKeyDown();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}

		public new event TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}
		#endregion // event OnKeyDown

		/// <seealso cref="E:Borland.Vcl.TControl.OnKeyPress"/>
		#region Event OnKeyPress 'OnKeyPress'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			// Returns the base key-press handler.
			return base.get_OnKeyPress();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}

		public new event TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}
		#endregion // event OnKeyPress

		/// <seealso cref="E:Borland.Vcl.TControl.OnKeyUp"/>
		#region Event OnKeyUp 'OnKeyUp'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			// Returns the base key-up handler.
			return base.get_OnKeyUp();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		public new event TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}
		#endregion // event OnKeyUp

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseActivate"/>
		#region Event OnMouseActivate 'OnMouseActivate'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			// Returns the base mouse-activate handler, of type TMouseActivateEvent.
			return base.get_OnMouseActivate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public new event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}
		#endregion // event OnMouseActivate

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseDown"/>
		#region Event OnMouseDown 'OnMouseDown'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			// OnMouseDown and OnMouseUp share TMouseEvent. OnMouseMove has its own TMouseMoveEvent
			// type.
			return base.get_OnMouseDown();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}
		#endregion // event OnMouseDown

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseEnter"/>
		#region Event OnMouseEnter 'OnMouseEnter'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			// OnMouseEnter and OnMouseLeave are plain TNotifyEvent handlers held by the base.
			return base.get_OnMouseEnter();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public new event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}
		#endregion // event OnMouseEnter

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseLeave"/>
		#region Event OnMouseLeave 'OnMouseLeave'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			// Returns the base mouse-leave handler.
			return base.get_OnMouseLeave();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public new event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}
		#endregion // event OnMouseLeave

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseMove"/>
		#region Event OnMouseMove 'OnMouseMove'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			// Returns the base mouse-move handler.
			return base.get_OnMouseMove();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}
		#endregion // event OnMouseMove

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseUp"/>
		#region Event OnMouseUp 'OnMouseUp'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			// Returns the base mouse-up handler.
			return base.get_OnMouseUp();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}
		#endregion // event OnMouseUp

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseWheelDown"/>
		#region Event OnMouseWheelDown 'OnMouseWheelDown'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			// The two wheel events share TMouseWheelUpDownEvent. Direction is told apart only by
			// which event is raised.
			return base.get_OnMouseWheelDown();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelDown(Value);
		}

		public new event TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelDown += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelDown -= value;
			}
		}
		#endregion // event OnMouseWheelDown

		/// <seealso cref="E:Borland.Vcl.TControl.OnMouseWheelUp"/>
		#region Event OnMouseWheelUp 'OnMouseWheelUp'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			// Returns the base wheel-up handler.
			return base.get_OnMouseWheelUp();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelUp(Value);
		}

		public new event TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelUp += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelUp -= value;
			}
		}
		#endregion // event OnMouseWheelUp

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnRowMoved"/>
		#region Event OnRowMoved 'OnRowMoved'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMovedEvent get_OnRowMoved()
		{
			// Returns the base row-move handler, of the same type as OnColumnMoved.
			return base.get_OnRowMoved();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRowMoved(TMovedEvent Value)
		{
			base.set_OnRowMoved(Value);
		}

		public new event TMovedEvent OnRowMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnRowMoved += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnRowMoved -= value;
			}
		}
		#endregion // event OnRowMoved

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnSelectCell"/>
		#region Event OnSelectCell 'OnSelectCell'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TSelectCellEvent get_OnSelectCell()
		{
			// Returns the base cell-selection handler.
			return base.get_OnSelectCell();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSelectCell(TSelectCellEvent Value)
		{
			base.set_OnSelectCell(Value);
		}

		public new event TSelectCellEvent OnSelectCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnSelectCell += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnSelectCell -= value;
			}
		}
		#endregion // event OnSelectCell

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnSetEditText"/>
		#region Event OnSetEditText 'OnSetEditText'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TSetEditEvent get_OnSetEditText()
		{
			// The setter side of editing uses TSetEditEvent, a different delegate type from
			// TGetEditEvent above. A get-edit handler therefore cannot be attached here.
			return base.get_OnSetEditText();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSetEditText(TSetEditEvent Value)
		{
			base.set_OnSetEditText(Value);
		}

		public new event TSetEditEvent OnSetEditText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnSetEditText += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnSetEditText -= value;
			}
		}
		#endregion // event OnSetEditText

		/// <seealso cref="E:Borland.Vcl.TControl.OnStartDock"/>
		#region Event OnStartDock 'OnStartDock'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			// OnStartDock and OnStartDrag use different delegate types, TStartDockEvent and
			// TStartDragEvent, unlike the shared type of their end counterparts.
			return base.get_OnStartDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}
		#endregion // event OnStartDock

		/// <seealso cref="E:Borland.Vcl.TControl.OnStartDrag"/>
		#region Event OnStartDrag 'OnStartDrag'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			// Returns the base start-drag handler.
			return base.get_OnStartDrag();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}
		#endregion // event OnStartDrag

		/// <seealso cref="E:Borland.Vcl.TCustomGrid.OnTopLeftChanged"/>
		#region Event OnTopLeftChanged 'OnTopLeftChanged'
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnTopLeftChanged()
		{
			// Returns the base top-left-changed handler, a plain TNotifyEvent.
			return base.get_OnTopLeftChanged();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTopLeftChanged(TNotifyEvent Value)
		{
			// Replaces the top-left-changed handler in the base.
			base.set_OnTopLeftChanged(Value);
		}

		public new event TNotifyEvent OnTopLeftChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnTopLeftChanged += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnTopLeftChanged -= value;
			}
		}
		#endregion // event OnTopLeftChanged

		/// <summary>
		/// Running the Grids unit's class constructor here means that unit's static setup finishes
		/// before any TDrawGrid static member is used or the first grid is built.
		/// RunClassConstructor does nothing when that constructor has already run, so triggering it
		/// from several places runs it once.
		/// </summary>
		static TDrawGrid()
		{
			#region Extern Initializer
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
			#endregion
		}

		/// <summary>
		/// Passes the owner to TCustomDrawGrid unchanged. No construction steps are added here, so
		/// every starting value comes from the base constructor chain.
		/// </summary>
		public TDrawGrid(Component AOwner) : 
			base(AOwner)
		{
		}

		#region Nested type: DrawGridFactory
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class DrawGridFactory : TCustomDrawGrid.DrawGridFactory
		{
			/// <summary>
			/// Filled once by the static constructor below, which the runtime runs before any code
			/// can read this field through DrawGridFactory.
			/// </summary>
			public static new DrawGridFactory Instance2;

			static DrawGridFactory()
			{
				// The instance is created first. Its constructor reads
				// TCustomDrawGrid.DrawGridFactory.Instance, which starts the parent factory's type
				// initialisation if it has not already run.
				Instance2 = new TDrawGrid.DrawGridFactory();
				#region Extern Initializer
				// Forces TDrawGrid's static constructor, which in turn forces the Grids unit's.
				// Setup therefore finishes in the order Grids unit, TDrawGrid, then this factory.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDrawGrid).TypeHandle);
				#endregion
			}

			public DrawGridFactory()
			{
				// Records TDrawGrid as the type this factory produces, matching the object that
				// CreateInstance returns.
				FInstanceTypeHandle = typeof(TDrawGrid).TypeHandle;
				// Links to the parent grid's factory, so this factory chains to the one for
				// TCustomDrawGrid.
				FClassParent = TCustomDrawGrid.DrawGridFactory.Instance;
			}

			public override object CreateInstance(Component AOwner)
			{
				// Builds a grid for the given owner through the public constructor. The result is
				// typed object, so callers cast it back to TDrawGrid or one of its base types.
				return (object) new TDrawGrid(AOwner);
			}
		}
		#endregion
	}
}
#pragma warning restore 109
