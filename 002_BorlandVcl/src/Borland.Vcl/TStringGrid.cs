namespace Borland.Vcl
{
  using Borland.Delphi;
  using Borland.Vcl.Units;
  using System;

  /// <summary>Represents a grid in which each cell can contain a string.</summary>
  [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Grids")]
  public partial class TStringGrid : Borland.Vcl.TDrawGrid
  {
    /// <summary>
    /// These hold the arguments of the running ColumnMoved, because the per-row callback only
    /// receives an index and an item.
    /// </summary>
    internal int FTempFrom;
    internal int FTempTo;
    /// <summary>
    /// Set after the first Dispose so that later calls do nothing.
    /// </summary>
    internal bool Disposed_;
    /// <summary>
    /// Set when a change arrives while FUpdating. SetUpdateState(false) consumes it with one full
    /// repaint.
    /// </summary>
    internal bool FNeedsUpdating;
    internal bool FUpdating;
    /// <summary>
    /// Nesting count from DisableEditUpdate. While it is above zero, changes to the current cell
    /// leave the editor alone.
    /// </summary>
    internal int FEditUpdate;
    /// <summary>
    /// Indexed by row. Each entry is a StringsWrapper holding that row's cells.
    /// </summary>
    internal object FData;
    internal object FRows;
    internal object FCols;

    // Internal Declarations
    // The following rely on FEditUpdate to prevent recursive calls from cell
    // editors. Use them in try..finally to prevent FEditUpdate from getting
    // permanently out of sync with the amount of enables and disables.
    /// <summary>Increments update count to prevent recursion.</summary>
    /// <seealso cref="TStringGrid.EnableEditUpdate"/>
    internal void DisableEditUpdate()
    {
      // Calls may nest, and each must be paired with EnableEditUpdate.
      FEditUpdate = FEditUpdate + 1;
    }

    /// <summary>Decrements update count to prevent recursion.</summary>
    /// <seealso cref="TStringGrid.DisableEditUpdate"/>
    internal void EnableEditUpdate()
    {
      FEditUpdate = FEditUpdate - 1;
    }

    /// <summary>Initializes the record storage to the correct size. </summary>
    internal void Initialize()
    {
      IconSize capacity;

      // Existing containers are kept, so a repeated Initialize does not drop data.
      if (FCols == null)
      {
        // Determine how to start each row and column array.
        if (this.ColCount > 512)
        {
          capacity = IconSize.SPALarge;
        }
        else
        {
          capacity = IconSize.SPASmall;
        }

        FCols = new QuantumHolder(capacity);
      }

      // Determine how to start each row and column array.
      if (this.RowCount > 256)
      {
        capacity = IconSize.SPALarge;
      }
      else
      {
        capacity = IconSize.SPASmall;
      }

      // Capacity here follows RowCount (large above 256), since FRows and FData are both indexed
      // by row. FCols above used ColCount above 512.
      if (FRows == null)
      {
        FRows = new QuantumHolder(capacity);
      }

      // This is the major data array container.  It references the cell data.
      if (FData == null)
      {
        FData = new QuantumHolder(capacity);
      }
    }

    /// <summary>Updates the grid to show the effect of a change to one of a cell's strings or objects.</summary>
    /// <seealso cref="TStringGrid.SetUpdateState"/>
    /// <param name="ACol">The index of the column corresponding to the strings or objects that were changed.</param>
    /// <param name="ARow">The index of the row corresponding to the strings or objects that were changed.</param>
    internal void Update(int ACol, int ARow)
    {
      // While FUpdating, single-cell repaints are collected into one InvalidateGrid when the
      // update ends.
      if (!FUpdating)
      {
        InvalidateCell(ACol, ARow);
      }
      else
      {
        FNeedsUpdating = true;
      }

      // Imagine that we're editing a grid cell and someone changes the
      // underlying data such that what's being edited is no longer there.
      if (ACol == Col && ARow == Row && FEditUpdate == 0)
      {
        // Skipped while FEditUpdate is above zero, which is when SetEditText writes the editor's
        // own value.
        InvalidateEditor();
      }
    }


    /// <summary>Sets the updating state; when updating ends and a repaint is pending, the whole grid is invalidated.</summary>
    /// <seealso cref="TStringGrid.Update"/>
    /// <param name="Updating">True before modifying the cells' strings or objects, and false afterwards.</param>
    internal void SetUpdateState(bool Updating)
    {
      FUpdating = Updating;

      // Nesting is not counted, so any call with false ends the update. The repaint happens only
      // if some Update was deferred.
      if (!Updating && FNeedsUpdating)
      {
        InvalidateGrid();
        FNeedsUpdating = false;
      }
    }

    /// <summary>Returns the string value of the cell at the given column and row.</summary>
    /// <param name="ACol">The index of the column of the cell.</param>
    /// <param name="ARow">The index of the row of the cell.</param>
    /// <returns>The string value of the cell, or an empty string if the row holds no data.</returns>
    internal string GetCells(int ACol, int ARow)
    {
      StringsWrapper rowStrings;

      // A row never set reads as "" without allocating anything.
      rowStrings = (this.FData as QuantumHolder)[ARow] as StringsWrapper;

      if (rowStrings != null)
      {
        return rowStrings.get_Strings(ACol);
      }
      else
      {
        return "";
      }
    }

    /// <summary>Gets a column of strings that can be read or modified.</summary>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <param name="Index">The index of the column.</param>
    /// <returns>A list of strings for the corresponding grid column.</returns>
    internal Borland.Vcl.TStrings GetCols(int Index)
    {
      TStrings newTStrings;

      newTStrings = this.EnsureColRow(Index, true);

      return newTStrings;
    }

    /// <summary>Gets the object of the cell at the given column and row.</summary>
    /// <param name="ACol">Index of the column in the grid that you use to find a cell's object.</param>
    /// <param name="ARow">Index of the row in the grid that you use to find a cell's object.</param>
    /// <returns>An object in a grid cell or null if none exists.</returns>
    internal object GetObjects(int ACol, int ARow)
    {
      object newObject = null;
      StringsWrapper rowStrings;

      rowStrings = (this.FData as QuantumHolder)[ARow] as StringsWrapper;

      if (rowStrings != null)
      {
        newObject = rowStrings.get_Objects(ACol);
      }
      return newObject;
    }

    /// <summary>Returns a row of strings in a grid that you can read or modify.</summary>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <param name="Index">Index of the row.</param>
    /// <returns>Returns a string list of a row's strings.</returns>
    internal Borland.Vcl.TStrings GetRows(int Index)
    {
      TStrings newTStrings;

      newTStrings = EnsureColRow(Index, false);

      return newTStrings;
    }

    /// <summary>Sets the string corresponding to the specific column and row.</summary>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <param name="ACol">Index of the column of the cell.</param>
    /// <param name="ARow">Index of the row of the cell.</param>
    /// <param name="Value">The string for the cell.</param>
    internal void SetCells(int ACol, int ARow, [System.Runtime.InteropServices.InAttribute] string Value)
    {

      (this.EnsureDataRow(ARow) as StringsWrapper).set_Strings(ACol, Value);
      // Makes sure the column and row string lists for this cell exist before the repaint.
      EnsureColRow(ACol, true);
      EnsureColRow(ARow, false);
      Update(ACol, ARow);
    }

    /// <summary>Assigns the strings of a column in the grid.</summary>
    /// <seealso cref="TStringGrid.GetCols"/>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <param name="Index">The index of a column in the grid. </param>
    /// <param name="Value">The list of strings for the grid's column.</param>
    internal void SetCols(int Index, Borland.Vcl.TStrings Value)
    {
      EnsureColRow(Index, true).Assign(Value);
    }

    /// <summary>Sets the object corresponding to the specific column and row.</summary>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <param name="ACol">Index of the column in the grid that you use to find a cell's object.</param>
    /// <param name="ARow">Index of the row in the grid that you use to find a cell's object.</param>
    /// <param name="Value">The object corresponding to the specific column and row.</param>
    internal void SetObjects(int ACol, int ARow, object Value)
    {
      (this.EnsureDataRow(ARow) as StringsWrapper).set_Objects(ACol, Value);
      this.EnsureColRow(ACol, true);
      this.EnsureColRow(ARow, false);
      this.Update(ACol, ARow);
    }

    /// <summary>Assigns the strings of a row in the grid.</summary>
    /// <seealso cref="TStringGrid.GetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <param name="Index">The index of the row's strings to set. </param>
    /// <param name="Value">Value for the row you change.</param>
    internal void SetRows(int Index, Borland.Vcl.TStrings Value)
    {
      EnsureColRow(Index, false).Assign(Value);
    }

    /// <summary>Ensures that the slots in the grid to set strings or objects exist.</summary>
    /// <remarks>You should use <code>EnsureColRow(Index, True)</code> to ensure the
    /// existence of the Cols array and <code>EnsureColRow(Index, False)</code> to ensure the
    /// existence of the Rows array.</remarks>
    /// <param name="Index">The index of the row or column.</param>
    /// <param name="IsCol">Boolean value that, when true, ensures an existing column in the grid.</param>
    /// <returns>A string list object.</returns>
    internal TStringGridStrings EnsureColRow(int Index, bool IsCol)
    {
      TStringGridStrings strGridStrings;
      QuantumHolder AItems;

      if (IsCol)
      {
        AItems = this.FCols as QuantumHolder;
      }
      else
      {
        AItems = this.FRows as QuantumHolder;
      }

      // Entries are created on first request, so even reading Cols or Rows allocates storage.
      // GetCells does not.
      strGridStrings = AItems[Index] as TStringGridStrings;

      if (strGridStrings == null)
      {
        int aCell;
        if (IsCol)
        {
          // Column slots get a negative tag and row slots a positive one, shifted by one so that
          // index 0 never yields 0. For example, column 3 becomes -4 and row 3 becomes 4.
          aCell = -Index - 1;
        }
        else
        {
          aCell = Index + 1;
        }

        strGridStrings = new TStringGridStrings(this, aCell);
        AItems[Index] = strGridStrings;
      }
      return strGridStrings;
    }

    /// <summary>Ensures that a grid row has an entry in the internal data array, and returns that entry.</summary>
    /// <param name="ARow">The index of the grid row.</param>
    /// <returns>The data entry of the grid row.</returns>
    internal object EnsureDataRow(int ARow)
    {
      object newObject;

      newObject = (FData as QuantumHolder)[ARow];

      if (newObject == null)
      {
        IconSize sPACapacity;

        // A data row holds one entry per column, so its capacity follows ColCount (large above
        // 512).
        if (ColCount > 512)
        {
          sPACapacity = IconSize.SPALarge;
        }
        else
        {
          sPACapacity = IconSize.SPASmall;
        }

        newObject = new StringsWrapper(sPACapacity);
        (FData as QuantumHolder)[ARow] = newObject;
      }
      return newObject;
    }

    // Protected Declarations
    /// <summary>Moves the data of a column within one data row.</summary>
    /// <param name="Index">The index of the data row.</param>
    /// <param name="ARow">The data row whose column data is moved.</param>
    /// <returns>Always zero.</returns>
    protected internal int MoveColData(int Index, object ARow)
    {
      int returnValue;

      (ARow as StringsWrapper).Move(FTempFrom, FTempTo);
      // Zero keeps ForAll going through every data row.
      returnValue = 0;
      return returnValue;
    }

    /// <summary>Called when a column has been moved.</summary>
    /// <param name="FromIndex">The original index for this column.</param>
    /// <param name="ToIndex">The position this column is moved to.</param>
    protected internal override void ColumnMoved(int FromIndex, int ToIndex)
    {
      this.FTempFrom = FromIndex;
      this.FTempTo = ToIndex;
      (FData as QuantumHolder).ForAll(new TSPAApply(this.MoveColData));
      Invalidate();
      base.ColumnMoved(FromIndex, ToIndex);
    }

    /// <summary>Handles drawing the contents of a specific cell in a string grid.</summary>
    /// <param name="ACol">The column index of the cell being drawn.</param>
    /// <param name="ARow">The row index of the cell being drawn.</param>
    /// <param name="ARect">The rectangle which the cell occupies on the grid.</param>
    /// <param name="AState">The state of the cell (whether focused or within a drawing selection, for example).</param>
    protected internal override void DrawCell(int ACol, int ARow, TRect  ARect, TGridDrawState AState)
    {
      if (DefaultDrawing)
      {
        // The text is inset 2 pixels from the cell's top-left corner. base.DrawCell still runs
        // afterwards.
        this.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, this[ACol, ARow]);
      }
      base.DrawCell(ACol, ARow, ARect, AState);
    }

    /// <summary>Returns the text of the cell being edited, as adjusted by the OnGetEditText handler if one is assigned.</summary>
    /// <param name="ACol">The index of the column that contains the cell to edit.</param>
    /// <param name="ARow">The index of the row that contains the cell to edit.</param>
    /// <returns>The text passed to the cell editor.</returns>
    protected internal override string GetEditText(int ACol, int ARow)
    {
      string result;

      result = this[ACol, ARow];

      if (FOnGetEditText != null)
      {
        // The handler may replace the text through the ref parameter.
        FOnGetEditText(this, ACol, ARow, ref result);
      }

      return result;
    }

    /// <summary>Sets the text of the grid's cell that is being edited.</summary>
    /// <param name="ACol">Index of the column of the cell being edited. </param>
    /// <param name="ARow">Index of the row of the cell being edited.</param>
    /// <param name="Value">New value of the cell.</param> 
    protected internal override void SetEditText(int ACol, int ARow, [System.Runtime.InteropServices.InAttribute] string Value)
    {
      // The write below goes through Update. The raised count keeps that from invalidating the
      // editor that supplied the value.
      this.DisableEditUpdate();
      try
      {
        // Case-sensitive compare; unchanged text is not written, so it causes no storage or
        // repaint.
        if (Borland.Delphi.Units.System.CompareStr(Value, this[ACol, ARow]) != 0)
        {
          this[ACol, ARow] = Value;
        }
      }
      finally
      {
        // In finally so an exception cannot leave the count raised.
        this.EnableEditUpdate();
      }

      base.SetEditText(ACol, ARow, Value);
    }

    /// <summary>Responds to the movement of a row. </summary>
    /// <param name="FromIndex">The index for the row before it is moved. </param>
    /// <param name="ToIndex">The index for the row after it is moved.</param>
    protected internal override void RowMoved(int FromIndex, int ToIndex)
    {
      (FData as QuantumHolder).Move(FromIndex, ToIndex);
      this.Invalidate();
      base.RowMoved(FromIndex, ToIndex);
    }

    // Public Declarations
    /// <summary>Creates a <see cref="TStringGrid"/> and initializes its storage.</summary>
    /// <param name="AOwner">The component that owns the new grid.</param>
    public TStringGrid(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      // Storage must exist before any cell access, since the getters cast FData and index it
      // without a null check.
      Initialize();
    }

    /// <summary>Frees the row, column and cell storage of the grid.</summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        object obj1;

        // Each holder's items are freed before the holder itself.
        if (FRows != null)
        {
          (FRows as QuantumHolder).ForAll(new TSPAApply(Units.Grids.FreeItem));
          obj1 = (FRows as QuantumHolder);
          Units.SysUtils.FreeAndNil(ref obj1);
          // FreeAndNil clears obj1, so the field ends up null.
          FRows = (QuantumHolder)obj1;
        }

        if (FCols != null)
        {
          (FCols as QuantumHolder).ForAll(new TSPAApply(Units.Grids.FreeItem));
          obj1 = (FCols as QuantumHolder);
          Units.SysUtils.FreeAndNil(ref obj1);
          FCols = (QuantumHolder)obj1;
        }

        if (FData != null)
        {
          (FData as QuantumHolder).ForAll(new TSPAApply(Units.Grids.FreeItem));
          obj1 = (FData as QuantumHolder);
          Units.SysUtils.FreeAndNil(ref obj1);
          FData = (QuantumHolder)obj1;
        }
        // Grid storage is released before base.Dispose runs.
        base.Dispose();

        Disposed_ = true;
      }
    }

    /// <summary>Gets or sets the string of a cell in the grid.</summary>
    /// <param name="ACol">The index of the column of the cell.</param>
    /// <param name="ARow">The index of the row of the cell.</param>
    /// <value>The string of the cell.</value>
    [System.Runtime.CompilerServices.IndexerName("Cells")]
    [System.ComponentModel.Browsable(false)]
    public string this[int ACol, int ARow]
    {
      get
      {
        string result;

        result = this.GetCells(ACol, ARow);
        return result;
      }

      [param: System.Runtime.InteropServices.InAttribute()]
      set
      {
        SetCells(ACol, ARow, value);
      }
    }
        
    /// <summary>Gets a column of strings that can be read or modified.</summary>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <param name="Index">The index of the column.</param>
    /// <returns>A list of strings for the corresponding grid column.</returns>
    [System.Runtime.CompilerServices.SpecialName]
    public Borland.Vcl.TStrings get_Cols(int Index)
    {
      TStrings result;

      result = this.GetCols(Index);
      return result;
    }

    /// <summary>Assigns the strings of a column in the grid.</summary>
    /// <seealso cref="TStringGrid.GetCols"/>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <param name="Index">The index of a column in the grid. </param>
    /// <param name="Value">The list of strings for the grid's column.</param>
    [System.Runtime.CompilerServices.SpecialName]
    public void set_Cols(int Index, Borland.Vcl.TStrings Value)
    {
      SetCols(Index, Value);
    }

    /// <summary>Gets the object of the cell at the given column and row.</summary>
    /// <param name="ACol">Index of the column in the grid that you use to find a cell's object.</param>
    /// <param name="ARow">Index of the row in the grid that you use to find a cell's object.</param>
    /// <returns>An object in a grid cell or null if none exists.</returns>
    [System.Runtime.CompilerServices.SpecialName]
    public object get_Objects(int ACol, int ARow)
    {
      object result;

      result = GetObjects(ACol, ARow);
      return result;
    }

    /// <summary>Sets the object corresponding to the specific column and row.</summary>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <param name="ACol">Index of the column in the grid that you use to find a cell's object.</param>
    /// <param name="ARow">Index of the row in the grid that you use to find a cell's object.</param>
    /// <param name="Value">The object corresponding to the specific column and row.</param>
    [System.Runtime.CompilerServices.SpecialName]
    public void set_Objects(int ACol, int ARow, object Value)
    {
      SetObjects(ACol, ARow, Value);
    }

    /// <summary>Returns a row of strings in a grid that you can read or modify.</summary>
    /// <param name="Index">Index of the row.</param>
    /// <returns>Returns a string list of a row's strings.</returns>
    /// <seealso cref="TStringGrid.SetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    [System.Runtime.CompilerServices.SpecialName]
    public Borland.Vcl.TStrings get_Rows(int Index)
    {
      TStrings result;

      result = GetRows(Index);
      return result;
    }

    /// <summary>Assigns the strings of a row in the grid.</summary>
    /// <seealso cref="TStringGrid.GetRows"/>
    /// <seealso cref="TStringGrid.SetCols"/>
    /// <param name="Index">The index of the row's strings to set. </param>
    /// <param name="Value">Value for the row you change.</param>
    [System.Runtime.CompilerServices.SpecialName]
    public void set_Rows(int Index, Borland.Vcl.TStrings Value)
    {
      SetRows(Index, Value);
    }

    static TStringGrid()
    {
      // Forces the Grids unit's static initialization before any TStringGrid member runs.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
    }

    /// <summary>Class reference that creates <see cref="TStringGrid"/> instances.</summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class StringGridFactory : Borland.Vcl.TDrawGrid.DrawGridFactory
    {
      public static new StringGridFactory Instance;

      /// <summary>Initializes the class reference.</summary>
      public StringGridFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.TStringGrid).TypeHandle;
        FClassParent = Borland.Vcl.TDrawGrid.DrawGridFactory.Instance2;
      }

      static StringGridFactory()
      {
        // Instance is assigned before TStringGrid's class constructor is forced to run.
        Instance = new TStringGrid.StringGridFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TStringGrid).TypeHandle);
      }

      /// <summary>Creates a new <see cref="TStringGrid"/>.</summary>
      /// <param name="AOwner">The owner of the grid being created.</param>
      /// <returns>A new instance of the grid.</returns>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        object obj;

        obj = (object)(new TStringGrid(AOwner));
        return obj;
      }
    }

  }

  /// <summary>A sparse list (Delphi's TSparseList): items by index, an index never set holds null.</summary>
  internal class QuantumHolder : IDisposable
  {
    private System.Collections.Generic.List<object> FList = new System.Collections.Generic.List<object>();

    public QuantumHolder(IconSize Quantum)
    {
      // Quantum only picks the starting capacity, 1024 or 16 entries. The list still grows past
      // it.
      FList.Capacity = (Quantum == IconSize.SPALarge) ? 1024 : 16;
    }

    public int Count
    {
      // This is one past the highest slot ever filled, null slots included, not the number of set
      // items.
      get { return FList.Count; }
    }

    public object this[int Index]
    {
      get { return (Index >= 0 && Index < FList.Count) ? FList[Index] : null; }
      set
      {
        // Negative indexes throw on write but read back as null.
        if (Index < 0)
          throw new ArgumentOutOfRangeException("Index");
        if (Index >= FList.Count)
        {
          // Writing null past the end does nothing, so clearing an unset slot never grows the
          // list.
          if (value == null)
            return;
          // Pads with nulls up to Index. Setting index 5 on a list of 2 adds entries 2 through 5,
          // then stores the value at 5.
          while (FList.Count <= Index)
            FList.Add(null);
        }
        FList[Index] = value;
      }
    }

    public void Clear()
    {
      FList.Clear();
    }

    public void Delete(int Index)
    {
      if (Index >= 0 && Index < FList.Count)
        FList.RemoveAt(Index);
    }

    public void Insert(int Index, object Item)
    {
      // Past the end the indexer pads with nulls; a null Item there is dropped.
      if (Index >= FList.Count)
        this[Index] = Item;
      else
        FList.Insert(Index, Item);
    }

    public void Exchange(int Index1, int Index2)
    {
      // Either index may lie past the end. Writing a non-null item there grows the list, while a
      // null write is ignored.
      object Temp = this[Index1];
      this[Index1] = this[Index2];
      this[Index2] = Temp;
    }

    // Moves the item at CurIndex to NewIndex; the items between shift by one.
    public void Move(int CurIndex, int NewIndex)
    {
      if (CurIndex == NewIndex)
        return;
      object Item = this[CurIndex];
      // NewIndex counts after the removal: Move(0, 2) on [a, b, c] gives [b, c, a], because index
      // 2 is then past the end and the indexer appends there.
      Delete(CurIndex);
      Insert(NewIndex, Item);
    }

    // Calls ApplyFunction for each item that is set, until it returns non-zero; returns that value.
    public int ForAll(TSPAApply ApplyFunction)
    {
      for (int I = 0; I < FList.Count; I++)
      {
        if (FList[I] != null)
        {
          int Result = ApplyFunction(I, FList[I]);
          if (Result != 0)
            return Result;
        }
      }
      return 0;
    }

    public void Dispose()
    {
      Clear();
    }
  }

  /// <summary>A sparse list of strings with their objects (Delphi's TStringSparseList): a string grid's row of cells.</summary>
  internal class StringsWrapper : TStrings, IDisposable
  {
    private QuantumHolder FList;

    public StringsWrapper(IconSize Quantum)
    {
      FList = new QuantumHolder(Quantum);
    }

    public override int Count
    {
      get { return FList.Count; }
    }

    public override string get_Strings(int Index)
    {
      PlainWrapper Item = FList[Index] as PlainWrapper;
      return (Item != null) ? Item.FString : "";
    }

    public override void set_Strings(int Index, string S)
    {
      // Keeps the cell's current object while replacing its string.
      Put(Index, S, get_Objects(Index));
    }

    public override object get_Objects(int Index)
    {
      PlainWrapper Item = FList[Index] as PlainWrapper;
      return (Item != null) ? Item.FObject : null;
    }

    public override void set_Objects(int Index, object AObject)
    {
      // Keeps the cell's current string while replacing its object.
      Put(Index, get_Strings(Index), AObject);
    }

    // An empty string without an object frees the slot.
    private void Put(int Index, string S, object AObject)
    {
      PlainWrapper Item = FList[Index] as PlainWrapper;
      // The old item is disposed before the slot is refilled.
      if (Item != null)
        Grids.DisposeStrItem(ref Item);
      // Null counts as empty. A cell set to "" with no object loses its slot and reads back "" and
      // null.
      if (string.IsNullOrEmpty(S) && AObject == null)
        FList[Index] = null;
      else
        FList[Index] = Grids.NewStrItem(S, AObject);
    }

    public override void Insert(int Index, string S)
    {
      // Shifts later cells up by one. An empty S leaves the new slot null.
      FList.Insert(Index, null);
      Put(Index, S, null);
    }

    public override void Delete(int Index)
    {
      FList.Delete(Index);
    }

    public override void Clear()
    {
      FList.Clear();
    }

    public override void Exchange(int Index1, int Index2)
    {
      FList.Exchange(Index1, Index2);
    }

    public override void Move(int CurIndex, int NewIndex)
    {
      FList.Move(CurIndex, NewIndex);
    }

    public void Dispose()
    {
      Clear();
    }
  }
}
