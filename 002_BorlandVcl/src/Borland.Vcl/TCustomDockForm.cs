/*
 * A form that hosts docked controls and keeps itself in step with its client. Docking a client
 * fills the form with it, copies the client's first text line into Caption and shows the form
 * unless it is loading. GetSiteInfo admits a client only while none is docked, and the form
 * releases itself when its last client leaves. Dock notifications keep Visible and Caption
 * following the client. A non-client press that hit-tests as 2 starts dragging the docked control
 * instead of going to base handling.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Forms")]
	public partial class TCustomDockForm : TCustomForm
	{
		private const int StateLoading = 1;
		private const int StateDestroying = 8;
		private const int StateDesigning = 16;
		private const int VisibleChangedMessage = 45067;
		private const int DockNotificationMessage = 45378;

		[MessageMethod(Messages.WM_NCHITTEST)]
		public virtual void WMNCHitTest(ref TWMPosition Message)
		{
			base.WMNCHitTest(ref Message);
			if ((((int)TComponentHelper.get_ComponentState(this) & StateDesigning) == 0))
			{
				// Outside design time, a base result of 1 becomes 2, the hit-test code that
				// WMNCLButtonDown reacts to.
				if (((TWMNoParams)Message).Result == 1)
				{
					((TWMNoParams)Message).Result = 2;
				};
			};
		}

		[MessageMethod(Messages.WM_NCLBUTTONDOWN)]
		public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
		{
			// Takes over only for hit-test 2 on a form whose own DragKind is not dkDock, that is
			// not designing, not minimized and has at least one dock client; otherwise base
			// handling runs.
			if (((Message.HitTest == 2) && this.DragKind != TDragKind.dkDock && (((int)TComponentHelper.get_ComponentState(this) & StateDesigning) == 0 && Windows.IsIconic(Handle) == ((LongBool)0) && DockClientCount > 0)))
			{
				// With only the no-move, no-size and no-z-order flags, the window keeps its
				// position, size and z-order.
				Windows.SetWindowPos(Handle, 0, 0, 0, 0, 0, Windows.SWP_NOMOVE | Windows.SWP_NOSIZE | Windows.SWP_NOZORDER);
				// A matching button-up with the same WParam and LParam is posted to close out the
				// press.
				Windows.PostMessage(Handle, Messages.WM_NCLBUTTONUP, Messages.UnwrapMessage(Message).WParam, Messages.UnwrapMessage(Message).LParam);
				if (Active)
				{
					// When the form is active, the first entry of the dock-client indexer starts
					// dragging at once.
					this[0].BeginDrag(true, -1);
				};
			}
			else
				base.WMNCLButtonDown(ref Message);
			;
		}

		[MessageMethod(DockNotificationMessage)]
		public virtual void CMDockNotification(ref TCMDockNotification Message)
		{
			string S;
			object Msg = Message;
			// Default handling runs first on a boxed copy, which is cast back before the client
			// message is read.
			DefaultHandler(ref Msg);
			Message = Msg as TCMDockNotification;
			switch (Message.NotifyRec.ClientMsg)
			{
				case Borland.Vcl.Units.Controls.CM_VISIBLECHANGED:
				{
					Visible = Message.Client.Visible;
					break;
				}
				case Borland.Vcl.Units.Messages.WM_SETTEXT:
				{
					S = Message.Client.GetText();
					int I = (S == null) ? -1 : S.IndexOfAny(new char[] { '\n', '\r' });
					if (I >= 0)
						S = S.Substring(0, I);
					Caption = S;
					break;
				}
			};

		}

		[MessageMethod(VisibleChangedMessage)]
		public virtual void CMVisibleChanged(ref TMessage Message)
		{
			base.CMVisibleChanged(ref Message);
			// While the form is not being destroyed, every docked client takes the form's new
			// Visible value.
			if (((((int)TComponentHelper.get_ComponentState(this) & StateDestroying) == 0)))
			{
				int Count = DockClientCount;
				for (int I = 0; I < Count; I++)
					this[I].Visible = Visible;
			};
		}

		protected internal override bool UndockClient(TControl NewTarget, TControl Client)
		{
			// Undocking drops the alClient alignment that DoAddDockClient gave the client.
			bool RESULT = base.UndockClient(NewTarget, Client);
			Client.Align = TAlign.alNone;
			return RESULT;
		}

		protected internal override void ControlListChange(bool Inserting, TControl Child)
		{
			base.ControlListChange(Inserting, Child);
			// A removed child is undocked; if it still names this form as its host, it is docked
			// to NullDockSite at its current bounds.
			if (!Inserting)
			{
				UndockClient(null, Child);
				if (TObjectHelper.Equals(Child.HostDockSite, this))
					Child.Dock(global::Borland.Vcl.Units.Controls.NullDockSite, Child.BoundsRect);
			};
		}

		protected internal override void DoAddDockClient(TControl Client, TRect ARect)
		{
			// Only when DockClientCount is 1 does Caption follow the client's text, cut at the
			// first CR or LF as in CMDockNotification.
			if (DockClientCount == 1)
			{
				string S;
				S = Client.GetText();
				int I = (S == null) ? -1 : S.IndexOfAny(new char[] { '\n', '\r' });
				if (I >= 0)
					S = S.Substring(0, I);
				Caption = S;
			};
			base.DoAddDockClient(Client, ARect);
			Client.Align = TAlign.alClient;
			// While the form is loading, it is not made visible here.
			if ((((int)TComponentHelper.get_ComponentState(this) & StateLoading) == 0))
				Visible = true;
		}

		protected internal override void DoRemoveDockClient(TControl Client)
		{
			base.DoRemoveDockClient(Client);
			if (DockClientCount == 0)
				Release();
		}

		protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
		{
			CanDock = DockClientCount == 0;
		}

		protected internal override void Loaded()
		{
			// After streaming, each child control is docked into this form at ClientRect before
			// base Loaded runs; the count is read once, before the loop.
			int Count = ControlCount;
			for (int I = 0; I < Count; I++)
				get_Controls(I).Dock(this, ClientRect);
			base.Loaded();
		}

		public TCustomDockForm(System.ComponentModel.Component AOwner) : this(AOwner, 0, (TCustomForm.CreateOptions)((byte)0))
		{
			// Only this constructor applies these defaults; the CreateNew constructor, which
			// CreateFormWithOptions uses, keeps the base form's values.
			AutoScroll = false;
			BorderStyle = TFormBorderStyle.bsSizeToolWin;
			DockSite = true;
			FormStyle = TFormStyle.fsStayOnTop;
		}

		/// <summary>
		/// These accessors and stored_ methods only forward to the base form.
		/// </summary>
		[SpecialName]
		public bool get_AutoScroll()
		{
			return base.AutoScroll;
		}

		[SpecialName]
		public void set_AutoScroll(bool Value)
		{
			base.AutoScroll = Value;
		}

		public bool stored_AutoScroll()
		{
			bool RESULT = base.stored_AutoScroll();
			return RESULT;
		}

		[SpecialName]
		public TFormBorderStyle get_BorderStyle()
		{
			TFormBorderStyle RESULT = base.BorderStyle;
			return RESULT;
		}

		[SpecialName]
		public void set_BorderStyle(TFormBorderStyle Value)
		{
			base.BorderStyle = Value;
		}

		public bool stored_BorderStyle()
		{
			bool RESULT = base.stored_BorderStyle();
			return RESULT;
		}

		[SpecialName]
		public TFormStyle get_FormStyle()
		{
			TFormStyle RESULT = base.FormStyle;
			return RESULT;
		}

		[SpecialName]
		public void set_FormStyle(TFormStyle Value)
		{
			base.FormStyle = Value;
		}

		public bool stored_FormStyle()
		{
			bool RESULT = base.stored_FormStyle();
			return RESULT;
		}

		[SpecialName]
		public int get_PixelsPerInch()
		{
			int RESULT = base.PixelsPerInch;
			return RESULT;
		}

		[SpecialName]
		public void set_PixelsPerInch(int Value)
		{
			base.PixelsPerInch = Value;
		}

		public bool stored_PixelsPerInch()
		{
			bool RESULT = base.stored_PixelsPerInch();
			return RESULT;
		}

		static TCustomDockForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Forms).TypeHandle);
		}

		[TIdentifier(@"CreateNew")]
		public TCustomDockForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CreateOptions b = (TCustomForm.CreateOptions)((byte)0)) : base(AOwner, Dummy, b) {}

		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public partial class CustomDockFormClass : global::Borland.Vcl.TCustomForm.FormClassFactory
		{
			// The class reference of TCustomDockForm.
			public static new CustomDockFormClass Instance;

			public CustomDockFormClass() : base()
			{
				FInstanceTypeHandle = typeof(TCustomDockForm).TypeHandle;
				FClassParent = TCustomForm.FormClassFactory.Factory;
			}

			static CustomDockFormClass()
			{
				Instance = new global::Borland.Vcl.TCustomDockForm.CustomDockFormClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDockForm).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object RESULT = new Borland.Vcl.TCustomDockForm(AOwner);
				return RESULT;
			}

			public override object CreateFormWithOptions(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CreateOptions b = (TCustomForm.CreateOptions)((byte)0))
			{
				object RESULT = new Borland.Vcl.TCustomDockForm(AOwner, Dummy, b);
				return RESULT;
			}

		}
	}
}
