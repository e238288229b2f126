// The ComCtrls unit's TWorkArea, the item of TWorkAreas (ComCtrlsClasses.cs), which the first commit uses and does not declare.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>A work area of a list view: a rectangle of its icon view, with a name drawn under it.</summary>
	public class TWorkArea : TCollectionItem
	{
		/// <summary>
		/// Every setter calls Changed(false), so TWorkAreas.Update runs and sends all rectangles to
		/// the control again, not only this one.
		/// </summary>
		private TRect FRect;
		private string FDisplayName = "";
		private TColor FColor;

		public TWorkArea(TCollection Collection) : base(Collection)
		{
			FColor = unchecked((TColor)0xFF000008); // clWindowText
		}

		public TRect Rect
		{
			get { return FRect; }
			set
			{
				FRect = value;
				Changed(false);
			}
		}

		public TColor Color
		{
			get { return FColor; }
			set
			{
				FColor = value;
				Changed(false);
			}
		}

		public override string DisplayName
		{
			get { return FDisplayName; }
			set
			{
				FDisplayName = value;
				Changed(false);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class WorkAreaFactory : TCollectionItem.ItemClassReference
		{
			/// <summary>
			/// Set once, by the static constructor below, before any other member of the factory is
			/// used.
			/// </summary>
			public static WorkAreaFactory Prototype;

			public WorkAreaFactory()
			{
				FInstanceTypeHandle = typeof(TWorkArea).TypeHandle;
			}

			static WorkAreaFactory()
			{
				Prototype = new WorkAreaFactory();
			}
		}
	}
}
