/*
 * Wraps the Win32 image-list drag functions so that one image from the list can follow the mouse
 * over a window. SetDragImage records the image index and hotspot, starts the drag image and sets
 * FDragging. BeginDrag replays that record when no drag is active, locks the target window through
 * DragLock and swaps in DragCursor. DragMove repositions the image, and EndDrag unlocks the
 * window, ends the drag and puts back the saved screen cursor. FDragging, FDragHandle and
 * FOldCursor carry the state between these calls, so they must run in that order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace Borland.Vcl
{
	[Borland.Delphi.TUnitName("Borland.Vcl.Controls")]
	public partial class TDragImageList : TCustomImageList
	{
		internal TCursor FDragCursor;
		/// <summary>
		/// Window locked by DragLock for drawing the drag image. A value of 0 means no window is
		/// locked, and DragUnlock checks for it before calling ImageList_DragLeave.
		/// </summary>
		internal uint FDragHandle;
		internal TPoint FDragHotspot;
		/// <summary>
		/// Image index and hotspot written by SetDragImage; BeginDrag passes them back to
		/// SetDragImage when no drag is active.
		/// </summary>
		internal int FDragIndex;
		/// <summary>
		/// Set by SetDragImage and cleared only by EndDrag. It decides whether SetDragCursor
		/// touches the screen cursor and whether GetHotSpot asks the active drag image.
		/// </summary>
		internal bool FDragging;
		/// <summary>
		/// Screen cursor saved when DragLock succeeds inside BeginDrag, and restored by EndDrag.
		/// </summary>
		internal TCursor FOldCursor;

		[Browsable(false)]
		public TCursor DragCursor
		{
			get
			{
				TCursor result = FDragCursor;
				return result;
			}
			set
			{
				SetDragCursor(value);
			}
		}

		[Browsable(false)]
		public TPoint DragHotspot
		{
			get
			{
				TPoint result = FDragHotspot;
				return result;
			}
			set
			{
				// Only stores the point; it reaches the image list at the next BeginDrag that
				// finds no drag active.
				FDragHotspot = value;
			}
		}

		[Browsable(false)]
		public bool Dragging
		{
			get
			{
				bool result = FDragging;
				return result;
			}
		}

		internal void SetDragCursor(TCursor Value)
		{
			if (Value != DragCursor)
			{
				FDragCursor = Value;
				// During a drag a new cursor shows at once; otherwise it waits for BeginDrag.
				if (Dragging)
				{
					Borland.Vcl.Units.Forms.Screen.Cursor = DragCursor;
				}
			}
		}

		protected internal override void Initialize()
		{
			base.Initialize();
			DragCursor = TCursor.crNone;
		}

		public bool BeginDrag([HWND] uint Window, int X, int Y)
		{
			bool result = false;
			if (HandleAllocated())
			{
				if (!Dragging)
				{
					SetDragImage(FDragIndex, FDragHotspot.X, FDragHotspot.Y);
				}
				// DragLock returns false when Window is already the locked window, and then the
				// cursor is neither saved nor changed.
				result = DragLock(Window, X, Y);
				if (result)
				{
					FOldCursor = Borland.Vcl.Units.Forms.Screen.Cursor;
					Borland.Vcl.Units.Forms.Screen.Cursor = DragCursor;
				}
			}
			return result;
		}

		public bool DragLock([HWND] uint Window, int XPos, int YPos)
		{
			bool result = false;
			if (HandleAllocated() && Window != FDragHandle)
			{
				// Any previously locked window is left first, so at most one window holds the drag
				// image.
				DragUnlock();
				FDragHandle = Window;
				// ImageList_DragEnter takes coordinates relative to the window's upper-left corner
				// rather than its client area, hence the conversion.
				TPoint p = Borland.Vcl.Units.Controls.ClientToWindow(FDragHandle, XPos, YPos);
				result = Borland.Vcl.Units.CommCtrl.ImageList_DragEnter(FDragHandle, p.X, p.Y) != 0;
			}
			return result;
		}

		public bool DragMove(int X, int Y)
		{
			bool result;
			if (HandleAllocated())
			{
				// The window last locked by DragLock is the reference for converting X and Y.
				TPoint p = Borland.Vcl.Units.Controls.ClientToWindow(FDragHandle, X, Y);
				result = Borland.Vcl.Units.CommCtrl.ImageList_DragMove(p.X, p.Y) != 0;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public void DragUnlock()
		{
			if (HandleAllocated() && FDragHandle != 0)
			{
				Borland.Vcl.Units.CommCtrl.ImageList_DragLeave(FDragHandle);
				FDragHandle = 0;
			}
		}

		public bool EndDrag()
		{
			bool result;
			if (HandleAllocated() && Dragging)
			{
				DragUnlock();
				result = Borland.Vcl.Units.CommCtrl.ImageList_EndDrag() != 0;
				// Cleared before DragCursor is reset, so SetDragCursor does not push crNone to the
				// screen; the saved cursor is restored right after.
				FDragging = false;
				DragCursor = TCursor.crNone;
				Borland.Vcl.Units.Forms.Screen.Cursor = FOldCursor;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override TPoint GetHotSpot()
		{
			TPoint result = base.GetHotSpot();
			// While dragging, the hotspot comes from the active drag image, and the first out
			// value, the drag position, is dropped.
			if (HandleAllocated() && Dragging)
			{
				TPoint TempResult;
				Borland.Vcl.Units.CommCtrl.ImageList_GetDragImage(out TempResult, out result);
			}
			return result;
		}

		public void HideDragImage()
		{
			if (HandleAllocated())
			{
				// ImageList_DragShowNolock hides the image without locking the window.
				Borland.Vcl.Units.CommCtrl.ImageList_DragShowNolock(false);
			}
		}

		public bool SetDragImage(int Index, int HotSpotX, int HotSpotY)
		{
			bool result;
			if (HandleAllocated())
			{
				FDragIndex = Index;
				FDragHotspot.X = HotSpotX;
				FDragHotspot.Y = HotSpotY;
				Borland.Vcl.Units.CommCtrl.ImageList_BeginDrag(Handle, Index, HotSpotX, HotSpotY);
				result = true;
				// The drag flag is raised here rather than in BeginDrag, so a BeginDrag after
				// SetDragImage does not start the drag image a second time.
				FDragging = result;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public void ShowDragImage()
		{
			if (HandleAllocated())
			{
				Borland.Vcl.Units.CommCtrl.ImageList_DragShowNolock(true);
			}
		}

		public TDragImageList(System.ComponentModel.Component AOwner)
		: base(AOwner)
		{
		}

		[Borland.Delphi.TIdentifier("CreateSize")]
		public TDragImageList(int AWidth, int AHeight, [System.Runtime.InteropServices.In, DefaultParameterValue(default(TCustomImageList.ImageListFlag))] TCustomImageList.ImageListFlag b)
		: base(AWidth, AHeight, b)
		{
		}
		static TDragImageList()
		{
			// Forces the Controls unit's static initialization to run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class TDragImageListFactory : TCustomImageList.ClassReference
		{
			/// <summary>
			/// Single factory object, created by the static constructor; the image list factory
			/// uses it as its class parent.
			/// </summary>
			public static TDragImageList.TDragImageListFactory Instance;

			public TDragImageListFactory()
			{
				this.FInstanceTypeHandle = typeof(TDragImageList).TypeHandle;
				// Links to the base image-list factory, so the factories form a chain that mirrors
				// the class hierarchy.
				this.FClassParent = TCustomImageList.ClassReference.Instance2;
			}
			static TDragImageListFactory()
			{
				TDragImageList.TDragImageListFactory.Instance = new TDragImageList.TDragImageListFactory();
				// Also runs TDragImageList's static constructor, which in turn initializes the
				// Controls unit.
				RuntimeHelpers.RunClassConstructor(typeof(TDragImageList).TypeHandle);
			}
			public override object NewComponent(System.ComponentModel.Component AOwner)
			{
				object result = new TDragImageList(AOwner);
				return result;
			}
			public virtual object NewWithSize(int AWidth, int AHeight, [System.Runtime.InteropServices.In, DefaultParameterValue(default(TCustomImageList.ImageListFlag))] TCustomImageList.ImageListFlag b)
			{
				object result = new TDragImageList(AWidth, AHeight, b);
				return result;
			}
		}
	}
}
