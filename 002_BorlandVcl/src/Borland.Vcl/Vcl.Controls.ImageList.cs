/*
 * Publishes image-list settings that TCustomImageList keeps, so the designer and streaming can see
 * them. Each property re-declares an inherited one with Browsable(true) and a DefaultValue, and
 * passes reads and writes straight to the base member without checks of its own. OnChange and its
 * accessor methods forward to the base handler in the same way. Dragging behaviour comes unchanged
 * from TDragImageList. The nested factory creates TImageList instances and chains to the drag
 * image list factory as its class parent.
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
	public partial class TImageList : TDragImageList
	{
		/// <summary>
		/// DefaultValue only decides whether streaming writes the value out; it does not assign it,
		/// since the base class holds the starting value.
		/// </summary>
		[DefaultValue(0x1fffffff), Browsable(true)]
		public TColor BlendColor
		{
			get
			{
				TColor result = base.BlendColor;
				return result;
			}
			set
			{
				base.BlendColor = value;
			}
		}

		[DefaultValue(0x1fffffff), Browsable(true)]
		public TColor BkColor
		{
			get
			{
				TColor result = base.BkColor;
				return result;
			}
			set
			{
				base.BkColor = value;
			}
		}

		[DefaultValue(4), Browsable(true)]
		public int AllocBy
		{
			get
			{
				int result = base.AllocBy;
				return result;
			}
			set
			{
				base.AllocBy = value;
			}
		}

		[DefaultValue((short)TDrawingStyle.dsNormal), Browsable(true)]
		public TDrawingStyle DrawingStyle
		{
			get
			{
				TDrawingStyle result = base.DrawingStyle;
				return result;
			}
			set
			{
				base.DrawingStyle = value;
			}
		}

		[DefaultValue(16), Browsable(true)]
		public new int Height
		{
			get
			{
				int result = base.Height;
				return result;
			}
			set
			{
				base.Height = value;
			}
		}

		[DefaultValue((short)TImageType.itImage), Browsable(true)]
		public TImageType ImageType
		{
			get
			{
				TImageType result = base.ImageType;
				return result;
			}
			set
			{
				base.ImageType = value;
			}
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool Masked
		{
			get
			{
				bool result = base.Masked;
				return result;
			}
			set
			{
				base.Masked = value;
			}
		}

		/// <summary>
		/// Handlers go into the inherited OnChange, so adding one here or through the base builds
		/// one list; Synchronized locks the instance during add and remove.
		/// </summary>
		public new event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnChange -= value;
			}
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool ShareImages
		{
			get
			{
				bool result = base.ShareImages;
				return result;
			}
			set
			{
				base.ShareImages = value;
			}
		}

		[DefaultValue(16), Browsable(true)]
		public new int Width
		{
			get
			{
				int result = base.Width;
				return result;
			}
			set
			{
				base.Width = value;
			}
		}

		/// <summary>
		/// Hides the base accessor under the same instance lock and returns the base handler
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnChange()
		{
			TNotifyEvent result;
			result = base.get_OnChange();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChange(TNotifyEvent Value)
		{
			base.set_OnChange(Value);
		}

		public TImageList(System.ComponentModel.Component AOwner)
		: base(AOwner)
		{
		}

		[Borland.Delphi.TIdentifier("CreateSize")]
		public TImageList(int AWidth, int AHeight, [System.Runtime.InteropServices.In, DefaultParameterValue(default(TCustomImageList.ImageListFlag))] TCustomImageList.ImageListFlag b)
		: base(AWidth, AHeight, b)
		{
		}
		static TImageList()
		{
			// Runs the Controls unit's static initialization before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class TImageListFactory : TDragImageList.TDragImageListFactory
		{
			/// <summary>
			/// Hides the inherited Instance, so each factory class keeps its own single object.
			/// </summary>
			public static new TImageList.TImageListFactory Instance;

			public TImageListFactory()
			{
				this.FInstanceTypeHandle = typeof(TImageList).TypeHandle;
				// Reading the parent factory's Instance here runs that factory's static
				// constructor first if it has not run yet.
				this.FClassParent = TDragImageList.TDragImageListFactory.Instance;
			}
			static TImageListFactory()
			{
				TImageList.TImageListFactory.Instance = new TImageList.TImageListFactory();
				// Also triggers TImageList's static constructor and, through it, the Controls
				// unit's.
				RuntimeHelpers.RunClassConstructor(typeof(TImageList).TypeHandle);
			}
			public override object NewComponent(System.ComponentModel.Component AOwner)
			{
				object result = new TImageList(AOwner);
				return result;
			}
			public virtual object NewWithSize(int AWidth, int AHeight, [System.Runtime.InteropServices.In, DefaultParameterValue(default(TCustomImageList.ImageListFlag))] TCustomImageList.ImageListFlag b)
			{
				object result = new TImageList(AWidth, AHeight, b);
				return result;
			}
		}
	}
}
