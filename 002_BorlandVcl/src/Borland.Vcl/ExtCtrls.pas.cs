/*
 * Shows a TPicture inside a graphic control: it keeps the picture's layout, opacity and palette in
 * step with the display options and paints the picture into a computed destination rectangle. The
 * constructor creates the owned picture and wires its change and progress callbacks to
 * PictureChanged and Progress. The Center, Stretch, Transparent and Proportional setters store
 * their flag and re-run PictureChanged, which may resize the control, recompute csOpaque from
 * DestRect, push a palette change and invalidate. Paint raises FDrawing while it draws, so work
 * triggered from inside painting uses Update or a synchronous message instead of Invalidate or a
 * posted one. Most other members re-expose inherited properties and events, and a nested factory
 * builds instances.
 */
#pragma warning disable 108
using System;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.ExtCtrls")]
	public class TImage : Borland.Vcl.TGraphicControl
	{
		/// <summary>
		/// Set once Dispose has run, so a second Dispose call neither frees the picture again nor
		/// disposes the base twice.
		/// </summary>
		internal bool Disposed_;
		internal bool FCenter;
		/// <summary>
		/// True only while Paint is drawing, and restored afterwards; PictureChanged and
		/// DoPaletteChange read it to pick Update and Perform over Invalidate and PostMessage.
		/// </summary>
		internal bool FDrawing;
		/// <summary>
		/// When true, Progress repaints during loading each time the picture reports RedrawNow.
		/// </summary>
		internal bool FIncrementalDisplay;
		/// <summary>
		/// Holds one handler, not a chain; the OnProgress event's add replaces whatever is stored
		/// here.
		/// </summary>
		internal TProgressEvent FOnProgress;
		/// <summary>
		/// Owned by this control: created in the constructor and freed in Dispose. The Picture
		/// setter copies into it with Assign, so the OnChange and OnProgress hooks wired in the
		/// constructor stay attached.
		/// </summary>
		internal TPicture FPicture;
		/// <summary>
		/// Together with FStretch and FCenter, this decides how DestRect sizes and places the
		/// picture.
		/// </summary>
		internal bool FProportional;
		internal bool FStretch;
		/// <summary>
		/// Copied onto the graphic in PictureChanged, except for metafiles and icons, and it
		/// affects whether the control is marked opaque.
		/// </summary>
		internal bool FTransparent;

		[System.ComponentModel.BrowsableAttribute(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas result;
				result = GetCanvas();
				return result;
			}
		}

		/// <summary>
		/// Property re-declared only to attach designer attributes; reads and writes go straight to
		/// the inherited member. The same pattern repeats for the other inherited properties below.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TAlign Align
		{
			get
			{
				TAlign result;
				result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}

		public new TAnchors Anchors
		{
			get
			{
				TAnchors result;
				result = base.Anchors;
				return result;
			}
			set
			{
				base.Anchors = value;
			}
		}

		/// <summary>
		/// Forwards the streaming "stored" check to the base; the other stored_ methods below work
		/// the same way.
		/// </summary>
		public new bool stored_Anchors()
		{
			bool result;
			result = base.stored_Anchors();
			return result;
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool AutoSize
		{
			get
			{
				bool result;
				result = base.AutoSize;
				return result;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Center
		{
			get
			{
				bool result;
				result = FCenter;
				return result;
			}
			set
			{
				SetCenter(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints result;
				result = base.Constraints;
				return result;
			}
			[param: System.Runtime.InteropServices.In] set
			{
				base.Constraints = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)-12)]
		public new TCursor DragCursor
		{
			get
			{
				TCursor result;
				result = base.DragCursor;
				return result;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TDragKind DragKind
		{
			get
			{
				TDragKind result;
				result = base.DragKind;
				return result;
			}
			set
			{
				base.DragKind = value;
			}
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TDragMode DragMode
		{
			get
			{
				TDragMode result;
				result = base.DragMode;
				return result;
			}
			set
			{
				base.DragMode = value;
			}
		}

		public new bool Enabled
		{
			get
			{
				bool result;
				result = base.Enabled;
				return result;
			}
			set
			{
				base.Enabled = value;
			}
		}

		public new bool stored_Enabled()
		{
			bool result;
			result = base.stored_Enabled();
			return result;
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool IncrementalDisplay
		{
			get
			{
				bool result;
				result = FIncrementalDisplay;
				return result;
			}
			set
			{
				FIncrementalDisplay = value;
			}
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool result;
				result = base.ParentShowHint;
				return result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TPicture Picture
		{
			get
			{
				TPicture result;
				result = FPicture;
				return result;
			}
			set
			{
				SetPicture(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu result;
				result = base.PopupMenu;
				return result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Proportional
		{
			get
			{
				bool result;
				result = FProportional;
				return result;
			}
			set
			{
				SetProportional(value);
			}
		}

		public new bool ShowHint
		{
			get
			{
				bool result;
				result = base.ShowHint;
				return result;
			}
			set
			{
				base.ShowHint = value;
			}
		}

		public new bool stored_ShowHint()
		{
			bool result;
			result = base.stored_ShowHint();
			return result;
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool Stretch
		{
			get
			{
				bool result;
				result = FStretch;
				return result;
			}
			set
			{
				SetStretch(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool Transparent
		{
			get
			{
				bool result;
				result = FTransparent;
				return result;
			}
			set
			{
				SetTransparent(value);
			}
		}

		public new bool Visible
		{
			get
			{
				bool result;
				result = base.Visible;
				return result;
			}
			set
			{
				base.Visible = value;
			}
		}

		public new bool stored_Visible()
		{
			bool result;
			result = base.stored_Visible();
			return result;
		}

		/// <summary>
		/// Synchronized on an instance method locks this object for the call; every event accessor
		/// below is marked the same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			TNotifyEvent result;
			result = base.get_OnClick();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool result;
			result = base.stored_OnClick();
			return result;
		}

		/// <summary>
		/// Add and remove forward to the inherited event, so handlers live in the base class's
		/// storage.
		/// </summary>
		public new event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent result;
			result = base.get_OnContextPopup();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public new event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result;
			result = base.get_OnDblClick();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent result;
			result = base.get_OnDragDrop();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent result;
			result = base.get_OnDragOver();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent result;
			result = base.get_OnEndDock();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent result;
			result = base.get_OnEndDrag();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent result;
			result = base.get_OnMouseActivate();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public new event TMouseActivateEvent OnMouseActivate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result;
			result = base.get_OnMouseDown();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public new event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent result;
			result = base.get_OnMouseEnter();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public new event TNotifyEvent OnMouseEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent result;
			result = base.get_OnMouseLeave();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public new event TNotifyEvent OnMouseLeave
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result;
			result = base.get_OnMouseMove();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public new event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result;
			result = base.get_OnMouseUp();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public new event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TProgressEvent get_OnProgress()
		{
			TProgressEvent result;
			result = FOnProgress;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnProgress(TProgressEvent Value)
		{
			FOnProgress = Value;
		}

		/// <summary>
		/// Single-cast event: adding A and then B leaves only B stored, and removing A afterwards
		/// does nothing because remove clears the field only when it holds that exact delegate.
		/// </summary>
		public event TProgressEvent OnProgress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnProgress(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnProgress() == value)
				{
					set_OnProgress(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent result;
			result = base.get_OnStartDock();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent result;
			result = base.get_OnStartDrag();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}

		/// <summary>
		/// Lazily gives the image a drawing surface. With no graphic, a bitmap sized to the control
		/// (105×105 by default) is assigned to Picture.Graphic, and the temporary is freed in
		/// finally whether or not the assignment succeeds. Any non-bitmap graphic, such as an icon
		/// or metafile, makes this throw EInvalidOperation with a resource message.
		/// </summary>
		internal TCanvas GetCanvas()
		{
			TCanvas result;
			TBitmap Temp;
			if (Picture.Graphic == null)
			{
				Temp = new TBitmap();
				try
				{
					Temp.Width = Width;
					Temp.Height = Height;
					Picture.Graphic = Temp;
				}
				finally
				{
					Temp.Free();
				}
			}
			if (Picture.Graphic is TBitmap)
			{
				result = ((TBitmap) Picture.Graphic).Canvas;
			}
			else
			{
				throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SImageCanvasNeedsBitmap"));
			}
			return result;
		}
		/// <summary>
		/// Called through FPicture's OnChange and by the option setters. The order matters:
		/// resizing comes first, so DestRect and the opacity test below see the new bounds.
		/// </summary>
		internal void PictureChanged(System.Object Sender)
		{
			TGraphic G;
			// Only a picture with positive width and height resizes the control, so an empty
			// picture never shrinks it to zero.
			if ((Boolean) (AutoSize && Picture.Width > 0 && Picture.Height > 0))
			{
				SetBounds(Left, Top, Picture.Width, Picture.Height);
			}
			G = Picture.Graphic;
			if (G != null)
			{
				// Metafiles and icons keep their own transparency; every other graphic takes the
				// control's Transparent flag.
				if ((!(G is TMetafile)) && (!(G is TIcon)))
				{
					G.Transparent = FTransparent;
				}
				TRect R = DestRect();
				// Opaque only when the graphic is not transparent and the destination covers the
				// whole control. Example: a 50×50 picture in a 105×105 control without Stretch
				// gives R = (0,0,50,50), Right 50 < Width 105, so csOpaque is cleared.
				if ((Boolean) (!G.Transparent && R.Left <= 0 && R.Top <= 0 && R.Right >= Width && R.Bottom >= Height))
				{
					ControlStyle = ControlStyle | TControlStyle.csOpaque;
				}
				else
				{
					ControlStyle = ControlStyle & ~(TControlStyle.csOpaque);
				}
				// While painting, a palette change forces an immediate Update instead of waiting
				// for a later paint.
				if ((Boolean) (DoPaletteChange() && FDrawing))
				{
					Update();
				}
			}
			else
			{
				ControlStyle = ControlStyle & ~(TControlStyle.csOpaque);
			}
			// Skipped during Paint, so a change raised while drawing does not queue another
			// repaint of the same control.
			if (!FDrawing)
			{
				Invalidate();
			}
		}
		/// <summary>
		/// Compares before storing, so setting the same value does no layout or repaint work;
		/// SetStretch, SetTransparent and SetProportional follow the same rule.
		/// </summary>
		internal void SetCenter(bool Value)
		{
			if (FCenter != Value)
			{
				FCenter = Value;
				PictureChanged(this);
			}
		}
		/// <summary>
		/// Assign copies the contents, so callers keep ownership of the picture they pass in.
		/// </summary>
		internal void SetPicture(TPicture Value)
		{
			FPicture.Assign(Value);
		}
		internal void SetStretch(bool Value)
		{
			if (Value != FStretch)
			{
				FStretch = Value;
				PictureChanged(this);
			}
		}
		internal void SetTransparent(bool Value)
		{
			if (Value != FTransparent)
			{
				FTransparent = Value;
				PictureChanged(this);
			}
		}
		internal void SetProportional(bool Value)
		{
			if (FProportional != Value)
			{
				FProportional = Value;
				PictureChanged(this);
			}
		}
		/// <summary>
		/// Always returns true; it only adjusts the proposed size. The picture size is applied when
		/// component-state bit 16 is clear, or when the picture has positive dimensions. Width
		/// follows the picture when Align's ordinal is 0, 3 or 4, and height when the ordinal is
		/// below 3; otherwise the proposed value passes through unchanged.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool result;
			result = true;
			if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0 || Picture.Width > 0 && Picture.Height > 0)
			{
				TAlign _p0 = Align;
				if ((((byte)_p0) == 0 || ((byte)_p0) >= 3 && ((byte)_p0) < 5))
				{
					NewWidth = Picture.Width;
				}
				TAlign _p1 = Align;
				if (((byte)_p1) < 3)
				{
					NewHeight = Picture.Height;
				}
			}
			return result;
		}
		/// <summary>
		/// Computes where the picture lands in client coordinates. W and H start at the picture
		/// size; PicR and CliR hold the client width and height. With no scaling option, the
		/// rectangle is just the picture size at the origin.
		/// </summary>
		protected internal TRect DestRect()
		{
			TRect result;
			int W;
			int H;
			int PicR;
			int CliR;
			TRect R;
			W = Picture.Width;
			H = Picture.Height;
			PicR = ClientWidth;
			CliR = ClientHeight;
			// Scales when Stretch is on, or when Proportional is on and the picture is bigger than
			// the client area in either direction. A small picture under Proportional alone keeps
			// its size; Stretch plus Proportional also enlarges it.
			if (Stretch || Proportional && (W > PicR || H > CliR))
			{
				if (Proportional && W > 0 && H > 0)
				{
					double ratio;
					double Checked;
					Checked = (double) W / H;
					if (double.IsInfinity(Checked) || double.IsNaN(Checked))
					{
						throw new System.OverflowException();
					}
					ratio = Checked;
					// Fits the wider side first, then clamps the other. Example: a 200×100 picture
					// in a 100×100 client gives ratio 2, W = 100, H = Round(100/2) = 50, which
					// fits, so the result is 100×50.
					if (W > H)
					{
						W = PicR;
						H = (int) Borland.Delphi.Units.System.Round(PicR / ratio);
						if (H > CliR)
						{
							H = CliR;
							W = (int) Borland.Delphi.Units.System.Round(CliR * ratio);
						}
					}
					else
					{
						// Tall or square picture: fits the height first. Example: 100×300 in a
						// 100×100 client gives H = 100, W = Round(100 × 0.333…) = 33.
						H = CliR;
						W = (int) Borland.Delphi.Units.System.Round(CliR * ratio);
						if (W > PicR)
						{
							W = PicR;
							H = (int) Borland.Delphi.Units.System.Round(PicR / ratio);
						}
					}
				}
				else
				{
					// Plain Stretch, or a zero-sized picture, fills the whole client area and may
					// distort the aspect ratio.
					W = PicR;
					H = CliR;
				}
			}
			R.Left = 0;
			R.Top = 0;
			R.Right = W;
			R.Bottom = H;
			if (Center)
			{
				// Integer division truncates the offset, e.g. (100 − 51) / 2 = 24. When the
				// picture is larger than the client and not scaled, the offset is negative. The
				// 100×50 example above moves to (0,25,100,75).
				Types.OffsetRect(ref R, (PicR - W) / 2, (CliR - H) / 2);
			}
			result = R;
			return result;
		}
		/// <summary>
		/// Returns true only when a palette notification was actually sent to the parent form. It
		/// acts only when the control is visible, component-state bit 1 is clear, and the graphic
		/// exists and reports PaletteModified.
		/// </summary>
		protected internal bool DoPaletteChange()
		{
			bool result;
			TGraphic G;
			TCustomForm ParentForm;
			bool WasModified;
			WasModified = false;
			G = Picture.Graphic;
			if ((Boolean) (Visible && ((int)TComponentHelper.get_ComponentState(this) & 1) == 0 && G != null && G.PaletteModified))
			{
				// A zero palette handle has nothing to realize, so the flag is cleared and false
				// is returned.
				if (G.Palette == 0)
				{
					G.PaletteModified = false;
				}
				else
				{
					ParentForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
					// When the form is inactive or has no handle, PaletteModified stays set, so a
					// later call retries.
					if ((Boolean) (ParentForm != null && ParentForm.Active && ParentForm.HandleAllocated()))
					{
						// During Paint the message is sent synchronously with Perform; otherwise
						// it is posted to the form's handle and handled later.
						if (FDrawing)
						{
							ParentForm.Perform(783, 0, 0);
						}
						else
						{
							Windows.PostMessage(ParentForm.Handle, 783, 0, 0);
						}
						WasModified = true;
						G.PaletteModified = false;
					}
				}
			}
			result = WasModified;
			return result;
		}
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			uint result;
			uint P;
			P = 0;
			if (FPicture.Graphic != null)
			{
				P = FPicture.Graphic.Palette;
			}
			result = P;
			return result;
		}
		protected internal override void Paint()
		{
			TCanvas cv;
			// With component-state bit 16 set, a dashed outline with a clear brush is drawn over
			// the full control bounds before the picture.
			if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
			{
				cv = base.Canvas;
				cv.Pen.Style = TPenStyle.psDash;
				cv.Brush.Style = TBrushStyle.bsClear;
				cv.Rectangle(0, 0, Width, Height);
			}
			// The previous FDrawing value is saved and restored rather than reset to false, so a
			// nested Paint, for example from Progress, leaves the outer state intact.
			bool SaveDrawing = FDrawing;
			FDrawing = true;
			try
			{
				cv = base.Canvas;
				// StretchDraw scales the graphic into DestRect, so Stretch, Proportional and
				// Center take effect only through that rectangle.
				cv.StretchDraw(DestRect(), Picture.Graphic);
			}
			finally
			{
				FDrawing = SaveDrawing;
			}
		}
		/// <summary>
		/// Receives FPicture's loading progress. With incremental display on and RedrawNow set, it
		/// either refreshes after a palette change or paints directly. It then forwards every
		/// argument unchanged to the user's OnProgress handler, if one is set.
		/// </summary>
		protected internal virtual void Progress(System.Object Sender, TProgressStage Stage, byte PercentDone, bool RedrawNow, [System.Runtime.InteropServices.In] TRect R, [System.Runtime.InteropServices.In] string Msg)
		{
			if (FIncrementalDisplay & RedrawNow)
			{
				if (DoPaletteChange())
				{
					Update();
				}
				else
				{
					Paint();
				}
			}
			if (FOnProgress != null)
			{
				FOnProgress(Sender, Stage, PercentDone, RedrawNow, R, Msg);
			}
		}
		/// <summary>
		/// Forces the ExtCtrls unit's class constructor to run before TImage is used.
		/// </summary>
		static TImage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		}

		/// <summary>
		/// Builds the owned picture before setting the size, and wires it so any picture change
		/// re-runs layout and loading progress reaches Progress. The default size is 105×105.
		/// </summary>
		public TImage(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | TControlStyle.csReplicatable | TControlStyle.csPannable;
			FPicture = new TPicture();
			FPicture.set_OnChange(new TNotifyEvent(PictureChanged));
			FPicture.set_OnProgress(new TProgressEvent(Progress));
			Height = 105;
			Width = 105;
		}
		/// <summary>
		/// Frees the owned picture before disposing the base, then marks the instance disposed so
		/// repeat calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FPicture.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class ImageFactory : TGraphicControl.GraphicControlFactory
		{
			public static ImageFactory SharedFactory;

			public ImageFactory()
			{
				FInstanceTypeHandle = typeof(TImage).TypeHandle;
				FClassParent = TGraphicControl.GraphicControlFactory.BaseClassInfo;
			}
			/// <summary>
			/// Creates the shared factory instance, then ensures TImage's own static constructor
			/// has run.
			/// </summary>
			static ImageFactory()
			{
				SharedFactory = new TImage.ImageFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TImage).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result;
				result = new TImage(AOwner);
				return result;
			}
		}
	}
}
#pragma warning restore 108
