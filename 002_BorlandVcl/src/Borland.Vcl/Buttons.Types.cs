// The Buttons unit's types that the first commit uses and does not declare.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>Joins a speed button to its action: the button follows the action's check, group and image.</summary>
	public class TSpeedButtonActionLink : TControlActionLink
	{
		// The action's image the glyph was copied from.
		protected internal int FImageIndex;

		/// <summary>
		/// Starts at -1, so the image link holds only after SetImageIndex has copied a glyph.
		/// </summary>
		public TSpeedButtonActionLink(object AClient) : base(AClient)
		{
			FImageIndex = -1;
		}

		private TSpeedButton Client
		{
			get { return FClient as TSpeedButton; }
		}

		protected internal override bool IsCheckedLinked()
		{
			// Checked is linked only for a grouped button that may have all buttons up, and only
			// while Down still matches the action's Checked.
			return base.IsCheckedLinked() && Client.GroupIndex != 0 && Client.AllowAllUp
				&& Client.Down == ((TCustomAction)Action).Checked;
		}

		protected internal override bool IsGroupIndexLinked()
		{
			// A null client or a plain action breaks the link. So does a group index changed on
			// the button alone.
			return Client != null && Action is TCustomAction && Client.GroupIndex == ((TCustomAction)Action).GroupIndex;
		}

		protected internal override bool IsImageIndexLinked()
		{
			// The link holds only while the glyph came from the action's current image. After the
			// action's index changes, the next SetImageIndex is skipped.
			return base.IsImageIndexLinked() && FImageIndex == ((TCustomAction)Action).ImageIndex;
		}

		protected internal override void SetChecked(bool Value)
		{
			if (IsCheckedLinked())
				Client.Down = Value;
		}

		protected internal override void SetGroupIndex(int Value)
		{
			if (IsGroupIndexLinked())
				Client.GroupIndex = Value;
		}

		// The glyph becomes the action list's image of that index.
		protected internal override void SetImageIndex(int Value)
		{
			if (!IsImageIndexLinked())
				return;
			// The index is recorded even when it is out of the list's range, so the link outlives
			// a glyph that was not copied.
			FImageIndex = Value;
			TCustomActionList List = ((TCustomAction)Action).ActionList;
			if (List != null && List.Images != null && Value >= 0 && Value < List.Images.Count)
			{
				Client.Glyph = null;
				Client.CopyImage(List.Images, Value);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SpeedButtonActionLinkFactory : TControlActionLink.ActionLinkClassRef
		{
			public static SpeedButtonActionLinkFactory Instance2;

			public SpeedButtonActionLinkFactory()
			{
				FInstanceTypeHandle = typeof(TSpeedButtonActionLink).TypeHandle;
				FClassParent = TControlActionLink.ActionLinkClassRef.Instance;
			}

			static SpeedButtonActionLinkFactory()
			{
				Instance2 = new SpeedButtonActionLinkFactory();
			}

			public override object CreateInstance(object AClient)
			{
				return new TSpeedButtonActionLink(AClient);
			}
		}
	}

	/// <summary>An image list of speed button glyphs of one size (Delphi's TGlyphList): a deleted glyph leaves
	/// its index free for the next one, so the indexes other buttons hold stay valid.</summary>
	[TUnitName("Borland.Vcl.Buttons")]
	internal class TGlyphList : TImageList
	{
		private System.Collections.Generic.List<bool> FUsed = new System.Collections.Generic.List<bool>();
		private int FCount;

		public TGlyphList(int AWidth, int AHeight) : base((System.ComponentModel.Component)null)
		{
			Width = AWidth;
			Height = AHeight;
		}

		// The number of glyphs in use.
		public new int Count
		{
			get { return FCount; }
		}

		public new int AddMasked(TBitmap Image, TColor MaskColor)
		{
			// The first freed slot is reused and its image overwritten, so the indexes other
			// buttons hold never shift.
			int Result = FUsed.IndexOf(false);
			if (Result < 0)
			{
				Result = base.AddMasked(Image, MaskColor);
				// Keeps FUsed at least as long as the image list, so the new index can be marked.
				while (FUsed.Count <= Result)
					FUsed.Add(false);
			}
			else
				ReplaceMasked(Result, Image, MaskColor);
			FUsed[Result] = true;
			FCount++;
			return Result;
		}

		public new void Delete(int Index)
		{
			// A free or out-of-range index is ignored, so deleting twice lowers Count only once.
			// The image stays in place until the slot is reused.
			if (Index >= 0 && Index < FUsed.Count && FUsed[Index])
			{
				FCount--;
				FUsed[Index] = false;
			}
		}
	}

	/// <summary>The glyph lists the speed buttons share, one by glyph size (Delphi's TGlyphCache).</summary>
	[TUnitName("Borland.Vcl.Buttons")]
	internal class InstanceFactoryHost
	{
		private System.Collections.Generic.List<TGlyphList> GlyphLists = new System.Collections.Generic.List<TGlyphList>();

		public TGlyphList GetList(int AWidth, int AHeight)
		{
			// Lists match by size alone: a 16x16 request always returns the same list while that
			// list lives.
			for (int I = GlyphLists.Count - 1; I >= 0; I--)
			{
				TGlyphList Result = GlyphLists[I];
				if (AWidth == Result.Width && AHeight == Result.Height)
					return Result;
			}
			TGlyphList List = new TGlyphList(AWidth, AHeight);
			GlyphLists.Add(List);
			return List;
		}

		// A list no glyph uses any more is freed.
		public void ReturnList(TGlyphList List)
		{
			if (List == null)
				return;
			// A list still holding glyphs is kept. Count reaches 0 only after every AddMasked is
			// matched by a Delete.
			if (List.Count == 0)
			{
				GlyphLists.Remove(List);
				List.Free();
			}
		}

		public bool Empty()
		{
			return GlyphLists.Count == 0;
		}

		public void Free()
		{
			for (int I = GlyphLists.Count - 1; I >= 0; I--)
				GlyphLists[I].Free();
			GlyphLists.Clear();
		}
	}
}
