/*
 * Holds the state of one drag-and-dock operation: the candidate dock rectangle, the rectangle to
 * erase, the drop alignment and target control, whether the drop would float, and a pattern brush
 * for the drag image. Drawing, erasing and ending the drag are handed back to the dragged control
 * (FControl) with this object as the argument, so that control reads these fields while it works.
 * AdjustDockRect shifts the dock rectangle toward the current drag point, and Assign copies the
 * docking state between instances. The nested factory builds instances for a given control.
 */
using System;
using Borland.Delphi;
using Borland;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.Controls")]
	public  partial class TDragDockObject : TBaseDragControlObject, IDisposable	{
		/// <summary>
		/// Set by Dispose so the brush is freed at most once.
		/// </summary>
		internal bool Disposed_;
		internal TBrush FBrush;
		internal TRect FDockRect;
		internal TAlign FDropAlign;
		internal TControl FDropOnControl;
		/// <summary>
		/// Kept apart from FDockRect; Assign and the EraseDockRect property copy it alongside the
		/// dock rectangle.
		/// </summary>
		internal TRect FEraseDockRect;
		internal bool FFloating;

		/// <summary>
		/// Copies into the existing brush instead of replacing the reference, so this object keeps
		/// owning the brush that Dispose frees.
		/// </summary>
		internal void SetBrush(TBrush Value)
		{
			FBrush.Assign(Value);
		}

		/// <summary>
		/// Only FDockRect moves, not ARect; on each axis where the drag point lies outside ARect,
		/// the nearer edge's distance is used. Example: Left 10, Right 50, drag X 60 gives
		/// candidates -50 and -10, AbsMinimum picks -10, and FDockRect shifts right by 10.
		/// </summary>
		protected internal virtual void AdjustDockRect(TRect ARect)
		{
			Int32 HorzAdjust = default(Int32);
			if (ARect.Left > FDragPos.X || ARect.Right < FDragPos.X)
			{
				HorzAdjust = AbsMinimum(ARect.Left - FDragPos.X, ARect.Right - FDragPos.X);
			}
			else
			{
				HorzAdjust = 0;
			}

			Int32 VertAdjust = default(Int32);
			if (ARect.Top > FDragPos.Y || ARect.Bottom < FDragPos.Y)
			{
				VertAdjust = AbsMinimum(ARect.Top - FDragPos.Y, ARect.Bottom - FDragPos.Y);
			}
			else
			{
				VertAdjust = 0;
			}

			// Skips the offset call when the drag point already lies inside ARect on both axes.
			if (HorzAdjust != 0 || VertAdjust != 0)
			{
				Types.OffsetRect(ref FDockRect, -HorzAdjust, -VertAdjust);
			}
		}

		protected internal virtual void DrawDragDockImage()
		{
			FControl.DrawDragDockImage(this);
		}

		protected internal override void EndDrag(object Target, Int32 X, Int32 Y)
		{
			FControl.DoEndDock(Target, X, Y);
		}

		protected internal virtual void EraseDragDockImage()
		{
			FControl.EraseDragDockImage(this);
		}

		/// <summary>
		/// Returns the default TCursor value whatever the arguments are.
		/// </summary>
		protected internal override TCursor GetDragCursor(bool Accepted, Int32 X, Int32 Y)
		{
			TCursor result = default(TCursor);
			return result;
		}

		protected internal virtual Int32 GetFrameWidth()
		{
			Int32 result = default(Int32);
			result = 4;
			return result;
		}

		protected internal virtual bool GetEraseWhenMoving()
		{
			bool result = default(bool);
			result = true;
			return result;
		}

		/// <summary>
		/// The brush gets a pattern bitmap from Graphics.AllocPatternBitmap, and a right click
		/// cancels the drag.
		/// </summary>
		public TDragDockObject(TControl AControl) : base(AControl)
		{
			RightClickCancels = true;
			FBrush = new TBrush() ;
			FBrush.Bitmap = Graphics.AllocPatternBitmap(0, (TColor)16777215);
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FBrush.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Base state is always copied; the docking fields only when Source is also a
		/// TDragDockObject, otherwise they keep their current values.
		/// </summary>
		public override void Assign(TDragObject Source)
		{
			base.Assign(Source);
			if (Source is TDragDockObject)
			{
				FDropAlign = ((TDragDockObject)Source).FDropAlign;
				FDropOnControl = ((TDragDockObject)Source).FDropOnControl;
				FFloating = ((TDragDockObject)Source).FFloating;
				FDockRect = ((TDragDockObject)Source).FDockRect;
				FEraseDockRect = ((TDragDockObject)Source).FEraseDockRect;
				// Uses Assign so this object's own brush instance stays in place.
				FBrush.Assign(((TDragDockObject)Source).FBrush);
			}
		}

		[Browsable(false)]
		public TBrush Brush
		{
			get
			{
				return FBrush;
			}
			set
			{
				SetBrush(value);
			}
		}

		[Browsable(false)]
		public TRect DockRect
		{
			get
			{
				return FDockRect;
			}
			set
			{
				FDockRect = value;
			}
		}

		[Browsable(false)]
		public TAlign DropAlign
		{
			get
			{
				return FDropAlign;
			}
		}

		[Browsable(false)]
		public TControl DropOnControl
		{
			get
			{
				return FDropOnControl;
			}
		}

		[Browsable(false)]
		public TRect EraseDockRect
		{
			get
			{
				return FEraseDockRect;
			}
			set
			{
				FEraseDockRect = value;
			}
		}

		[Browsable(false)]
		public bool EraseWhenMoving
		{
			get
			{
				return GetEraseWhenMoving();
			}
		}

		[Browsable(false)]
		public bool Floating
		{
			get
			{
				return FFloating;
			}
			set
			{
				FFloating = value;
			}
		}

		[Browsable(false)]
		public Int32 FrameWidth
		{
			get
			{
				return GetFrameWidth();
			}
		}

		static TDragDockObject  ()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Controls).TypeHandle);
		}

		/// <summary>
		/// On equal magnitudes Value2 wins, so with -5 and 5 the result is 5.
		/// </summary>
		static Int32 AbsMinimum(Int32 Value1, Int32 Value2)
		{
			Int32 result = default(Int32);
			if (System.Math.Abs(Value1) < System.Math.Abs(Value2))
			{
				result = Value1;
			}
			else
			{
				result = Value2;
			}
			return result;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DragDockObjectFactory : TBaseDragControlObject.BaseDragControlObjectFactory
		{
			// The class reference of TDragDockObject.
			public static new DragDockObjectFactory Instance;

			public DragDockObjectFactory() : base()
			{
				// Ties the factory to TDragDockObject and chains it to the base drag-object
				// factory as its parent.
				FInstanceTypeHandle = typeof(TDragDockObject).TypeHandle;
				FClassParent = TBaseDragControlObject.BaseDragControlObjectFactory.Instance;
			}

			static DragDockObjectFactory()
			{
				Instance = new DragDockObjectFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDragDockObject).TypeHandle);
			}

			/// <summary>
			/// Builds a new drag-dock object for AControl on every call.
			/// </summary>
			public override Object CreateInstance(TControl AControl)
			{
				Object result = default(Object);
				result = new TDragDockObject(AControl);
				return result;
			}
		}

	}
}
