/*
 * A menu that is shown at a screen point on request. The constructor registers it in PopupList and
 * wires FItems' click to DoPopup; Dispose takes the menu out again, once only. Popup stores the
 * point, takes the bidi mode from the control found there or from the application, and raises
 * OnPopup. It then runs FItems' hotkey and line passes, rebuilds the menu handle, and calls
 * TrackPopupMenu with flags built from PopupTrackFlags, TrackButton and MenuAnimation. The BiDi
 * helpers read FPopupPoint, so SetPopupPoint has to run before them.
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
	[Borland.Delphi.TUnitName("Borland.Vcl.Menus")]
	public partial class TPopupMenu : TMenu
	{
		/// <summary>
		/// Set after the first Dispose, so later calls neither remove the menu from PopupList again
		/// nor dispose the base twice.
		/// </summary>
		internal bool Disposed_;
		/// <summary>
		/// Its ordinal is the column index into PopupTrackFlags.Flags.
		/// </summary>
		internal TPopupAlignment FAlignment;
		internal bool FAutoPopup;
		/// <summary>
		/// Shifted left by 10 bits into the TrackPopupMenu flags by Popup.
		/// </summary>
		internal TMenuAnimation FMenuAnimation;
		internal TNotifyEvent FOnPopup;
		internal System.ComponentModel.Component FPopupComponent;
		/// <summary>
		/// Screen point of the last Popup, and (-1, -1) until then; the BiDi helpers look up the
		/// control under it.
		/// </summary>
		internal TPoint FPopupPoint;
		/// <summary>
		/// Its ordinal indexes PopupTrackFlags.Buttons.
		/// </summary>
		internal TTrackButton FTrackButton;

		[DefaultValue((short)TPopupAlignment.paLeft), Browsable(true)]
		public TPopupAlignment Alignment
		{
			get
			{
				TPopupAlignment result = FAlignment;
				return result;
			}
			set
			{
				FAlignment = value;
			}
		}

		[DefaultValue((short)TMenuAutoFlag.maAutomatic), Browsable(true)]
		public new TMenuAutoFlag AutoHotkeys
		{
			get
			{
				TMenuAutoFlag result = base.AutoHotkeys;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.AutoHotkeys = value;
			}
		}

		[DefaultValue((short)TMenuAutoFlag.maAutomatic), Browsable(true)]
		public new TMenuAutoFlag AutoLineReduction
		{
			get
			{
				TMenuAutoFlag result = base.AutoLineReduction;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.AutoLineReduction = value;
			}
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool AutoPopup
		{
			get
			{
				bool result = FAutoPopup;
				return result;
			}
			set
			{
				FAutoPopup = value;
			}
		}

		[Browsable(false)]
		public System.ComponentModel.Component PopupComponent
		{
			get
			{
				System.ComponentModel.Component result = FPopupComponent;
				return result;
			}
			set
			{
				FPopupComponent = value;
			}
		}

		[Browsable(false)]
		public TPoint PopupPoint
		{
			get
			{
				TPoint result = FPopupPoint;
				return result;
			}
		}

		public new TBiDiMode BiDiMode
		{
			get
			{
				TBiDiMode result = base.BiDiMode;
				return result;
			}
			set
			{
				base.BiDiMode = value;
			}
		}

		public bool stored_BiDiMode()
		{
			bool result = base.stored_BiDiMode();
			return result;
		}

		[DefaultValue(0), Browsable(true)]
		public new THelpContext HelpContext
		{
			get
			{
				// The help context is stored on the root item FItems, not on the menu.
				THelpContext result = GetHelpContext();
				return result;
			}
			set
			{
				SetHelpContext(value);
			}
		}

		[Browsable(true)]
		public new TCustomImageList Images
		{
			get
			{
				TCustomImageList result = base.Images;
				return result;
			}
			set
			{
				base.Images = value;
			}
		}

		[DefaultValue((short)0), Browsable(true)]
		public TMenuAnimation MenuAnimation
		{
			get
			{
				TMenuAnimation result = FMenuAnimation;
				return result;
			}
			set
			{
				FMenuAnimation = value;
			}
		}

		[DefaultValue((short)0), Browsable(true)]
		public new bool OwnerDraw
		{
			get
			{
				bool result = base.OwnerDraw;
				return result;
			}
			set
			{
				base.OwnerDraw = value;
			}
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentBiDiMode
		{
			get
			{
				bool result = base.ParentBiDiMode;
				return result;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}

		[DefaultValue((short)TTrackButton.tbRightButton), Browsable(true)]
		public TTrackButton TrackButton
		{
			get
			{
				TTrackButton result = FTrackButton;
				return result;
			}
			set
			{
				FTrackButton = value;
			}
		}

		public new event TMenuChangeEvent OnChange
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

		/// <summary>
		/// Holds a single handler: add replaces any current one, and remove clears it only when the
		/// given handler is the current one.
		/// </summary>
		public event TNotifyEvent OnPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPopup(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnPopup() == value)
				{
					set_OnPopup(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMenuChangeEvent get_OnChange()
		{
			TMenuChangeEvent result;
			result = base.get_OnChange();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChange(TMenuChangeEvent Value)
		{
			base.set_OnChange(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnPopup()
		{
			TNotifyEvent result;
			result = FOnPopup;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPopup(TNotifyEvent Value)
		{
			FOnPopup = Value;
		}

		internal THelpContext GetHelpContext()
		{
			THelpContext result = FItems.HelpContext;
			return result;
		}

		internal void SetHelpContext(THelpContext Value)
		{
			FItems.HelpContext = Value;
		}

		internal void SetBiDiModeFromPopupControl()
		{
			TControl control;
			// Acts only in a Middle East locale with ParentBiDiMode set. FParentBiDiMode is set
			// back to true after each assignment, so later calls keep following the popup control.
			if (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast && FParentBiDiMode)
			{
				if ((object)(control = (TControl)Borland.Vcl.Units.Menus.FindPopupControl(FPopupPoint)) != null)
				{
					BiDiMode = control.BiDiMode;
					FParentBiDiMode = true;
				}
				else
				{
					BiDiMode = Borland.Vcl.Units.Forms.Application.BiDiMode;
					FParentBiDiMode = true;
				}
			}
		}

		protected internal bool UseRightToLeftAlignment()
		{
			// False outside a Middle East locale. Otherwise, with ParentBiDiMode set, it follows
			// the control at FPopupPoint or the application; without it, it is true only for
			// bdRightToLeft.
			bool result = false;
			if (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast)
			{
				if (FParentBiDiMode)
				{
					TControl control;
					if ((object)(control = (TControl)Borland.Vcl.Units.Menus.FindPopupControl(FPopupPoint)) != null)
					{
						result = control.UseRightToLeftAlignment();
					}
					else
					{
						result = Borland.Vcl.Units.Forms.Application.UseRightToLeftAlignment();
					}
				}
				else
				{
					result = FBiDiMode == TBiDiMode.bdRightToLeft;
				}
			}
			return result;
		}

		protected internal virtual void DoPopup(object Sender)
		{
			// Wired as FItems' click handler and also called directly by Popup before the menu
			// handle is rebuilt, so OnPopup can change items that are then shown.
			if ((object)FOnPopup != null)
			{
				FOnPopup(Sender);
			}
		}

		protected internal void SetPopupPoint(TPoint APopupPoint)
		{
			FPopupPoint = APopupPoint;
		}

		public TPopupMenu(System.ComponentModel.Component AOwner)
		: base(AOwner)
		{
			// (-1, -1) means no popup has happened yet.
			FPopupPoint.X = -1;
			FPopupPoint.Y = -1;
			FItems.set_OnClick(new TNotifyEvent(DoPopup));
			FWindowHandle = Borland.Vcl.Units.Forms.Application.Handle;
			FAutoPopup = true;
			// Disposal undoes this registration.
			Borland.Vcl.Units.Menus.PopupList.Add(this);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				Borland.Vcl.Units.Menus.PopupList.Remove(this);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public virtual void Popup(int X, int Y)
		{
			// Stored first, because SetBiDiModeFromPopupControl and UseRightToLeftAlignment look
			// up the control at this point.
			SetPopupPoint(Borland.Vcl.Units.Types.Point(X, Y));
			SetBiDiModeFromPopupControl();
			DoPopup(this);
			FItems.InternalRethinkHotkeys(false);
			FItems.InternalRethinkLines(false);
			FItems.RebuildHandle();
			AdjustBiDiBehavior();
			// The row is 1 when right-to-left alignment is in use, and the column is the Alignment
			// ordinal. For example, right-to-left with ordinal 0 gives Flags[1,0] = 0x8;
			// TrackButton ordinal 0 adds 0x2, and MenuAnimation 1 adds 1 << 10 = 0x400, for 0x40A.
			int flags = PopupTrackFlags.Flags[UseRightToLeftAlignment() ? 1 : 0, (int)FAlignment] | PopupTrackFlags.Buttons[(int)FTrackButton] | ((int)FMenuAnimation << 10);
			// X and Y go through unchanged as screen coordinates, and PopupList.Window receives
			// the menu's messages.
			Borland.Vcl.Units.Windows.TrackPopupMenu(FItems.Handle, (uint)flags, X, Y, 0, Borland.Vcl.Units.Menus.PopupList.Window, IntPtr.Zero);
		}

		static TPopupMenu()
		{
			// Runs the Menus unit's static initialization before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class TPopupMenuFactory : TMenu.MenuClass
		{
			public static TPopupMenuFactory Instance;

			public TPopupMenuFactory()
			{
				this.FInstanceTypeHandle = typeof(TPopupMenu).TypeHandle;
				// Chains to the base menu factory as the class parent.
				this.FClassParent = TMenu.MenuClass.Instance;
			}
			static TPopupMenuFactory()
			{
				TPopupMenu.TPopupMenuFactory.Instance = new TPopupMenu.TPopupMenuFactory();
				// Also triggers TPopupMenu's static constructor and, through it, the Menus unit's.
				RuntimeHelpers.RunClassConstructor(typeof(TPopupMenu).TypeHandle);
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TPopupMenu(AOwner);
				return result;
			}
		}
	}

	// Popup's TrackPopupMenu flags: the alignment (TPM_LEFTALIGN, TPM_RIGHTALIGN, TPM_CENTERALIGN)
	// by right-to-left reading and TPopupAlignment, and the button (TPM_RIGHTBUTTON, TPM_LEFTBUTTON) by TTrackButton.
	internal static class PopupTrackFlags
	{
		/// <summary>
		/// Row 1 swaps the first two columns of row 0, so right-to-left reading mirrors left and
		/// right alignment while the third column stays 0x4.
		/// </summary>
		internal static readonly int[,] Flags = { { 0x0, 0x8, 0x4 }, { 0x8, 0x0, 0x4 } };
		internal static readonly int[] Buttons = { 0x2, 0x0 };
	}
}
