/*
 * Lays out, paints and drives an abstract Windows grid control whose cells have per-column widths
 * and per-row heights, with fixed header rows and columns that stay in place while the rest
 * scrolls. Nearly every operation first builds a TGridDrawInfo through CalcDrawInfo, which
 * measures both axes from the client size and the scroll origin, and then uses it to map between
 * cell indexes and pixels. The focused cell FCurrent, the selection anchor FAnchor and the scroll
 * origin FTopLeft are the shared state; MoveCurrent, MoveAnchor and MoveTopLeft change them and
 * then repaint or scroll only the screen area affected. Mouse handling is a small state machine in
 * FGridState that MouseDown enters, MouseMove and the timer advance, and MouseUp or CancelMode
 * returns to normal in a finally block. An in-place editor is created lazily and kept over the
 * current cell, and subclasses paint cells through DrawCell and refine behaviour through many
 * virtual hooks.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Grids")]
	public abstract partial class TCustomGrid : TCustomControl
	{
		/// <summary>
		/// Horizontal pixel offset into the first scrollable column. Only ModifyPixelScrollBar
		/// changes it, and that runs only when the grid has a single column; Paint subtracts it
		/// from the start x of the scrollable cells.
		/// </summary>
		internal int FColOffset;
		/// <summary>
		/// Set at the end of Dispose so that a second Dispose call does nothing.
		/// </summary>
		internal bool Disposed_;
		/// <summary>
		/// The fixed corner of the selection. GetSelection builds the selection rectangle from
		/// FCurrent and this point, and in row-select mode its X is kept at ColCount - 1 so the
		/// selection spans every column.
		/// </summary>
		internal TGridCoord FAnchor;
		internal TBorderStyle FBorderStyle;
		internal bool FCanEditModify;
		internal int FColCount;
		/// <summary>
		/// Per-column widths, null or empty until a width is set explicitly. Entries are read and
		/// written at Index + 1, so column 0 lives in element 1; an empty array means every column
		/// uses DefaultColWidth.
		/// </summary>
		internal int[] FColWidths;
		/// <summary>
		/// The focused cell: X is Col and Y is Row.
		/// </summary>
		internal TGridCoord FCurrent;
		internal int FDefaultColWidth;
		internal bool FDefaultDrawing;
		internal int FDefaultRowHeight;
		/// <summary>
		/// True while the in-place editor is wanted; CanEditShow requires it, and ShowEditor and
		/// HideEditor set and clear it.
		/// </summary>
		internal bool FEditorMode;
		internal TColor FFixedColor;
		internal int FFixedCols;
		internal int FFixedRows;
		internal int FGridLineWidth;
		/// <summary>
		/// Current mouse interaction: normal, selecting, sizing a column or row, or moving a column
		/// or row.
		/// </summary>
		internal TGridState FGridState;
		/// <summary>
		/// Last cursor position from WMNCHitTest, converted to client coordinates, kept for
		/// WMSetCursor, which receives no point of its own.
		/// </summary>
		internal TPoint FHitTest;
		/// <summary>
		/// Column and row (with FInplaceRow) whose text the in-place editor holds; -1 means it is
		/// bound to no cell, and UpdateText then writes nothing back.
		/// </summary>
		internal int FInplaceCol;
		internal TInplaceEdit FInplaceEdit;
		internal int FInplaceRow;
		/// <summary>
		/// Index of the row or column being dragged; FMovePos holds the current drop target, and
		/// MouseUp passes both to MoveColumn or MoveRow.
		/// </summary>
		internal int FMoveIndex;
		internal int FMovePos;
		internal TGridOptions FOptions;
		internal int FRowCount;
		internal int[] FRowHeights;
		/// <summary>
		/// DefineProperties streams ColWidths and RowHeights only while this is true.
		/// </summary>
		internal bool FSaveCellExtents;
		internal TScrollStyle FScrollBars;
		/// <summary>
		/// Index of the column or row being resized. FSizingOfs is the gap between the line and the
		/// point where the mouse grabbed it, and FSizingPos is the current pixel position of the
		/// XOR sizing line.
		/// </summary>
		internal int FSizingIndex;
		internal int FSizingOfs;
		internal int FSizingPos;
		/// <summary>
		/// One entry per column, 1 for a tab stop and 0 otherwise, stored at Index + 1 like the
		/// extents; an empty array makes every column a tab stop.
		/// </summary>
		internal int[] FTabStops;
		/// <summary>
		/// First scrollable column (X, exposed as LeftCol) and row (Y, exposed as TopRow) shown
		/// just after the fixed cells.
		/// </summary>
		internal TGridCoord FTopLeft;
		/// <summary>
		/// Options added in CalcSizingState at design time, so a designer can resize cells even
		/// when Options leave sizing off; the constructor sets both row and column sizing.
		/// </summary>
		internal TGridOptions DesignOptionsBoost;
		/// <summary>
		/// When true, DoChange repaints the whole grid after a resize instead of only the strips
		/// that changed.
		/// </summary>
		internal bool VirtualView;

		private TComponentState ComponentState
		{
			get
			{
				return TComponentHelper.get_ComponentState(this);
			}
		}

		/// <summary>
		/// Maps a client pixel to a cell index on each axis, giving -1 on an axis where the point
		/// lies past the last cell. Right-to-left layouts measure X from the right edge through
		/// CoordFromAxisRightToLeft; Y always uses CoordFromAxis.
		/// </summary>
		internal TGridCoord CalcCoordFromPoint(int X, int Y, [In]TGridDrawInfo DrawInfo)
		{
			TGridCoord result;
			if (!UseRightToLeftAlignment())
			{
				result.X = CoordFromAxis(DrawInfo.Horz, X);
			}
			else
			{
				result.X = CoordFromAxisRightToLeft(this, DrawInfo.Horz, X);
			}
			result.Y = CoordFromAxis(DrawInfo.Vert, Y);
			return result;
		}

		/// <summary>
		/// CalcFixedInfo must run first: CalcAxis starts from the FixedBoundary, FirstGridCell and
		/// GetExtent that it stores in each axis.
		/// </summary>
		internal void CalcDrawInfoXY(ref TGridDrawInfo DrawInfo, int UseWidth, int UseHeight)
		{
			CalcFixedInfo(ref DrawInfo);
			CalcAxis(ref DrawInfo.Horz, UseWidth);
			CalcAxis(ref DrawInfo.Vert, UseHeight);
		}

		/// <summary>
		/// For each axis, the smallest first scrollable cell that still shows cell Coord in full at
		/// the far edge (see CalcMaxCell). Passing (ColCount - 1, RowCount - 1) gives the largest
		/// useful scroll origin.
		/// </summary>
		internal TGridCoord CalcMaxTopLeft([In]TGridCoord Coord, [In]TGridDrawInfo DrawInfo)
		{
			TGridCoord result;
			result.X = CalcMaxCell(DrawInfo.Horz, Coord.X);
			result.Y = CalcMaxCell(DrawInfo.Vert, Coord.Y);
			return result;
		}

		/// <summary>
		/// Undoes the visible effect of an unfinished drag. Both the sizing line and the move
		/// marker are drawn with an XOR pen, so drawing them once more at the same place erases
		/// them; the timer that drives selecting and moving is killed.
		/// </summary>
		internal void CancelMode()
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			try
			{
				switch (FGridState)
				{
				case TGridState.gsSelecting:
					// Timer 1 is the one MouseDown starts for selecting and moving.
					Borland.Vcl.Units.Windows.KillTimer(Handle, 1);
					break;
				case TGridState.gsColSizing:
				case TGridState.gsRowSizing:
					CalcDrawInfo(ref DrawInfo);
					DrawSizingLine(DrawInfo);
					break;
				case TGridState.gsRowMoving:
				case TGridState.gsColMoving:
					DrawMove();
					Borland.Vcl.Units.Windows.KillTimer(Handle, 1);
					break;
				}
			}
			finally
			{
				// Runs even if drawing throws, so the grid never stays in a drag state.
				FGridState = TGridState.gsNormal;
			}
		}

		/// <summary>
		/// Applies new column and row counts and repaints what changed. The old layout is measured
		/// first, only when a window exists, because DoChange compares it with the new one to
		/// decide how much to invalidate.
		/// </summary>
		internal void ChangeSize(int NewColCount, int NewRowCount)
		{
			GridResizeState Changing = new GridResizeState();
			if (HandleAllocated())
			{
				CalcDrawInfo(ref Changing.OldDrawInfo);
			}
			Changing.OldColCount = FColCount;
			Changing.OldRowCount = FRowCount;
			FColCount = NewColCount;
			FRowCount = NewRowCount;
			// Keeps the fixed count below the cell count, leaving at least one scrollable cell.
			// Example: 3 fixed columns and NewColCount 2 give FFixedCols = 1.
			if (FixedCols > NewColCount)
			{
				FFixedCols = NewColCount - 1;
			}
			if (FixedRows > NewRowCount)
			{
				FFixedRows = NewRowCount - 1;
			}
			// If DoChange fails, the old counts are put back, DoChange runs again to bring the
			// extent arrays and current cell in line with them, the grid is repainted and the
			// exception is rethrown.
			try
			{
				DoChange(ref Changing, this);
			}
			catch (System.Exception E_)
			{
				// Exceptions not derived from System.Exception arrive wrapped; the wrapped object
				// is unpacked so LastException holds what was thrown.
				object E = E_ is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E_).WrappedException : E_;
				Borland.Delphi.Units.System.LastException = E;
				FColCount = Changing.OldColCount;
				FRowCount = Changing.OldRowCount;
				DoChange(ref Changing, this);
				InvalidateGrid();
				throw;
			}
		}

		/// <summary>
		/// Scrolls the view as little as needed so cell Coord is fully visible; does nothing
		/// without a window handle. If Coord lies before the first scrollable cell shown it becomes
		/// the new first cell; if it lies past the last fully visible cell, the origin becomes
		/// CalcMaxTopLeft so Coord sits at the far edge. Example: LeftCol 3, last full column 7,
		/// Coord.X 10 and equal widths with four columns fitting give FTopLeft.X = 7.
		/// </summary>
		internal void ClampInView([In]TGridCoord Coord)
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			if (HandleAllocated())
			{
				CalcDrawInfo(ref DrawInfo);
				if (Coord.X > DrawInfo.Horz.LastFullVisibleCell || Coord.Y > DrawInfo.Vert.LastFullVisibleCell || Coord.X < LeftCol || Coord.Y < TopRow)
				{
					TGridCoord MaxTopLeft = new TGridCoord();
					TGridCoord OldTopLeft = FTopLeft;
					MaxTopLeft = CalcMaxTopLeft(Coord, DrawInfo);
					// Paints anything pending before the origin changes, because TopLeftMoved then
					// scrolls the existing window pixels.
					Update();
					if (Coord.X < LeftCol)
					{
						FTopLeft.X = Coord.X;
					}
					else
					{
						if (Coord.X > DrawInfo.Horz.LastFullVisibleCell)
						{
							FTopLeft.X = MaxTopLeft.X;
						}
					}
					if (Coord.Y < TopRow)
					{
						FTopLeft.Y = Coord.Y;
					}
					else
					{
						if (Coord.Y > DrawInfo.Vert.LastFullVisibleCell)
						{
							FTopLeft.Y = MaxTopLeft.Y;
						}
					}
					TopLeftMoved(OldTopLeft);
				}
			}
		}

		/// <summary>
		/// Draws the dotted sizing line at FSizingPos across the grid with an XOR pen, so a second
		/// identical call erases it; callers pair calls to move it. A row line in right-to-left
		/// layout runs from GridExtent back by GridBoundary to match the mirrored columns.
		/// </summary>
		internal void DrawSizingLine([In]TGridDrawInfo DrawInfo)
		{
			TCanvas Canvas;
			TPen OldPen = new TPen();
			try
			{
				Canvas = this.Canvas;
				// Keeps a copy of the canvas pen so the XOR settings can be undone in the finally
				// block.
				OldPen.Assign(Canvas.Pen);
				Canvas.Pen.Style = TPenStyle.psDot;
				Canvas.Pen.Mode = TPenMode.pmXor;
				Canvas.Pen.Width = 1;
				try
				{
					if (FGridState == TGridState.gsRowSizing)
					{
						if (UseRightToLeftAlignment())
						{
							Canvas.MoveTo(DrawInfo.Horz.GridExtent, FSizingPos);
							Canvas.LineTo(DrawInfo.Horz.GridExtent - DrawInfo.Horz.GridBoundary, FSizingPos);
						}
						else
						{
							Canvas.MoveTo(0, FSizingPos);
							Canvas.LineTo(DrawInfo.Horz.GridBoundary, FSizingPos);
						}
					}
					else
					{
						Canvas.MoveTo(FSizingPos, 0);
						Canvas.LineTo(FSizingPos, DrawInfo.Vert.GridBoundary);
					}
				}
				finally
				{
					// Puts the saved pen back even when drawing fails; the outer finally then
					// frees the copy.
					Canvas.Pen = OldPen;
				}
			}
			finally
			{
				OldPen.Free();
			}
		}

		/// <summary>
		/// Draws the 5-pixel XOR marker showing where a dragged row or column would land, so a
		/// second identical call erases it. The marker sits on the edge of cell FMovePos facing the
		/// drag: the bottom or far edge when moving toward higher indexes, the top or near edge
		/// otherwise, with left and right swapped in right-to-left layout.
		/// </summary>
		internal void DrawMove()
		{
			TCanvas Canvas;
			TPen OldPen = new TPen();
			try
			{
				Canvas = this.Canvas;
				OldPen.Assign(Canvas.Pen);
				try
				{
					Canvas.Pen.Style = TPenStyle.psDot;
					Canvas.Pen.Mode = TPenMode.pmXor;
					Canvas.Pen.Width = 5;
					int APos = 0;
					TRect R;
					if (FGridState == TGridState.gsRowMoving)
					{
						R = CellRect(0, FMovePos);
						// Example: dragging row 2 to row 5 puts the line under row 5; dragging row
						// 5 to row 2 puts it above row 2.
						if (FMovePos > FMoveIndex)
						{
							APos = R.Bottom;
						}
						else
						{
							APos = R.Top;
						}
						Canvas.MoveTo(0, APos);
						Canvas.LineTo(ClientWidth, APos);
					}
					else
					{
						R = CellRect(FMovePos, 0);
						if (FMovePos > FMoveIndex)
						{
							if (!UseRightToLeftAlignment())
							{
								APos = R.Right;
							}
							else
							{
								APos = R.Left;
							}
						}
						else
						{
							if (!UseRightToLeftAlignment())
							{
								APos = R.Left;
							}
							else
							{
								APos = R.Right;
							}
						}
						Canvas.MoveTo(APos, 0);
						Canvas.LineTo(APos, ClientHeight);
					}
				}
				finally
				{
					this.Canvas.Pen = OldPen;
				}
			}
			finally
			{
				OldPen.Free();
			}
		}

		/// <summary>
		/// Converts an inclusive cell range into client pixels, with the trailing grid line added
		/// when IncludeLine is true. ScreenRect stays EmptyRect when the range is inverted or
		/// starts more than one cell past the last fully visible cell.
		/// </summary>
		internal void GridRectToScreenRect(TRect GridRect, ref TRect ScreenRect, bool IncludeLine)
		{
			IncludeLineFlag MyParam = new IncludeLineFlag();
			MyParam.IncludeLine = IncludeLine;
			ScreenRect = Borland.Vcl.Units.Types.EmptyRect;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			if (GridRect.Left <= GridRect.Right && GridRect.Top <= GridRect.Bottom)
			{
				CalcDrawInfo(ref DrawInfo);
				// One cell past the last fully visible one is allowed because that cell may still
				// be partly on screen.
				if (GridRect.Left <= DrawInfo.Horz.LastFullVisibleCell + 1 && GridRect.Top <= DrawInfo.Vert.LastFullVisibleCell + 1)
				{
					// The vertical extent is computed only when the horizontal one succeeded;
					// otherwise CalcAxisRect has already cleared ScreenRect.
					if (CalcAxisRect(ref MyParam, ref ScreenRect, DrawInfo.Horz, GridRect.Left, GridRect.Right, ref ScreenRect.Left, ref ScreenRect.Right))
					{
						CalcAxisRect(ref MyParam, ref ScreenRect, DrawInfo.Vert, GridRect.Top, GridRect.Bottom, ref ScreenRect.Top, ref ScreenRect.Bottom);
					}
					// For a right-to-left grid on a left-to-right canvas the rectangle is
					// mirrored. Example: ClientWidth 400, Left 10 and Right 74 become Left 326 and
					// Right 390.
					if (UseRightToLeftAlignment() && Canvas.CanvasOrientation == TCanvasOrientation.coLeftToRight)
					{
						int I = ScreenRect.Left;
						ScreenRect.Left = ClientWidth - ScreenRect.Right;
						ScreenRect.Right = ClientWidth - I;
					}
				}
			}
		}

		/// <summary>
		/// Resets the scroll origin, focused cell and anchor to the first non-fixed cell; in
		/// row-select mode the anchor is widened to the last column so a whole row is selected.
		/// </summary>
		internal void Initialize()
		{
			FTopLeft.X = FixedCols;
			FTopLeft.Y = FixedRows;
			FCurrent = FTopLeft;
			FAnchor = FCurrent;
			if ((Options & TGridOptions.goRowSelect) != 0)
			{
				FAnchor.X = ColCount - 1;
			}
		}

		/// <summary>
		/// Invalidates a cell range, trailing grid lines included, without erasing the background;
		/// skipped until the window exists.
		/// </summary>
		internal void InvalidateRect(TRect ARect)
		{
			TRect R = new TRect();
			if (HandleAllocated())
			{
				GridRectToScreenRect(ARect, ref R, true);
				Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref R, false);
			}
		}

		/// <summary>
		/// Handles a scroll-bar request on one axis. A single-column grid scrolls its horizontal
		/// bar in pixels through ModifyPixelScrollBar; otherwise the request is turned into a new
		/// scroll origin in whole cells, clamped, and applied through MoveTopLeft.
		/// </summary>
		internal void ModifyScrollBar(uint ScrollBar, uint ScrollCode, uint Pos, bool UseRightToLeft)
		{
			GridScrollState MyParam = new GridScrollState();
			MyParam.Pos = Pos;
			MyParam.ScrollCode = ScrollCode;
			MyParam.ScrollBar = ScrollBar;
			// RTLFactor becomes -1 only when the layout is right-to-left and the caller asks for
			// it; the scroll-message handlers pass true, MoveAndScroll passes false.
			if (!UseRightToLeftAlignment() || !UseRightToLeft)
			{
				MyParam.RTLFactor = 1;
			}
			else
			{
				MyParam.RTLFactor = -1;
			}
			// Takes focus at run time when the grid can accept it, so keyboard input follows a
			// scroll-bar click.
			if (Visible && CanFocus() && TabStop && (ComponentState & TComponentState.csDesigning) == 0)
			{
				SetFocus();
			}
			CalcDrawInfo(ref MyParam.DrawInfo);
			// Bar 0 is the one whose branch below changes X, so this is the pixel-scroll case for
			// one column.
			if (MyParam.ScrollBar == 0 && ColCount == 1)
			{
				ModifyPixelScrollBar(ref MyParam, this, MyParam.ScrollCode, MyParam.Pos);
			}
			else
			{
				MyParam.MaxTopLeft.X = ColCount - 1;
				MyParam.MaxTopLeft.Y = RowCount - 1;
				MyParam.MaxTopLeft = CalcMaxTopLeft(MyParam.MaxTopLeft, MyParam.DrawInfo);
				int OldOffset;
				TGridCoord NewOffset = FTopLeft;
				if (MyParam.ScrollBar == 0)
				{
					// Steps repeatedly so a step never stops on a hidden cell with a width of
					// zero. Example: origin 2, column 3 has width 0, a single-step request goes 2
					// to 3, finds width 0, goes on to 4 and stops. It also stops at either bound
					// or when a step makes no progress.
					do
					{
						OldOffset = NewOffset.X;
						NewOffset.X = CalcScrollBar(this, ref MyParam, NewOffset.X, MyParam.RTLFactor);
					}
					while (!(NewOffset.X <= FixedCols || NewOffset.X >= MyParam.MaxTopLeft.X || this[NewOffset.X] > 0 || OldOffset == NewOffset.X));
				}
				else
				{
					do
					{
						OldOffset = NewOffset.Y;
						NewOffset.Y = CalcScrollBar(this, ref MyParam, NewOffset.Y, 1);
					}
					while (!(NewOffset.Y <= FixedRows || NewOffset.Y >= MyParam.MaxTopLeft.Y || get_RowHeights(NewOffset.Y) > 0 || OldOffset == NewOffset.Y));
				}
				// Clamps both coordinates into [fixed count, largest useful origin] before
				// comparing with the current origin.
				NewOffset.X = Math.Max(FixedCols, Math.Min(MyParam.MaxTopLeft.X, NewOffset.X));
				NewOffset.Y = Math.Max(FixedRows, Math.Min(MyParam.MaxTopLeft.Y, NewOffset.Y));
				if (NewOffset.X != FTopLeft.X || NewOffset.Y != FTopLeft.Y)
				{
					MoveTopLeft(NewOffset.X, NewOffset.Y);
				}
			}
		}

		/// <summary>
		/// Updates an index after the item at FromIndex is moved to ToIndex. The moved item takes
		/// ToIndex, and items between the two shift one place toward FromIndex. Example: moving 2
		/// to 5 turns 2 into 5 and 3, 4, 5 into 2, 3, 4; moving 5 to 2 turns 2, 3, 4 into 3, 4, 5.
		/// </summary>
		internal void MoveAdjust(ref int CellPos, int FromIndex, int ToIndex)
		{
			if (CellPos == FromIndex)
			{
				CellPos = ToIndex;
			}
			else
			{
				int P1 = FromIndex;
				int P2 = ToIndex;
				if (FromIndex > ToIndex)
				{
					P1 = ToIndex;
					P2 = FromIndex;
				}
				if (CellPos >= P1 && CellPos <= P2)
				{
					if (FromIndex > ToIndex)
					{
						CellPos = CellPos + 1;
					}
					else
					{
						CellPos = CellPos - 1;
					}
				}
			}
		}

		/// <summary>
		/// Extends the selection to NewAnchor when range selection is on and editing is off; in
		/// every other combination it moves the focused cell there instead, which collapses the
		/// selection.
		/// </summary>
		internal void MoveAnchor([In]TGridCoord NewAnchor)
		{
			if ((Options & (TGridOptions.goRangeSelect | TGridOptions.goEditing)) == TGridOptions.goRangeSelect)
			{
				TRect OldSel = Selection;
				FAnchor = NewAnchor;
				if ((Options & TGridOptions.goRowSelect) != 0)
				{
					FAnchor.X = ColCount - 1;
				}
				// Scrolls to the requested cell, not to the widened row-select anchor, so the view
				// does not jump to the last column.
				ClampInView(NewAnchor);
				SelectionMoved(OldSel);
			}
			else
			{
				MoveCurrent(NewAnchor.X, NewAnchor.Y, true, true);
			}
		}

		/// <summary>
		/// Advances a row or column drag for MouseMove and the timer. The mouse position is
		/// mirrored for the horizontal axis in right-to-left layout. When the pointer enters the
		/// fixed area or the far edge the axis scrolls one step and DrawInfo is rebuilt, because
		/// cells have moved under the mouse.
		/// </summary>
		internal void MoveAndScroll(int Mouse, int CellHit, ref TGridDrawInfo DrawInfo, ref TGridAxisDrawInfo Axis, int Scrollbar, [In]TPoint MousePt)
		{
			if (UseRightToLeftAlignment() && Scrollbar == 0)
			{
				Mouse = ClientWidth - Mouse;
			}
			if (CellHit != FMovePos)
			{
				// Nothing happens while the target is already the first movable cell and the
				// pointer is in the fixed area, or the target is the last cell and the pointer is
				// past the grid, since no further scrolling is possible.
				if (FMovePos != Axis.FixedCellCount || Mouse >= Axis.FixedBoundary)
				{
					if (FMovePos != Axis.GridCellCount - 1 || Mouse <= Axis.GridBoundary)
					{
						// Erases the marker at its old place; the second DrawMove below draws it
						// at the new one.
						DrawMove();
						if (Mouse < Axis.FixedBoundary)
						{
							if (FMovePos > Axis.FixedCellCount)
							{
								ModifyScrollBar((uint)Scrollbar, 0, 0, false);
								Update();
								CalcDrawInfo(ref DrawInfo);
							}
							CellHit = Axis.FirstGridCell;
						}
						else
						{
							if (Mouse >= Axis.FullVisBoundary)
							{
								if (FMovePos == Axis.LastFullVisibleCell && FMovePos < Axis.GridCellCount - 1)
								{
									ModifyScrollBar((uint)Scrollbar, 1, 0, false);
									Update();
									CalcDrawInfo(ref DrawInfo);
								}
								CellHit = Axis.LastFullVisibleCell;
							}
							else
							{
								// A pointer over no cell (CellHit -1) keeps the current target.
								if (CellHit < 0)
								{
									CellHit = FMovePos;
								}
							}
						}
						// The Check hooks may refuse or adjust the target through their ref
						// arguments; FMovePos changes only when the hook accepts.
						if (FGridState == TGridState.gsColMoving && CheckColumnDrag(ref FMoveIndex, ref CellHit, MousePt) || FGridState == TGridState.gsRowMoving && CheckRowDrag(ref FMoveIndex, ref CellHit, MousePt))
						{
							FMovePos = CellHit;
						}
						DrawMove();
					}
				}
			}
		}

		/// <summary>
		/// Moves the focused cell to (ACol, ARow), after which it refreshes the editor, selection
		/// and view. Coordinates outside the grid are passed to InvalidOp with SIndexOutOfRange,
		/// and SelectCell may refuse the move, in which case nothing changes.
		/// </summary>
		internal void MoveCurrent(int ACol, int ARow, bool MoveAnchor, bool Show)
		{
			if (ACol < 0 || ARow < 0 || ACol >= ColCount || ARow >= RowCount)
			{
				Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
			}
			if (SelectCell(ACol, ARow))
			{
				TRect OldSel = Selection;
				TGridCoord OldCurrent = FCurrent;
				FCurrent.X = ACol;
				FCurrent.Y = ARow;
				// Unless the editor is always shown, it is hidden first, which also writes its
				// text back to the old cell.
				if ((Options & TGridOptions.goAlwaysShowEditor) == 0)
				{
					HideEditor();
				}
				// The anchor follows the focus when the caller asks or range selection is off, so
				// the selection shrinks to one cell or, in row-select mode, one row.
				if (MoveAnchor || (Options & TGridOptions.goRangeSelect) == 0)
				{
					FAnchor = FCurrent;
					if ((Options & TGridOptions.goRowSelect) != 0)
					{
						FAnchor.X = ColCount - 1;
					}
				}
				// In row-select mode the focused column is always the first scrollable one; the
				// whole row is the selection.
				if ((Options & TGridOptions.goRowSelect) != 0)
				{
					FCurrent.X = FixedCols;
				}
				if (Show)
				{
					ClampInView(FCurrent);
				}
				// Repaints only the parts of the selection that changed, then the old and new
				// focused cells.
				SelectionMoved(OldSel);
				InvalidateCell(OldCurrent.X, OldCurrent.Y);
				InvalidateCell(ACol, ARow);
			}
		}

		/// <summary>
		/// Changes the scroll origin and, through TopLeftMoved, scrolls the window and updates the
		/// scroll bars; Update first paints anything pending so the scrolled pixels are current.
		/// </summary>
		internal void MoveTopLeft(int ALeft, int ATop)
		{
			if (ALeft != FTopLeft.X || ATop != FTopLeft.Y)
			{
				Update();
				TGridCoord OldTopLeft = FTopLeft;
				FTopLeft.X = ALeft;
				FTopLeft.Y = ATop;
				TopLeftMoved(OldTopLeft);
			}
		}

		/// <summary>
		/// Both resize notifications repaint the whole grid. They are called before the new size is
		/// stored, with the old and new sizes.
		/// </summary>
		internal void ResizeCol(int Index, int OldSize, int NewSize)
		{
			InvalidateGrid();
		}

		internal void ResizeRow(int Index, int OldSize, int NewSize)
		{
			InvalidateGrid();
		}

		/// <summary>
		/// Repaints only the screen areas that differ between the old and the current selection;
		/// skipped without a window.
		/// </summary>
		internal void SelectionMoved([In]TRect OldSel)
		{
			if (HandleAllocated())
			{
				TRect OldRect = new TRect();
				TRect NewRect = new TRect();
				GridRectToScreenRect(OldSel, ref OldRect, true);
				GridRectToScreenRect(Selection, ref NewRect, true);
				TRect[] Rects = new TRect[4];
				// XorRects fills Rects from the two screen rectangles, and every one of its four
				// entries is invalidated without erasing.
				Borland.Vcl.Units.Grids.XorRects(OldRect, NewRect, ref Rects);
				int I = 0;
				do
				{
					Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref Rects[I], false);
					I++;
				}
				while (!(I == 4));
			}
		}

		/// <summary>
		/// Moves the visible scrollable pixels by DX and DY with ScrollWindowEx instead of
		/// repainting them; fixed cells stay where they are. Background erasure is asked for only
		/// when the grid does not draw itself by default.
		/// </summary>
		internal void ScrollDataInfo(int DX, int DY, ref TGridDrawInfo DrawInfo)
		{
			int DoFlags = Borland.Vcl.Units.Windows.SW_INVALIDATE;
			if (!DefaultDrawing)
			{
				DoFlags = DoFlags | Borland.Vcl.Units.Windows.SW_ERASE;
			}
			TRect R;
			// Horizontal-only scrolls move everything right of the fixed columns, column headers
			// included; in right-to-left layout the area is mirrored and DX negated.
			if (DY == 0)
			{
				if (!UseRightToLeftAlignment())
				{
					R = Borland.Vcl.Units.Types.Rect(DrawInfo.Horz.FixedBoundary, 0, DrawInfo.Horz.GridExtent, DrawInfo.Vert.GridExtent);
				}
				else
				{
					R = Borland.Vcl.Units.Types.Rect(ClientWidth - DrawInfo.Horz.GridExtent, 0, ClientWidth - DrawInfo.Horz.FixedBoundary, DrawInfo.Vert.GridExtent);
					DX = -DX;
				}
				Borland.Vcl.Units.Windows.ScrollWindowEx(Handle, DX, 0, ref R, ref R, 0, IntPtr.Zero, (uint)DoFlags);
			}
			else
			{
				// Vertical-only scrolls move everything below the fixed rows, row headers
				// included.
				if (DX == 0)
				{
					R = Borland.Vcl.Units.Types.Rect(0, DrawInfo.Vert.FixedBoundary, DrawInfo.Horz.GridExtent, DrawInfo.Vert.GridExtent);
					Borland.Vcl.Units.Windows.ScrollWindowEx(Handle, 0, DY, ref R, ref R, 0, IntPtr.Zero, (uint)DoFlags);
				}
				else
				{
					// Scrolling both ways takes three passes: column headers horizontally, row
					// headers vertically, and the body in both directions.
					R = Borland.Vcl.Units.Types.Rect(DrawInfo.Horz.FixedBoundary, 0, DrawInfo.Horz.GridExtent, DrawInfo.Vert.FixedBoundary);
					Borland.Vcl.Units.Windows.ScrollWindowEx(Handle, DX, 0, ref R, ref R, 0, IntPtr.Zero, (uint)DoFlags);
					R = Borland.Vcl.Units.Types.Rect(0, DrawInfo.Vert.FixedBoundary, DrawInfo.Horz.FixedBoundary, DrawInfo.Vert.GridExtent);
					Borland.Vcl.Units.Windows.ScrollWindowEx(Handle, 0, DY, ref R, ref R, 0, IntPtr.Zero, (uint)DoFlags);
					R = Borland.Vcl.Units.Types.Rect(DrawInfo.Horz.FixedBoundary, DrawInfo.Vert.FixedBoundary, DrawInfo.Horz.GridExtent, DrawInfo.Vert.GridExtent);
					Borland.Vcl.Units.Windows.ScrollWindowEx(Handle, DX, DY, ref R, ref R, 0, IntPtr.Zero, (uint)DoFlags);
				}
			}
			// In row-select mode Paint draws one focus rectangle around the whole selection, so
			// the selection is repainted rather than left as scrolled pixels.
			if ((Options & TGridOptions.goRowSelect) != 0)
			{
				InvalidateRect(Selection);
			}
		}

		/// <summary>
		/// Finishes a change of FTopLeft: updates the scroll thumbs, then scrolls the pixels by the
		/// distance between the old and new origin. CalcScroll repaints the whole grid and returns
		/// false when the distance is larger than the visible scrollable area; in that case no
		/// pixels are scrolled.
		/// </summary>
		internal void TopLeftMoved([In]TGridCoord OldTopLeft)
		{
			UpdateScrollPos();
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			TGridCoord Distance = new TGridCoord();
			// CalcScroll returns a negative amount when the origin grew, so content moves left or
			// up. Example: origin 1 to 3 with widths 64 and line width 1 gives -130.
			if (CalcScroll(this, DrawInfo.Horz, OldTopLeft.X, FTopLeft.X, ref Distance.X) && CalcScroll(this, DrawInfo.Vert, OldTopLeft.Y, FTopLeft.Y, ref Distance.Y))
			{
				ScrollDataInfo(Distance.X, Distance.Y, ref DrawInfo);
			}
			TopLeftChanged();
		}

		/// <summary>
		/// Sets the scroll-bar thumbs from the scroll origin. With several columns, and always
		/// vertically, the origin is scaled into 0..127 with MulDiv: the first scrollable cell
		/// gives 0 and the largest useful origin gives 127.
		/// </summary>
		internal void UpdateScrollPos()
		{
			GridSpacing MyParam = new GridSpacing();
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			if (HandleAllocated() && ScrollBars != TScrollStyle.ssNone)
			{
				CalcDrawInfo(ref DrawInfo);
				TGridCoord MaxTopLeft;
				MaxTopLeft.X = ColCount - 1;
				MaxTopLeft.Y = RowCount - 1;
				MaxTopLeft = CalcMaxTopLeft(MaxTopLeft, DrawInfo);
				// Two switches so that ssBoth updates both bars.
				switch (ScrollBars)
				{
				case TScrollStyle.ssHorizontal:
				case TScrollStyle.ssBoth:
					// A single column scrolls by pixels. If the offset is past what the current
					// width needs, the pixel offset is pulled back through ModifyScrollBar.
					// Example: column 500 wide, 300 pixels of space and offset 250 leave 250
					// pixels of column, less than 300, so ColWidth - GridSpace = 200 is passed as
					// the position.
					if (ColCount == 1)
					{
						MyParam.ColWidth = this[DrawInfo.Horz.FirstGridCell];
						MyParam.GridSpace = ClientWidth - DrawInfo.Horz.FixedBoundary;
						if (FColOffset > 0 && MyParam.GridSpace > MyParam.ColWidth - FColOffset)
						{
							ModifyScrollBar(0, 4, (uint)(MyParam.ColWidth - MyParam.GridSpace), true);
						}
						else
						{
							SetScroll(ref MyParam, this, Borland.Vcl.Units.Windows.SB_HORZ, FColOffset);
						}
					}
					else
					{
						SetScroll(ref MyParam, this, Borland.Vcl.Units.Windows.SB_HORZ, Borland.Vcl.Units.Windows.MulDiv(FTopLeft.X - FixedCols, 127, MaxTopLeft.X - FixedCols));
					}
					break;
				}
				switch (ScrollBars)
				{
				case TScrollStyle.ssVertical:
				case TScrollStyle.ssBoth:
					SetScroll(ref MyParam, this, Borland.Vcl.Units.Windows.SB_VERT, Borland.Vcl.Units.Windows.MulDiv(FTopLeft.Y - FixedRows, 127, MaxTopLeft.Y - FixedRows));
					break;
				}
			}
		}

		/// <summary>
		/// Recomputes scroll-bar ranges for the current size and counts, then the thumbs, and
		/// scrolls if a range change forced the origin back. Runs only with a window, scroll bars
		/// enabled and the control showing.
		/// </summary>
		internal void UpdateScrollRange()
		{
			GridUpdateState MyParam = new GridUpdateState();
			if (ScrollBars != TScrollStyle.ssNone && HandleAllocated() && Showing)
			{
				// Starts from the client size the control would have with no scroll bars, because
				// showing or hiding a bar changes the client area.
				MyParam.DrawInfo.Horz.GridExtent = ClientWidth;
				MyParam.DrawInfo.Vert.GridExtent = ClientHeight;
				if (ScrollBarVisible(this, Borland.Vcl.Units.Windows.SB_HORZ))
				{
					MyParam.DrawInfo.Vert.GridExtent += Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CYHSCROLL);
				}
				if (ScrollBarVisible(this, Borland.Vcl.Units.Windows.SB_VERT))
				{
					MyParam.DrawInfo.Horz.GridExtent += Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL);
				}
				MyParam.OldTopLeft = FTopLeft;
				MyParam.OldScrollBars = FScrollBars;
				// While ranges change, the bars can appear or vanish and trigger WMSize, which
				// calls this method again; with ScrollBars set to ssNone that nested call returns
				// at once. The finally block restores the real style.
				FScrollBars = TScrollStyle.ssNone;
				MyParam.Updated = false;
				try
				{
					// The horizontal range is set first for the full height; the vertical range
					// then uses the client height that results, and the horizontal range is redone
					// if a vertical bar changed the width.
					UpdateHorzScrollBar(this, ref MyParam);
					MyParam.DrawInfo.Vert.GridExtent = ClientHeight;
					UpdateVertScrollBar(this, ref MyParam);
					if (MyParam.DrawInfo.Horz.GridExtent != ClientWidth)
					{
						MyParam.DrawInfo.Horz.GridExtent = ClientWidth;
						UpdateHorzScrollBar(this, ref MyParam);
					}
				}
				finally
				{
					FScrollBars = MyParam.OldScrollBars;
				}
				UpdateScrollPos();
				// SetAxisRange may have pulled FTopLeft back because fewer cells now need
				// scrolling; TopLeftMoved then scrolls and repaints.
				if (FTopLeft.X != MyParam.OldTopLeft.X || FTopLeft.Y != MyParam.OldTopLeft.Y)
				{
					TopLeftMoved(MyParam.OldTopLeft);
				}
			}
		}

		/// <summary>
		/// Falls back to DefaultColWidth when no per-column array exists or Index is past the last
		/// column; otherwise reads element Index + 1.
		/// </summary>
		internal int GetColWidths(int Index)
		{
			int result;
			if (FColWidths == null || FColWidths.Length == 0 || Index >= ColCount)
			{
				result = DefaultColWidth;
			}
			else
			{
				result = FColWidths[Index + 1];
			}
			return result;
		}

		internal int GetRowHeights(int Index)
		{
			int result;
			if (FRowHeights == null || FRowHeights.Length == 0 || Index >= RowCount)
			{
				result = DefaultRowHeight;
			}
			else
			{
				result = FRowHeights[Index + 1];
			}
			return result;
		}

		internal TRect GetSelection()
		{
			TRect result = Borland.Vcl.Units.Grids.GridRect(FCurrent, FAnchor);
			return result;
		}

		/// <summary>
		/// With no array every column counts as a tab stop; otherwise a stored nonzero value means
		/// true.
		/// </summary>
		internal bool GetTabStops(int Index)
		{
			bool result;
			if (FTabStops == null || FTabStops.Length == 0)
			{
				result = true;
			}
			else
			{
				result = FTabStops[Index + 1] != 0;
			}
			return result;
		}

		/// <summary>
		/// Number of scrollable columns fully visible from LeftCol onward. Example: LeftCol 2 and
		/// last full column 6 give 5. GetVisibleRowCount below does the same for rows.
		/// </summary>
		internal int GetVisibleColCount()
		{
			int result;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			result = DrawInfo.Horz.LastFullVisibleCell - LeftCol + 1;
			return result;
		}

		internal int GetVisibleRowCount()
		{
			int result;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			result = DrawInfo.Vert.LastFullVisibleCell - TopRow + 1;
			return result;
		}

		/// <summary>
		/// True when the grid has focus. Inside a form it compares the form's ActiveControl;
		/// otherwise it walks from the focused window up through its parents, so focus on a child
		/// such as the in-place editor also counts.
		/// </summary>
		internal bool IsActiveControl()
		{
			bool result = false;
			TCustomForm ParentForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
			if (ParentForm != null)
			{
				if (object.Equals(ParentForm.ActiveControl, this))
				{
					result = true;
				}
			}
			else
			{
				uint Wnd = Borland.Vcl.Units.Windows.GetFocus();
				while (Borland.Vcl.Units.Windows.IsWindow(Wnd) && !result)
				{
					if (Wnd == WindowHandle)
					{
						result = true;
					}
					else
					{
						Wnd = Borland.Vcl.Units.Windows.GetParent(Wnd);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Reads one integer per column through the ColWidths indexer, so ColCount must already be
		/// loaded; the indexer's setter builds the width array on the first value. ReadRowHeights
		/// below does the same for rows.
		/// </summary>
		internal void ReadColWidths(TReader Reader)
		{
			Reader.ReadListBegin();
			int I = 0;
			// The loop runs from 0 to ColCount - 1 and is skipped when that upper bound is below
			// 0.
			int Num = ColCount - 1;
			int I_2 = I;
			if (Num >= I_2)
			{
				Num++;
				do
				{
					this[I_2] = Reader.ReadInteger();
					I_2++;
				}
				while (I_2 != Num);
			}
			Reader.ReadListEnd();
		}

		internal void ReadRowHeights(TReader Reader)
		{
			Reader.ReadListBegin();
			int I = 0;
			int Num = RowCount - 1;
			int I_2 = I;
			if (Num >= I_2)
			{
				Num++;
				do
				{
					set_RowHeights(I_2, Reader.ReadInteger());
					I_2++;
				}
				while (I_2 != Num);
			}
			Reader.ReadListEnd();
		}

		/// <summary>
		/// The border is a window style chosen in CreateParams, so the window has to be recreated
		/// for a change to show.
		/// </summary>
		internal void SetBorderStyle(TBorderStyle Value)
		{
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Goes through FocusCell, so the anchor moves, the editor is refreshed and Click fires as
		/// for a user move; SetRow below does the same for rows.
		/// </summary>
		internal void SetCol(int Value)
		{
			if (Col != Value)
			{
				FocusCell(Value, Row, true);
			}
		}

		/// <summary>
		/// Changes the column count, keeping it at least 1 and the fixed count below it. Example:
		/// FixedCols 3 and Value 2 set FixedCols to 1 before ChangeSize runs.
		/// </summary>
		internal void SetColCount(int Value)
		{
			if (FColCount != Value)
			{
				if (Value < 1)
				{
					Value = 1;
				}
				// This goes through the FixedCols setter while ColCount still has its old value,
				// so its range check passes.
				if (Value <= FixedCols)
				{
					FixedCols = Value - 1;
				}
				ChangeSize(Value, RowCount);
				// The row-select anchor is widened again to the new last column, and everything is
				// repainted.
				if ((Options & TGridOptions.goRowSelect) != 0)
				{
					FAnchor.X = ColCount - 1;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets one column width, building the per-column array the first time from DefaultColWidth
		/// through UpdateExtents. Indexes at or past ColCount go to InvalidOp; an unchanged width
		/// does nothing.
		/// </summary>
		internal void SetColWidths(int Index, int Value)
		{
			if (FColWidths == null || FColWidths.Length == 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref FColWidths, ColCount, DefaultColWidth);
			}
			if (Index >= ColCount)
			{
				Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
			}
			if (Value != FColWidths[Index + 1])
			{
				// ResizeCol is called before the store with the old and new width;
				// ColWidthsChanged then updates the scroll ranges and the editor position.
				ResizeCol(Index, FColWidths[Index + 1], Value);
				FColWidths[Index + 1] = Value;
				ColWidthsChanged();
			}
		}

		/// <summary>
		/// UpdateExtents is called with a count of zero on any existing per-column array before the
		/// new default is stored, so custom widths are not kept alongside it. SetDefaultRowHeight
		/// below does the same for rows.
		/// </summary>
		internal void SetDefaultColWidth(int Value)
		{
			if (FColWidths != null && FColWidths.Length != 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref FColWidths, 0, 0);
			}
			FDefaultColWidth = Value;
			ColWidthsChanged();
			InvalidateGrid();
		}

		internal void SetDefaultRowHeight(int Value)
		{
			if (FRowHeights != null && FRowHeights.Length != 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref FRowHeights, 0, 0);
			}
			FDefaultRowHeight = Value;
			RowHeightsChanged();
			InvalidateGrid();
		}

		/// <summary>
		/// Showing the editor runs UpdateEditor, which ends by selecting all its text; Deselect is
		/// then called on the editor when it exists.
		/// </summary>
		internal void SetEditorMode(bool Value)
		{
			if (!Value)
			{
				HideEditor();
			}
			else
			{
				ShowEditor();
				if (FInplaceEdit != null)
				{
					FInplaceEdit.Deselect();
				}
			}
		}

		internal void SetFixedColor(TColor Value)
		{
			if (FFixedColor != Value)
			{
				FFixedColor = Value;
				InvalidateGrid();
			}
		}

		/// <summary>
		/// Accepts 0 through ColCount - 1, sending other values to InvalidOp; Initialize then
		/// resets focus and scroll origin to the first cell after the new fixed area. SetFixedRows
		/// below mirrors this for rows.
		/// </summary>
		internal void SetFixedCols(int Value)
		{
			if (FFixedCols != Value)
			{
				if (Value < 0)
				{
					Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
				}
				if (Value >= ColCount)
				{
					Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SFixedColTooBig"));
				}
				FFixedCols = Value;
				Initialize();
				InvalidateGrid();
			}
		}

		internal void SetFixedRows(int Value)
		{
			if (FFixedRows != Value)
			{
				if (Value < 0)
				{
					Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
				}
				if (Value >= RowCount)
				{
					Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SFixedRowTooBig"));
				}
				FFixedRows = Value;
				Initialize();
				InvalidateGrid();
			}
		}

		internal void SetGridLineWidth(int Value)
		{
			if (FGridLineWidth != Value)
			{
				FGridLineWidth = Value;
				InvalidateGrid();
			}
		}

		internal void SetLeftCol(int Value)
		{
			if (FTopLeft.X != Value)
			{
				MoveTopLeft(Value, TopRow);
			}
		}

		/// <summary>
		/// Applies new options. Row select strips goAlwaysShowEditor because an editor cannot sit
		/// on a whole-row selection.
		/// </summary>
		internal void SetOptions(TGridOptions Value)
		{
			if (FOptions != Value)
			{
				if ((Value & TGridOptions.goRowSelect) != 0)
				{
					Value = Value & ~TGridOptions.goAlwaysShowEditor;
				}
				FOptions = Value;
				// When the editor was not requested explicitly, its visibility follows
				// goAlwaysShowEditor.
				if (!FEditorMode)
				{
					if ((Value & TGridOptions.goAlwaysShowEditor) != 0)
					{
						ShowEditor();
					}
					else
					{
						HideEditor();
					}
				}
				// Switching to row select moves the focus onto itself with the anchor, which
				// forces the focused column and anchor into row-select form without scrolling.
				if ((Value & TGridOptions.goRowSelect) != 0)
				{
					MoveCurrent(Col, Row, true, false);
				}
				InvalidateGrid();
			}
		}

		internal void SetRow(int Value)
		{
			if (Row != Value)
			{
				FocusCell(Col, Value, true);
			}
		}

		/// <summary>
		/// Changes the row count with the same limits as SetColCount: at least 1, and the fixed
		/// count lowered below the new value first.
		/// </summary>
		internal void SetRowCount(int Value)
		{
			if (FRowCount != Value)
			{
				if (Value < 1)
				{
					Value = 1;
				}
				if (Value <= FixedRows)
				{
					FixedRows = Value - 1;
				}
				ChangeSize(ColCount, Value);
			}
		}

		/// <summary>
		/// Sets one row height, building the per-row array the first time from DefaultRowHeight;
		/// out-of-range indexes go to InvalidOp and an unchanged height does nothing.
		/// </summary>
		internal void SetRowHeights(int Index, int Value)
		{
			if (FRowHeights == null || FRowHeights.Length == 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref FRowHeights, RowCount, DefaultRowHeight);
			}
			if (Index >= RowCount)
			{
				Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
			}
			if (Value != FRowHeights[Index + 1])
			{
				ResizeRow(Index, FRowHeights[Index + 1], Value);
				FRowHeights[Index + 1] = Value;
				RowHeightsChanged();
			}
		}

		internal void SetScrollBars(TScrollStyle Value)
		{
			if (FScrollBars != Value)
			{
				FScrollBars = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Left and Top become the anchor and Right and Bottom the focused cell, so Col and Row end
		/// at the bottom-right corner; only the changed areas of the selection are repainted.
		/// </summary>
		internal void SetSelection(TRect Value)
		{
			TRect OldSel = Selection;
			FAnchor.X = Value.Left;
			FAnchor.Y = Value.Top;
			FCurrent.X = Value.Right;
			FCurrent.Y = Value.Bottom;
			SelectionMoved(OldSel);
		}

		/// <summary>
		/// Builds the tab-stop array on first use with every column set to 1, then stores 1 or 0 at
		/// Index + 1.
		/// </summary>
		internal void SetTabStops(int Index, bool Value)
		{
			if (FTabStops == null || FTabStops.Length == 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref FTabStops, ColCount, 1);
			}
			if (Index >= ColCount)
			{
				Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
			}
			FTabStops[Index + 1] = Value ? 1 : 0;
		}

		internal void SetTopRow(int Value)
		{
			if (FTopLeft.Y != Value)
			{
				MoveTopLeft(LeftCol, Value);
			}
		}

		/// <summary>
		/// Shows, moves or rebinds the in-place editor when CanEditShow allows. The editor is
		/// created on first use and parented to the grid; when the focused cell differs from the
		/// one the editor holds, the old text is written back through HideEdit and the new cell is
		/// loaded.
		/// </summary>
		internal void UpdateEdit()
		{
			if (CanEditShow())
			{
				if (FInplaceEdit == null)
				{
					FInplaceEdit = CreateEditor();
					FInplaceEdit.SetGrid(this);
					FInplaceEdit.Parent = this;
					UpdateEditor(this);
				}
				else
				{
					if (Col != FInplaceCol || Row != FInplaceRow)
					{
						HideEdit();
						UpdateEditor(this);
					}
				}
				// CanEditShow is checked again because the calls above run overridable code,
				// SetEditText and the editor's content update, before the editor is moved over the
				// cell.
				if (CanEditShow())
				{
					FInplaceEdit.Move(CellRect(Col, Row));
				}
			}
		}

		/// <summary>
		/// Pushes the editor's text into the cell it is bound to through the virtual SetEditText;
		/// nothing is written while the editor holds no cell.
		/// </summary>
		internal void UpdateText()
		{
			if (FInplaceCol != -1 && FInplaceRow != -1)
			{
				SetEditText(FInplaceCol, FInplaceRow, FInplaceEdit.Text);
			}
		}

		/// <summary>
		/// Writes every column width, default ones included, so the count written equals ColCount;
		/// WriteRowHeights below does the same for rows.
		/// </summary>
		internal void WriteColWidths(TWriter Writer)
		{
			Writer.WriteListBegin();
			int I = 0;
			int Num = ColCount - 1;
			int I_2 = I;
			if (Num >= I_2)
			{
				Num++;
				do
				{
					Writer.WriteInteger(this[I_2]);
					I_2++;
				}
				while (I_2 != Num);
			}
			Writer.WriteListEnd();
		}

		internal void WriteRowHeights(TWriter Writer)
		{
			Writer.WriteListBegin();
			int I = 0;
			int Num = RowCount - 1;
			int I_2 = I;
			if (Num >= I_2)
			{
				Num++;
				do
				{
					Writer.WriteInteger(get_RowHeights(I_2));
					I_2++;
				}
				while (I_2 != Num);
			}
			Writer.WriteListEnd();
		}

		/// <summary>
		/// The editor sees the original cancel message first, then default handling runs, then any
		/// drag in progress is undone.
		/// </summary>
		[MessageMethod(45316)]
		public virtual void CMCancelMode(ref TCMCancelMode Msg)
		{
			TMessage msg;
			if (FInplaceEdit != null)
			{
				msg = Msg.OriginalMessage;
				FInplaceEdit.WndProc(ref msg);
			}
			object Message = Msg;
			DefaultHandler(ref Message);
			Msg = Message as TCMCancelMode;
			CancelMode();
		}

		/// <summary>
		/// Keeps the in-place editor's font the same as the grid's.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.CM_FONTCHANGED)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			if (FInplaceEdit != null)
			{
				FInplaceEdit.Font = Font;
			}
			base.CMFontChanged(ref Message);
		}

		/// <summary>
		/// The border style chosen in CreateParams depends on Ctl3D, so the window is recreated.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			RecreateWnd();
		}

		/// <summary>
		/// At design time a nonzero result over a sizing line lets the mouse reach the grid so
		/// cells can be resized in the designer.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Controls.CM_DESIGNHITTEST)]
		public virtual void CMDesignHitTest(ref TWMMouse Msg)
		{
			Msg.Result = Sizing(Msg.Pos.X, Msg.Pos.Y) ? -1 : 0;
		}

		/// <summary>
		/// Claims the Enter key (character code 13) when editing is on, so it reaches KeyPress,
		/// which toggles the editor, instead of the form.
		/// </summary>
		[MessageMethod(45086)]
		public virtual void CMWantSpecialKey(ref TWMKey Msg)
		{
			object Message = Msg;
			DefaultHandler(ref Message);
			Msg = Message as TWMKey;
			if ((Options & TGridOptions.goEditing) != 0)
			{
				if (Msg.CharCode == 13)
				{
					Msg.Result = 1;
				}
			}
		}

		/// <summary>
		/// Scroll ranges are not computed while the control is hidden, so they are brought up to
		/// date when it becomes visible.
		/// </summary>
		[MessageMethod(45081)]
		public virtual void CMShowingChanged(ref TMessage Message)
		{
			base.CMShowingChanged(ref Message);
			if (Showing)
			{
				UpdateScrollRange();
			}
		}

		/// <summary>
		/// In editing mode backspace (code 8) and characters from space up to 255 open the editor
		/// and forward the character; everything else gets the base handling.
		/// </summary>
		[MessageMethod(258)]
		public virtual void WMChar(ref TWMKey Msg)
		{
			char Ch = (char)Msg.CharCode;
			if ((Options & TGridOptions.goEditing) != 0 && (Ch == 8 || Ch >= ' ' && Ch < 256))
			{
				ShowEditorChar(Ch);
			}
			else
			{
				base.WMChar(ref Msg);
			}
		}

		/// <summary>
		/// Lets the base class handle the message, then undoes any drag in progress.
		/// </summary>
		[MessageMethod(31)]
		public virtual void WMCancelMode(ref TWMNoParams Msg)
		{
			base.WMCancelMode(ref Msg);
			CancelMode();
		}

		/// <summary>
		/// Each change notification from the editor copies its text to the cell at once, so the
		/// cell data follows every keystroke.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_COMMAND)]
		public virtual void WMCommand(ref TWMCommand Message)
		{
			if ((FInplaceEdit != null) && Message.Ctl == FInplaceEdit.Handle)
			{
				switch (Message.NotifyCode)
				{
				case Borland.Vcl.Units.Windows.EN_CHANGE:
					UpdateText();
					break;
				}
			}
		}

		/// <summary>
		/// The grid always asks for arrow keys; Tab and character keys are asked for only outside
		/// row-select mode, when goTabs or goEditing allow them.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_GETDLGCODE)]
		public virtual void WMGetDlgCode(ref TWMNoParams Msg)
		{
			Msg.Result = Borland.Vcl.Units.Windows.DLGC_WANTARROWS;
			if ((Options & TGridOptions.goRowSelect) == 0)
			{
				if ((Options & TGridOptions.goTabs) != 0)
				{
					Msg.Result = Msg.Result | Borland.Vcl.Units.Windows.DLGC_WANTTAB;
				}
				if ((Options & TGridOptions.goEditing) != 0)
				{
					Msg.Result = Msg.Result | Borland.Vcl.Units.Windows.DLGC_WANTCHARS;
				}
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_HSCROLL)]
		public virtual void WMHScroll(ref TWMScroll Msg)
		{
			ModifyScrollBar(Borland.Vcl.Units.Windows.SB_HORZ, (uint)Msg.ScrollCode, (uint)Msg.Pos, true);
		}

		/// <summary>
		/// Removes the caret created in WMSetFocus and repaints the selection so focus highlighting
		/// goes; the editor is hidden unless focus moved into the editor itself.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_KILLFOCUS)]
		public virtual void WMKillFocus(ref TWMKillFocus Msg)
		{
			base.WMKillFocus(ref Msg);
			Borland.Vcl.Units.Windows.DestroyCaret();
			InvalidateRect(Selection);
			if ((FInplaceEdit != null) && Msg.FocusedWnd != FInplaceEdit.Handle)
			{
				HideEdit();
			}
		}

		/// <summary>
		/// Records the message time of the click in the editor's FClickTime field.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			base.WMLButtonDown(ref Message);
			if (FInplaceEdit != null)
			{
				FInplaceEdit.FClickTime = Borland.Vcl.Units.Windows.GetMessageTime();
			}
		}

		/// <summary>
		/// Stores the hit-test point in client coordinates for WMSetCursor; the default hit-test
		/// result is kept.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_NCHITTEST)]
		public virtual void WMNCHitTest(ref TWMPosition Msg)
		{
			object Message = Msg;
			DefaultHandler(ref Message);
			Msg = Message as TWMPosition;
			TSmallPoint P = Msg.Pos;
			TPoint TmpPos;
			TmpPos.X = P.X;
			TmpPos.Y = P.Y;
			FHitTest = ScreenToClient(TmpPos);
		}

		/// <summary>
		/// Shows the sizing cursors over a sizing line or during a resize drag; with no sizing
		/// state the base class picks the cursor.
		/// </summary>
		[MessageMethod(32)]
		public virtual void WMSetCursor(ref TWMSetCursor Msg)
		{
			uint Cur = 0;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			TGridState GridState = TGridState.gsNormal;
			int Index = 0;
			int SizingPos = 0;
			int SizingOfs = 0;
			if (Msg.HitTest == Borland.Vcl.Units.Windows.HTCLIENT)
			{
				// While idle the cached hit-test point decides whether a sizing line is under the
				// cursor; during a drag the current state is used as is.
				if (FGridState == TGridState.gsNormal)
				{
					CalcDrawInfo(ref DrawInfo);
					CalcSizingState(FHitTest.X, FHitTest.Y, ref GridState, ref Index, ref SizingPos, ref SizingOfs, ref DrawInfo);
				}
				else
				{
					GridState = FGridState;
				}
				if (GridState == TGridState.gsRowSizing)
				{
					Cur = Borland.Vcl.Units.Forms.Screen.get_Cursors(-15);
				}
				else
				{
					if (GridState == TGridState.gsColSizing)
					{
						Cur = Borland.Vcl.Units.Forms.Screen.get_Cursors(-14);
					}
				}
			}
			if (Cur != 0)
			{
				Borland.Vcl.Units.Windows.SetCursor(Cur);
			}
			else
			{
				base.WMSetCursor(ref Msg);
			}
		}

		/// <summary>
		/// Creates a caret of zero size, which DrawCells moves with SetCaretPos. When focus comes
		/// back from the in-place editor, the selection repaint and editor update are skipped.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_SETFOCUS)]
		public virtual void WMSetFocus(ref TWMSetFocus Msg)
		{
			base.WMSetFocus(ref Msg);
			Borland.Vcl.Units.Windows.CreateCaret(Handle, 0, 0, 0);
			if ((FInplaceEdit == null) || Msg.FocusedWnd != FInplaceEdit.Handle)
			{
				InvalidateRect(Selection);
				UpdateEdit();
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Msg)
		{
			base.WMSize(ref Msg);
			UpdateScrollRange();
			// In right-to-left layout every pixel position depends on the width, so the whole
			// control is repainted.
			if (UseRightToLeftAlignment())
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Runs on the 60 ms timer that MouseDown starts for selecting and moving, reading the
		/// cursor position because the timer message carries none.
		/// </summary>
		[MessageMethod(275)]
		public virtual void WMTimer(ref TWMTimer Msg)
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			TGridScrollDirection Direction;
			int LeftOfs = 0;
			int RightOfs = 0;
			TPoint Pos;
			TGridCoord CellHit = new TGridCoord();
			switch (FGridState)
			{
			case TGridState.gsSelecting:
			case TGridState.gsColMoving:
			case TGridState.gsRowMoving:
				Borland.Vcl.Units.Windows.GetCursorPos(out Pos);
				Pos = ScreenToClient(Pos);
				CalcDrawInfo(ref DrawInfo);
				Direction = 0;
				CellHit = CalcCoordFromPoint(Pos.X, Pos.Y, DrawInfo);
				switch (FGridState)
				{
				case TGridState.gsSelecting:
					// A pointer left of the scrollable area asks for left scrolling and one past
					// the last full column for right scrolling.
					if (!UseRightToLeftAlignment())
					{
						if (Pos.X < DrawInfo.Horz.FixedBoundary)
						{
							Direction = Direction | TGridScrollDirection.sdLeft;
						}
						else
						{
							if (Pos.X > DrawInfo.Horz.FullVisBoundary)
							{
								Direction = Direction | TGridScrollDirection.sdRight;
							}
						}
					}
					else
					{
						// In right-to-left layout the scrollable area spans LeftOfs to RightOfs
						// measured from the right edge, and directions swap: left of it means
						// moving to higher columns.
						LeftOfs = ClientWidth - DrawInfo.Horz.FullVisBoundary;
						RightOfs = ClientWidth - DrawInfo.Horz.FixedBoundary;
						if (Pos.X < LeftOfs)
						{
							Direction = Direction | TGridScrollDirection.sdRight;
						}
						else
						{
							if (Pos.X > RightOfs)
							{
								Direction = Direction | TGridScrollDirection.sdLeft;
							}
						}
					}
					if (Pos.Y < DrawInfo.Vert.FixedBoundary)
					{
						Direction = Direction | TGridScrollDirection.sdUp;
					}
					else
					{
						if (Pos.Y > DrawInfo.Vert.FullVisBoundary)
						{
							Direction = Direction | TGridScrollDirection.sdDown;
						}
					}
					// TimedScroll moves the anchor one cell per direction on each tick, which also
					// scrolls the view.
					if (Direction != 0)
					{
						TimedScroll(Direction);
					}
					break;
				case TGridState.gsColMoving:
					// Drags on the timer keep scrolling even when the mouse stands still beyond
					// the edge.
					MoveAndScroll(Pos.X, CellHit.X, ref DrawInfo, ref DrawInfo.Horz, Borland.Vcl.Units.Windows.SB_HORZ, Pos);
					break;
				case TGridState.gsRowMoving:
					MoveAndScroll(Pos.Y, CellHit.Y, ref DrawInfo, ref DrawInfo.Vert, Borland.Vcl.Units.Windows.SB_VERT, Pos);
					break;
				}
				break;
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_VSCROLL)]
		public virtual void WMVScroll(ref TWMScroll Msg)
		{
			ModifyScrollBar(Borland.Vcl.Units.Windows.SB_VERT, (uint)Msg.ScrollCode, (uint)Msg.Pos, true);
		}

		protected internal void CalcDrawInfo(ref TGridDrawInfo DrawInfo)
		{
			CalcDrawInfoXY(ref DrawInfo, ClientWidth, ClientHeight);
		}

		/// <summary>
		/// Fills the fixed part of each axis. An axis gets a nonzero line width when either its
		/// fixed or its body line option is on; vertical lines belong to the horizontal axis and
		/// horizontal lines to the vertical axis.
		/// </summary>
		protected internal void CalcFixedInfo(ref TGridDrawInfo DrawInfo)
		{
			CalcFixedAxis(this, ref DrawInfo.Horz, TGridOptions.goFixedVertLine | TGridOptions.goVertLine, FixedCols, LeftCol, ColCount, new TGetExtentsFunc(GetColWidths));
			CalcFixedAxis(this, ref DrawInfo.Vert, TGridOptions.goFixedHorzLine | TGridOptions.goHorzLine, FixedRows, TopRow, RowCount, new TGetExtentsFunc(GetRowHeights));
		}

		/// <summary>
		/// Decides whether the point lies on a line that can be dragged to resize a column or row,
		/// filling State, Index, SizingPos and SizingOfs through CalcAxisState. State stays
		/// gsNormal and Index -1 otherwise.
		/// </summary>
		protected internal virtual void CalcSizingState(int X, int Y, ref TGridState State, ref int Index, ref int SizingPos, ref int SizingOfs, ref TGridDrawInfo FixedInfo)
		{
			HorizontalOffset MyParam = new HorizontalOffset();
			MyParam.X = X;
			State = TGridState.gsNormal;
			Index = -1;
			TGridOptions GridOptions = Options;
			// At design time DesignOptionsBoost is added, so the sizing options it holds are
			// available in the designer.
			if ((ComponentState & TComponentState.csDesigning) != 0)
			{
				GridOptions = GridOptions | DesignOptionsBoost;
			}
			if ((GridOptions & (TGridOptions.goColSizing | TGridOptions.goRowSizing)) != 0)
			{
				// Measures against the full client area, not the extents the caller's DrawInfo may
				// hold.
				FixedInfo.Vert.GridExtent = ClientHeight;
				FixedInfo.Horz.GridExtent = ClientWidth;
				// Columns are resized only from the fixed rows band to the right of the fixed
				// columns.
				if (IsBeyondFixedCols(ref FixedInfo, ref MyParam, this) && (GridOptions & TGridOptions.goColSizing) != 0)
				{
					if (Y < FixedInfo.Vert.FixedBoundary)
					{
						CalcAxisState(ref Index, ref SizingOfs, ref SizingPos, ref State, this, FixedInfo.Horz, MyParam.X, TGridState.gsColSizing);
					}
				}
				else
				{
					// Rows are resized only from the fixed columns band below the fixed rows.
					if (Y > FixedInfo.Vert.FixedBoundary && (GridOptions & TGridOptions.goRowSizing) != 0 && !IsAtOrBeyondFixedCols(ref FixedInfo, ref MyParam, this))
					{
						CalcAxisState(ref Index, ref SizingOfs, ref SizingPos, ref State, this, FixedInfo.Vert, Y, TGridState.gsRowSizing);
					}
				}
			}
		}

		/// <summary>
		/// Switches the canvas between mirrored and normal mapping. Mirrored mapping puts the
		/// window origin at ClientWidth with a negative extent, so logical x is shown at
		/// ClientWidth - x. Example: ClientWidth 400 shows x 10 at 390.
		/// </summary>
		protected internal void ChangeGridOrientation(bool RightToLeftOrientation)
		{
			TPoint DosV;
			TPoint ViewportV;
			if (RightToLeftOrientation)
			{
				DosV = Borland.Vcl.Units.Types.Point(ClientWidth, 0);
				ViewportV = Borland.Vcl.Units.Types.Point(-1, 1);
				Borland.Vcl.Units.Windows.SetMapMode(Canvas.Handle, Borland.Vcl.Units.Windows.MM_ANISOTROPIC);
				Borland.Vcl.Units.Windows.SetWindowOrgEx(Canvas.Handle, DosV.X, DosV.Y, IntPtr.Zero);
				Borland.Vcl.Units.Windows.SetViewportExtEx(Canvas.Handle, ClientWidth, ClientHeight, IntPtr.Zero);
				Borland.Vcl.Units.Windows.SetWindowExtEx(Canvas.Handle, ViewportV.X * ClientWidth, ViewportV.Y * ClientHeight, IntPtr.Zero);
			}
			else
			{
				DosV = Borland.Vcl.Units.Types.Point(0, 0);
				ViewportV = Borland.Vcl.Units.Types.Point(1, 1);
				Borland.Vcl.Units.Windows.SetMapMode(Canvas.Handle, Borland.Vcl.Units.Windows.MM_ANISOTROPIC);
				Borland.Vcl.Units.Windows.SetWindowOrgEx(Canvas.Handle, DosV.X, DosV.Y, IntPtr.Zero);
				Borland.Vcl.Units.Windows.SetViewportExtEx(Canvas.Handle, ClientWidth, ClientHeight, IntPtr.Zero);
				Borland.Vcl.Units.Windows.SetWindowExtEx(Canvas.Handle, ViewportV.X * ClientWidth, ViewportV.Y * ClientHeight, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Factory for the in-place editor; subclasses override it to supply their own editor
		/// class.
		/// </summary>
		protected internal virtual TInplaceEdit CreateEditor()
		{
			TInplaceEdit result = new TInplaceEdit(this);
			return result;
		}

		/// <summary>
		/// Adds the tab-stop style, scroll-bar styles matching FScrollBars, double-click support,
		/// and the border chosen by BorderStyle and Ctl3D.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.Style = Params.Style | Borland.Vcl.Units.Windows.WS_TABSTOP;
			switch (FScrollBars)
			{
			case TScrollStyle.ssVertical:
			case TScrollStyle.ssBoth:
				Params.Style = Params.Style | Borland.Vcl.Units.Windows.WS_VSCROLL;
				break;
			}
			switch (FScrollBars)
			{
			case TScrollStyle.ssHorizontal:
			case TScrollStyle.ssBoth:
				Params.Style = Params.Style | Borland.Vcl.Units.Windows.WS_HSCROLL;
				break;
			}
			Params.WindowClass.style = Borland.Vcl.Units.Windows.CS_DBLCLKS;
			// A single border becomes a sunken client edge when new-style 3D controls are in use;
			// otherwise it is a plain window border.
			if (FBorderStyle == TBorderStyle.bsSingle)
			{
				if (Borland.Vcl.Units.Controls.NewStyleControls && Ctl3D)
				{
					Params.Style = Params.Style & ~(uint)Borland.Vcl.Units.Windows.WS_BORDER;
					Params.ExStyle = Params.ExStyle | Borland.Vcl.Units.Windows.WS_EX_CLIENTEDGE;
				}
				else
				{
					Params.Style = Params.Style | Borland.Vcl.Units.Windows.WS_BORDER;
				}
			}
		}

		/// <summary>
		/// Turns navigation keys into a new focused cell and, for paging keys, a new scroll origin;
		/// both are then clamped and applied. RTLFactor reverses left and right in right-to-left
		/// layout.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			GridPageState MyParam = new GridPageState();
			TGridCoord Selection = new TGridCoord();
			TGridCoord NewTopLeft = new TGridCoord();
			TGridCoord MaxTopLeft = new TGridCoord();
			bool Flipped = false;
			int RTLFactor = 1;
			base.KeyDown(ref Key, Shift);
			Flipped = false;
			// A key refused by CanGridAcceptKey becomes 0, which matches no case below.
			if (!CanGridAcceptKey(Key, Shift))
			{
				Key = 0;
			}
			if (!UseRightToLeftAlignment())
			{
				RTLFactor = 1;
			}
			else
			{
				RTLFactor = -1;
			}
			Selection = FCurrent;
			NewTopLeft = FTopLeft;
			CalcPageExtents(ref MyParam, this);
			// With Ctrl, Up and Down scroll the view one row without moving the focus, Left and
			// Right move focus and view by a page of columns, Page Up and Page Down jump to the
			// top or bottom visible row, and Home and End go to the first or last cell.
			if ((Shift & TShiftState.ssCtrl) != 0)
			{
				switch (Key)
				{
				case Borland.Vcl.Units.Windows.VK_UP:
					NewTopLeft.Y = NewTopLeft.Y - 1;
					break;
				case Borland.Vcl.Units.Windows.VK_DOWN:
					NewTopLeft.Y = NewTopLeft.Y + 1;
					break;
				case Borland.Vcl.Units.Windows.VK_LEFT:
					if ((Options & TGridOptions.goRowSelect) == 0)
					{
						Selection.X = Selection.X - MyParam.PageWidth * RTLFactor;
						NewTopLeft.X = NewTopLeft.X - MyParam.PageWidth * RTLFactor;
					}
					break;
				case Borland.Vcl.Units.Windows.VK_RIGHT:
					if ((Options & TGridOptions.goRowSelect) == 0)
					{
						Selection.X = Selection.X + MyParam.PageWidth * RTLFactor;
						NewTopLeft.X = NewTopLeft.X + MyParam.PageWidth * RTLFactor;
					}
					break;
				case Borland.Vcl.Units.Windows.VK_PRIOR:
					Selection.Y = TopRow;
					break;
				case Borland.Vcl.Units.Windows.VK_NEXT:
					Selection.Y = MyParam.DrawInfo.Vert.LastFullVisibleCell;
					break;
				// Ctrl+Home and Ctrl+End in right-to-left layout trigger a full repaint at the
				// end.
				case Borland.Vcl.Units.Windows.VK_HOME:
					Selection.X = FixedCols;
					Selection.Y = FixedRows;
					Flipped = UseRightToLeftAlignment();
					break;
				case Borland.Vcl.Units.Windows.VK_END:
					Selection.X = ColCount - 1;
					Selection.Y = RowCount - 1;
					Flipped = UseRightToLeftAlignment();
					break;
				}
			}
			else
			{
				// Without Ctrl, arrows move one cell (rows in row-select mode for Left and Right
				// too), Page keys move focus and view by a page, and Home and End go to the first
				// or last column, or row in row-select mode.
				switch (Key)
				{
				case Borland.Vcl.Units.Windows.VK_UP:
					Selection.Y = Selection.Y - 1;
					break;
				case Borland.Vcl.Units.Windows.VK_DOWN:
					Selection.Y = Selection.Y + 1;
					break;
				case Borland.Vcl.Units.Windows.VK_LEFT:
					if ((Options & TGridOptions.goRowSelect) != 0)
					{
						Selection.Y = Selection.Y - RTLFactor;
					}
					else
					{
						Selection.X = Selection.X - RTLFactor;
					}
					break;
				case Borland.Vcl.Units.Windows.VK_RIGHT:
					if ((Options & TGridOptions.goRowSelect) != 0)
					{
						Selection.Y = Selection.Y + RTLFactor;
					}
					else
					{
						Selection.X = Selection.X + RTLFactor;
					}
					break;
				case Borland.Vcl.Units.Windows.VK_NEXT:
					Selection.Y = Selection.Y + MyParam.PageHeight;
					NewTopLeft.Y = NewTopLeft.Y + MyParam.PageHeight;
					break;
				case Borland.Vcl.Units.Windows.VK_PRIOR:
					Selection.Y = Selection.Y - MyParam.PageHeight;
					NewTopLeft.Y = NewTopLeft.Y - MyParam.PageHeight;
					break;
				case Borland.Vcl.Units.Windows.VK_HOME:
					if ((Options & TGridOptions.goRowSelect) != 0)
					{
						Selection.Y = FixedRows;
					}
					else
					{
						Selection.X = FixedCols;
					}
					break;
				case Borland.Vcl.Units.Windows.VK_END:
					if ((Options & TGridOptions.goRowSelect) != 0)
					{
						Selection.Y = RowCount - 1;
					}
					else
					{
						Selection.X = ColCount - 1;
					}
					break;
				// Tab and Shift+Tab step through columns, wrapping to the next or previous row and
				// from the last row back to the first; the loop continues past columns whose tab
				// stop is off until it reaches a tab stop or the starting column.
				case Borland.Vcl.Units.Windows.VK_TAB:
					if ((Shift & TShiftState.ssAlt) == 0)
					{
						do
						{
							if ((Shift & TShiftState.ssShift) != 0)
							{
								Selection.X = Selection.X - 1;
								if (Selection.X < FixedCols)
								{
									Selection.X = ColCount - 1;
									Selection.Y = Selection.Y - 1;
									if (Selection.Y < FixedRows)
									{
										Selection.Y = RowCount - 1;
									}
								}
								// Clearing Shift makes FocusCell below collapse the selection
								// instead of extending it.
								Shift = 0;
							}
							else
							{
								Selection.X = Selection.X + 1;
								if (Selection.X >= ColCount)
								{
									Selection.X = FixedCols;
									Selection.Y = Selection.Y + 1;
									if (Selection.Y >= RowCount)
									{
										Selection.Y = FixedRows;
									}
								}
							}
						}
						while (!get_TabStops(Selection.X) && Selection.X != FCurrent.X);
					}
					break;
				// F2 turns editor mode on.
				case Borland.Vcl.Units.Windows.VK_F2:
					EditorMode = true;
					break;
				}
			}
			// The new origin is clamped to [fixed counts, largest useful origin] and the focus to
			// the whole scrollable grid. Example: 20 rows, 1 fixed, Row 18 and a page of 5 give
			// 23, clamped to 19.
			MaxTopLeft.X = ColCount - 1;
			MaxTopLeft.Y = RowCount - 1;
			MaxTopLeft = CalcMaxTopLeft(MaxTopLeft, MyParam.DrawInfo);
			Restrict(ref NewTopLeft, FixedCols, FixedRows, MaxTopLeft.X, MaxTopLeft.Y);
			if (NewTopLeft.X != LeftCol || NewTopLeft.Y != TopRow)
			{
				MoveTopLeft(NewTopLeft.X, NewTopLeft.Y);
			}
			Restrict(ref Selection, FixedCols, FixedRows, ColCount - 1, RowCount - 1);
			if (Selection.X != Col || Selection.Y != Row)
			{
				// Shift keeps the anchor where it is, so Shift with a navigation key extends the
				// selection.
				FocusCell(Selection.X, Selection.Y, !(((Shift & TShiftState.ssShift) != 0)));
			}
			if (Flipped)
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Without goAlwaysShowEditor, Enter toggles the editor, and the key is set to 0 so nothing
		/// else handles it.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			if ((Options & TGridOptions.goAlwaysShowEditor) == 0 && Key == '\r')
			{
				if (FEditorMode)
				{
					HideEditor();
				}
				else
				{
					ShowEditor();
				}
				Key = '\0';
			}
		}

		/// <summary>
		/// Hides the editor (writing its text back) and takes focus, then starts the interaction
		/// the click calls for: a double click, a resize, selecting or editing a cell, or dragging
		/// a row or column.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			bool HasResized = false;
			HideEdit();
			if ((ComponentState & TComponentState.csDesigning) == 0)
			{
				// If focus could not be taken, mouse capture is released and the click goes no
				// further.
				if (CanFocus() || Borland.Vcl.Units.Forms.GetParentForm(this, true) == null)
				{
					SetFocus();
					if (!IsActiveControl())
					{
						MouseCapture = false;
						return;
					}
				}
			}
			// A double click only raises DblClick.
			if (Button == TMouseButton.mbLeft && (Shift & TShiftState.ssDouble) != 0)
			{
				DblClick();
			}
			else
			{
				if (Button == TMouseButton.mbLeft)
				{
					CalcDrawInfo(ref DrawInfo);
					// A press on a sizing line starts a resize: the line is drawn and nothing else
					// happens.
					CalcSizingState(X, Y, ref FGridState, ref FSizingIndex, ref FSizingPos, ref FSizingOfs, ref DrawInfo);
					if (FGridState != TGridState.gsNormal)
					{
						// The position from CalcAxisState is mirrored for a right-to-left column,
						// so it is turned back into client pixels before the line is drawn.
						if (FGridState == TGridState.gsColSizing && UseRightToLeftAlignment())
						{
							FSizingPos = ClientWidth - FSizingPos;
						}
						DrawSizingLine(DrawInfo);
						return;
					}
					TGridCoord Coord = CalcCoordFromPoint(X, Y, DrawInfo);
					// Clicks on scrollable cells either edit or select; clicks on fixed cells may
					// start a drag below.
					if (Coord.X >= FixedCols && Coord.Y >= FixedRows)
					{
						if ((Options & TGridOptions.goEditing) != 0)
						{
							// With editing on, clicking the focused cell opens the editor and
							// clicking another cell moves there and refreshes the editor; Click
							// fires in both cases.
							if (Coord.X == FCurrent.X && Coord.Y == FCurrent.Y)
							{
								ShowEditor();
							}
							else
							{
								MoveCurrent(Coord.X, Coord.Y, true, true);
								UpdateEdit();
							}
							Click();
						}
						else
						{
							// Without editing a selection drag starts, with a 60 ms timer so the
							// view scrolls while the mouse is held outside.
							FGridState = TGridState.gsSelecting;
							Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 60, null);
							if ((Shift & TShiftState.ssShift) != 0)
							{
								MoveAnchor(Coord);
							}
							else
							{
								MoveCurrent(Coord.X, Coord.Y, true, true);
							}
						}
					}
					else
					{
						// A press in the fixed columns on a scrollable row can start a row drag,
						// and one in the fixed rows on a scrollable column a column drag;
						// BeginRowDrag or BeginColumnDrag can refuse or change the indexes.
						if ((Options & TGridOptions.goRowMoving) != 0 && Coord.X >= 0 && Coord.X < FixedCols && Coord.Y >= FixedRows)
						{
							FMoveIndex = Coord.Y;
							FMovePos = FMoveIndex;
							if (BeginRowDrag(ref FMoveIndex, ref FMovePos, Borland.Vcl.Units.Types.Point(X, Y)))
							{
								FGridState = TGridState.gsRowMoving;
								Update();
								DrawMove();
								HasResized = true;
								Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 60, null);
							}
						}
						else
						{
							if ((Options & TGridOptions.goColMoving) != 0 && Coord.Y >= 0 && Coord.Y < FixedRows && Coord.X >= FixedCols)
							{
								FMoveIndex = Coord.X;
								FMovePos = FMoveIndex;
								if (BeginColumnDrag(ref FMoveIndex, ref FMovePos, Borland.Vcl.Units.Types.Point(X, Y)))
								{
									FGridState = TGridState.gsColMoving;
									Update();
									DrawMove();
									HasResized = true;
									Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 60, null);
								}
							}
						}
					}
				}
			}
			// An exception from the base handler is caught: the drag marker is erased if one was
			// drawn, LastException is cleared, and it is not rethrown.
			try
			{
				base.MouseDown(Button, Shift, X, Y);
			}
			catch (System.Exception E_)
			{
				object E = E_ is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E_).WrappedException : E_;
				Borland.Delphi.Units.System.LastException = E;
				if (HasResized)
				{
					DrawMove();
				}
				Borland.Delphi.Units.System.LastException = null;
			}
		}

		/// <summary>
		/// Updates a drag in progress: selecting moves the anchor, moving advances the drop target,
		/// and sizing moves the line. Points more than one cell past the visible grid are ignored
		/// for selecting and moving.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			switch (FGridState)
			{
			case TGridState.gsSelecting:
			case TGridState.gsColMoving:
			case TGridState.gsRowMoving:
				TGridCoord Coord = CalcCoordFromPoint(X, Y, DrawInfo);
				if (Coord.X >= FixedCols && Coord.Y >= FixedRows && Coord.X <= DrawInfo.Horz.LastFullVisibleCell + 1 && Coord.Y <= DrawInfo.Vert.LastFullVisibleCell + 1)
				{
					switch (FGridState)
					{
					case TGridState.gsSelecting:
						if (Coord.X != FAnchor.X || Coord.Y != FAnchor.Y)
						{
							MoveAnchor(Coord);
						}
						break;
					case TGridState.gsColMoving:
						MoveAndScroll(X, Coord.X, ref DrawInfo, ref DrawInfo.Horz, Borland.Vcl.Units.Windows.SB_HORZ, Borland.Vcl.Units.Types.Point(X, Y));
						break;
					case TGridState.gsRowMoving:
						MoveAndScroll(Y, Coord.Y, ref DrawInfo, ref DrawInfo.Vert, Borland.Vcl.Units.Windows.SB_VERT, Borland.Vcl.Units.Types.Point(X, Y));
						break;
					}
				}
				break;
			// The XOR line is erased at its old position and drawn at the new one. FSizingOfs
			// keeps the line at the same distance from the pointer as when it was grabbed, so it
			// does not jump.
			case TGridState.gsColSizing:
			case TGridState.gsRowSizing:
				DrawSizingLine(DrawInfo);
				if (FGridState == TGridState.gsRowSizing)
				{
					FSizingPos = Y + FSizingOfs;
				}
				else
				{
					FSizingPos = X + FSizingOfs;
				}
				DrawSizingLine(DrawInfo);
				break;
			}
			base.MouseMove(Shift, X, Y);
		}

		/// <summary>
		/// Ends the drag in progress and applies its result; the finally block returns the grid to
		/// normal even if a step throws.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			try
			{
				switch (FGridState)
				{
				case TGridState.gsSelecting:
					// One last MouseMove takes in the release position before the timer stops, the
					// editor is refreshed and Click fires.
					MouseMove(Shift, X, Y);
					Borland.Vcl.Units.Windows.KillTimer(Handle, 1);
					UpdateEdit();
					Click();
					break;
				case TGridState.gsColSizing:
				case TGridState.gsRowSizing:
					CalcDrawInfo(ref DrawInfo);
					DrawSizingLine(DrawInfo);
					if (FGridState == TGridState.gsColSizing && UseRightToLeftAlignment())
					{
						FSizingPos = ClientWidth - FSizingPos;
					}
					// The new extent is the distance from the start of the resized cell to the
					// line; it is applied only when larger than 1 pixel, and the designer is told
					// the form changed.
					if (FGridState == TGridState.gsColSizing)
					{
						int NewWidth = ResizeLine(this, DrawInfo.Horz);
						if (NewWidth > 1)
						{
							this[FSizingIndex] = NewWidth;
							UpdateDesigner();
						}
					}
					else
					{
						int NewHeight = ResizeLine(this, DrawInfo.Vert);
						if (NewHeight > 1)
						{
							set_RowHeights(FSizingIndex, NewHeight);
							UpdateDesigner();
						}
					}
					break;
				case TGridState.gsColMoving:
					// The marker is erased first; EndColumnDrag can still veto, and MoveColumn
					// runs only when the position really changed. The row case below is the same.
					DrawMove();
					Borland.Vcl.Units.Windows.KillTimer(Handle, 1);
					if (EndColumnDrag(ref FMoveIndex, ref FMovePos, Borland.Vcl.Units.Types.Point(X, Y)))
					{
						if (FMoveIndex != FMovePos)
						{
							MoveColumn(FMoveIndex, FMovePos);
							UpdateDesigner();
						}
					}
					UpdateEdit();
					break;
				case TGridState.gsRowMoving:
					DrawMove();
					Borland.Vcl.Units.Windows.KillTimer(Handle, 1);
					if (EndRowDrag(ref FMoveIndex, ref FMovePos, Borland.Vcl.Units.Types.Point(X, Y)))
					{
						if (FMoveIndex != FMovePos)
						{
							MoveRow(FMoveIndex, FMovePos);
							UpdateDesigner();
						}
					}
					UpdateEdit();
					break;
				default:
					UpdateEdit();
					break;
				}
				base.MouseUp(Button, Shift, X, Y);
			}
			finally
			{
				FGridState = TGridState.gsNormal;
			}
		}

		/// <summary>
		/// Inserts (positive Amount) or removes (negative) Amount rows or columns at Index.
		/// DoSizeAdjust updates the count, the extent array and the focused coordinate and returns
		/// a pixel shift; the pixels from Index onward are then scrolled by that shift, SizeChanged
		/// runs, and focus moves if its cell was renumbered.
		/// </summary>
		protected internal virtual void AdjustSize(int Index, int Amount, bool Rows)
		{
			ScrollAmount MyParam = new ScrollAmount();
			MyParam.Amount = Amount;
			MyParam.Index = Index;
			if (MyParam.Amount != 0)
			{
				TGridCoord Sel = FCurrent;
				int OldColCount = ColCount;
				int OldRowCount = RowCount;
				TRect R;
				// The area to scroll starts as every scrollable cell and is then narrowed to begin
				// at Index.
				R.Left = FixedCols;
				R.Right = ColCount - 1;
				R.Top = FixedRows;
				R.Bottom = RowCount - 1;
				int DeltaH = 0;
				int DeltaV = 0;
				int AbsAmount = MyParam.Amount;
				if (AbsAmount < 0)
				{
					AbsAmount = -AbsAmount;
				}
				if (Rows)
				{
					DeltaV = DoSizeAdjust(ref MyParam, ref FRowCount, ref FRowHeights, DefaultRowHeight, ref Sel.Y);
					R.Top = MyParam.Index;
					// When the affected cells all lie before the first visible row, the area ends
					// just before TopRow.
					if (MyParam.Index + AbsAmount <= TopRow)
					{
						R.Bottom = TopRow - 1;
					}
				}
				else
				{
					DeltaH = DoSizeAdjust(ref MyParam, ref FColCount, ref FColWidths, DefaultColWidth, ref Sel.X);
					R.Left = MyParam.Index;
					if (MyParam.Index + AbsAmount <= LeftCol)
					{
						R.Right = LeftCol - 1;
					}
				}
				TRect ScreenR = new TRect();
				GridRectToScreenRect(R, ref ScreenR, true);
				// UpdateWindow paints the exposed strip at once, before SizeChanged runs.
				if (!Borland.Vcl.Units.Types.IsRectEmpty(ScreenR))
				{
					Borland.Vcl.Units.Windows.ScrollWindow(Handle, DeltaH, DeltaV, ref ScreenR, ref ScreenR);
					Borland.Vcl.Units.Windows.UpdateWindow(Handle);
				}
				SizeChanged(OldColCount, OldRowCount);
				if (Sel.X != FCurrent.X || Sel.Y != FCurrent.Y)
				{
					MoveCurrent(Sel.X, Sel.Y, true, true);
				}
			}
		}

		/// <summary>
		/// Pixel rectangle of a cell range without the trailing grid line; empty when the range is
		/// not visible.
		/// </summary>
		protected internal TRect BoxRect(int ALeft, int ATop, int ARight, int ABottom)
		{
			TRect Result = new TRect();
			TRect GridRect;
			GridRect.Left = ALeft;
			GridRect.Right = ARight;
			GridRect.Top = ATop;
			GridRect.Bottom = ABottom;
			GridRectToScreenRect(GridRect, ref Result, false);
			return Result;
		}

		/// <summary>
		/// Leaving the grid hides the editor unless it is always shown.
		/// </summary>
		protected internal override void DoExit()
		{
			base.DoExit();
			if ((Options & TGridOptions.goAlwaysShowEditor) == 0)
			{
				HideEditor();
			}
		}

		protected internal TRect CellRect(int ACol, int ARow)
		{
			TRect result = BoxRect(ACol, ARow, ACol, ARow);
			return result;
		}

		/// <summary>
		/// The hooks here all accept by default; subclasses override them to filter editor and grid
		/// keys.
		/// </summary>
		protected internal virtual bool CanEditAcceptKey(char Key)
		{
			bool result = true;
			return result;
		}

		protected internal virtual bool CanGridAcceptKey(ushort Key, TShiftState Shift)
		{
			bool result = true;
			return result;
		}

		/// <summary>
		/// Reports the flag that UpdateEditor sets from the editor's MaxLength.
		/// </summary>
		protected internal virtual bool CanEditModify()
		{
			bool result = FCanEditModify;
			return result;
		}

		/// <summary>
		/// The editor may show only with editing on and row select off, editor mode requested, at
		/// run time, with a window handle, and either the editor always shown or the grid focused.
		/// </summary>
		protected internal virtual bool CanEditShow()
		{
			bool result;
			result = (Options & (TGridOptions.goEditing | TGridOptions.goRowSelect)) == TGridOptions.goEditing && FEditorMode && (ComponentState & TComponentState.csDesigning) == 0 && HandleAllocated() && ((Options & TGridOptions.goAlwaysShowEditor) != 0 || IsActiveControl());
			return result;
		}

		/// <summary>
		/// When the base handler returns false, the focus moves one row down, stopping at the last
		/// row; true is returned even at the end so the wheel event counts as handled.
		/// </summary>
		protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
		{
			bool result = base.DoMouseWheelDown(Shift, MousePos);
			if (!result)
			{
				if (Row < RowCount - 1)
				{
					Row = Row + 1;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The same for wheel up, stopping at the first scrollable row.
		/// </summary>
		protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
		{
			bool result = base.DoMouseWheelUp(Shift, MousePos);
			if (!result)
			{
				if (Row > FixedRows)
				{
					Row = Row - 1;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Moves the focus and shows it, then refreshes the editor and raises Click, the same
		/// sequence the Col and Row setters use.
		/// </summary>
		protected internal void FocusCell(int ACol, int ARow, bool MoveAnchor)
		{
			MoveCurrent(ACol, ARow, MoveAnchor, true);
			UpdateEdit();
			Click();
		}

		/// <summary>
		/// Cell text for the editor; the base grid holds no data and returns an empty string. The
		/// edit hooks that follow are defaults for subclasses to override.
		/// </summary>
		protected internal virtual string GetEditText(int ACol, int ARow)
		{
			string result = "";
			return result;
		}

		protected internal virtual void SetEditText(int ACol, int ARow, [In]string Value)
		{
		}

		protected internal virtual int GetEditLimit()
		{
			int result = 0;
			return result;
		}

		protected internal virtual string GetEditMask(int ACol, int ARow)
		{
			string result = "";
			return result;
		}

		protected internal virtual TEditStyle GetEditStyle(int ACol, int ARow)
		{
			TEditStyle result = TEditStyle.esSimple;
			return result;
		}

		/// <summary>
		/// Right edge of the last column drawn, capped at the client width.
		/// </summary>
		protected internal int GetGridWidth()
		{
			int result;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			result = DrawInfo.Horz.GridBoundary;
			return result;
		}

		protected internal int GetGridHeight()
		{
			int result;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			result = DrawInfo.Vert.GridBoundary;
			return result;
		}

		/// <summary>
		/// Writes the editor's text back and hides it. The finally block unbinds and hides the
		/// editor even if SetEditText throws.
		/// </summary>
		protected internal void HideEdit()
		{
			if (FInplaceEdit != null)
			{
				try
				{
					UpdateText();
				}
				finally
				{
					FInplaceCol = -1;
					FInplaceRow = -1;
					FInplaceEdit.Hide();
				}
			}
		}

		protected internal void HideEditor()
		{
			FEditorMode = false;
			HideEdit();
		}

		protected internal void ShowEditor()
		{
			FEditorMode = true;
			UpdateEdit();
		}

		/// <summary>
		/// Opens the editor and posts the typed character to it with the same message number WMChar
		/// handles, so the editor receives it from the queue after it has been shown.
		/// </summary>
		protected internal void ShowEditorChar(char Ch)
		{
			ShowEditor();
			if (FInplaceEdit != null)
			{
				Borland.Vcl.Units.Windows.PostMessage(FInplaceEdit.Handle, 258, Ch, 0);
			}
		}

		/// <summary>
		/// Marking the editor as bound to no cell makes UpdateEdit reload it from the current cell
		/// without writing its old text back.
		/// </summary>
		protected internal void InvalidateEditor()
		{
			FInplaceCol = -1;
			FInplaceRow = -1;
			UpdateEdit();
		}

		protected internal void InvalidateGrid()
		{
			Invalidate();
		}

		/// <summary>
		/// Moves column FromIndex to ToIndex: reorders the width and tab-stop arrays when custom
		/// widths exist, renumbers focus, anchor and editor column, repaints the affected columns
		/// and calls the ColumnMoved hook.
		/// </summary>
		protected internal void MoveColumn(int FromIndex, int ToIndex)
		{
			if (FromIndex != ToIndex)
			{
				TRect R = new TRect();
				if (FColWidths != null && FColWidths.Length > 0)
				{
					Borland.Vcl.Units.Grids.MoveExtent(ref FColWidths, FromIndex + 1, ToIndex + 1);
					Borland.Vcl.Units.Grids.MoveExtent(ref FTabStops, FromIndex + 1, ToIndex + 1);
				}
				MoveAdjust(ref FCurrent.X, FromIndex, ToIndex);
				MoveAdjust(ref FAnchor.X, FromIndex, ToIndex);
				MoveAdjust(ref FInplaceCol, FromIndex, ToIndex);
				R.Top = 0;
				R.Bottom = VisibleRowCount;
				if (FromIndex < ToIndex)
				{
					R.Left = FromIndex;
					R.Right = ToIndex;
				}
				else
				{
					R.Left = ToIndex;
					R.Right = FromIndex;
				}
				// Repaints the columns between the two indexes, rows 0 to VisibleRowCount.
				InvalidateRect(R);
				// Subclasses that hold cell data move it here.
				ColumnMoved(FromIndex, ToIndex);
				if (FColWidths != null && FColWidths.Length != 0)
				{
					ColWidthsChanged();
				}
				UpdateEdit();
			}
		}

		protected internal virtual void ColumnMoved(int FromIndex, int ToIndex)
		{
		}

		/// <summary>
		/// Row counterpart of MoveColumn; it renumbers focus, anchor and editor row and calls
		/// RowMoved, but does not invalidate a range itself.
		/// </summary>
		protected internal void MoveRow(int FromIndex, int ToIndex)
		{
			if (FRowHeights != null && FRowHeights.Length != 0)
			{
				Borland.Vcl.Units.Grids.MoveExtent(ref FRowHeights, FromIndex + 1, ToIndex + 1);
			}
			MoveAdjust(ref FCurrent.Y, FromIndex, ToIndex);
			MoveAdjust(ref FAnchor.Y, FromIndex, ToIndex);
			MoveAdjust(ref FInplaceRow, FromIndex, ToIndex);
			RowMoved(FromIndex, ToIndex);
			if (FRowHeights != null && FRowHeights.Length != 0)
			{
				RowHeightsChanged();
			}
			UpdateEdit();
		}

		protected internal virtual void RowMoved(int FromIndex, int ToIndex)
		{
		}

		/// <summary>
		/// Registers ColWidths and RowHeights as custom stream properties when FSaveCellExtents is
		/// true; DoColWidths and DoRowHeights decide whether each one is actually written.
		/// </summary>
		protected internal override void DefineProperties(TFiler Filer)
		{
			ValueFilerHolder MyParam = new ValueFilerHolder();
			MyParam.Filer = Filer;
			base.DefineProperties(MyParam.Filer);
			if (FSaveCellExtents)
			{
				MyParam.Filer.DefineProperty("ColWidths", new TReaderProc(ReadColWidths), new TWriterProc(WriteColWidths), DoColWidths(this, ref MyParam));
				MyParam.Filer.DefineProperty("RowHeights", new TReaderProc(ReadRowHeights), new TWriterProc(WriteRowHeights), DoRowHeights(this, ref MyParam));
			}
		}

		protected internal void MoveColRow(int ACol, int ARow, bool MoveAnchor, bool Show)
		{
			MoveCurrent(ACol, ARow, MoveAnchor, Show);
		}

		/// <summary>
		/// Returning false vetoes the move in MoveCurrent.
		/// </summary>
		protected internal virtual bool SelectCell(int ACol, int ARow)
		{
			bool result = true;
			return result;
		}

		protected internal virtual void SizeChanged(int OldColCount, int OldRowCount)
		{
		}

		/// <summary>
		/// True during any drag, or when the point lies on a sizing line.
		/// </summary>
		protected internal bool Sizing(int X, int Y)
		{
			bool result;
			int SizingPos = 0;
			int SizingOfs = 0;
			int Index = 0;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			TGridState GridState = FGridState;
			if (GridState == TGridState.gsNormal)
			{
				CalcDrawInfo(ref DrawInfo);
				CalcSizingState(X, Y, ref GridState, ref Index, ref SizingPos, ref SizingOfs, ref DrawInfo);
			}
			result = GridState != TGridState.gsNormal;
			return result;
		}

		/// <summary>
		/// Scrolls the pixels with a freshly computed layout.
		/// </summary>
		protected internal void ScrollData(int DX, int DY)
		{
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			ScrollDataInfo(DX, DY, ref DrawInfo);
		}

		/// <summary>
		/// Invalidates one cell as a one-cell range.
		/// </summary>
		protected internal void InvalidateCell(int ACol, int ARow)
		{
			TRect CellRect;
			CellRect.Top = ARow;
			CellRect.Left = ACol;
			CellRect.Bottom = ARow;
			CellRect.Right = ACol;
			InvalidateRect(CellRect);
		}

		/// <summary>
		/// Invalidates one column from row 0 to VisibleRowCount + 1; InvalidateRow below does the
		/// same for one row.
		/// </summary>
		protected internal void InvalidateCol(int ACol)
		{
			if (HandleAllocated())
			{
				TRect R;
				R.Top = 0;
				R.Left = ACol;
				R.Bottom = VisibleRowCount + 1;
				R.Right = ACol;
				InvalidateRect(R);
			}
		}

		protected internal void InvalidateRow(int ARow)
		{
			if (HandleAllocated())
			{
				TRect R;
				R.Top = ARow;
				R.Left = 0;
				R.Bottom = ARow;
				R.Right = VisibleColCount + 1;
				InvalidateRect(R);
			}
		}

		/// <summary>
		/// Keeps the editor over the focused cell after the view scrolls.
		/// </summary>
		protected internal virtual void TopLeftChanged()
		{
			if (FEditorMode && FInplaceEdit != null)
			{
				FInplaceEdit.UpdateLoc(CellRect(Col, Row));
			}
		}

		/// <summary>
		/// Moves the anchor one cell in each requested direction without leaving the scrollable
		/// grid. Example: anchor (5, 8) with right and down on a 10 by 10 grid becomes (6, 9);
		/// MoveAnchor then scrolls it into view.
		/// </summary>
		protected internal virtual void TimedScroll(TGridScrollDirection Direction)
		{
			TGridCoord Coord = FAnchor;
			TGridCoord NewCoord;
			NewCoord.X = ColCount - 1;
			NewCoord.Y = RowCount - 1;
			if ((Direction & TGridScrollDirection.sdLeft) != 0)
			{
				if (FAnchor.X > FixedCols)
				{
					Coord.X = Coord.X - 1;
				}
			}
			if ((Direction & TGridScrollDirection.sdRight) != 0)
			{
				if (FAnchor.X < NewCoord.X)
				{
					Coord.X = Coord.X + 1;
				}
			}
			if ((Direction & TGridScrollDirection.sdUp) != 0)
			{
				if (FAnchor.Y > FixedRows)
				{
					Coord.Y = Coord.Y - 1;
				}
			}
			if ((Direction & TGridScrollDirection.sdDown) != 0)
			{
				if (FAnchor.Y < NewCoord.Y)
				{
					Coord.Y = Coord.Y + 1;
				}
			}
			if (FAnchor.X != Coord.X || FAnchor.Y != Coord.Y)
			{
				MoveAnchor(Coord);
			}
		}

		/// <summary>
		/// Paints grid lines and cells in four regions (fixed corner, column headers, row headers,
		/// body), then the row-select focus rectangle and the background beyond the last cell.
		/// Right-to-left layout mirrors the canvas for the duration.
		/// </summary>
		protected internal override void Paint()
		{
			if (UseRightToLeftAlignment())
			{
				ChangeGridOrientation(true);
			}
			PolylineState MyParam = new PolylineState();
			TColor LineColor;
			TRect Clip = Canvas.ClipRect;
			CalcDrawInfo(ref MyParam.DrawInfo);
			TRect R;
			TRect FocusRect = new TRect();
			// Grid lines are drawn only when at least one axis has a nonzero line width.
			if (MyParam.DrawInfo.Horz.EffectiveLineWidth > 0 || MyParam.DrawInfo.Vert.EffectiveLineWidth > 0)
			{
				LineColor = Borland.Vcl.Units.Graphics.clSilver;
				int K = MyParam.DrawInfo.Horz.LastFullVisibleCell - LeftCol + FixedCols;
				int Y = MyParam.DrawInfo.Vert.LastFullVisibleCell - TopRow + FixedRows;
				int MaxCell = Math.Max(K, Y);
				// Buffer size for the polyline points: the larger visible cell count on either
				// axis plus 3, two points per stroke. Example: last full column 8, LeftCol 2, one
				// fixed column give 7; with 10 rows, MaxStroke is 13 and PointsList has 26
				// entries.
				MyParam.MaxStroke = MaxCell + 3;
				Array.Resize(ref MyParam.PointsList, MyParam.MaxStroke << 1);
				Array.Resize(ref MyParam.StrokeList, MyParam.MaxStroke);
				// Every stroke handed to PolyPolyline is a single segment of two points.
				for (int I = 0; I < MyParam.MaxStroke; I++)
				{
					MyParam.StrokeList[I] = 2;
				}
				// When the control colour resolves to that RGB value, body lines use gray instead
				// of silver.
				if (Borland.Vcl.Units.Graphics.ColorToRGB(Color) == 0xC0C0C0)
				{
					LineColor = Borland.Vcl.Units.Graphics.clGray;
				}
				// Fixed-area lines are black on FixedColor; each region starts from its own first
				// column and row and its own pixel bounds.
				DrawLines(ref MyParam, this, (Options & TGridOptions.goFixedHorzLine) != 0, (Options & TGridOptions.goFixedVertLine) != 0, 0, 0, new int[] { 0, 0, MyParam.DrawInfo.Horz.FixedBoundary, MyParam.DrawInfo.Vert.FixedBoundary }, Borland.Vcl.Units.Graphics.clBlack, FixedColor);
				DrawLines(ref MyParam, this, (Options & TGridOptions.goFixedHorzLine) != 0, (Options & TGridOptions.goFixedVertLine) != 0, LeftCol, 0, new int[] { MyParam.DrawInfo.Horz.FixedBoundary, 0, MyParam.DrawInfo.Horz.GridBoundary, MyParam.DrawInfo.Vert.FixedBoundary }, Borland.Vcl.Units.Graphics.clBlack, FixedColor);
				DrawLines(ref MyParam, this, (Options & TGridOptions.goFixedHorzLine) != 0, (Options & TGridOptions.goFixedVertLine) != 0, 0, TopRow, new int[] { 0, MyParam.DrawInfo.Vert.FixedBoundary, MyParam.DrawInfo.Horz.FixedBoundary, MyParam.DrawInfo.Vert.GridBoundary }, Borland.Vcl.Units.Graphics.clBlack, FixedColor);
				// Body lines use LineColor on the control colour.
				DrawLines(ref MyParam, this, (Options & TGridOptions.goHorzLine) != 0, (Options & TGridOptions.goVertLine) != 0, LeftCol, TopRow, new int[] { MyParam.DrawInfo.Horz.FixedBoundary, MyParam.DrawInfo.Vert.FixedBoundary, MyParam.DrawInfo.Horz.GridBoundary, MyParam.DrawInfo.Vert.GridBoundary }, LineColor, Color);
				// The buffers are emptied once the lines are drawn.
				MyParam.StrokeList = new uint[0];
				MyParam.PointsList = new TPoint[0];
			}
			MyParam.Sel = Selection;
			MyParam.FrameFlags1 = 0;
			MyParam.FrameFlags2 = 0;
			// Edge flags for the raised 3D frame of fixed cells: set one holds right and bottom,
			// set two left and top, and only sides whose fixed lines are on are included.
			if ((Options & TGridOptions.goFixedVertLine) != 0)
			{
				MyParam.FrameFlags1 = Borland.Vcl.Units.Windows.BF_RIGHT;
				MyParam.FrameFlags2 = Borland.Vcl.Units.Windows.BF_LEFT;
			}
			if ((Options & TGridOptions.goFixedHorzLine) != 0)
			{
				MyParam.FrameFlags1 = MyParam.FrameFlags1 | Borland.Vcl.Units.Windows.BF_BOTTOM;
				MyParam.FrameFlags2 = MyParam.FrameFlags2 | Borland.Vcl.Units.Windows.BF_TOP;
			}
			// Header regions that scroll start FColOffset pixels early, so a single wide column
			// scrolls smoothly.
			DrawCells(ref MyParam, this, 0, 0, 0, 0, MyParam.DrawInfo.Horz.FixedBoundary, MyParam.DrawInfo.Vert.FixedBoundary, FixedColor, TGridDrawState.gdFixed);
			DrawCells(ref MyParam, this, LeftCol, 0, MyParam.DrawInfo.Horz.FixedBoundary - FColOffset, 0, MyParam.DrawInfo.Horz.GridBoundary, MyParam.DrawInfo.Vert.FixedBoundary, FixedColor, TGridDrawState.gdFixed);
			DrawCells(ref MyParam, this, 0, TopRow, 0, MyParam.DrawInfo.Vert.FixedBoundary, MyParam.DrawInfo.Horz.FixedBoundary, MyParam.DrawInfo.Vert.GridBoundary, FixedColor, TGridDrawState.gdFixed);
			DrawCells(ref MyParam, this, LeftCol, TopRow, MyParam.DrawInfo.Horz.FixedBoundary - FColOffset, MyParam.DrawInfo.Vert.FixedBoundary, MyParam.DrawInfo.Horz.GridBoundary, MyParam.DrawInfo.Vert.GridBoundary, Color, 0);
			if ((ComponentState & TComponentState.csDesigning) == 0)
			{
				// In row-select mode, at run time with default drawing and focus, one focus
				// rectangle is drawn around the whole selection; in right-to-left layout its Left
				// and Right are swapped for the mirrored canvas.
				if ((Options & TGridOptions.goRowSelect) != 0)
				{
					if (DefaultDrawing)
					{
						if (Focused())
						{
							GridRectToScreenRect(GetSelection(), ref FocusRect, false);
							if (!UseRightToLeftAlignment())
							{
								Canvas.DrawFocusRect(FocusRect);
							}
							else
							{
								R = FocusRect;
								R.Left = FocusRect.Right;
								R.Right = FocusRect.Left;
								Borland.Vcl.Units.Windows.DrawFocusRect(Canvas.Handle, ref R);
							}
						}
					}
				}
			}
			// The strips to the right of and below the last cell are filled with the control
			// colour.
			if (MyParam.DrawInfo.Horz.GridBoundary < MyParam.DrawInfo.Horz.GridExtent)
			{
				Canvas.Brush.Color = Color;
				Canvas.FillRect(Borland.Vcl.Units.Types.Rect(MyParam.DrawInfo.Horz.GridBoundary, 0, MyParam.DrawInfo.Horz.GridExtent, MyParam.DrawInfo.Vert.GridBoundary));
			}
			if (MyParam.DrawInfo.Vert.GridBoundary < MyParam.DrawInfo.Vert.GridExtent)
			{
				Canvas.Brush.Color = Color;
				Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, MyParam.DrawInfo.Vert.GridBoundary, MyParam.DrawInfo.Horz.GridExtent, MyParam.DrawInfo.Vert.GridExtent));
			}
			if (UseRightToLeftAlignment())
			{
				ChangeGridOrientation(false);
			}
		}

		/// <summary>
		/// After a width change the scroll ranges and the editor position must be updated;
		/// RowHeightsChanged below does the same for heights.
		/// </summary>
		protected internal virtual void ColWidthsChanged()
		{
			UpdateScrollRange();
			UpdateEdit();
		}

		protected internal virtual void RowHeightsChanged()
		{
			UpdateScrollRange();
			UpdateEdit();
		}

		/// <summary>
		/// Deleting moves the column to the end and then drops the last one, so the column data
		/// follows through ColumnMoved; DeleteRow does the same for rows.
		/// </summary>
		protected internal virtual void DeleteColumn(int ACol)
		{
			MoveColumn(ACol, ColCount - 1);
			ColCount = ColCount - 1;
		}

		protected internal virtual void DeleteRow(int ARow)
		{
			MoveRow(ARow, RowCount - 1);
			RowCount = RowCount - 1;
		}

		/// <summary>
		/// At design time, outside a bulk update and with a window, tells the form designer that
		/// the grid was changed by the mouse.
		/// </summary>
		protected internal void UpdateDesigner()
		{
			if ((ComponentState & TComponentState.csDesigning) != 0 && HandleAllocated() && (ComponentState & TComponentState.csUpdating) == 0)
			{
				TCustomForm Form1 = Borland.Vcl.Units.Forms.GetParentForm(this, true);
				if (Form1 != null && Form1.Designer != null)
				{
					Form1.Designer.Modified();
				}
			}
		}

		/// <summary>
		/// Drag hooks for subclasses: each can refuse, or change the origin and destination through
		/// its ref arguments; by default they all accept.
		/// </summary>
		protected internal virtual bool BeginColumnDrag(ref int Origin, ref int Destination, [In]TPoint MousePt)
		{
			bool result = true;
			return result;
		}

		protected internal virtual bool BeginRowDrag(ref int Origin, ref int Destination, [In]TPoint MousePt)
		{
			bool result = true;
			return result;
		}

		protected internal virtual bool CheckColumnDrag(ref int Origin, ref int Destination, [In]TPoint MousePt)
		{
			bool result = true;
			return result;
		}

		protected internal virtual bool CheckRowDrag(ref int Origin, ref int Destination, [In]TPoint MousePt)
		{
			bool result = true;
			return result;
		}

		protected internal virtual bool EndColumnDrag(ref int Origin, ref int Destination, [In]TPoint MousePt)
		{
			bool result = true;
			return result;
		}

		protected internal virtual bool EndRowDrag(ref int Origin, ref int Destination, [In]TPoint MousePt)
		{
			bool result = true;
			return result;
		}

		protected internal TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle result = FBorderStyle;
				return result;
			}
			set
			{
				SetBorderStyle(value);
			}
		}

		protected internal int Col
		{
			get
			{
				int result = FCurrent.X;
				return result;
			}
			set
			{
				SetCol(value);
			}
		}

		[SpecialName]
		protected internal TColor get_Color()
		{
			TColor result = base.Color;
			return result;
		}

		[SpecialName]
		protected internal void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		protected internal bool stored_Color()
		{
			bool result = base.stored_Color();
			return result;
		}

		protected internal int ColCount
		{
			get
			{
				int result = FColCount;
				return result;
			}
			set
			{
				SetColCount(value);
			}
		}

		/// <summary>
		/// Column width indexer; reads fall back to the default and writes go through SetColWidths.
		/// </summary>
		[IndexerName("ColWidths")]
		protected internal int this[int Index]
		{
			get
			{
				int result = GetColWidths(Index);
				return result;
			}
			set
			{
				SetColWidths(Index, value);
			}
		}

		protected internal int DefaultColWidth
		{
			get
			{
				int result = FDefaultColWidth;
				return result;
			}
			set
			{
				SetDefaultColWidth(value);
			}
		}

		protected internal bool DefaultDrawing
		{
			get
			{
				bool result = FDefaultDrawing;
				return result;
			}
			set
			{
				FDefaultDrawing = value;
			}
		}

		protected internal int DefaultRowHeight
		{
			get
			{
				int result = FDefaultRowHeight;
				return result;
			}
			set
			{
				SetDefaultRowHeight(value);
			}
		}

		protected internal bool EditorMode
		{
			get
			{
				bool result = FEditorMode;
				return result;
			}
			set
			{
				SetEditorMode(value);
			}
		}

		protected internal TColor FixedColor
		{
			get
			{
				TColor result = FFixedColor;
				return result;
			}
			set
			{
				SetFixedColor(value);
			}
		}

		protected internal int FixedCols
		{
			get
			{
				int result = FFixedCols;
				return result;
			}
			set
			{
				SetFixedCols(value);
			}
		}

		protected internal int FixedRows
		{
			get
			{
				int result = FFixedRows;
				return result;
			}
			set
			{
				SetFixedRows(value);
			}
		}

		protected internal int GridHeight
		{
			get
			{
				int result = GetGridHeight();
				return result;
			}
		}

		protected internal int GridLineWidth
		{
			get
			{
				int result = FGridLineWidth;
				return result;
			}
			set
			{
				SetGridLineWidth(value);
			}
		}

		protected internal int GridWidth
		{
			get
			{
				int result = GetGridWidth();
				return result;
			}
		}

		protected internal TPoint HitTest
		{
			get
			{
				TPoint result = FHitTest;
				return result;
			}
		}

		protected internal TInplaceEdit InplaceEditor
		{
			get
			{
				TInplaceEdit result = FInplaceEdit;
				return result;
			}
		}

		protected internal int LeftCol
		{
			get
			{
				int result = FTopLeft.X;
				return result;
			}
			set
			{
				SetLeftCol(value);
			}
		}

		protected internal TGridOptions Options
		{
			get
			{
				TGridOptions result = FOptions;
				return result;
			}
			set
			{
				SetOptions(value);
			}
		}

		protected internal bool ParentColor
		{
			get
			{
				bool result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		protected internal int Row
		{
			get
			{
				int result = FCurrent.Y;
				return result;
			}
			set
			{
				SetRow(value);
			}
		}

		protected internal int RowCount
		{
			get
			{
				int result = FRowCount;
				return result;
			}
			set
			{
				SetRowCount(value);
			}
		}

		[SpecialName]
		protected internal int get_RowHeights(int Index)
		{
			int result = GetRowHeights(Index);
			return result;
		}

		[SpecialName]
		protected internal void set_RowHeights(int Index, int Value)
		{
			SetRowHeights(Index, Value);
		}

		protected internal TScrollStyle ScrollBars
		{
			get
			{
				TScrollStyle result = FScrollBars;
				return result;
			}
			set
			{
				SetScrollBars(value);
			}
		}

		protected internal TRect Selection
		{
			get
			{
				TRect result = GetSelection();
				return result;
			}
			set
			{
				SetSelection(value);
			}
		}

		[SpecialName]
		protected internal bool get_TabStops(int Index)
		{
			bool result = GetTabStops(Index);
			return result;
		}

		[SpecialName]
		protected internal void set_TabStops(int Index, bool Value)
		{
			SetTabStops(Index, Value);
		}

		protected internal int TopRow
		{
			get
			{
				int result = FTopLeft.Y;
				return result;
			}
			set
			{
				SetTopRow(value);
			}
		}

		protected internal int VisibleColCount
		{
			get
			{
				int result = GetVisibleColCount();
				return result;
			}
		}

		protected internal int VisibleRowCount
		{
			get
			{
				int result = GetVisibleRowCount();
				return result;
			}
		}

		/// <summary>
		/// Sets the defaults: 5 by 5 cells with one fixed row and column, 64 by 24 pixel cells, all
		/// grid lines, range selection, both scroll bars and a single border. Without new-style
		/// controls the framed style is added too.
		/// </summary>
		public TCustomGrid(System.ComponentModel.Component AOwner)
		: base(AOwner)
		{
			if (Borland.Vcl.Units.Controls.NewStyleControls)
			{
				ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csNeedsBorderPaint | TControlStyle.csPannable;
			}
			else
			{
				ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csNeedsBorderPaint | TControlStyle.csPannable;
			}
			FCanEditModify = true;
			FColCount = 5;
			FRowCount = 5;
			FFixedCols = 1;
			FFixedRows = 1;
			FGridLineWidth = 1;
			FOptions = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
			DesignOptionsBoost = TGridOptions.goRowSizing | TGridOptions.goColSizing;
			FFixedColor = Borland.Vcl.Units.Graphics.clBtnFace;
			FScrollBars = TScrollStyle.ssBoth;
			FBorderStyle = TBorderStyle.bsSingle;
			FDefaultColWidth = 64;
			FDefaultRowHeight = 24;
			FDefaultDrawing = true;
			FSaveCellExtents = true;
			FEditorMode = false;
			Color = Borland.Vcl.Units.Graphics.clWindow;
			ParentColor = false;
			TabStop = true;
			// Initial size fits the default cells exactly: 5 × 64 by 5 × 24 = 320 by 120 pixels.
			SetBounds(Left, Top, FColCount * FDefaultColWidth, FRowCount * FDefaultRowHeight);
			// Puts the focus on the first non-fixed cell, (1, 1) with these defaults.
			Initialize();
		}

		/// <summary>
		/// Disposes the in-place editor before the control itself; Disposed_ makes later calls do
		/// nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				if (FInplaceEdit != null)
				{
					FInplaceEdit.Dispose();
				}
				FInplaceEdit = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Public pixel-to-cell mapping. When either coordinate misses the grid both become -1, so
		/// callers need test only one of them.
		/// </summary>
		public TGridCoord MouseCoord(int X, int Y)
		{
			TGridCoord result = new TGridCoord();
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			CalcDrawInfo(ref DrawInfo);
			result = CalcCoordFromPoint(X, Y, DrawInfo);
			if (result.X < 0)
			{
				result.Y = -1;
			}
			else
			{
				if (result.Y < 0)
				{
					result.X = -1;
				}
			}
			return result;
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Runs the Grids unit's static initialisation before any grid is used, since this class
		/// calls its helpers.
		/// </summary>
		static TCustomGrid()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
		}

		/// <summary>
		/// Applies an insertion or removal on one axis and returns the pixel shift. The shift is
		/// the sum of Extents[Index] through Extents[Index - Amount - 1] when cells are removed and
		/// an array exists, otherwise Amount * DefaultExtent. Example: inserting 3 rows with
		/// default height 24 gives 72.
		/// </summary>
		private static int DoSizeAdjust([In]ref ScrollAmount MyParam, ref int Count, ref int[] Extents, int DefaultExtent, ref int Current)
		{
			int result;
			int NewCount = Count + MyParam.Amount;
			// A removal that would leave fewer cells than Index goes to InvalidOp with
			// STooManyDeleted.
			if (NewCount < MyParam.Index)
			{
				Borland.Vcl.Units.Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:STooManyDeleted"));
			}
			if (MyParam.Amount < 0 && Extents != null)
			{
				result = 0;
				int Num = MyParam.Index - MyParam.Amount - 1;
				int I = MyParam.Index;
				if (Num >= I)
				{
					Num++;
					do
					{
						result += Extents[I];
						I++;
					}
					while (I != Num);
				}
			}
			else
			{
				result = MyParam.Amount * DefaultExtent;
			}
			// ModifyExtents updates the array for the change, using DefaultExtent for new cells.
			if (Extents != null)
			{
				Borland.Vcl.Units.Grids.ModifyExtents(ref Extents, MyParam.Index, MyParam.Amount, DefaultExtent);
			}
			Count = NewCount;
			// A current index inside the removed block moves to Index; one at or after Index
			// otherwise shifts by Amount. Example: Index 4, Amount -2: 5 becomes 4 and 9 becomes
			// 7.
			if (Current >= MyParam.Index)
			{
				if (MyParam.Amount < 0 && Current < MyParam.Index - MyParam.Amount)
				{
					Current = MyParam.Index;
				}
				else
				{
					Current = Current + MyParam.Amount;
				}
			}
			return result;
		}

		/// <summary>
		/// Decides whether ColWidths is written. With an ancestor (an inherited form) only widths
		/// that differ from the ancestor's are written; otherwise only when a custom array exists.
		/// DoRowHeights below makes the same choice for heights.
		/// </summary>
		private static bool DoColWidths([In]TCustomGrid Self, [In]ref ValueFilerHolder MyParam)
		{
			bool result;
			if (MyParam.Filer.Ancestor != null)
			{
				result = !Borland.Vcl.Units.Grids.CompareExtents((MyParam.Filer.Ancestor as TCustomGrid).FColWidths, Self.FColWidths);
			}
			else
			{
				result = Self.FColWidths != null && Self.FColWidths.Length != 0;
			}
			return result;
		}

		private static bool DoRowHeights([In]TCustomGrid Self, [In]ref ValueFilerHolder MyParam)
		{
			bool result;
			if (MyParam.Filer.Ancestor != null)
			{
				result = !Borland.Vcl.Units.Grids.CompareExtents((MyParam.Filer.Ancestor as TCustomGrid).FRowHeights, Self.FRowHeights);
			}
			else
			{
				result = Self.FRowHeights != null && Self.FRowHeights.Length != 0;
			}
			return result;
		}

		/// <summary>
		/// Draws one region's grid lines; CellBounds holds left, top, right, bottom in pixels and
		/// an empty region draws nothing. DoHorz and DoVert pick OnColor or OffColor for each set
		/// of lines.
		/// </summary>
		private static void DrawLines([In]ref PolylineState MyParam, [In]TCustomGrid Self, bool DoHorz, bool DoVert, int Col, int Row, [In]int[] CellBounds, TColor OnColor, TColor OffColor)
		{
			ToggleColors Colors = new ToggleColors();
			Colors.OffColor = OffColor;
			Colors.OnColor = OnColor;
			Colors.CellBounds = CellBounds;
			if (Colors.CellBounds[0] != Colors.CellBounds[2] && Colors.CellBounds[1] != Colors.CellBounds[3])
			{
				// When horizontal lines are off they are drawn first so the vertical lines cross
				// over them; otherwise the horizontal lines go last.
				if (!DoHorz)
				{
					DrawAxisLines(ref MyParam, ref Colors, Self, MyParam.DrawInfo.Vert, Row, 1, DoHorz);
					DrawAxisLines(ref MyParam, ref Colors, Self, MyParam.DrawInfo.Horz, Col, 0, DoVert);
				}
				else
				{
					DrawAxisLines(ref MyParam, ref Colors, Self, MyParam.DrawInfo.Horz, Col, 0, DoVert);
					DrawAxisLines(ref MyParam, ref Colors, Self, MyParam.DrawInfo.Vert, Row, 1, DoHorz);
				}
			}
		}

		/// <summary>
		/// Builds all lines of one direction as two-point strokes and draws them with one
		/// PolyPolyline call. MajorIndex 0 means vertical lines stepping along x, 1 horizontal
		/// lines stepping along y.
		/// </summary>
		private static void DrawAxisLines([In]ref PolylineState MyParam, [In]ref ToggleColors Colors, [In]TCustomGrid Self, [In]TGridAxisDrawInfo AxisInfo, int Cell, int MajorIndex, bool UseOnColor)
		{
			TCanvas Canvas = Self.Canvas;
			if (AxisInfo.EffectiveLineWidth != 0)
			{
				Canvas.Pen.Width = Self.GridLineWidth;
				if (UseOnColor)
				{
					Canvas.Pen.Color = Colors.OnColor;
				}
				else
				{
					Canvas.Pen.Color = Colors.OffColor;
				}
				// Pens wider than 1 are rebuilt as geometric pens with flat ends and mitred joins,
				// so thick lines stop exactly at the region bounds.
				if (Canvas.Pen.Width > 1)
				{
					tagLOGBRUSH LogBrush;
					LogBrush.lbStyle = Borland.Vcl.Units.Windows.BS_SOLID;
					LogBrush.lbColor = (uint)Canvas.Pen.Color;
					LogBrush.lbHatch = 0;
					Canvas.Pen.Handle = Borland.Vcl.Units.Windows.ExtCreatePen(Borland.Vcl.Units.Windows.PS_GEOMETRIC | Borland.Vcl.Units.Windows.PS_ENDCAP_FLAT | Borland.Vcl.Units.Windows.PS_JOIN_MITER, (uint)Canvas.Pen.Width, ref LogBrush, 0, IntPtr.Zero);
				}
				TPoint[] Points = MyParam.PointsList;
				// The first line follows the first cell, centred on the line width. Example:
				// region starting at 0, width 1 (half 0) and first cell 64 wide put it at 64; the
				// next is 65 further on, at 129.
				int Line = Colors.CellBounds[MajorIndex] + (AxisInfo.EffectiveLineWidth >> 1) + AxisInfo.GetExtent(Cell);
				// Vertical lines move one pixel in right-to-left layout to line up on the mirrored
				// canvas.
				if (Self.UseRightToLeftAlignment() && MajorIndex == 0)
				{
					Line++;
				}
				// MajorIndex ^ 1 picks the other axis, so each line spans the region across from
				// its start to its end bound.
				int LineStart = Colors.CellBounds[MajorIndex ^ 1];
				int LineEnd = Colors.CellBounds[2 + (MajorIndex ^ 1)];
				int LastLine = Colors.CellBounds[2 + MajorIndex] + AxisInfo.EffectiveLineWidth;
				// Limit on point pairs, tied to the buffer size chosen in Paint.
				int MaxIndex = MyParam.MaxStroke << 1;
				int Index = 0;
				int CellExtent;
				do
				{
					if (MajorIndex != 0)
					{
						Points[Index].Y = Line;
						Points[Index].X = LineStart;
					}
					else
					{
						Points[Index].X = Line;
						Points[Index].Y = LineStart;
					}
					Index++;
					if (MajorIndex != 0)
					{
						Points[Index].Y = Line;
						Points[Index].X = LineEnd;
					}
					else
					{
						Points[Index].X = Line;
						Points[Index].Y = LineEnd;
					}
					Index++;
					// Cells with no extent are skipped so hidden cells do not produce a line.
					do
					{
						Cell++;
						CellExtent = AxisInfo.GetExtent(Cell) + AxisInfo.EffectiveLineWidth;
					}
					while (CellExtent <= 0 && Cell <= AxisInfo.LastFullVisibleCell);
					Line += CellExtent;
				}
				while (Line <= LastLine && Cell <= AxisInfo.LastFullVisibleCell && Index <= MaxIndex);
				// Index counts points, so Index >> 1 is the number of strokes.
				Borland.Vcl.Units.Windows.PolyPolyline(Self.Canvas.Handle, Points, MyParam.StrokeList, (uint)(Index >> 1));
			}
		}

		/// <summary>
		/// Paints one region cell by cell from (Col, Row) at (StartX, StartY) until the stop pixel
		/// or the cell count is reached, giving each cell its state flags, background and focus
		/// frame and calling DrawCell.
		/// </summary>
		private static void DrawCells([In]ref PolylineState MyParam, [In]TCustomGrid Self, int Col, int Row, int StartX, int StartY, int StopX, int StopY, TColor Color, TGridDrawState IncludeDrawState)
		{
			TRect CurRect = new TRect();
			int ACol;
			int ARow = Row;
			CurRect.Top = StartY;
			for (; CurRect.Top < StopY && ARow < Self.RowCount; ARow++)
			{
				ACol = Col;
				CurRect.Left = StartX;
				CurRect.Bottom = CurRect.Top + Self.get_RowHeights(ARow);
				for (; CurRect.Left < StopX && ACol < Self.ColCount; ACol++)
				{
					CurRect.Right = CurRect.Left + Self[ACol];
					// Cells with no width, or outside the clip region, are skipped.
					if (CurRect.Right > CurRect.Left && Borland.Vcl.Units.Windows.RectVisible(Self.Canvas.Handle, ref CurRect))
					{
						TGridDrawState DrawState = IncludeDrawState;
						TRect R;
						TRect TmpRect;
						bool ActiveCtl = Self.IsActiveControl();
						// A cell is focused only while the grid has focus; it is selected when it
						// lies inside the selection recorded in Paint.
						if (ActiveCtl && ARow == Self.Row && ACol == Self.Col)
						{
							DrawState = DrawState | TGridDrawState.gdFocused;
						}
						if (Borland.Vcl.Units.Grids.PointInGridRect(ACol, ARow, MyParam.Sel))
						{
							DrawState = DrawState | TGridDrawState.gdSelected;
						}
						// The focused cell is not painted while the editor covers it: editing on,
						// editor mode on, at run time.
						if ((DrawState & TGridDrawState.gdFocused) == 0 || (Self.Options & TGridOptions.goEditing) == 0 || !Self.FEditorMode || (Self.ComponentState & TComponentState.csDesigning) != 0)
						{
							Borland.Vcl.Units.Windows.SetCaretPos(CurRect.Left, CurRect.Top);
							if (Self.DefaultDrawing || (Self.ComponentState & TComponentState.csDesigning) != 0)
							{
								TCanvas TmpCanvas = Self.Canvas;
								TmpCanvas.Font = Self.Font;
								// Selected cells get the highlight colours, except the focused
								// cell unless goDrawFocusSelected or row select is on.
								if ((DrawState & TGridDrawState.gdSelected) != 0 && ((DrawState & TGridDrawState.gdFocused) == 0 || (Self.Options & (TGridOptions.goDrawFocusSelected | TGridOptions.goRowSelect)) != 0))
								{
									TmpCanvas.Brush.Color = Borland.Vcl.Units.Graphics.clHighlight;
									TmpCanvas.Font.Color = Borland.Vcl.Units.Graphics.clHighlightText;
								}
								else
								{
									TmpCanvas.Brush.Color = Color;
								}
								TmpCanvas.FillRect(CurRect);
							}
							Self.DrawCell(ACol, ARow, CurRect, DrawState);
							// Fixed cells get a raised 3D frame when Ctl3D is on, grown over the
							// grid line on the side whose flag is missing.
							if (Self.DefaultDrawing && (DrawState & TGridDrawState.gdFixed) != 0 && Self.Ctl3D && (MyParam.FrameFlags1 | MyParam.FrameFlags2) != 0)
							{
								TmpRect = CurRect;
								if ((MyParam.FrameFlags1 & Borland.Vcl.Units.Windows.BF_RIGHT) == 0)
								{
									TmpRect.Right = TmpRect.Right + MyParam.DrawInfo.Horz.EffectiveLineWidth;
								}
								else
								{
									if ((MyParam.FrameFlags1 & Borland.Vcl.Units.Windows.BF_BOTTOM) == 0)
									{
										TmpRect.Bottom = TmpRect.Bottom + MyParam.DrawInfo.Vert.EffectiveLineWidth;
									}
								}
								Borland.Vcl.Units.Windows.DrawEdge(Self.Canvas.Handle, ref TmpRect, Borland.Vcl.Units.Windows.BDR_RAISEDINNER, MyParam.FrameFlags1);
								Borland.Vcl.Units.Windows.DrawEdge(Self.Canvas.Handle, ref TmpRect, Borland.Vcl.Units.Windows.BDR_RAISEDINNER, MyParam.FrameFlags2);
							}
							// The focus frame is drawn on the focused cell at run time unless the
							// editor is always visible or row select is on, where Paint draws one
							// frame for the row.
							if (Self.DefaultDrawing && (Self.ComponentState & TComponentState.csDesigning) == 0 && (DrawState & TGridDrawState.gdFocused) != 0)
							{
								if ((Self.Options & (TGridOptions.goEditing | TGridOptions.goAlwaysShowEditor)) != (TGridOptions.goEditing | TGridOptions.goAlwaysShowEditor))
								{
									if ((Self.Options & TGridOptions.goRowSelect) == 0)
									{
										if (!Self.UseRightToLeftAlignment())
										{
											Borland.Vcl.Units.Windows.DrawFocusRect(Self.Canvas.Handle, ref CurRect);
										}
										else
										{
											// On the mirrored canvas Left and Right are swapped
											// before DrawFocusRect.
											R = CurRect;
											R.Left = CurRect.Right;
											R.Right = CurRect.Left;
											Borland.Vcl.Units.Windows.DrawFocusRect(Self.Canvas.Handle, ref R);
										}
									}
								}
							}
						}
					}
					// Each step adds the cell width plus one grid line; the row loop below does
					// the same with heights.
					CurRect.Left = CurRect.Right + MyParam.DrawInfo.Horz.EffectiveLineWidth;
				}
				CurRect.Top = CurRect.Bottom + MyParam.DrawInfo.Vert.EffectiveLineWidth;
			}
		}

		private static int CoordFromAxis([In]TGridAxisDrawInfo AxisInfo, int N)
		{
			int result = -1;
			int Pos;
			int StartIndex;
			int EndIndex;
			// Points inside the fixed band are searched among the fixed cells from 0; others among
			// the scrollable cells from the scroll origin.
			if (N < AxisInfo.FixedBoundary)
			{
				StartIndex = 0;
				EndIndex = AxisInfo.FixedCellCount - 1;
				Pos = 0;
			}
			else
			{
				StartIndex = AxisInfo.FirstGridCell;
				EndIndex = AxisInfo.GridCellCount - 1;
				Pos = AxisInfo.FixedBoundary;
			}
			for (int I = StartIndex; I <= EndIndex; I++)
			{
				Pos += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
				if (N < Pos)
				{
					result = I;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Right-to-left form of CoordFromAxis; N is first measured from the right edge.
		/// </summary>
		private static int CoordFromAxisRightToLeft([In]TCustomGrid Self, [In]TGridAxisDrawInfo AxisInfo, int N)
		{
			N = Self.ClientWidth - N;
			int result = -1;
			int Pos;
			int StartIndex;
			int EndIndex;
			if (N < AxisInfo.FixedBoundary)
			{
				StartIndex = 0;
				EndIndex = AxisInfo.FixedCellCount - 1;
				Pos = Self.ClientWidth;
			}
			else
			{
				StartIndex = AxisInfo.FirstGridCell;
				EndIndex = AxisInfo.GridCellCount - 1;
				Pos = AxisInfo.FixedBoundary;
			}
			for (int I = StartIndex; I <= EndIndex; I++)
			{
				Pos += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
				if (N < Pos)
				{
					result = I;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Lays out the scrollable cells of one axis within UseExtent. GridBoundary ends at the
		/// last cell drawn, capped at the extent; FullVisBoundary and LastFullVisibleCell describe
		/// the last cell that fits, allowing its trailing line to fall outside.
		/// </summary>
		private static void CalcAxis(ref TGridAxisDrawInfo AxisInfo, int UseExtent)
		{
			AxisInfo.GridExtent = UseExtent;
			AxisInfo.GridBoundary = AxisInfo.FixedBoundary;
			AxisInfo.FullVisBoundary = AxisInfo.FixedBoundary;
			AxisInfo.LastFullVisibleCell = AxisInfo.FirstGridCell;
			for (int I = AxisInfo.FirstGridCell; I <= AxisInfo.GridCellCount - 1; I++)
			{
				AxisInfo.GridBoundary = AxisInfo.GridBoundary + (AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth);
				if (AxisInfo.GridBoundary > AxisInfo.GridExtent + AxisInfo.EffectiveLineWidth)
				{
					AxisInfo.GridBoundary = AxisInfo.GridExtent;
					break;
				}
				AxisInfo.LastFullVisibleCell = I;
				AxisInfo.FullVisBoundary = AxisInfo.GridBoundary;
			}
		}

		/// <summary>
		/// Sets the line width, sums the fixed cells into FixedBoundary and stores the counts and
		/// extent function the other axis routines use. Example: one fixed column of 64 with line
		/// width 1 gives a boundary of 65.
		/// </summary>
		private static void CalcFixedAxis([In]TCustomGrid Self, ref TGridAxisDrawInfo Axis, TGridOptions LineOptions, int FixedCount, int FirstCell, int CellCount, TGetExtentsFunc GetExtentFunc)
		{
			if ((LineOptions & Self.Options) == 0)
			{
				Axis.EffectiveLineWidth = 0;
			}
			else
			{
				Axis.EffectiveLineWidth = Self.GridLineWidth;
			}
			Axis.FixedBoundary = 0;
			for (int I = 0; I <= FixedCount - 1; I++)
			{
				Axis.FixedBoundary = Axis.FixedBoundary + (GetExtentFunc(I) + Axis.EffectiveLineWidth);
			}
			Axis.FixedCellCount = FixedCount;
			Axis.FirstGridCell = FirstCell;
			Axis.GridCellCount = CellCount;
			Axis.GetExtent = GetExtentFunc;
		}

		private static int CalcMaxCell([In]TGridAxisDrawInfo Axis, int Start)
		{
			int result = Start;
			int Line = Axis.GridExtent + Axis.EffectiveLineWidth;
			for (int I = Start; I >= Axis.FixedCellCount; I--)
			{
				int Extent = Axis.GetExtent(I);
				// Hidden cells (extent 0 or less) use no space and are skipped.
				if (Extent > 0)
				{
					Line -= Extent;
					Line -= Axis.EffectiveLineWidth;
					if (Line < Axis.FixedBoundary)
					{
						// When Start itself is hidden and the first visible cell behind it already
						// overflows, that cell is returned instead of Start.
						if (result == Start && Axis.GetExtent(Start) <= 0)
						{
							result = I;
						}
						break;
					}
					result = I;
				}
			}
			return result;
		}

		/// <summary>
		/// Looks for a cell edge within grabbing distance of Pos and, when found, records the
		/// sizing state, edge position, grab offset and cell index.
		/// </summary>
		private static void CalcAxisState([In]ref int Index, [In]ref int SizingOfs, [In]ref int SizingPos, [In]ref TGridState State, [In]TCustomGrid Self, [In]TGridAxisDrawInfo AxisInfo, int Pos, TGridState NewState)
		{
			// Right-to-left column positions are measured from the right edge.
			if (NewState == TGridState.gsColSizing && Self.UseRightToLeftAlignment())
			{
				Pos = Self.ClientWidth - Pos;
			}
			int Line = AxisInfo.FixedBoundary;
			int Range = AxisInfo.EffectiveLineWidth;
			int Back = 0;
			// The grab zone is at least 7 pixels wide, centred on the line. Example: line width 1
			// gives Range 7 and Back 3, so for an edge at 129 the zone is 126 to 133.
			if (Range < 7)
			{
				Range = 7;
				Back = (Range - AxisInfo.EffectiveLineWidth) >> 1;
			}
			for (int I = AxisInfo.FirstGridCell; I <= AxisInfo.GridCellCount - 1; I++)
			{
				Line += AxisInfo.GetExtent(I);
				// Edges past the drawn grid cannot be grabbed.
				if (Line > AxisInfo.GridBoundary)
				{
					break;
				}
				if (Pos >= Line - Back && Pos <= Line - Back + Range)
				{
					State = NewState;
					SizingPos = Line;
					SizingOfs = Line - Pos;
					Index = I;
					return;
				}
				Line += AxisInfo.EffectiveLineWidth;
			}
			// When the grid fills the whole extent, the far edge of the partly visible last cell
			// can also be grabbed; it belongs to the cell after the last full one.
			if (AxisInfo.GridBoundary == AxisInfo.GridExtent && Pos >= AxisInfo.GridExtent - Back && Pos <= AxisInfo.GridExtent)
			{
				State = NewState;
				SizingPos = AxisInfo.GridExtent;
				SizingOfs = AxisInfo.GridExtent - Pos;
				Index = AxisInfo.LastFullVisibleCell + 1;
			}
		}

		/// <summary>
		/// Whether X lies past the fixed columns, measured from the right edge in right-to-left
		/// layout; the next helper also counts the boundary pixel itself.
		/// </summary>
		private static bool IsBeyondFixedCols([In]ref TGridDrawInfo FixedInfo, [In]ref HorizontalOffset MyParam, [In]TCustomGrid Self)
		{
			bool result;
			if (!Self.UseRightToLeftAlignment())
			{
				result = MyParam.X > FixedInfo.Horz.FixedBoundary;
			}
			else
			{
				result = MyParam.X < Self.ClientWidth - FixedInfo.Horz.FixedBoundary;
			}
			return result;
		}

		private static bool IsAtOrBeyondFixedCols([In]ref TGridDrawInfo FixedInfo, [In]ref HorizontalOffset MyParam, [In]TCustomGrid Self)
		{
			bool result;
			if (!Self.UseRightToLeftAlignment())
			{
				result = MyParam.X >= FixedInfo.Horz.FixedBoundary;
			}
			else
			{
				result = MyParam.X <= Self.ClientWidth - FixedInfo.Horz.FixedBoundary;
			}
			return result;
		}

		/// <summary>
		/// Repaints from the smaller of the old and new last full cell to the far edge of the
		/// control. Axis 0 yields CellRect(I, 0) for columns; Axis -1 turns I &amp; ~Axis into 0
		/// and I &amp; Axis into I, giving CellRect(0, I) for rows.
		/// </summary>
		private static void InvalidateAxis([In]TCustomGrid Self, [In]TGridAxisDrawInfo OldInfo, [In]TGridAxisDrawInfo NewInfo, int Axis)
		{
			int I = Math.Min(OldInfo.LastFullVisibleCell, NewInfo.LastFullVisibleCell);
			TRect R = Self.CellRect(I & ~Axis, I & Axis);
			R.Bottom = Self.Height;
			R.Right = Self.Width;
			Borland.Vcl.Units.Windows.InvalidateRect(Self.Handle, ref R, false);
		}

		/// <summary>
		/// Brings dependent state in line after a count change: resizes existing extent and
		/// tab-stop arrays, clamps the focused cell and anchor into range, repaints, updates scroll
		/// ranges and calls SizeChanged with the old counts.
		/// </summary>
		private static void DoChange([In]ref GridResizeState Changing, [In]TCustomGrid Self)
		{
			TGridCoord NewCurrent;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			// Only arrays that already exist are resized; cells still on the default keep no
			// array.
			if (Self.FColWidths != null && Self.FColWidths.Length != 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref Self.FColWidths, Self.ColCount, Self.DefaultColWidth);
			}
			if (Self.FTabStops != null && Self.FTabStops.Length != 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref Self.FTabStops, Self.ColCount, 1);
			}
			if (Self.FRowHeights != null && Self.FRowHeights.Length != 0)
			{
				Borland.Vcl.Units.Grids.UpdateExtents(ref Self.FRowHeights, Self.RowCount, Self.DefaultRowHeight);
			}
			// Example: Row 9 after shrinking to 6 rows becomes 5.
			NewCurrent = Self.FCurrent;
			if (Self.Row >= Self.RowCount)
			{
				NewCurrent.Y = Self.RowCount - 1;
			}
			if (Self.Col >= Self.ColCount)
			{
				NewCurrent.X = Self.ColCount - 1;
			}
			if (Self.FCurrent.X != NewCurrent.X || Self.FCurrent.Y != NewCurrent.Y)
			{
				Self.MoveCurrent(NewCurrent.X, NewCurrent.Y, true, true);
			}
			// The anchor is reset to the focused cell, so any range selection collapses.
			if (Self.FAnchor.X != NewCurrent.X || Self.FAnchor.Y != NewCurrent.Y)
			{
				Self.MoveAnchor(NewCurrent);
			}
			// If the scroll origin moved, or VirtualView is set, everything is repainted;
			// otherwise only the strips past the old or new last visible cell.
			if (Self.VirtualView || Self.LeftCol != Changing.OldDrawInfo.Horz.FirstGridCell || Self.TopRow != Changing.OldDrawInfo.Vert.FirstGridCell)
			{
				Self.InvalidateGrid();
			}
			else
			{
				if (Self.HandleAllocated())
				{
					Self.CalcDrawInfo(ref DrawInfo);
					InvalidateAxis(Self, Changing.OldDrawInfo.Horz, DrawInfo.Horz, 0);
					InvalidateAxis(Self, Changing.OldDrawInfo.Vert, DrawInfo.Vert, -1);
				}
			}
			Self.UpdateScrollRange();
			Self.SizeChanged(Changing.OldColCount, Changing.OldRowCount);
		}

		private static int LinePos([In]TGridAxisDrawInfo AxisInfo, int Line)
		{
			int result = 0;
			int Start;
			// Fixed cells are measured from 0, scrollable ones from FixedBoundary at the scroll
			// origin.
			if (Line < AxisInfo.FixedCellCount)
			{
				Start = 0;
			}
			else
			{
				if (Line >= AxisInfo.FirstGridCell)
				{
					result = AxisInfo.FixedBoundary;
				}
				Start = AxisInfo.FirstGridCell;
			}
			for (int I = Start; I <= Line - 1; I++)
			{
				result += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
				if (result > AxisInfo.GridExtent)
				{
					result = 0;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Clips one axis of a cell range to what is on screen and writes its pixel bounds. A range
		/// that lies entirely in scrolled-off cells clears the rectangle and returns false.
		/// </summary>
		private static bool CalcAxisRect([In]ref IncludeLineFlag MyParam, [In]ref TRect ScreenRect, [In]TGridAxisDrawInfo AxisInfo, int GridRectMin, int GridRectMax, ref int ScreenRectMin, ref int ScreenRectMax)
		{
			// A start scrolled off before the origin is moved up to the first shown cell.
			if (GridRectMin >= AxisInfo.FixedCellCount && GridRectMin < AxisInfo.FirstGridCell)
			{
				if (GridRectMax < AxisInfo.FirstGridCell)
				{
					ScreenRect = Borland.Vcl.Units.Types.EmptyRect;
					return false;
				}
				GridRectMin = AxisInfo.FirstGridCell;
			}
			// An end past the last full cell is limited to the partly visible next cell when there
			// is one, and moved back a cell when that one has no screen position.
			if (GridRectMax > AxisInfo.LastFullVisibleCell)
			{
				GridRectMax = AxisInfo.LastFullVisibleCell;
				if (GridRectMax < AxisInfo.GridCellCount - 1)
				{
					GridRectMax = GridRectMax + 1;
				}
				if (LinePos(AxisInfo, GridRectMax) == 0)
				{
					GridRectMax = GridRectMax - 1;
				}
			}
			ScreenRectMin = LinePos(AxisInfo, GridRectMin);
			ScreenRectMax = LinePos(AxisInfo, GridRectMax);
			// When the end cell has no position, the span ends one start-cell extent after its
			// start.
			if (ScreenRectMax == 0)
			{
				ScreenRectMax = ScreenRectMin + AxisInfo.GetExtent(GridRectMin);
			}
			else
			{
				ScreenRectMax = ScreenRectMax + AxisInfo.GetExtent(GridRectMax);
			}
			if (ScreenRectMax > AxisInfo.GridExtent)
			{
				ScreenRectMax = AxisInfo.GridExtent;
			}
			// IncludeLine adds the trailing grid line so invalidation covers it.
			if (MyParam.IncludeLine)
			{
				ScreenRectMax = ScreenRectMax + AxisInfo.EffectiveLineWidth;
			}
			return true;
		}

		/// <summary>
		/// Lowest scroll origin for the bar being handled: the fixed count of its axis. ScrollMax
		/// below returns the largest useful origin for it.
		/// </summary>
		private static int ScrollMin([In]TCustomGrid Self, [In]ref GridScrollState MyParam)
		{
			int result;
			if (MyParam.ScrollBar == Borland.Vcl.Units.Windows.SB_HORZ)
			{
				result = Self.FixedCols;
			}
			else
			{
				result = Self.FixedRows;
			}
			return result;
		}

		private static int ScrollMax([In]ref GridScrollState MyParam)
		{
			int result;
			if (MyParam.ScrollBar == Borland.Vcl.Units.Windows.SB_HORZ)
			{
				result = MyParam.MaxTopLeft.X;
			}
			else
			{
				result = MyParam.MaxTopLeft.Y;
			}
			return result;
		}

		/// <summary>
		/// Step for paging back: the distance from the current origin to the origin that would show
		/// the current first cell at the far edge, at least 1. Example: origin 10 whose
		/// CalcMaxTopLeft is 8 gives 2.
		/// </summary>
		private static int PageUp([In]ref GridScrollState MyParam, [In]TCustomGrid Self)
		{
			int result;
			TGridCoord MaxTopLeft = Self.CalcMaxTopLeft(Self.FTopLeft, MyParam.DrawInfo);
			if (MyParam.ScrollBar == Borland.Vcl.Units.Windows.SB_HORZ)
			{
				result = Self.FTopLeft.X - MaxTopLeft.X;
			}
			else
			{
				result = Self.FTopLeft.Y - MaxTopLeft.Y;
			}
			if (result < 1)
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Step for paging forward: the last full cell minus the origin, at least 1. Example:
		/// LeftCol 3 with last full column 7 gives 4.
		/// </summary>
		private static int PageDown([In]ref GridScrollState MyParam, [In]TCustomGrid Self)
		{
			int result;
			TGridDrawInfo DrawInfo = new TGridDrawInfo();
			Self.CalcDrawInfo(ref DrawInfo);
			if (MyParam.ScrollBar == Borland.Vcl.Units.Windows.SB_HORZ)
			{
				result = DrawInfo.Horz.LastFullVisibleCell - Self.FTopLeft.X;
			}
			else
			{
				result = DrawInfo.Vert.LastFullVisibleCell - Self.FTopLeft.Y;
			}
			if (result < 1)
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Turns a scroll code into a new origin; ARTLFactor reverses the step direction. Thumb
		/// positions map the 0..127 range back onto the origin range. Example: 1 fixed row and
		/// largest origin 51: position 127 gives 51 and 0 gives 1.
		/// </summary>
		private static int CalcScrollBar([In]TCustomGrid Self, [In]ref GridScrollState MyParam, int Value, int ARTLFactor)
		{
			int result = Value;
			switch (MyParam.ScrollCode)
			{
			case Borland.Vcl.Units.Windows.SB_LINEUP:
				result -= ARTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_LINEDOWN:
				result += ARTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_PAGEUP:
				result -= PageUp(ref MyParam, Self) * ARTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_PAGEDOWN:
				result += PageDown(ref MyParam, Self) * ARTLFactor;
				break;
			// Dragging the thumb scrolls live only with goThumbTracking; otherwise only the final
			// position counts.
			case Borland.Vcl.Units.Windows.SB_THUMBPOSITION:
			case Borland.Vcl.Units.Windows.SB_THUMBTRACK:
				if ((Self.Options & TGridOptions.goThumbTracking) != 0 || MyParam.ScrollCode == Borland.Vcl.Units.Windows.SB_THUMBPOSITION)
				{
					if (!Self.UseRightToLeftAlignment() || ARTLFactor == 1)
					{
						result = ScrollMin(Self, ref MyParam) + Borland.Vcl.Units.Windows.MulDiv((int)MyParam.Pos, ScrollMax(ref MyParam) - ScrollMin(Self, ref MyParam), 127);
					}
					else
					{
						result = ScrollMax(ref MyParam) - Borland.Vcl.Units.Windows.MulDiv((int)MyParam.Pos, ScrollMax(ref MyParam) - ScrollMin(Self, ref MyParam), 127);
					}
				}
				break;
			case Borland.Vcl.Units.Windows.SB_BOTTOM:
				result = ScrollMax(ref MyParam);
				break;
			case Borland.Vcl.Units.Windows.SB_TOP:
				result = ScrollMin(Self, ref MyParam);
				break;
			}
			return result;
		}

		/// <summary>
		/// Pixel scrolling for a single column wider than the view. A line step is the width of the
		/// text "0", a page is the space right of the fixed columns, and the offset is clamped to
		/// 0..ColWidth - GridSpace. Example: ColWidth 800 and GridSpace 300 allow 0 to 500, so
		/// paging forward from 400 stops at 500.
		/// </summary>
		private static void ModifyPixelScrollBar([In]ref GridScrollState MyParam, [In]TCustomGrid Self, uint Code, uint Pos)
		{
			int NewOffset = Self.FColOffset;
			int ColWidth = Self[MyParam.DrawInfo.Horz.FirstGridCell];
			int GridSpace = Self.ClientWidth - MyParam.DrawInfo.Horz.FixedBoundary;
			switch (Code)
			{
			case Borland.Vcl.Units.Windows.SB_LINEUP:
				NewOffset -= Self.Canvas.TextWidth("0") * MyParam.RTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_LINEDOWN:
				NewOffset += Self.Canvas.TextWidth("0") * MyParam.RTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_PAGEUP:
				NewOffset -= GridSpace * MyParam.RTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_PAGEDOWN:
				NewOffset += GridSpace * MyParam.RTLFactor;
				break;
			case Borland.Vcl.Units.Windows.SB_THUMBPOSITION:
			case Borland.Vcl.Units.Windows.SB_THUMBTRACK:
				if ((Self.Options & TGridOptions.goThumbTracking) != 0 || Code == Borland.Vcl.Units.Windows.SB_THUMBPOSITION)
				{
					if (!Self.UseRightToLeftAlignment())
					{
						NewOffset = (int)Pos;
					}
					else
					{
						NewOffset = ScrollMax(ref MyParam) - (int)Pos;
					}
				}
				break;
			case Borland.Vcl.Units.Windows.SB_BOTTOM:
				NewOffset = 0;
				break;
			case Borland.Vcl.Units.Windows.SB_TOP:
				NewOffset = ColWidth - GridSpace;
				break;
			}
			if (NewOffset < 0)
			{
				NewOffset = 0;
			}
			else
			{
				if (NewOffset >= ColWidth - GridSpace)
				{
					NewOffset = ColWidth - GridSpace;
				}
			}
			// Scrolls the existing pixels by the change, repaints the cell range from (0, 0) to
			// column 0, row FixedRows, paints at once and updates the thumb.
			if (NewOffset != Self.FColOffset)
			{
				int TempOffset = Self.FColOffset;
				Self.FColOffset = NewOffset;
				Self.ScrollData(TempOffset - NewOffset, 0);
				TRect R = Borland.Vcl.Units.Types.EmptyRect;
				R.Bottom = Self.FixedRows;
				Self.InvalidateRect(R);
				Self.Update();
				Self.UpdateScrollPos();
			}
		}

		/// <summary>
		/// Pixel distance between two origins on one axis, negative when the origin grew. If the
		/// distance exceeds the visible scrollable area, the grid is repainted instead and false is
		/// returned.
		/// </summary>
		private static bool CalcScroll([In]TCustomGrid Self, [In]TGridAxisDrawInfo AxisInfo, int OldPos, int CurrentPos, ref int Amount)
		{
			int Start;
			int Stop;
			if (OldPos < CurrentPos)
			{
				Start = OldPos;
				Stop = CurrentPos;
			}
			else
			{
				Start = CurrentPos;
				Stop = OldPos;
			}
			Amount = 0;
			for (int I = Start; I <= Stop - 1; I++)
			{
				Amount = Amount + (AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth);
				if (Amount > AxisInfo.GridBoundary - AxisInfo.FixedBoundary)
				{
					Self.InvalidateGrid();
					return false;
				}
			}
			if (OldPos < CurrentPos)
			{
				Amount = -Amount;
			}
			return true;
		}

		/// <summary>
		/// Sets a thumb position only when it differs. In right-to-left layout the horizontal thumb
		/// is mirrored: 127 - Value, or ColWidth - GridSpace - Value for a single pixel-scrolled
		/// column.
		/// </summary>
		private static void SetScroll([In]ref GridSpacing MyParam, [In]TCustomGrid Self, ushort Code, int Value)
		{
			if (Self.UseRightToLeftAlignment() && Code == Borland.Vcl.Units.Windows.SB_HORZ)
			{
				if (Self.ColCount != 1)
				{
					Value = 127 - Value;
				}
				else
				{
					Value = MyParam.ColWidth - MyParam.GridSpace - Value;
				}
			}
			if (Borland.Vcl.Units.Windows.GetScrollPos(Self.Handle, Code) != Value)
			{
				Borland.Vcl.Units.Windows.SetScrollPos(Self.Handle, Code, Value, true);
			}
		}

		/// <summary>
		/// Paints pending updates at most once per UpdateScrollRange, before the first forced
		/// change of the origin.
		/// </summary>
		private static void DoUpdate([In]TCustomGrid Self, [In]ref GridUpdateState MyParam)
		{
			if (!MyParam.Updated)
			{
				Self.Update();
				MyParam.Updated = true;
			}
		}

		/// <summary>
		/// A bar counts as visible when the style includes it and its range is not empty.
		/// </summary>
		private static bool ScrollBarVisible([In]TCustomGrid Self, ushort Code)
		{
			bool result = false;
			if (Self.ScrollBars == TScrollStyle.ssBoth || (Code == Borland.Vcl.Units.Windows.SB_HORZ && Self.ScrollBars == TScrollStyle.ssHorizontal || Code == Borland.Vcl.Units.Windows.SB_VERT && Self.ScrollBars == TScrollStyle.ssVertical))
			{
				int Min;
				int Max;
				Borland.Vcl.Units.Windows.GetScrollRange(Self.Handle, Code, out Min, out Max);
				result = Min != Max;
			}
			return result;
		}

		/// <summary>
		/// Lays out the grid for the extents in MyParam, which may differ from the client size, and
		/// computes the largest useful origin for them.
		/// </summary>
		private static void CalcSizeInfo([In]ref GridUpdateState MyParam, [In]TCustomGrid Self)
		{
			Self.CalcDrawInfoXY(ref MyParam.DrawInfo, MyParam.DrawInfo.Horz.GridExtent, MyParam.DrawInfo.Vert.GridExtent);
			MyParam.MaxTopLeft.X = Self.ColCount - 1;
			MyParam.MaxTopLeft.Y = Self.RowCount - 1;
			MyParam.MaxTopLeft = Self.CalcMaxTopLeft(MyParam.MaxTopLeft, MyParam.DrawInfo);
		}

		/// <summary>
		/// Enables the 0..127 range when the largest origin is past the fixed cells, and sets a
		/// range of 0..0 otherwise. If the old origin is now beyond the largest, it is pulled back
		/// through Current, which aliases FTopLeft. Example: all rows fit after enlarging, largest
		/// origin becomes 1, and TopRow 5 becomes 1.
		/// </summary>
		private static void SetAxisRange([In]TCustomGrid Self, [In]ref GridUpdateState MyParam, ref int Max, ref int Old, ref int Current, ushort Code, int Fixeds)
		{
			CalcSizeInfo(ref MyParam, Self);
			if (Fixeds < Max)
			{
				Borland.Vcl.Units.Windows.SetScrollRange(Self.Handle, Code, 0, 127, true);
			}
			else
			{
				Borland.Vcl.Units.Windows.SetScrollRange(Self.Handle, Code, 0, 0, true);
			}
			if (Old > Max)
			{
				DoUpdate(Self, ref MyParam);
				Current = Max;
			}
		}

		/// <summary>
		/// FScrollBars is ssNone while this runs, so the saved style decides whether the bar is
		/// managed.
		/// </summary>
		private static void UpdateHorzScrollBar([In]TCustomGrid Self, [In]ref GridUpdateState MyParam)
		{
			int PartialHorz;
			if (MyParam.OldScrollBars == TScrollStyle.ssHorizontal || MyParam.OldScrollBars == TScrollStyle.ssBoth)
			{
				// One column: the range is the overflow in pixels, never negative. Example: column
				// 800 wide, client 500 gives 0..300.
				if (Self.ColCount == 1)
				{
					PartialHorz = Self[0] - Self.ClientWidth;
					if (PartialHorz < 0)
					{
						PartialHorz = 0;
					}
					Borland.Vcl.Units.Windows.SetScrollRange(Self.Handle, Borland.Vcl.Units.Windows.SB_HORZ, 0, PartialHorz, true);
				}
				else
				{
					SetAxisRange(Self, ref MyParam, ref MyParam.MaxTopLeft.X, ref MyParam.OldTopLeft.X, ref Self.FTopLeft.X, Borland.Vcl.Units.Windows.SB_HORZ, Self.FixedCols);
				}
			}
		}

		private static void UpdateVertScrollBar([In]TCustomGrid Self, [In]ref GridUpdateState MyParam)
		{
			if (MyParam.OldScrollBars == TScrollStyle.ssVertical || MyParam.OldScrollBars == TScrollStyle.ssBoth)
			{
				SetAxisRange(Self, ref MyParam, ref MyParam.MaxTopLeft.Y, ref MyParam.OldTopLeft.Y, ref Self.FTopLeft.Y, Borland.Vcl.Units.Windows.SB_VERT, Self.FixedRows);
			}
		}

		/// <summary>
		/// Page sizes for KeyDown: fully visible cells past the origin on each axis, at least 1.
		/// </summary>
		private static void CalcPageExtents([In]ref GridPageState MyParam, [In]TCustomGrid Self)
		{
			Self.CalcDrawInfo(ref MyParam.DrawInfo);
			MyParam.PageWidth = MyParam.DrawInfo.Horz.LastFullVisibleCell - Self.LeftCol;
			if (MyParam.PageWidth < 1)
			{
				MyParam.PageWidth = 1;
			}
			MyParam.PageHeight = MyParam.DrawInfo.Vert.LastFullVisibleCell - Self.TopRow;
			if (MyParam.PageHeight < 1)
			{
				MyParam.PageHeight = 1;
			}
		}

		/// <summary>
		/// Clamps each coordinate into [min, max] independently.
		/// </summary>
		private static void Restrict(ref TGridCoord Coord, int MinX, int MinY, int MaxX, int MaxY)
		{
			if (Coord.X > MaxX)
			{
				Coord.X = MaxX;
			}
			else
			{
				if (Coord.X < MinX)
				{
					Coord.X = MinX;
				}
			}
			if (Coord.Y > MaxY)
			{
				Coord.Y = MaxY;
			}
			else
			{
				if (Coord.Y < MinY)
				{
					Coord.Y = MinY;
				}
			}
		}

		private static int ResizeLine([In]TCustomGrid Self, [In]TGridAxisDrawInfo AxisInfo)
		{
			int result = AxisInfo.FixedBoundary;
			for (int I = AxisInfo.FirstGridCell; I <= Self.FSizingIndex - 1; I++)
			{
				result += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
			}
			result = Self.FSizingPos - result;
			return result;
		}

		/// <summary>
		/// Binds the editor to the focused cell, reloads its contents and selects all its text; a
		/// MaxLength of -1 clears FCanEditModify.
		/// </summary>
		private static void UpdateEditor([In]TCustomGrid Self)
		{
			Self.FInplaceCol = Self.Col;
			Self.FInplaceRow = Self.Row;
			Self.FInplaceEdit.UpdateContents();
			if (Self.FInplaceEdit.MaxLength == -1)
			{
				Self.FCanEditModify = false;
			}
			else
			{
				Self.FCanEditModify = true;
			}
			Self.FInplaceEdit.SelectAll();
		}
	

		/// <summary>
		/// Subclasses paint each cell here; DrawCells has already filled the background when
		/// default drawing is on.
		/// </summary>
		protected internal abstract void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState);

		/// <summary>The metaclass of TCustomGrid.</summary>
		[ComVisible(false), CLSCompliant(false)]
		public partial class GridFactory : TCustomControl.CustomControlClass
		{
			/// <summary>
			/// Shared instance of the metaclass.
			/// </summary>
			public static GridFactory Instance2 = new GridFactory();

			/// <summary>
			/// Records the TCustomGrid type and links to the custom control metaclass as its
			/// parent.
			/// </summary>
			public GridFactory()
			{
				FInstanceTypeHandle = typeof(TCustomGrid).TypeHandle;
				FClassParent = TCustomControl.CustomControlClass.Instance;
			}
		}
	}

	// The state that TCustomGrid's nested routines share with the method that calls them.
	internal struct GridResizeState
	{
		public int OldColCount;
		public int OldRowCount;
		/// <summary>
		/// Layout captured before the counts change; DoChange compares it with the new one. It
		/// stays default when no window exists.
		/// </summary>
		public TGridDrawInfo OldDrawInfo;
	}

	internal struct IncludeLineFlag
	{
		/// <summary>
		/// Whether CalcAxisRect adds the trailing grid line.
		/// </summary>
		public bool IncludeLine;
	}

	internal struct GridScrollState
	{
		public uint ScrollBar;
		public uint ScrollCode;
		public uint Pos;
		/// <summary>
		/// 1 or -1; -1 reverses horizontal steps in right-to-left layout.
		/// </summary>
		public int RTLFactor;
		public TGridDrawInfo DrawInfo;
		/// <summary>
		/// Largest useful origin, filled in ModifyScrollBar before CalcScrollBar reads it through
		/// ScrollMax.
		/// </summary>
		public TGridCoord MaxTopLeft;
	}

	internal struct GridSpacing
	{
		public int ColWidth;
		/// <summary>
		/// Width of the single column and the pixel space beside the fixed columns, used to mirror
		/// the pixel thumb.
		/// </summary>
		public int GridSpace;
	}

	internal struct GridUpdateState
	{
		/// <summary>
		/// Layout computed for trial extents while scroll ranges are recalculated.
		/// </summary>
		public TGridDrawInfo DrawInfo;
		public TGridCoord MaxTopLeft;
		public TGridCoord OldTopLeft;
		/// <summary>
		/// Scroll-bar style saved while FScrollBars is set to ssNone.
		/// </summary>
		public TScrollStyle OldScrollBars;
		/// <summary>
		/// Set once Update has run, so DoUpdate does not repeat it.
		/// </summary>
		public bool Updated;
	}

	internal struct HorizontalOffset
	{
		public int X;
	}

	internal struct GridPageState
	{
		public TGridDrawInfo DrawInfo;
		public int PageWidth;
		public int PageHeight;
	}

	internal struct ScrollAmount
	{
		public int Index;
		public int Amount;
	}

	internal struct ValueFilerHolder
	{
		public TFiler Filer;
	}

	internal struct PolylineState
	{
		public TGridDrawInfo DrawInfo;
		public TRect Sel;
		/// <summary>
		/// Capacity of the stroke buffer; PointsList holds twice as many points.
		/// </summary>
		public int MaxStroke;
		public TPoint[] PointsList;
		public uint[] StrokeList;
		/// <summary>
		/// DrawEdge flags for fixed cells: set one holds right and bottom, set two left and top.
		/// </summary>
		public uint FrameFlags1;
		public uint FrameFlags2;
	}

	internal struct ToggleColors
	{
		/// <summary>
		/// Region bounds in pixels: left, top, right, bottom.
		/// </summary>
		public int[] CellBounds;
		public TColor OnColor;
		public TColor OffColor;
	}
}
