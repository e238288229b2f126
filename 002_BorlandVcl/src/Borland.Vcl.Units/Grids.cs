/*
 * Provides the grid unit's static helpers: ordering two cells into a rectangle, inclusive hit
 * tests, splitting two overlapping rectangles into their unshared strips, and keeping extent
 * arrays whose slot 0 holds the cell count. XorRects calls TrimRectEdges, which calls
 * PointInEitherRect and PointInRect, and all of them share one RectPair passed by reference.
 * ModifyExtents does the resizing; UpdateExtents delegates to it, and MoveExtent and
 * CompareExtents rely on the same slot-0 layout. Errors are raised through InvalidOp as
 * EInvalidGridOperation with a resource message.
 */
using Borland.Delphi;

namespace Borland.Vcl.Units {
	public sealed class Grids {
		/// <summary>
		/// Indexed in step with SPASecShift; neither table is read in this file.
		/// </summary>
		internal static readonly byte[] SPAIndexMask = new byte[]{15, 255};
		internal static readonly byte[] SPASecShift = new byte[]{4, 8};

		/// <summary>
		/// Forces the listed units' static constructors to run in this order, then calls the empty
		/// InitializeGrids.
		/// </summary>
		static Grids()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Mask).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
		
			InitializeGrids();
		}
		
		#region Codigo original de Delphi

		/// <summary>
		/// Always throws, so a call here ends the caller's path; the message text comes from the
		/// caller.
		/// </summary>
		internal static void InvalidOp([System.Runtime.InteropServices.In] string id) {
			throw new EInvalidGridOperation(id);
		}
		
		/// <summary>
		/// Orders two cells so Left/Top take the smaller and Right/Bottom the larger value on each
		/// axis, e.g. (5,2) and (1,7) give Left 1, Right 5, Top 2, Bottom 7.
		/// </summary>
		internal static TRect GridRect(TGridCoord Coord1, TGridCoord Coord2) {
			TRect result;
			result.Left = Coord2.X;
			if (Coord1.X < Coord2.X) {
				result.Left = Coord1.X;
			}
			result.Right = Coord1.X;
			if (Coord1.X < Coord2.X) {
				result.Right = Coord2.X;
			}
			result.Top = Coord2.Y;
			if (Coord1.Y < Coord2.Y) {
				result.Top = Coord1.Y;
			}
			result.Bottom = Coord1.Y;
			if (Coord1.Y < Coord2.Y) {
				result.Bottom = Coord2.Y;
			}
			return result;
		}
		
		/// <summary>
		/// Inclusive on all four edges, so a cell on Right or Bottom counts as inside, e.g. Col 5
		/// lies inside Left 1, Right 5.
		/// </summary>
		internal static bool PointInGridRect(int Col, int Row, [System.Runtime.InteropServices.In] TRect Rect) {
			int num;
			if ((Col < Rect.Left) || (Col > Rect.Right) || (Row < Rect.Top) || (Row > Rect.Bottom)) {
				num = 0;
			} else {
				num = 1;
			}
			bool result = (num != 0);
			return result;
		}
		
		/// <summary>
		/// The same inclusive test as PointInGridRect, so a point on Right or Bottom is inside.
		/// </summary>
		internal static bool PointInRect(int X, int Y, [System.Runtime.InteropServices.In] TRect Rect) {
			int num;
			if ((X < Rect.Left) || (X > Rect.Right) || (Y < Rect.Top) || (Y > Rect.Bottom)) {
				num = 0;
			} else {
				num = 1;
			}
			bool result = (num != 0);
			return result;
		}
		
		/// <summary>
		/// True when P1 lies inside R1 or R2 of the shared pair.
		/// </summary>
		internal static bool PointInEitherRect([System.Runtime.InteropServices.In] ref RectPair rects, [System.Runtime.InteropServices.In] TPoint P1, TPoint P2) {
			int num;
			if (!PointInRect(P1.X, P1.Y, rects.R1) && !PointInRect(P1.X, P1.Y, rects.R2)) {
				num = 0;
			} else {
				num = 1;
			}
			bool result = (num != 0);
			return result;
		}
		
		/// <summary>
		/// Starts strip R at corner P1 if P1 lies in either rectangle, otherwise at P2. If neither
		/// point lies in either rectangle, it returns false and leaves R unchanged. When R starts
		/// at P1, its far corner is P3 if P3 lies in either rectangle, otherwise P2; when it starts
		/// at P2, the far corner is always P3.
		/// </summary>
		internal static bool TrimRectEdges([System.Runtime.InteropServices.In] ref RectPair rects, ref TRect R, [System.Runtime.InteropServices.In] TPoint P1, [System.Runtime.InteropServices.In] TPoint P2, [System.Runtime.InteropServices.In] TPoint P3) {
			bool result = true;
			if (PointInEitherRect(ref rects, P1, R.TopLeft)) {
				R.Left = P1.X;
				R.Top = P1.Y;
				if (PointInEitherRect(ref rects, P3, R.BottomRight)) {
					R.Right = P3.X;
					R.Bottom = P3.Y;
				} else {
					R.Right = P2.X;
					R.Bottom = P2.Y;
				}
			} else if (PointInEitherRect(ref rects, P2, R.TopLeft)) {
				R.Left = P2.X;
				R.Top = P2.Y;
				R.Bottom = P3.Y;
				R.Right = P3.X;
			} else {
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Fills XorRects with the parts of R1 and R2 that are not shared. With no overlap, slots 0
		/// and 1 become R1 and R2 and slots 2 and 3 are not written. With an overlap, the union and
		/// the intersection split the area into left, top, right and bottom strips in slots 0 to 3,
		/// and the array must then hold at least four elements. A slot whose candidate corners miss
		/// both rectangles keeps its prior content.
		/// </summary>
		internal static void XorRects([System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2, ref TRect[] XorRects) {
			// Packs both rectangles so the nested helpers get them through one ref argument.
			RectPair rects = new RectPair();
			rects.R2 = R2;
			rects.R1 = R1;
			TRect inter;
			if (!Borland.Vcl.Units.Types.IntersectRect(out inter, rects.R1, rects.R2)) {
				ref TRect tempRef_XorRects = ref XorRects[0];
				tempRef_XorRects = rects.R1;
				ref TRect tempRef_XorRects2 = ref XorRects[1];
				tempRef_XorRects2 = rects.R2;
			} else {
				TRect union;
				Borland.Vcl.Units.Types.UnionRect(out union, rects.R1, rects.R2);
				// Left strip: its corners run down the union's left edge, and its right edge is
				// cut back to inter.Left.
				if (TrimRectEdges(ref rects, ref XorRects[0], Borland.Vcl.Units.Types.Point(union.Left, union.Top), Borland.Vcl.Units.Types.Point(union.Left, inter.Top), Borland.Vcl.Units.Types.Point(union.Left, inter.Bottom))) {
					XorRects[0].Right = inter.Left;
				}
				// Top strip: its corners run along the union's top, and its bottom is cut to
				// inter.Top.
				if (TrimRectEdges(ref rects, ref XorRects[1], Borland.Vcl.Units.Types.Point(inter.Left, union.Top), Borland.Vcl.Units.Types.Point(inter.Right, union.Top), Borland.Vcl.Units.Types.Point(union.Right, union.Top))) {
					XorRects[1].Bottom = inter.Top;
				}
				// Right strip, with its left edge cut to inter.Right.
				if (TrimRectEdges(ref rects, ref XorRects[2], Borland.Vcl.Units.Types.Point(union.Right, inter.Top), Borland.Vcl.Units.Types.Point(union.Right, inter.Bottom), Borland.Vcl.Units.Types.Point(union.Right, union.Bottom))) {
					XorRects[2].Left = inter.Right;
				}
				// Bottom strip, with its top edge cut to inter.Bottom.
				if (TrimRectEdges(ref rects, ref XorRects[3], Borland.Vcl.Units.Types.Point(union.Left, union.Bottom), Borland.Vcl.Units.Types.Point(inter.Left, union.Bottom), Borland.Vcl.Units.Types.Point(inter.Right, union.Bottom))) {
					XorRects[3].Top = inter.Bottom;
				}
			}
		}
		
		// ModifyExtents resizes the array of integers by Amount cells, 
		// initializing the new cells (if any) to Default.
		internal static void ModifyExtents(ref int[] Extents, int Index, int Amount, int Default) {
			// A zero Amount leaves the array as it is, even when it is null.
			if (Amount != 0) {
				int oldSize;
				// Null and empty arrays both count as size 0; otherwise slot 0 holds the size.
				if ((Extents == null) || (Extents.Length == 0)) {
					oldSize = 0;
				} else {
					oldSize = Extents[0];
				}
				// Index may equal oldSize, which appends after the last cell; InvalidOp throws, so
				// nothing below runs on a bad index.
				if ((Index < 0) || (oldSize < Index)) {
					InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SIndexOutOfRange"));
				}
				// Example: oldSize 3 and Amount 2 give newSize 5 and length 6, since slot 0 stores
				// the size.
				int newSize = oldSize + Amount;
				if (newSize < 0) {
					InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:STooManyDeleted"));
				} else if (newSize >= 134217726) {
					InvalidOp(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SGridTooLarge"));
				}
				int length = newSize;
				if (length > 0) {
					length++;
				}
				int[] oldExtents = Extents;
				// A newSize of 0 gives an empty array with no size slot.
				int[] newExtents = new int[(length < 0) ? 0 : length];
				// Copies the common prefix, slot 0 included; shrinking drops the highest cells.
				if ((length > 0) && (oldExtents != null)) {
					int count = oldExtents.Length;
					if (count > length) {
						count = length;
					}
					if (count > 0) {
						System.Array.Copy(oldExtents, newExtents, count);
					}
				}
				Extents = newExtents;
				// Skipped for an empty array, which therefore has no size slot.
				if (Extents.Length != 0) {
					// Every cell after Index is set to Default, old values there included, e.g.
					// oldSize 3, Index 1, Amount 2 keeps only cell 1 and sets cells 2 to 5.
					for (int i = Index + 1; i < length; i++) {
						Extents[i] = Default;
					}
					// Overwrites the old size the copy carried over, e.g. length 6 stores 5.
					Extents[0] = length - 1;
				}
			}
		}
		
		// UpdateExtents changes the array size to NewSize, 
		// initializing any new cells to Default.
		internal static void UpdateExtents(ref int[] Extents, int NewSize, int Default) {
			// Passing oldSize as Index makes only cells past the old end take Default, e.g. size 3
			// to NewSize 5 sets cells 4 and 5, while shrinking sets none.
			int oldSize = 0;
			if ((Extents != null) && (Extents.Length != 0)) {
				oldSize = Extents[0];
			}
			ModifyExtents(ref Extents, oldSize, NewSize - oldSize, Default);
		}
		
		// MoveExtent moves an element of the extent array from FromIndex to ToIndex 
		// shifting any existing values as necessary. Used to move rows/columns.
		internal static void MoveExtent(ref int[] Extents, int FromIndex, int ToIndex) {
			// Indices address cells from 1, because slot 0 holds the size.
			if ((Extents != null) && (Extents.Length != 0)) {
				int extent = Extents[FromIndex];
				// Moving forward shifts the cells in between down by one, e.g. A B C D in cells 1
				// to 4 with From 1 and To 3 gives B C A D.
				if (FromIndex < ToIndex) {
					for (int i = FromIndex + 1; i <= ToIndex; i++) {
						Extents[i - 1] = Extents[i];
					}
				} else if (FromIndex > ToIndex) {
					// Moving backward shifts them up, e.g. From 3 To 1 on A B C D gives C A B D.
					for (int i = FromIndex - 1; i >= ToIndex; i--) {
						Extents[i + 1] = Extents[i];
					}
				}
				Extents[ToIndex] = extent;
			}
		}
		
		// CompareExtents compares the two extents arrays and returns true if 
		// they are equal.
		internal static bool CompareExtents(int[] E1, int[] E2) {
			// Compares from slot 0 up to E1's size, so arrays of different sizes already differ at
			// slot 0 and return false there. Null and empty arrays are equal to each other.
			bool result = false;
			if ((E1 != null) && (E1.Length != 0)) {
				if ((E2 != null) && (E2.Length != 0)) {
					for (int i = 0; i <= E1[0]; i++) {
						if (E1[i] != E2[i]) {
							return false;
						}
					}
					result = true;
				}
			} else {
				result = (E2 == null) || (E2.Length == 0);
			}
			return result;
		}

		/// <summary>
		/// Pairs a string with its object in a new item; DisposeStrItem releases it.
		/// </summary>
		internal static PlainWrapper NewStrItem([System.Runtime.InteropServices.In] string AString, object AObject) {
			PlainWrapper result = new PlainWrapper();
			result.FObject = AObject;
			result.FString = AString;
			return result;
		}
		
		/// <summary>
		/// Clears the item and nulls the caller's variable, so a later use of P sees null.
		/// </summary>
		internal static void DisposeStrItem(ref PlainWrapper P) {
			P.Free();
			P = null;
		}

		// ExpandDir changes the size of the directory and moves any existing 
		// data pointers.
		internal static object[][] ExpandDir(object[][] secDir, ref ushort slotsInDir, ushort newSlots) {
			// Copies the first min(old, newSlots) entries; added slots stay null and entries past
			// newSlots are dropped. For example, 4 slots grown to 6 keep the first 4 and add 2
			// null. slotsInDir is set to newSlots in every case.
			object[][] result = new object[newSlots][];
			if ((newSlots > 0) && (secDir != null)) {
				int count = secDir.Length;
				if (count > newSlots) {
					count = newSlots;
				}
				if (count > 0) {
					System.Array.Copy(secDir, result, count);
				}
			}
			slotsInDir = newSlots;
			return result;
		}
		
		/// <summary>
		/// Frees TheItem and always returns 0, just as FreeItem does.
		/// </summary>
		internal static int ClearItem(int TheIndex, object TheItem) {
			TObjectHelper.Free(TheItem);
			int result = 0;
			return result;
		}
		
		internal static int FreeItem(int TheIndex, object TheItem) {
			TObjectHelper.Free(TheItem);
			int result = 0;
			return result;
		}
		#endregion

        /// <summary>
        /// Empty; the static constructor calls it last.
        /// </summary>
        public static void InitializeGrids() {
        }

        /// <summary>
        /// Private fields tying the grid types to this class, with TGridRect typed as TRect;
        /// nothing reads them.
        /// </summary>
        private sealed class GridTypeReferences {
            private EInvalidGridOperation EInvalidGridOperation;
            private TGetExtentsFunc TGetExtentsFunc;
            private TGridAxisDrawInfo TGridAxisDrawInfo;
            private TGridDrawInfo TGridDrawInfo;
            private TGridState TGridState;
            private TGridOption TGridOption;
            private TGridOptions TGridOptions;
            private TGridDrawState TGridDrawState;
            private TGridScrollDirection TGridScrollDirection;
            private TGridCoord TGridCoord;
            private TRect TGridRect;
            private TEditStyle TEditStyle;
            private TSelectCellEvent TSelectCellEvent;
            private TDrawCellEvent TDrawCellEvent;
            private TGetEditEvent TGetEditEvent;
            private TSetEditEvent TSetEditEvent;
            private TMovedEvent TMovedEvent;
            private TStringGridStrings TStringGridStrings;
        }
	}

	// The two rectangles XorRects and its nested routines share.
	internal struct RectPair
	{
		public TRect R1;
		public TRect R2;
	}

	// An item of a string sparse list: a string and its object.
	internal class PlainWrapper
	{
		public string FString;
		public object FObject;

		// Releases the item; the object it refers to is not the item's.
		public void Free()
		{
			FString = null;
			FObject = null;
		}
	}
}
