// The ImgList unit's types that the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>Marks an integer that indexes an image of an image list.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TImageIndexAttribute : Attribute { }

	/// <summary>Tells its owner (a menu, tool bar, list view, action list ...) that the image list it is
	/// registered with (Sender) has changed.</summary>
	[TUnitName("Borland.Vcl.ImgList")]
	public class TChangeLink : IDisposable
	{
		private TCustomImageList FSender;
		private TNotifyEvent FOnChange;

		public TCustomImageList Sender
		{
			get { return FSender; }
			set { FSender = value; }
		}

		/// <summary>
		/// Replaces any earlier handler; null turns notification off.
		/// </summary>
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		public virtual void Change()
		{
			// Passes the image list, not the link, as the sender, and does nothing without a
			// handler.
			if (FOnChange != null)
				FOnChange(FSender);
		}

		// Freeing the link takes it off its image list's list of clients.
		public void Dispose()
		{
			// Without a Sender there is no list to leave.
			if (FSender != null)
				FSender.UnRegisterChanges(this);
		}

		public void Free()
		{
			Dispose();
		}
	}

	/// <summary>An image list handle (HIMAGELIST). Unless the list shares its images with another owner, the image
	/// list is destroyed when the handle object is collected without its owner having freed it.</summary>
	[TUnitName("Borland.Vcl.ImgList")]
	public class TImageListHandle
	{
		public int Handle;
		public bool ShareImages;

		~TImageListHandle()
		{
			// Handle 0 means no list was made; shared images belong to another owner and are kept.
			if ((Handle != 0) && !ShareImages)
				Borland.Vcl.Units.CommCtrl.ImageList_Destroy(Handle);
		}
	}

	public partial class TCustomImageList
	{
		// The flag of the (AWidth, AHeight) constructors, which only sets them apart from the others.
		public enum ImageListFlag { }
	}
}
