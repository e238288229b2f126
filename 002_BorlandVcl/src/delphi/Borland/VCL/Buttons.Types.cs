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
			return base.IsCheckedLinked() && Client.GroupIndex != 0 && Client.AllowAllUp
				&& Client.Down == ((TCustomAction)Action).Checked;
		}

		protected internal override bool IsGroupIndexLinked()
		{
			return Client != null && Action is TCustomAction && Client.GroupIndex == ((TCustomAction)Action).GroupIndex;
		}

		protected internal override bool IsImageIndexLinked()
		{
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
				FClassParent = TControlActionLink.ActionLinkClassRef.agj;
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
}
