/*
 * Steps go through Value: UpClick and DownClick, reached from the TSpinButton child or the Up and
 * Down keys in KeyDown, read Value, add or subtract FIncrement and write it back. The setter
 * clamps with CheckValue and stores the number as Text, and the getter parses Text again on every
 * read. KeyPress drops keys that IsValidChar rejects, and DoExit clamps once more when focus
 * leaves.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	// The Spin unit's spin edit: an edit box holding a whole number, stepped by Increment with its up and down
	// buttons or the arrow keys, and kept between MinValue and MaxValue when they differ.
	[TUnitName("Borland.Vcl.Spin")]
	public class TSpinEdit : TEdit
	{
		internal int FMinValue;
		internal int FMaxValue;
		internal int FIncrement = 1;
		/// <summary>
		/// When false, IsValidChar also refuses printable keys, backspace and delete, so the number
		/// can only be changed with the buttons or arrow keys.
		/// </summary>
		internal bool FEditorEnabled = true;
		internal TSpinButton FButton;

		[ComVisible(false), CLSCompliant(false)]
		public class SpinEditFactory : TEdit.EditFactory
		{
			public static SpinEditFactory Instance;
			/// <summary>
			/// Creating Instance first, then running TSpinEdit's class constructor, which in turn
			/// runs the Spin unit's.
			/// </summary>
			static SpinEditFactory() { Instance = new SpinEditFactory(); RuntimeHelpers.RunClassConstructor(typeof(TSpinEdit).TypeHandle); }
			public SpinEditFactory() { FInstanceTypeHandle = typeof(TSpinEdit).TypeHandle; FClassParent = TEdit.EditFactory.Instance; }
			public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TSpinEdit(AOwner); }
		}

		static TSpinEdit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Spin).TypeHandle);
		}

		public TSpinEdit(Component AOwner) : base(AOwner)
		{
			FButton = new TSpinButton(this);
			FButton.Width = 15;
			FButton.Height = 17;
			FButton.Visible = true;
			FButton.Parent = this;
			FButton.FocusControl = this;
			FButton.set_OnUpClick(UpClick);
			FButton.set_OnDownClick(DownClick);
			Text = "0";
			ControlStyle = ControlStyle & ~TControlStyle.csSetCaption;
		}

		public int MaxValue
		{
			get { return FMaxValue; }
			// Setting a bound leaves the current text alone; it is clamped on the next Value write
			// or DoExit.
			set { FMaxValue = value; }
		}

		public int MinValue
		{
			get { return FMinValue; }
			set { FMinValue = value; }
		}

		// The number in the box; MinValue when the text is not a number.
		public int Value
		{
			get
			{
				int Result;
				// " 42 " gives 42; "abc", "" or a number too big for int gives FMinValue.
				return int.TryParse(Text.Trim(), out Result) ? Result : FMinValue;
			}
			set { Text = Units.SysUtils.IntToStr(CheckValue(value)); }
		}

		internal int CheckValue(int NewValue)
		{
			// Equal bounds, such as the default 0 and 0, turn clamping off; with 0 and 10, 12
			// becomes 10 and -3 becomes 0.
			if (FMaxValue != FMinValue)
			{
				if (NewValue < FMinValue)
					return FMinValue;
				if (NewValue > FMaxValue)
					return FMaxValue;
			}
			return NewValue;
		}

		protected internal virtual bool IsValidChar(char Key)
		{
			bool Result = Key == '-' || Key == '+' || (Key >= '0' && Key <= '9') || Key < ' ';
			if (!FEditorEnabled && Result && (Key >= ' ' || Key == '\b' || Key == (char)0x7F))
				Result = false;
			return Result;
		}

		protected internal virtual void UpClick(object Sender)
		{
			if (ReadOnly)
				Units.SysUtils.Beep();
			else
				Value = Value + FIncrement;
		}

		protected internal virtual void DownClick(object Sender)
		{
			if (ReadOnly)
				Units.SysUtils.Beep();
			else
				Value = Value - FIncrement;
		}

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			if (Key == Units.Windows.VK_UP)
				UpClick(this);
			else if (Key == Units.Windows.VK_DOWN)
				DownClick(this);
			base.KeyDown(ref Key, Shift);
		}

		protected internal override void KeyPress(ref char Key)
		{
			if (!IsValidChar(Key))
			{
				// A zeroed key is not passed on to the edit.
				Key = '\0';
				Units.SysUtils.Beep();
			}
			if (Key != '\0')
				base.KeyPress(ref Key);
		}

		// Leaving the box brings an out-of-range number back into range.
		protected internal override void DoExit()
		{
			// With bounds 0 and 10 and text "15", CheckValue gives 10, so Text becomes "10".
			if (CheckValue(Value) != Value)
				Value = Value;
			base.DoExit();
		}

		// The buttons sit at the right edge of the box.
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			if (FButton != null)
				FButton.SetBounds(Width - FButton.Width - 4, 0, FButton.Width, Height - 4);
		}
	}
}
