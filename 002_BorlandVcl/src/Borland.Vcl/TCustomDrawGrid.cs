/*
 * Turns the overridable cell hooks of TCustomGrid into single-handler events. Each overridden hook
 * checks one stored delegate field and calls it if it is set; otherwise it falls back to a
 * default, such as an empty string or allowing the selection. Event add and remove accessors go
 * through synchronized get_/set_ pairs, so adding a handler replaces the previous one instead of
 * combining with it. The public properties and methods pass straight through to the matching
 * TCustomGrid members and are hidden from the designer. A nested factory builds instances for an
 * owner and links to TCustomGrid.GridFactory.Instance2 as its class parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
	/// <summary>
	/// Implementation of the Delphi class TCustomDrawGrid.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.Grids")]
	public partial class TCustomDrawGrid : TCustomGrid
	{
		/// <summary>
		/// Each field holds at most one delegate, and null means no handler. The hooks below test
		/// the field for null before invoking it.
		/// </summary>
		internal TMovedEvent FOnColumnMoved;
		internal TDrawCellEvent FOnDrawCell;
		internal TGetEditEvent FOnGetEditMask;
		internal TGetEditEvent FOnGetEditText;
		internal TMovedEvent FOnRowMoved;
		internal TSelectCellEvent FOnSelectCell;
		internal TSetEditEvent FOnSetEditText;
		internal TNotifyEvent FOnTopLeftChanged;

		/// <summary>
		/// Adding a handler overwrites whatever was stored. Removing clears the field only when the
		/// given delegate equals the stored one, so removing some other handler leaves the current
		/// one in place. The same pattern repeats for every event in this class.
		/// </summary>
		[BrowsableAttribute(false)]
		protected internal event TMovedEvent OnColumnMoved {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnColumnMoved(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnColumnMoved() == value) set_OnColumnMoved(null); }
		}

		/// <summary>
		/// Synchronized instance methods lock on this grid object, so the accessor pairs cannot
		/// interleave with each other on the same grid.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMovedEvent get_OnColumnMoved()
		{
			TMovedEvent Result = FOnColumnMoved;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnColumnMoved(TMovedEvent Value)
		{
			FOnColumnMoved = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TDrawCellEvent OnDrawCell {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnDrawCell(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnDrawCell() == value) set_OnDrawCell(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TDrawCellEvent get_OnDrawCell()
		{
			TDrawCellEvent Result = FOnDrawCell;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDrawCell(TDrawCellEvent Value)
		{
			FOnDrawCell = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TGetEditEvent OnGetEditMask {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnGetEditMask(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnGetEditMask() == value) set_OnGetEditMask(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TGetEditEvent get_OnGetEditMask()
		{
			TGetEditEvent Result = FOnGetEditMask;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetEditMask(TGetEditEvent Value)
		{
			FOnGetEditMask = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TGetEditEvent OnGetEditText {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnGetEditText(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnGetEditText() == value) set_OnGetEditText(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TGetEditEvent get_OnGetEditText()
		{
			TGetEditEvent Result = FOnGetEditText;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetEditText(TGetEditEvent Value)
		{
			FOnGetEditText = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TMovedEvent OnRowMoved {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnRowMoved(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnRowMoved() == value) set_OnRowMoved(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMovedEvent get_OnRowMoved()
		{
			TMovedEvent Result = FOnRowMoved;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnRowMoved(TMovedEvent Value)
		{
			FOnRowMoved = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TSelectCellEvent OnSelectCell {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSelectCell(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnSelectCell() == value) set_OnSelectCell(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TSelectCellEvent get_OnSelectCell()
		{
			TSelectCellEvent Result = FOnSelectCell;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSelectCell(TSelectCellEvent Value)
		{
			FOnSelectCell = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TSetEditEvent OnSetEditText {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSetEditText(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnSetEditText() == value) set_OnSetEditText(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TSetEditEvent get_OnSetEditText()
		{
			TSetEditEvent Result = FOnSetEditText;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSetEditText(TSetEditEvent Value)
		{
			FOnSetEditText = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnTopLeftChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnTopLeftChanged(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnTopLeftChanged() == value) set_OnTopLeftChanged(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnTopLeftChanged()
		{
			TNotifyEvent Result = FOnTopLeftChanged;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnTopLeftChanged(TNotifyEvent Value)
		{
			FOnTopLeftChanged = Value;
		}

		/// <summary>
		/// Passes both indices to the handler unchanged. Nothing happens when no handler is
		/// assigned.
		/// </summary>
		protected internal override void ColumnMoved(System.Int32 FromIndex, System.Int32 ToIndex)
		{
			if (FOnColumnMoved != null)
				FOnColumnMoved(this, FromIndex, ToIndex);
		}

		/// <summary>
		/// Does no drawing of its own, so a cell stays blank here unless OnDrawCell is assigned.
		/// </summary>
		protected internal override void DrawCell(System.Int32 ACol, System.Int32 ARow, TRect ARect, TGridDrawState AState)
		{
			if (FOnDrawCell != null) {
				// Under right-to-left alignment, the rectangle is mirrored around ClientWidth and
				// its edges are swapped so that Left stays below Right. For example, with
				// ClientWidth 200, a cell from 10 to 60 becomes 190 and 140, and after the swap it
				// runs from 140 to 190.
				if (UseRightToLeftAlignment()) {
					ARect.Left = ClientWidth - ARect.Left;
					ARect.Right = ClientWidth - ARect.Right;
					System.Int32 Tmp = ARect.Left;
					ARect.Left = ARect.Right;
					ARect.Right = Tmp;
					// Orientation is switched off while the handler draws in the mirrored
					// coordinates. The call after the handler switches it back on.
					ChangeGridOrientation(false);
				}
				FOnDrawCell(this, ACol, ARow, ARect, AState);
				if (UseRightToLeftAlignment())
					ChangeGridOrientation(true);
			}
		}

		/// <summary>
		/// The handler receives Value by ref and may replace it. Without a handler, the result is
		/// the empty string set just before.
		/// </summary>
		protected internal override System.String GetEditMask(System.Int32 ACol, System.Int32 ARow)
		{
			System.String Value = "";
			if (FOnGetEditMask != null)
				FOnGetEditMask(this, ACol, ARow, ref Value);
			return Value;
		}

		/// <summary>
		/// Uses the same ref pattern as GetEditMask: the handler may overwrite the empty default,
		/// and that value is returned as the cell's edit text.
		/// </summary>
		protected internal override System.String GetEditText(System.Int32 ACol, System.Int32 ARow)
		{
			System.String Value = "";
			if (FOnGetEditText != null)
				FOnGetEditText(this, ACol, ARow, ref Value);
			return Value;
		}

		protected internal override void RowMoved(System.Int32 FromIndex, System.Int32 ToIndex)
		{
			if (FOnRowMoved != null)
				FOnRowMoved(this, FromIndex, ToIndex);
		}

		/// <summary>
		/// Selection is allowed by default. A handler can veto it by setting CanSelect to false
		/// through the ref parameter.
		/// </summary>
		protected internal override Boolean SelectCell(System.Int32 ACol, System.Int32 ARow)
		{
			Boolean CanSelect = true;
			if (FOnSelectCell != null)
				FOnSelectCell(this, ACol, ARow, ref CanSelect);
			return CanSelect;
		}

		/// <summary>
		/// Hands the edited text to the handler. Nothing stores it unless the handler does.
		/// </summary>
		protected internal override void SetEditText(System.Int32 ACol, System.Int32 ARow, [In] System.String Value)
		{
			if (FOnSetEditText != null)
				FOnSetEditText(this, ACol, ARow, Value);
		}

		/// <summary>
		/// The base implementation runs first, and only then is the handler notified.
		/// </summary>
		protected internal override void TopLeftChanged()
		{
			base.TopLeftChanged();
			if (FOnTopLeftChanged != null)
				FOnTopLeftChanged(this);
		}
		public TRect CellRect(System.Int32 ACol, System.Int32 ARow)
		{
			TRect Result = base.CellRect(ACol, ARow);
			return Result;
		}
		/// <summary>
		/// Converts the point from base.MouseCoord into the two ref parameters: X of the coordinate
		/// goes to ACol and Y goes to ARow.
		/// </summary>
		public void MouseToCell(System.Int32 X, System.Int32 Y, ref System.Int32 ACol, ref System.Int32 ARow)
		{
			TGridCoord Coord = base.MouseCoord(X, Y);
			ACol = Coord.X;
			ARow = Coord.Y;
		}

		[BrowsableAttribute(false)]
		public TCanvas Canvas
		{
			get{
				TCanvas Result = base.Canvas;
				return Result;
			}
		}

		[BrowsableAttribute(false)]
		public System.Int32 Col
		{
			get{
				System.Int32 Result = base.Col;
				return Result;
			}
			set{
				base.Col = value;
			}
		}

		/// <summary>
		/// IndexerName makes this indexer appear as ColWidths in compiled metadata, so other code
		/// calls it by that name. Reads and writes go to the base indexer.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("ColWidths")]
		[BrowsableAttribute(false)]
		public System.Int32 this[System.Int32 Index] 
		{
			get {
				System.Int32 Result = base[Index];
				return Result;
			}
			set {
				base[Index] = value;
			}
		}

		[BrowsableAttribute(false)]
		public System.Boolean EditorMode
		{
			get{
				System.Boolean Result = base.EditorMode;
				return Result;
			}
			set{
				base.EditorMode = value;
			}
		}

		[BrowsableAttribute(false)]
		public System.Int32 GridHeight
		{
			get{
				System.Int32 Result = base.GridHeight;
				return Result;
			}
		}

		[BrowsableAttribute(false)]
		public System.Int32 GridWidth
		{
			get{
				System.Int32 Result = base.GridWidth;
				return Result;
			}
		}

		[BrowsableAttribute(false)]
		public System.Int32 LeftCol
		{
			get{
				System.Int32 Result = base.LeftCol;
				return Result;
			}
			set{
				base.LeftCol = value;
			}
		}

		[BrowsableAttribute(false)]
		public TRect Selection
		{
			get{
				TRect Result = base.Selection;
				return Result;
			}
			set{
				base.Selection = value;
			}
		}

		[BrowsableAttribute(false)]
		public System.Int32 Row
		{
			get{
				System.Int32 Result = base.Row;
				return Result;
			}
			set{
				base.Row = value;
			}
		}

		/// <summary>
		/// These SpecialName methods act as indexed-property accessors for RowHeights and, below,
		/// TabStops. Each one calls the base method of the same name.
		/// </summary>
		[SpecialName]
		public System.Int32 get_RowHeights(System.Int32 Index)
		{
			System.Int32 Result = base.get_RowHeights(Index);
			return Result;
		}

		[SpecialName]
		public void set_RowHeights(System.Int32 Index, System.Int32 Value)
		{
			base.set_RowHeights(Index, Value);
		}

		[SpecialName]
		public System.Boolean get_TabStops(System.Int32 Index)
		{
			System.Boolean Result = base.get_TabStops(Index);
			return Result;
		}

		[SpecialName]
		public void set_TabStops(System.Int32 Index, System.Boolean Value)
		{
			base.set_TabStops(Index, Value);
		}

		[BrowsableAttribute(false)]
		public System.Int32 TopRow
		{
			get{
				System.Int32 Result = base.TopRow;
				return Result;
			}
			set{
				base.TopRow = value;
			}
		}


		/// <summary>
		/// Forces the class constructor of Borland.Vcl.Units.Grids to run before this type is first
		/// used.
		/// </summary>
		static TCustomDrawGrid()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
		}

		/// <summary>
		/// All construction is done by the TCustomGrid constructor with the same owner.
		/// </summary>
		public TCustomDrawGrid(Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public partial class DrawGridFactory : GridFactory
		{
			/// <summary>
			/// Shared factory instance, assigned by the static constructor below.
			/// </summary>
			public static DrawGridFactory Instance;

			/// <summary>
			/// Records which type this factory produces, and sets the TCustomGrid factory instance
			/// as its parent in the factory chain.
			/// </summary>
			public DrawGridFactory()
			{
				FInstanceTypeHandle = typeof(TCustomDrawGrid).TypeHandle;
				FClassParent = TCustomGrid.GridFactory.Instance2;
			}
			/// <summary>
			/// Creates the shared instance first, then runs TCustomDrawGrid's class constructor,
			/// which in turn runs the Grids unit initialization.
			/// </summary>
			static DrawGridFactory()
			{
				Borland.Vcl.TCustomDrawGrid.DrawGridFactory.Instance = new Borland.Vcl.TCustomDrawGrid.DrawGridFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDrawGrid).TypeHandle);
			}

			/// <summary>
			/// Builds a new TCustomDrawGrid for AOwner and returns it typed as object.
			/// </summary>
			public override System.Object CreateInstance(Component AOwner)
			{
				System.Object Result = new TCustomDrawGrid(AOwner);
				return Result;
			}
		}
	}
}
