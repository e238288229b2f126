/*
 * Wraps a Windows device context (HDC) behind a drawing object that owns a font, pen and brush,
 * and selects each of them into the context only when a drawing call needs it. The State bit set
 * records which of the handle, font, pen and brush are currently selected. RequiredState fills in
 * whatever a call needs, and a change to any tool clears that tool's bit so it is selected again
 * next time. Each drawing method first raises OnChanging, then ensures its state, makes the GDI
 * call and raises OnChange. The small tables at the end map the pen modes, fill styles and text
 * formats to their GDI codes.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace Borland.Vcl {
  [TUnitName("Borland.Vcl.Graphics")]
  public partial class TCanvas : MarshalByRefObject, IDisposable, IPersistent {
    /// <summary>
    /// Guards Dispose so the second and later calls do nothing.
    /// </summary>
    internal bool Disposed_;
    internal TBrush FBrush;
    internal int FCopyMode;
    internal TFont FFont;
    /// <summary>
    /// The HDC in use, with 0 meaning none; CreateHandle may set it lazily, or SetHandle may attach
    /// one.
    /// </summary>
    internal uint FHandle;
    internal TNotifyEvent FOnChange;
    internal TNotifyEvent FOnChanging;
    internal TPen FPen;
    /// <summary>
    /// ETO_ flags ORed into every ExtTextOut call; ETO_RTLREADING also controls the right-to-left
    /// handling in GetCanvasOrientation and the TextOut methods.
    /// </summary>
    internal int FTextFlags;
    /// <summary>
    /// Bit set of what is currently valid on FHandle: the handle itself and whether the font, pen
    /// and brush are selected into it.
    /// </summary>
    internal TCanvasState State;

    /// <summary>
    /// Called only from RequiredState once the handle is valid. It resets the brush object with
    /// UnrealizeObject, then selects it.
    /// </summary>
    internal void CreateBrush() {
      Windows.UnrealizeObject(this.FBrush.Handle);
      Windows.SelectObject((uint)(this.FHandle), (uint)(this.FBrush.Handle));
      // A solid brush paints an opaque background in its own colour; any other style sets the
      // inverted brush colour and transparent mode.
      if (this.FBrush.Style == TBrushStyle.bsSolid) {
        Windows.SetBkColor((uint)(this.FHandle), (uint)(Graphics.ColorToRGB(this.FBrush.Color)));
        Windows.SetBkMode((uint)(this.FHandle), Windows.OPAQUE);
      }
      else
      {
        Windows.SetBkColor((uint)(this.FHandle), (uint)(~Graphics.ColorToRGB(this.FBrush.Color)));
        Windows.SetBkMode((uint)(this.FHandle), Windows.TRANSPARENT);
      }
    }
    internal void CreateFont() {
      Windows.SelectObject((uint)(this.FHandle), (uint)(this.FFont.GetHandle()));
      Windows.SetTextColor((uint)(this.FHandle), (uint)(Graphics.ColorToRGB(this.FFont.Color)));
    }
    /// <summary>
    /// The pen's Mode ordinal indexes PenModeTable, so the raster mix follows the pen mode.
    /// </summary>
    internal void CreatePen() {
      Windows.SelectObject((uint)(this.FHandle), (uint)(this.FPen.GetHandle()));
      Windows.SetROP2((uint)(this.FHandle), PenModeTable.PenModes[(int)(this.FPen.Mode)]);
    }
    /// <summary>
    /// OnChange handler of the brush. If the brush is selected, the stock brush replaces it and the
    /// bit is cleared, so the next RequiredState selects the changed brush; if it is not selected,
    /// nothing happens.
    /// </summary>
    internal void BrushChanged(object ABrush) {
      if ((this.State & TCanvasState.csBrushValid) != 0) {
        this.State &= ~TCanvasState.csBrushValid;
        Windows.SelectObject(this.FHandle, Graphics.StockBrush);
      }
    }
    /// <summary>
    /// Same scheme as BrushChanged, for the font and the stock font.
    /// </summary>
    internal void FontChanged(object AFont) {
      if ((this.State & TCanvasState.csFontValid) != 0) {
        this.State &= ~TCanvasState.csFontValid;
        Windows.SelectObject(this.FHandle, Graphics.StockFont);
      }
    }
    /// <summary>
    /// Same scheme as BrushChanged, for the pen and the stock pen.
    /// </summary>
    internal void PenChanged(object APen) {
      if ((this.State & TCanvasState.csPenValid) != 0) {
        this.State &= ~TCanvasState.csPenValid;
        Windows.SelectObject(this.FHandle, Graphics.StockPen);
      }
    }
    /// <summary>
    /// Swaps the stock pen, brush and font into the context so none of this canvas's own tools
    /// stays selected, then clears the three tool bits and keeps csHandleValid.
    /// </summary>
    internal void DeselectHandles() {
      // The masked value differs from State only when at least one tool bit is set, so a handle
      // with no tool selected is left alone.
      if ((this.FHandle != 0) && ((byte)(this.State & ~(TCanvasState.csPenValid | TCanvasState.csBrushValid | TCanvasState.csFontValid))) != ((byte)(this.State))) {
        Windows.SelectObject(this.FHandle, Graphics.StockPen);
        Windows.SelectObject(this.FHandle, Graphics.StockBrush);
        Windows.SelectObject(this.FHandle, Graphics.StockFont);
        this.State = (TCanvasState)(this.State & ~(TCanvasState.csPenValid | TCanvasState.csBrushValid | TCanvasState.csFontValid));
      }
    }
    /// <summary>
    /// Reports right-to-left only when TextFlags contains ETO_RTLREADING and the window origin's X
    /// is nonzero. Reading Handle here raises OnChanging and realizes all tools.
    /// </summary>
    internal TCanvasOrientation GetCanvasOrientation() {
      var _result = TCanvasOrientation.coLeftToRight;
      TPoint point = default;
      if ((this.FTextFlags & Windows.ETO_RTLREADING) != 0) {
        Windows.GetWindowOrgEx(this.Handle, out point);
        if (point.X != 0)
          _result = TCanvasOrientation.coRightToLeft;
      }
      return _result;
    }
    /// <summary>
    /// Returns the current clip box in logical units; only a valid handle is required.
    /// </summary>
    internal TRect GetClipRect() {
      this.RequiredState(TCanvasState.csHandleValid);
      TRect _result = default;
      Windows.GetClipBox(this.FHandle, out _result);
      return _result;
    }
    /// <summary>
    /// Unlike HandleAllocated, this getter creates the handle if needed, selects the font, pen and
    /// brush and raises OnChanging, so callers get a context ready for direct GDI use.
    /// </summary>
    [return: HDC]
    internal uint GetHandle() {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      var _result = this.FHandle;
      return _result;
    }
    internal TPoint GetPenPos() {
      this.RequiredState(TCanvasState.csHandleValid);
      TPoint _result = default;
      Windows.GetCurrentPositionEx(this.FHandle, out _result);
      return _result;
    }
    internal TColor GetPixel(int X, int Y) {
      this.RequiredState(TCanvasState.csHandleValid);
      var _result = (TColor)(Windows.GetPixel((uint)(this.FHandle), (int)(X), (int)(Y)));
      return _result;
    }
    /// <summary>
    /// Assign copies the settings into the canvas's own brush object; the canvas never adopts the
    /// passed instance. SetFont and SetPen work the same way.
    /// </summary>
    internal void SetBrush(TBrush Value) {
      this.FBrush.Assign(Value);
    }
    internal void SetFont(TFont Value) {
      this.FFont.Assign(Value);
    }
    internal void SetPen(TPen Value) {
      this.FPen.Assign(Value);
    }
    /// <summary>
    /// Setting the same value does nothing. Otherwise any tools are deselected from the old context
    /// first. A nonzero new handle gets only csHandleValid, so the tools are selected again on
    /// first use; 0 detaches the canvas.
    /// </summary>
    internal void SetHandle([HDC] uint Value) {
      if (this.FHandle != Value) {
        if (this.FHandle != 0) {
          this.DeselectHandles();
          this.FHandle = 0;
          this.State &= ~TCanvasState.csHandleValid;
        }
        if (Value != 0) {
          this.State |= TCanvasState.csHandleValid;
          this.FHandle = Value;
        }
      }
    }
    internal void SetPenPos(TPoint Value) {
      this.MoveTo(Value.X, Value.Y);
    }
    /// <summary>
    /// Raises OnChanging and OnChange around a single pixel write; the TColor goes through
    /// ColorToRGB before reaching GDI.
    /// </summary>
    internal void SetPixel(int X, int Y, TColor Value) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid);
      Windows.SetPixel((uint)(this.FHandle), (int)(X), (int)(Y), (uint)(Graphics.ColorToRGB(Value)));
      this.Changed();
    }
    protected internal virtual void Changed() {
      if (this.FOnChange != null)
        this.FOnChange(this);
    }
    protected internal virtual void Changing() {
      if (this.FOnChanging != null)
        this.FOnChanging(this);
    }
    /// <summary>
    /// Empty here, so a plain TCanvas throws from RequiredState until a handle is attached through
    /// Handle or SetHandle.
    /// </summary>
    protected internal virtual void CreateHandle() {
    }
    /// <summary>
    /// Only the missing bits are built. For example, with ReqState = csHandleValid|csPenValid and
    /// State = csHandleValid, NeededState is csPenValid and only CreatePen runs. The handle is
    /// handled first because the Create* methods select into FHandle.
    /// </summary>
    protected internal void RequiredState(TCanvasState ReqState) {
      var NeededState = (TCanvasState)(ReqState & ~this.State);
      if (NeededState != 0) {
        if ((NeededState & TCanvasState.csHandleValid) != 0) {
          this.CreateHandle();
          // Reached when CreateHandle supplied no context. The exception leaves State unchanged.
          if (this.FHandle == 0)
            throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SNoCanvasHandle"));
        }
        if ((NeededState & TCanvasState.csFontValid) != 0)
          this.CreateFont();
        if ((NeededState & TCanvasState.csPenValid) != 0)
          this.CreatePen();
        if ((NeededState & TCanvasState.csBrushValid) != 0)
          this.CreateBrush();
        // The bits are added only after every Create* call has succeeded.
        this.State = (TCanvasState)(this.State | NeededState);
      }
    }
    /// <summary>
    /// State starts at 0, so nothing is selected until the first drawing call. Each tool's OnChange
    /// is wired to the matching *Changed method, and the canvas joins Graphics.CanvasList, from
    /// which Dispose removes it.
    /// </summary>
    public TCanvas() {
      TPersistentHelper.Create(this);
      this.FFont = new TFont();
      this.FFont.set_OnChange(new TNotifyEvent(this.FontChanged));
      this.FFont.OwnerLock = this;
      this.FPen = new TPen();
      this.FPen.set_OnChange(new TNotifyEvent(this.PenChanged));
      this.FPen.OwnerLock = this;
      this.FBrush = new TBrush();
      this.FBrush.set_OnChange(new TNotifyEvent(this.BrushChanged));
      this.FBrush.OwnerLock = this;
      this.FCopyMode = 13369376;
      this.State = (TCanvasState)0;
      Graphics.CanvasList.Add(this);
    }
    /// <summary>
    /// Forces Graphics' type initializer to run first, so Graphics.CanvasList and the stock objects
    /// used here exist before any canvas is constructed.
    /// </summary>
    static TCanvas() {
      RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
    }
    /// <summary>
    /// Releases the handle through SetHandle(0), which deselects the tools; it does not dispose the
    /// font, pen or brush objects.
    /// </summary>
    public virtual void Dispose() {
      if (!this.Disposed_) {
        Graphics.CanvasList.Remove(this);
        this.SetHandle(0);
        this.Disposed_ = true;
      }
    }
    public void Arc(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Arc((uint)(this.FHandle), (int)(X1), (int)(Y1), (int)(X2), (int)(Y2), (int)(X3), (int)(Y3), (int)(X4), (int)(Y4));
      this.Changed();
    }
    /// <summary>
    /// A null Bitmap does nothing and raises no events. This canvas is locked first and the
    /// bitmap's canvas second, and both are unlocked in reverse order. The destination size comes
    /// from Dest and the source size from Source, so Dest (0,0,100,50) and Source (0,0,50,25)
    /// stretch the image by two.
    /// </summary>
    public void BrushCopy([In] TRect Dest, TBitmap Bitmap, [In] TRect Source, TColor Color) {
      if (Bitmap != null) {
        Lock();
        try {
          this.Changing();
          this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
          Bitmap.Canvas.Lock();
          try {
            TBitmap Temp;
            uint BmpDC, OldBitmap;
            {
              int w = Dest.Right - Dest.Left, h = Dest.Bottom - Dest.Top;
              {
                int bw = Source.Right - Source.Left, bh = Source.Bottom - Source.Top;
                // When the requested colour is already the bitmap's transparent colour, its
                // existing mask is selected into a new memory DC. Otherwise a temporary copy is
                // masked on Color and its own canvas DC is used.
                if (Bitmap.get_TransparentColor() == Color) {
                  Temp = null;
                  OldBitmap = (uint)(Bitmap.MaskHandle);
                  BmpDC = Windows.CreateCompatibleDC(0);
                  // OldBitmap now holds the bitmap the new DC had before, so the finally block can
                  // put it back before DeleteDC.
                  OldBitmap = Windows.SelectObject(BmpDC, (uint)(OldBitmap));
                }
                else
                {
                  Temp = new TBitmap();
                  Temp.Assign(Bitmap);
                  Temp.Mask(Color);
                  Temp.Canvas.RequiredState(TCanvasState.csHandleValid);
                  BmpDC = Temp.Canvas.FHandle;
                  OldBitmap = 0;
                }
                try {
                  Bitmap.Canvas.RequiredState(TCanvasState.csHandleValid);
                  // With a clear brush the source is drawn through the mask directly; otherwise
                  // the source is copied first and then combined with the mask.
                  if (this.FBrush.Style == TBrushStyle.bsClear)
                    Graphics.TransparentStretchBlt(this.FHandle, Dest.Left, Dest.Top, w, h, Bitmap.Canvas.FHandle, Source.Left, Source.Top, bw, bh, BmpDC, Source.Left, Source.Top);
                  else
                  {
                    Windows.StretchBlt((uint)(this.FHandle), (int)(Dest.Left), (int)(Dest.Top), (int)(w), (int)(h), (uint)(Bitmap.Canvas.FHandle), (int)(Source.Left), (int)(Source.Top), (int)(bw), (int)(bh), Windows.SRCCOPY);
                    // Text colour 0 and background colour 16777215 are set for the second blit
                    // only, and both are restored right after it.
                    var OldTextColor = Windows.SetTextColor((uint)(this.FHandle), (uint)(0));
                    var OldBkColor = Windows.SetBkColor((uint)(this.FHandle), (uint)(16777215));
                    Windows.StretchBlt((uint)(this.FHandle), (int)(Dest.Left), (int)(Dest.Top), (int)(w), (int)(h), (uint)(BmpDC), (int)(Source.Left), (int)(Source.Top), (int)(bw), (int)(bh), 14812998u);
                    Windows.SetTextColor((uint)(this.FHandle), (uint)(OldTextColor));
                    Windows.SetBkColor((uint)(this.FHandle), (uint)(OldBkColor));
                  }
                }
                finally {
                  // Frees only what this call made: the temporary bitmap, or the memory DC after
                  // reselecting its original bitmap.
                  if (Temp != null) {
                    Temp.Free();
                  }
                  else
                  {
                    if (OldBitmap != 0)
                      Windows.SelectObject(BmpDC, (uint)(OldBitmap));
                    Windows.DeleteDC((uint)(BmpDC));
                  }
                }
              }
            }
          }
          finally {
            Bitmap.Canvas.Unlock();
          }
          this.Changed();
        }
        finally {
          Unlock();
        }
      }
    }
    public void Chord(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Chord((uint)(this.FHandle), (int)(X1), (int)(Y1), (int)(X2), (int)(Y2), (int)(X3), (int)(Y3), (int)(X4), (int)(Y4));
      this.Changed();
    }
    /// <summary>
    /// Stretches the Source area of Canvas into Dest, using CopyMode as the raster operation. With
    /// Dest (0,0,200,100) and Source (0,0,100,50) the copy is doubled. The source canvas gets its
    /// handle and brush realized but raises no events.
    /// </summary>
    public void CopyRect([In] TRect Dest, TCanvas Canvas, [In] TRect Source) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
      Canvas.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      Windows.StretchBlt((uint)(this.FHandle), (int)(Dest.Left), (int)(Dest.Top), (int)(Dest.Right - Dest.Left), (int)(Dest.Bottom - Dest.Top), (uint)(Canvas.FHandle), (int)(Source.Left), (int)(Source.Top), (int)(Source.Right - Source.Left), (int)(Source.Bottom - Source.Top), (uint)(this.CopyMode));
      this.Changed();
    }
    /// <summary>
    /// A null or empty graphic is skipped with no events. The background and text colours come from
    /// the brush and font colours without selecting those tools. The target rectangle is the
    /// graphic's own size: X=5, Y=7 with a 32×16 graphic gives Rect(5,7,37,23).
    /// </summary>
    public void Draw(int X, int Y, TGraphic Graphic) {
      if (((Graphic != null) && !Graphic.Empty)) {
        this.Changing();
        this.RequiredState(TCanvasState.csHandleValid);
        Windows.SetBkColor((uint)(this.FHandle), (uint)(Graphics.ColorToRGB(this.FBrush.Color)));
        Windows.SetTextColor((uint)(this.FHandle), (uint)(Graphics.ColorToRGB(this.FFont.Color)));
        Graphic.Draw(this, Types.Rect(X, Y, X + Graphic.Width, Y + Graphic.Height));
        this.Changed();
      }
    }
    public void DrawFocusRect([In] TRect Rect) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      Windows.DrawFocusRect(this.FHandle, ref Rect);
      this.Changed();
    }
    public void Ellipse(int X1, int Y1, int X2, int Y2) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Ellipse((uint)(this.FHandle), (int)(X1), (int)(Y1), (int)(X2), (int)(Y2));
      this.Changed();
    }
    public void Ellipse([In] TRect Rect) =>
      this.Ellipse(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
    /// <summary>
    /// Fills with the brush's own handle, passed explicitly, and leaves the pen unused.
    /// </summary>
    public void FillRect([In] TRect Rect) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      Windows.FillRect((uint)(this.FHandle), ref Rect, (uint)(this.FBrush.GetHandle()));
      this.Changed();
    }
    /// <summary>
    /// The FillStyle ordinal indexes FillStyleTable to choose the ExtFloodFill mode.
    /// </summary>
    public void FloodFill(int X, int Y, TColor Color, TFillStyle FillStyle) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      Windows.ExtFloodFill((uint)(this.FHandle), (int)(X), (int)(Y), (uint)(Color), FillStyleTable.FillStyles[(int)(FillStyle)]);
      Changed();
    }
    public void FrameRect([In] TRect Rect) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      Windows.FrameRect((uint)(this.FHandle), ref Rect, (uint)(this.FBrush.GetHandle()));
      this.Changed();
    }
    /// <summary>
    /// Only reports whether a handle exists; unlike Handle it never creates one or raises events.
    /// </summary>
    public bool HandleAllocated() {
      var _result = this.FHandle != 0;
      return _result;
    }
    public void LineTo(int X, int Y) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.LineTo((uint)(this.FHandle), (int)(X), (int)(Y));
      this.Changed();
    }
    /// <summary>
    /// Takes the monitor on this canvas. Every Lock must be balanced by an Unlock on the same
    /// thread, and the synchronized OnChange and OnChanging accessors contend for the same monitor.
    /// </summary>
    public void Lock() {
      System.Threading.Monitor.Enter(this);
    }
    /// <summary>
    /// Raises no OnChanging or OnChange, and needs only the handle. The PenPos setter goes through
    /// here.
    /// </summary>
    public void MoveTo(int X, int Y) {
      this.RequiredState(TCanvasState.csHandleValid);
      Windows.MoveToEx(this.FHandle, X, Y, IntPtr.Zero);
    }
    public void Pie(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Pie((uint)(this.FHandle), (int)(X1), (int)(Y1), (int)(X2), (int)(Y2), (int)(X3), (int)(Y3), (int)(X4), (int)(Y4));
      this.Changed();
    }
    /// <summary>
    /// The point count is the array length, or 0 for null: with 3 points, 3 - 1 + 1 gives 3.
    /// Polyline, PolyBezier and PolyBezierTo count the same way.
    /// </summary>
    public void Polygon([In] params TPoint[] Points) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Polygon((uint)(this.FHandle), Points, (int)((Points != null ? Points.Length : 0) - 1 + 1));
      this.Changed();
    }
    public void Polyline([In] params TPoint[] Points) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Polyline((uint)(this.FHandle), Points, (int)((Points != null ? Points.Length : 0) - 1 + 1));
      this.Changed();
    }
    public void PolyBezier([In] params TPoint[] Points) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.PolyBezier((uint)(this.FHandle), Points, (uint)((Points != null ? Points.Length : 0) - 1 + 1));
      this.Changed();
    }
    public void PolyBezierTo([In] params TPoint[] Points) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.PolyBezierTo((uint)(this.FHandle), Points, (uint)((Points != null ? Points.Length : 0) - 1 + 1));
      this.Changed();
    }
    public void Rectangle(int X1, int Y1, int X2, int Y2) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.Rectangle((uint)(this.FHandle), (int)(X1), (int)(Y1), (int)(X2), (int)(Y2));
      this.Changed();
    }
    public void Rectangle([In] TRect Rect) =>
      this.Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
    /// <summary>
    /// Deselects the tools, so the next drawing call selects the current font, pen and brush again.
    /// </summary>
    public void Refresh() {
      this.DeselectHandles();
    }
    public void RoundRect(int X1, int Y1, int X2, int Y2, int X3, int Y3) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.RoundRect((uint)(this.FHandle), (int)(X1), (int)(Y1), (int)(X2), (int)(Y2), (int)(X3), (int)(Y3));
      this.Changed();
    }
    /// <summary>
    /// Realizes every tool before handing the canvas to the graphic; a null graphic is skipped with
    /// no events.
    /// </summary>
    public void StretchDraw([In] TRect Rect, TGraphic Graphic) {
      if (Graphic != null) {
        this.Changing();
        this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Graphic.Draw(this, Rect);
        this.Changed();
      }
    }
    /// <summary>
    /// Measures in the currently selected font; a null string is measured with length 0.
    /// </summary>
    public TSize TextExtent([In] string Text) {
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid);
      var _result = TSize.Empty();
      Windows.GetTextExtentPoint32(this.FHandle, Text, (Text != null ? Text.Length : 0), out _result);
      return _result;
    }
    public int TextHeight([In] string Text) {
      var _result = this.TextExtent(Text).Height;
      return _result;
    }
    /// <summary>
    /// In right-to-left orientation the start X moves right by the text width plus 1. The pen then
    /// ends just past the text: X=10 with width 40 gives X=51 and a pen position of 91.
    /// </summary>
    public void TextOut(int X, int Y, [In] string Text) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
      if (this.CanvasOrientation == TCanvasOrientation.coRightToLeft)
        X += this.TextWidth(Text) + 1;
      Windows.ExtTextOut((uint)(this.FHandle), (int)(X), (int)(Y), this.FTextFlags, IntPtr.Zero, Text, (Text != null ? Text.Length : 0), (int[])null);
      this.MoveTo(X + this.TextWidth(Text), Y);
      this.Changed();
    }
    /// <summary>
    /// Converts the TextFormat set to DrawText flags, then draws through Handle, which raises
    /// OnChanging and realizes all tools.
    /// </summary>
    public void TextRect(ref TRect Rect, ref string Text, TTextFormat TextFormat = 0) {
      TTextFormats FormatFlag;
      var Format = 0;
      // Each element index below 18 whose bit is set adds its table entry. For example, bit 1<<2
      // (value 4) set adds cTextFormats[2], which is 0x1.
      for (FormatFlag = TTextFormats.tfBottom; FormatFlag != (TTextFormats)18; FormatFlag = (TTextFormats)(FormatFlag + 1)) {
        if ((TextFormat & ((TTextFormat)(1 << (int)(FormatFlag)))) != 0)
          Format |= TextFormatTable.cTextFormats[(int)(FormatFlag)];
      }
      if ((TextFormat & TTextFormat.tfModifyString) != 0) {
        // The buffer gets 4 characters of room beyond the text, so DrawTextEx can write a longer
        // string back into it, which is then returned through Text.
        var S = new StringBuilder(Text, (Text != null ? Text.Length : 0) + 4);
        Windows.DrawTextEx((uint)(this.Handle), S, (Text != null ? Text.Length : 0), ref Rect, (uint)(Format), IntPtr.Zero);
        Text = S.ToString();
      }
      else
        Windows.DrawTextEx((uint)(this.Handle), Text, (Text != null ? Text.Length : 0), ref Rect, (uint)(Format), IntPtr.Zero);
    }
    /// <summary>
    /// Clips output to Rect and fills the background unless the brush style is bsClear. The
    /// right-to-left shift applies only when ETO_RTLREADING is set and the orientation is
    /// right-to-left.
    /// </summary>
    public void TextRect(TRect Rect, int X, int Y, [In] string Text) {
      this.Changing();
      this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
      var Flags = Windows.ETO_CLIPPED | this.FTextFlags;
      if (this.FBrush.Style != TBrushStyle.bsClear)
        Flags |= Windows.ETO_OPAQUE;
      if (((this.FTextFlags & Windows.ETO_RTLREADING) != 0) && (this.CanvasOrientation == TCanvasOrientation.coRightToLeft))
        X += this.TextWidth(Text) + 1;
      Windows.ExtTextOut((uint)(this.FHandle), (int)(X), (int)(Y), Flags, ref Rect, Text, (Text != null ? Text.Length : 0), (int[])null);
      this.Changed();
    }
    public int TextWidth([In] string Text) {
      var _result = this.TextExtent(Text).Width;
      return _result;
    }
    /// <summary>
    /// Returns false at once when another thread holds the canvas lock; a true result must be
    /// paired with Unlock.
    /// </summary>
    public bool TryLock() {
      var _result = System.Threading.Monitor.TryEnter(this);
      return _result;
    }
    public void Unlock() {
      System.Threading.Monitor.Exit(this);
    }
    [Browsable(false)]
    public TRect ClipRect {
      get {
        var _result = this.GetClipRect();
        return _result;
      }
    }
    [Browsable(false)]
    [HDC]
    public uint Handle {
      [return: HDC]
      get {
        var _result = this.GetHandle();
        return _result;
      }
      [param: HDC]
      set {
        this.SetHandle(value);
      }
    }
    [Browsable(false)]
    public TCanvasOrientation CanvasOrientation {
      get {
        var _result = this.GetCanvasOrientation();
        return _result;
      }
    }
    [Browsable(false)]
    public TPoint PenPos {
      get {
        var _result = this.GetPenPos();
        return _result;
      }
      set {
        this.SetPenPos(value);
      }
    }
    [IndexerName("Pixels")]
    [Browsable(false)]
    public TColor this[int X, int Y] {
      get {
        var _result = this.GetPixel(X, Y);
        return _result;
      }
      set {
        this.SetPixel(X, Y, value);
      }
    }
    [Browsable(false)]
    public int TextFlags {
      get {
        var _result = this.FTextFlags;
        return _result;
      }
      set {
        this.FTextFlags = value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() {
      var _result = this.FOnChange;
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) {
      this.FOnChange = Value;
    }
    /// <summary>
    /// Holds a single handler: add replaces any existing one, and remove clears it only when the
    /// same delegate is passed.
    /// </summary>
    [Browsable(false)]
    public event TNotifyEvent OnChange {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.set_OnChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (this.get_OnChange() == value)
          this.set_OnChange(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChanging() {
      var _result = this.FOnChanging;
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChanging(TNotifyEvent Value) {
      this.FOnChanging = Value;
    }
    /// <summary>
    /// Same single-handler scheme as OnChange; it fires before each drawing call, and also whenever
    /// Handle is read.
    /// </summary>
    [Browsable(false)]
    public event TNotifyEvent OnChanging {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.set_OnChanging(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (this.get_OnChanging() == value)
          this.set_OnChanging(null);
      }
    }
    [Browsable(true)]
    public TBrush Brush {
      get {
        var _result = this.FBrush;
        return _result;
      }
      set {
        this.SetBrush(value);
      }
    }
    [Browsable(true)]
    [DefaultValue(13369376)]
    public int CopyMode {
      get {
        var _result = this.FCopyMode;
        return _result;
      }
      set {
        this.FCopyMode = value;
      }
    }
    [Browsable(true)]
    public TFont Font {
      get {
        var _result = this.FFont;
        return _result;
      }
      set {
        this.SetFont(value);
      }
    }
    [Browsable(true)]
    public TPen Pen {
      get {
        var _result = this.FPen;
        return _result;
      }
      set {
        this.SetPen(value);
      }
    }
    /// <summary>
    /// Explicit IPersistent members forward to virtual protected methods, so subclasses change
    /// behaviour by overriding those methods.
    /// </summary>
    void IPersistent.AssignTo(MarshalByRefObject Dest) {
      this.AssignTo(Dest);
    }
    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void IPersistent.DefineProperties(TFiler Filer) {
      this.DefineProperties(Filer);
    }
    protected internal virtual void DefineProperties(TFiler Filer) {
      TPersistentHelper.DefineProperties(this, Filer);
    }
    MarshalByRefObject IPersistent.GetOwner() {
      return this.GetOwner();
    }
    protected internal virtual MarshalByRefObject GetOwner() {
      return TPersistentHelper.GetOwner(this);
    }
    public virtual void Assign(MarshalByRefObject Source) {
      TPersistentHelper.Assign(this, Source);
    }
    public virtual string GetNamePath() {
      return TPersistentHelper.GetNamePath(this);
    }
    public virtual IDesignerNotify GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner(this);
    }
    public void Free() {
        TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
        return TObjectHelper.ClassType(this);
    }
    [TMethod(MethodKind.ClassMethod)]
    public static string ClassName(TCanvas.CanvasClassRef Self) {
        return TObjectHelper.ClassName(Self);
    }
    [TMethod(MethodKind.ClassMethod)]
    public static bool ClassNameIs(TCanvas.CanvasClassRef Self, [In] string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(MethodKind.ClassMethod)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TCanvas.CanvasClassRef Self) {
        return TObjectHelper.ClassParent(Self);
    }
    [TMethod(MethodKind.ClassMethod)]
    public static System.Type ClassInfo(TCanvas.CanvasClassRef Self) {
        return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(MethodKind.ClassMethod)]
    public static bool InheritsFrom(TCanvas.CanvasClassRef Self, ClassReference AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(MethodKind.ClassMethod)]
    public static MemberInfo MethodAddress(TCanvas.CanvasClassRef Self, [In] string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(MethodKind.ClassMethod)]
    public static string MethodName(TCanvas.CanvasClassRef Self, MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }
    [CLSCompliant(false), ComVisible(false)]
    public partial class CanvasClassRef : ClassReference {
      /// <summary>
      /// Single shared class reference, created in the static constructor.
      /// </summary>
      public static TCanvas.CanvasClassRef Instance2;
      public CanvasClassRef() {
        this.FInstanceTypeHandle = typeof(TCanvas).TypeHandle;
      }
      /// <summary>
      /// Also runs TCanvas's type initializer, so the Graphics setup is complete before any
      /// instance is created.
      /// </summary>
      static CanvasClassRef() {
        CanvasClassRef.Instance2 = new TCanvas.CanvasClassRef();
        RuntimeHelpers.RunClassConstructor(typeof(TCanvas).TypeHandle);
      }
      public virtual object CreateInstance() {
        var _result = new TCanvas() as object;
        return _result;
      }
    }
  }

  // The ROP2 code of each TPenMode.
  internal static class PenModeTable {
    /// <summary>
    /// Indexed by the TPenMode ordinal in CreatePen, so the order of the 16 entries follows that
    /// enumeration.
    /// </summary>
    internal static readonly int[] PenModes = new int[] {
      1 /*R2_BLACK*/, 16 /*R2_WHITE*/, 11 /*R2_NOP*/, 6 /*R2_NOT*/, 13 /*R2_COPYPEN*/, 4 /*R2_NOTCOPYPEN*/,
      14 /*R2_MERGEPENNOT*/, 5 /*R2_MASKPENNOT*/, 12 /*R2_MERGENOTPEN*/, 3 /*R2_MASKNOTPEN*/, 15 /*R2_MERGEPEN*/,
      2 /*R2_NOTMERGEPEN*/, 9 /*R2_MASKPEN*/, 8 /*R2_NOTMASKPEN*/, 7 /*R2_XORPEN*/, 10 /*R2_NOTXORPEN*/ };
  }

  // The ExtFloodFill mode of each TFillStyle.
  internal static class FillStyleTable {
    /// <summary>
    /// Indexed by the TFillStyle ordinal in FloodFill.
    /// </summary>
    internal static readonly uint[] FillStyles = new uint[] { 1 /*FLOODFILLSURFACE*/, 0 /*FLOODFILLBORDER*/ };
  }

  // The DrawText flag of each TTextFormats element.
  internal static class TextFormatTable {
    /// <summary>
    /// 18 entries, indexed by the TTextFormats ordinal in TextRect; the loop there stops at 18 to
    /// match.
    /// </summary>
    internal static readonly int[] cTextFormats = new int[] {
      0x8 /*DT_BOTTOM*/, 0x400 /*DT_CALCRECT*/, 0x1 /*DT_CENTER*/, 0x2000 /*DT_EDITCONTROL*/, 0x8000 /*DT_END_ELLIPSIS*/,
      0x4000 /*DT_PATH_ELLIPSIS*/, 0x40 /*DT_EXPANDTABS*/, 0x200 /*DT_EXTERNALLEADING*/, 0 /*DT_LEFT*/,
      0x10000 /*DT_MODIFYSTRING*/, 0x100 /*DT_NOCLIP*/, 0x800 /*DT_NOPREFIX*/, 0x2 /*DT_RIGHT*/, 0x20000 /*DT_RTLREADING*/,
      0x20 /*DT_SINGLELINE*/, 0 /*DT_TOP*/, 0x4 /*DT_VCENTER*/, 0x10 /*DT_WORDBREAK*/ };
  }
}
