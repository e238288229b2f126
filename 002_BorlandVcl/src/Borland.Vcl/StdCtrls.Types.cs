// The StdCtrls unit's types that the first commit uses and does not declare.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	// The state of an owner-drawn item; each flag has the value of its ODS_ flag.
	[Flags]
	public enum TOwnerDrawState : ushort
	{
		odSelected = 0x0001,
		odFocused = 0x0010,
		odDefault = 0x0020,
		odHotLight = 0x0040,
		odInactive = 0x0080,
		odNoAccel = 0x0100,
		odComboBoxEdit = 0x1000
	}

	public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
	/// <summary>
	/// Height is passed by ref so the handler can set the item's height.
	/// </summary>
	public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);

	/// <summary>The items of a combo box: the strings live in the combo box's window; each item's object
	/// is kept in its item data as a GC handle.</summary>
	public abstract class TCustomComboBoxStrings : TStrings
	{
		private const uint WM_SETREDRAW = 0x000B;
		private const uint CB_DELETESTRING = 0x0144;
		private const uint CB_GETCOUNT = 0x0146;
		private const uint CB_GETLBTEXT = 0x0148;
		private const uint CB_GETLBTEXTLEN = 0x0149;
		private const uint CB_RESETCONTENT = 0x014B;
		private const uint CB_GETITEMDATA = 0x0150;
		private const uint CB_SETITEMDATA = 0x0151;
		private const uint CB_FINDSTRINGEXACT = 0x0158;
		private const int CB_ERR = -1;

		/// <summary>
		/// Every member sends messages to this combo box's Handle, so it must be set before any
		/// other member is used.
		/// </summary>
		private TCustomCombo FComboBox;

		public TCustomCombo ComboBox
		{
			get { return FComboBox; }
			set { FComboBox = value; }
		}

		private int Send(uint Msg, int WParam, int LParam)
		{
			return Windows.SendMessage(FComboBox.Handle, Msg, WParam, LParam);
		}

		private static void Error(int Index)
		{
			throw new EStringListError(string.Format("List index out of bounds ({0})", Index));
		}

		public override int Count
		{
			get { return Send(CB_GETCOUNT, 0, 0); }
		}

		/// <summary>
		/// The length query doubles as the range check: CB_ERR raises EStringListError with the
		/// index, and Len sizes the text read.
		/// </summary>
		public override string get_Strings(int Index)
		{
			int Len = Send(CB_GETLBTEXTLEN, Index, 0);
			if (Len == CB_ERR)
				Error(Index);
			string Result = "";
			Messages.SendGetTextMessage(FComboBox.Handle, CB_GETLBTEXT, Index, ref Result, Len, false);
			return Result;
		}

		public override void set_Strings(int Index, string S)
		{
			// The object is read before Delete frees its handle, then passed back with the new
			// text so only the string changes.
			object AObject = get_Objects(Index);
			Delete(Index);
			InsertObject(Index, S, AObject);
		}

		public override object get_Objects(int Index)
		{
			int Data = Send(CB_GETITEMDATA, Index, 0);
			if (Data == CB_ERR)
				Error(Index);
			// Item data 0 means no object; any other value is a GCHandle turned into an integer by
			// set_Objects.
			return Data == 0 ? null : GCHandle.FromIntPtr((IntPtr)Data).Target;
		}

		public override void set_Objects(int Index, object AObject)
		{
			// The old handle is freed first so replacing an object does not leave it pinned by a
			// handle. A null object stores 0.
			FreeObject(Index);
			int Data = AObject == null ? 0 : GCHandle.ToIntPtr(GCHandle.Alloc(AObject)).ToInt32();
			Send(CB_SETITEMDATA, Index, Data);
		}

		private void FreeObject(int Index)
		{
			int Data = Send(CB_GETITEMDATA, Index, 0);
			// Nothing is freed for an empty slot or an index the window rejects. Zeroing the data
			// afterward keeps a second free from touching the same handle.
			if (Data != 0 && Data != CB_ERR)
			{
				GCHandle.FromIntPtr((IntPtr)Data).Free();
				Send(CB_SETITEMDATA, Index, 0);
			}
		}

		public override void Delete(int Index)
		{
			// The handle must be freed while the item still exists, because its data cannot be
			// read after CB_DELETESTRING.
			FreeObject(Index);
			Send(CB_DELETESTRING, Index, 0);
		}

		// Emptying the list keeps the text of the edit part.
		public override void Clear()
		{
			string S = FComboBox.Text;
			// CB_RESETCONTENT drops item data without freeing it, so every handle is freed first.
			for (int I = Count - 1; I >= 0; I--)
				FreeObject(I);
			Send(CB_RESETCONTENT, 0, 0);
			FComboBox.Text = S;
			FComboBox.Update();
		}

		public override int IndexOf(string S)
		{
			// A start index of -1 searches the whole list for an exact match.
			return Messages.SendTextMessage(FComboBox.Handle, CB_FINDSTRINGEXACT, -1, S);
		}

		protected override void SetUpdateState(bool Updating)
		{
			// Redraw is turned off while updating. When the update ends it is turned back on, and
			// Refresh repaints once.
			Send(WM_SETREDRAW, Updating ? 0 : 1, 0);
			if (!Updating)
				FComboBox.Refresh();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ComboBoxStringsFactory : ClassReference
		{
			public ComboBoxStringsFactory()
			{
				FInstanceTypeHandle = typeof(TCustomComboBoxStrings).TypeHandle;
				FClassParent = typeof(TStrings);
			}
		}
	}

	/// <summary>Joins a button control to its action; a check box or radio button follows the action's Checked.</summary>
	public class TButtonActionLink : TWinControlActionLink
	{
		public TButtonActionLink(object AClient) : base(AClient)
		{
		}

		private TButtonControl Client
		{
			// Null when the client is not a TButtonControl.
			get { return FClient as TButtonControl; }
		}

		protected internal override bool IsCheckedLinked()
		{
			// Linked only when the base link holds and the button's current check already equals
			// the action's Checked.
			return base.IsCheckedLinked() && Client.GetChecked() == ((TCustomAction)Action).Checked;
		}

		// Setting the check from the action does not click the button.
		protected internal override void SetChecked(bool Value)
		{
			if (!IsCheckedLinked())
				return;
			// ClicksDisabled is reset in finally, so an exception from SetChecked cannot leave
			// clicks off.
			Client.ClicksDisabled = true;
			try
			{
				Client.SetChecked(Value);
			}
			finally
			{
				Client.ClicksDisabled = false;
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ButtonActionLinkFactory : TWinControlActionLink.WinControlActionLinkFactory
		{
			public static ButtonActionLinkFactory Instance;

			public ButtonActionLinkFactory()
			{
				FInstanceTypeHandle = typeof(TButtonActionLink).TypeHandle;
				FClassParent = TWinControlActionLink.WinControlActionLinkFactory.DefaultInstance;
			}

			static ButtonActionLinkFactory()
			{
				// Instance is created once, before first use of the class.
				Instance = new ButtonActionLinkFactory();
			}

			public override object CreateInstance(object AClient)
			{
				return new TButtonActionLink(AClient);
			}
		}
	}
}
