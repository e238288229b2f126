// The Grids unit's types that the first commit uses and does not declare.
using System;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Grids")]
	public class EInvalidGridOperation : Exception
	{
		public EInvalidGridOperation(string Msg) : base(Msg) { }
	}

	/// <summary>A cell of a grid: its column (X) and row (Y).</summary>
	[TUnitName("Borland.Vcl.Grids")]
	public struct TGridCoord
	{
		public int X;
		public int Y;
	}

	/// <summary>Where the cells of one axis of a grid (columns or rows) lie on the screen.</summary>
	[TUnitName("Borland.Vcl.Grids")]
	public struct TGridAxisDrawInfo
	{
		public int EffectiveLineWidth;
		public int FixedBoundary;
		public int GridBoundary;
		public int GridExtent;
		public int LastFullVisibleCell;
		public int FullVisBoundary;
		public int FixedCellCount;
		public int FirstGridCell;
		public int GridCellCount;
		public TGetExtentsFunc GetExtent;
	}

	/// <summary>Where a grid's columns (Horz) and rows (Vert) lie on the screen.</summary>
	[TUnitName("Borland.Vcl.Grids")]
	public struct TGridDrawInfo
	{
		public TGridAxisDrawInfo Horz;
		public TGridAxisDrawInfo Vert;
	}

	/// <summary>The selected characters of an edit control.</summary>
	[TUnitName("Borland.Vcl.Grids")]
	public struct TSelection
	{
		public int StartPos;
		public int EndPos;
	}

	/// <summary>One column (Index &lt; 0: column -Index - 1) or row (Index &gt; 0: row Index - 1) of a string grid,
	/// seen as a list of strings: its cells' strings and objects.</summary>
	[TUnitName("Borland.Vcl.Grids")]
	public class TStringGridStrings : TStrings
	{
		private TStringGrid FGrid;
		private int FIndex;

		public TStringGridStrings(TStringGrid AGrid, int AIndex)
		{
			FGrid = AGrid;
			FIndex = AIndex;
		}

		/// <summary>
		/// Maps a list index to a grid cell. In a row list (FIndex &gt; 0), Index is the column and
		/// FIndex - 1 the row; e.g. FIndex 3, Index 4 gives cell (4, 2).
		/// </summary>
		private void CalcXY(int Index, out int X, out int Y)
		{
			// FIndex 0 names neither a row nor a column; X = -1 makes the getters return "" or
			// null.
			if (FIndex == 0)
			{
				X = -1;
				Y = -1;
			}
			else if (FIndex > 0)
			{
				X = Index;
				Y = FIndex - 1;
			}
			else
			{
				// In a column list (FIndex < 0), FIndex -3 is column 2 and Index is the row.
				X = -FIndex - 1;
				Y = Index;
			}
		}

		// A row holds ColCount strings, a column RowCount.
		public override int Count
		{
			get
			{
				if (FIndex == 0)
					return 0;
				if (FIndex > 0)
					return FGrid.ColCount;
				return FGrid.RowCount;
			}
		}

		public override string get_Strings(int Index)
		{
			int X, Y;
			CalcXY(Index, out X, out Y);
			if (X < 0)
				return "";
			return FGrid[X, Y];
		}

		public override void set_Strings(int Index, string S)
		{
			int X, Y;
			CalcXY(Index, out X, out Y);
			FGrid[X, Y] = S;
		}

		public override object get_Objects(int Index)
		{
			int X, Y;
			CalcXY(Index, out X, out Y);
			if (X < 0)
				return null;
			return FGrid.get_Objects(X, Y);
		}

		public override void set_Objects(int Index, object AObject)
		{
			int X, Y;
			CalcXY(Index, out X, out Y);
			FGrid.set_Objects(X, Y, AObject);
		}

		// Add fills the first empty cell instead of growing the list.
		public override int Add(string S)
		{
			for (int I = 0; I < Count; I++)
			{
				if (get_Strings(I) == "")
				{
					// An empty S is stored as a blank so that the cell no longer counts as empty
					// and the next Add moves on. Returns -1 when every cell is filled.
					set_Strings(I, (S == "") ? " " : S);
					return I;
				}
			}
			return -1;
		}

		// Copies as many strings and objects as the row or column holds.
		public override void Assign(MarshalByRefObject Source)
		{
			TStrings Strings = Source as TStrings;
			if (Strings == null)
			{
				base.Assign(Source);
				return;
			}
			BeginUpdate();
			try
			{
				// Extra source strings are dropped: 10 strings into a 5-cell row copy indexes
				// 0..4.
				int Max = Strings.Count - 1;
				if (Max >= Count)
					Max = Count - 1;
				for (int I = 0; I <= Max; I++)
				{
					set_Strings(I, Strings.get_Strings(I));
					set_Objects(I, Strings.get_Objects(I));
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public override void Clear()
		{
			if (FIndex == 0)
				return;
			for (int I = Count - 1; I >= 0; I--)
			{
				// Only cells that hold a string or an object are written.
				if ((get_Objects(I) != null) || (get_Strings(I) != ""))
				{
					set_Objects(I, null);
					set_Strings(I, "");
				}
			}
		}

		public override void Delete(int Index)
		{
			Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SInvalidStringGridOp"));
		}

		public override void Insert(int Index, string S)
		{
			Grids.InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SInvalidStringGridOp"));
		}

		protected override void SetUpdateState(bool Updating)
		{
			// Passes BeginUpdate and EndUpdate on to the grid itself.
			FGrid.SetUpdateState(Updating);
		}
	}
}
