/*
 * Wraps a Windows common dialog as a VCL component. The parameterless Execute picks an owner
 * window and calls the abstract Execute(ParentWnd), and descendants run the system dialog through
 * TaskModalDialog, which disables the application's other windows, installs an object-instance
 * window procedure and calls the overridable LaunchDialog. When the dialog sends its initial
 * message, DialogHook centres it, records its handle and subclasses it, so later messages flow
 * through MainWndProc, WndProc and the message-method handlers that raise OnShow and OnClose.
 * DialogRedirector is a window control that offers messages it left unhandled to MessageHook and
 * forwards focus to a stored form handle, and TSaveDialog keeps the TOpenDialog setup but launches
 * the save-file dialog.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace Borland.Vcl
{
	[RootDesignerSerializer("", "", false), TUnitName("Borland.Vcl.Dialogs")]
	public abstract partial class TCommonDialog : Component, IDisposable, IComponentHooks, IPersistent
	{
		/// <summary>
		/// Set to true by the constructor and exposed unchanged through the Ctl3D property.
		/// </summary>
		internal bool FCtl3D;
		/// <summary>
		/// Delegate bound to DialogHook, created once in the constructor; holding it in a field
		/// keeps the delegate alive for as long as the dialog object is.
		/// </summary>
		internal TFNCommDlgHook FDialogHookDelegate;
		internal THelpContext FHelpContext;
		/// <summary>
		/// Window procedure that wraps MainWndProc; it exists only while TaskModalDialog runs, and
		/// DialogHook installs it on the dialog window.
		/// </summary>
		internal TFNWndProc FObjectInstance;
		internal TNotifyEvent FOnClose;
		internal TNotifyEvent FOnShow;
		internal string FTemplate;
		internal int FTemplateModule;
		/// <summary>
		/// Guard so the body of Dispose runs at most once.
		/// </summary>
		internal bool Disposed_;
		/// <summary>
		/// Dialog window handle, 0 whenever no dialog window exists; DialogHook sets it, and both
		/// WMNCDestroy and TaskModalDialog reset it to 0.
		/// </summary>
		internal uint FHandle;
		/// <summary>
		/// Registered help message id, shared by every instance and set once in the static
		/// constructor.
		/// </summary>
		internal static uint FHelpMsg;
		/// <summary>
		/// Window procedure the dialog had before DialogHook subclassed it; DefaultHandler passes
		/// messages on to it.
		/// </summary>
		internal IntPtr FDefWndProc;
		/// <summary>
		/// Freed at the end of TaskModalDialog and in Dispose; FreeAndNil works on a boxed copy, so
		/// the result is cast back into the field.
		/// </summary>
		internal TWinControl FRedirector;

		protected internal static uint HelpMsg
		{
			get
			{
				uint result = FHelpMsg;
				return result;
			}
			set
			{
				FHelpMsg = value;
			}
		}
		/// <summary>
		/// Lets the dialog's previous window procedure handle the destroy first, then raises
		/// OnClose. The message is boxed into an object because DefaultHandler takes ref object,
		/// and it is cast back afterwards.
		/// </summary>
		[MessageMethod(2)]
		public virtual void WMDestroy(ref TWMNoParams Message)
		{
			object message = Message;
			DefaultHandler(ref message);
			Message = message as TWMNoParams;
			DoClose();
		}
		/// <summary>
		/// Raises OnShow and sets the result to 0 without passing the message to DefaultHandler.
		/// </summary>
		[MessageMethod(0x110)]
		public virtual void WMInitDialog(ref TWMInitDialog Message)
		{
			this.DoShow();
			Message.Result = 0;
		}
		/// <summary>
		/// Handles the last message a window receives. After default processing the handle is reset
		/// to 0, so DefaultHandler stops forwarding and Handle reports that no window exists.
		/// </summary>
		[MessageMethod(0x82)]
		public virtual void WMNCDestroy(ref TWMNoParams Message)
		{
			object message = Message;
			this.DefaultHandler(ref message);
			Message = message as TWMNoParams;
			this.FHandle = 0u;
		}
		/// <summary>
		/// Entry point behind FObjectInstance. Exceptions are caught here so none escape into the
		/// native message loop. A non-CLS exception is unwrapped to the thrown object, which is
		/// published as LastException only while Application.HandleException reports it.
		/// </summary>
		internal void MainWndProc(ref TMessage Message)
		{
			try
			{
				this.WndProc(ref Message);
			}
			catch (Exception ObjectL)
			{
				object exception = ObjectL is RuntimeWrappedException ? ((RuntimeWrappedException)ObjectL).WrappedException : ObjectL;
				Borland.Delphi.Units.System.LastException = exception;
				Forms.Application.HandleException(this);
				Borland.Delphi.Units.System.LastException = null;
			}
		}
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		[SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			string result = this.GetName();
			return result;
		}
		void IComponentHooks.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		[SpecialName]
		public void set_Name([TComponentName, In] string NewName)
		{
			this.SetName(NewName);
		}
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		/// <summary>
		/// The explicit IComponentHooks and IPersistent members forward to the protected virtual
		/// methods of the same name, so an override in a descendant is also reached through the
		/// interfaces.
		/// </summary>
		void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Proc, Root);
		}
		Component IComponentHooks.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		Component IComponentHooks.GetChildParent()
		{
			return this.GetChildParent();
		}
		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		void IComponentHooks.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		void IComponentHooks.Loaded()
		{
			this.Loaded();
		}
		void IComponentHooks.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		void IComponentHooks.PaletteCreated()
		{
			this.PaletteCreated();
		}
		void IComponentHooks.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		void IComponentHooks.Updating()
		{
			this.Updating();
		}
		void IComponentHooks.Updated()
		{
			this.Updated();
		}
		void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		void IComponentHooks.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		void IComponentHooks.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		void IComponentHooks.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		/// <summary>
		/// Copies the handler to a local before the null check, so the handler that was tested is
		/// the one invoked; with no handler this does nothing.
		/// </summary>
		protected internal virtual void DoClose()
		{
			TNotifyEvent onClose = this.FOnClose;
			if (onClose != null)
			{
				onClose(this);
			}
		}
		protected internal virtual void DoShow()
		{
			TNotifyEvent onShow = this.FOnShow;
			if (onShow != null)
			{
				onShow(this);
			}
		}
		/// <summary>
		/// Routes the message through Dispatch to the matching MessageMethod handler, boxing and
		/// unboxing it as in the handlers above.
		/// </summary>
		protected internal virtual void WndProc(ref TMessage Message)
		{
			object message = Message;
			Dispatch(ref message);
			Message = message as TMessage;
		}
		/// <summary>
		/// Returns true only when the message is the registered help message and HelpContext is
		/// nonzero, after showing that help topic. For example, with HelpContext 0 the help message
		/// is not handled and false is returned.
		/// </summary>
		protected internal virtual bool MessageHook(ref TMessage Msg)
		{
			bool result = false;
			if ((Msg.Msg == (int)HelpMsg) && (this.FHelpContext != 0))
			{
				Forms.Application.HelpContext(this.FHelpContext);
				result = true;
			}
			return result;
		}
		/// <summary>
		/// The base version shows nothing and returns false; descendants override it to call the
		/// system dialog, as TSaveDialog does with GetSaveFileName.
		/// </summary>
		protected internal virtual LongBool LaunchDialog(nint DialogData)
		{
			LongBool result = false;
			return result;
		}
		protected internal virtual LongBool TaskModalDialog(nint DialogData)
		{
			// The active form is captured before the task windows are disabled so that the finally
			// block can reactivate it afterwards.
			uint activeFormHandle = Forms.Application.ActiveFormHandle;
			object disableTaskWindows = Forms.DisableTaskWindows(0u);
			int savedFocusState = Forms.SaveFocusState();
			try
			{
				// The object instance must exist before LaunchDialog, because DialogHook installs
				// it as the dialog's window procedure during the dialog's initial message.
				this.FObjectInstance = WinUtils.MakeObjectInstance(new TWndMethod(this.MainWndProc));
				try
				{
					try
					{
						LongBool result = this.LaunchDialog(DialogData);
						return result;
					}
					finally
					{
						// Runs first on the way out, so FHandle is 0 once the dialog call has
						// returned or thrown.
						this.FHandle = 0u;
					}
				}
				finally
				{
					// Freed only after the dialog has ended, since the dialog window used this
					// procedure until then; the field is reset to null so it cannot be reused.
					WinUtils.FreeObjectInstance(this.FObjectInstance);
					this.FObjectInstance = null;
				}
			}
			finally
			{
				// Runs last whatever happened: re-enables the other windows, reactivates the saved
				// form, restores focus and frees any redirector.
				Forms.EnableTaskWindows(disableTaskWindows);
				Windows.SetActiveWindow(activeFormHandle);
				Forms.RestoreFocusState(savedFocusState);
				object redirector = FRedirector;
				SysUtils.FreeAndNil(ref redirector);
				FRedirector = redirector as TWinControl;
			}
		}
		/// <summary>
		/// Runs the Dialogs unit's class constructor first, then registers "commdlg_help"; Windows
		/// returns the same message id for the same string, so every process that registers it
		/// agrees on the value.
		/// </summary>
		static TCommonDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			HelpMsg = Windows.RegisterWindowMessage("commdlg_help");
		}
		protected internal string Template
		{
			get
			{
				string result = this.FTemplate;
				return result;
			}
			set
			{
				this.FTemplate = value;
			}
		}
		[HINST]
		protected internal int TemplateModule
		{
			[return: HINST]
			get
			{
				int result = this.FTemplateModule;
				return result;
			}
			[param: HINST]
			set
			{
				this.FTemplateModule = value;
			}
		}
		/// <summary>
		/// Acts only on 272 (0x110, WM_INITDIALOG) and returns 0 in every case. It centres the
		/// dialog and records its handle, then swaps the window procedure (index -4, GWL_WNDPROC)
		/// for FObjectInstance, keeping the old one in FDefWndProc. Finally it feeds the same
		/// message through the new procedure, so WMInitDialog runs and OnShow fires.
		/// FObjectInstance must already exist, meaning the call has to come from inside
		/// TaskModalDialog.
		/// </summary>
		public uint DialogHook([HWND] uint Wnd, uint Msg, int WParam, int LParam)
		{
			uint result = 0u;
			if (Msg == 272u)
			{
				Dialogs.CenterWindow(Wnd);
				this.FHandle = Wnd;
				this.FDefWndProc = Windows.SetWindowLong(Wnd, -4, FObjectInstance);
				Windows.CallWindowProc(FObjectInstance, Wnd, Msg, WParam, LParam);
			}
			return result;
		}
		/// <summary>
		/// Registers the component with its owner through TComponentHelper, then creates the hook
		/// delegate and turns Ctl3D on.
		/// </summary>
		public TCommonDialog(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			this.FDialogHookDelegate = new TFNCommDlgHook(this.DialogHook);
			this.FCtl3D = true;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClose()
		{
			TNotifyEvent result = this.FOnClose;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClose(TNotifyEvent Value)
		{
			this.FOnClose = Value;
		}
		/// <summary>
		/// Adding a handler replaces the current one instead of combining with it. Removing clears
		/// the handler only when it equals the current one; any other value is ignored.
		/// </summary>
		public event TNotifyEvent OnClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClose(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnClose(), value))
				{
					set_OnClose(null);
				}
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnShow()
		{
			TNotifyEvent result = this.FOnShow;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnShow(TNotifyEvent Value)
		{
			this.FOnShow = Value;
		}
		/// <summary>
		/// Same single-handler rules as OnClose: add replaces the handler, and remove clears it
		/// only on a match.
		/// </summary>
		public event TNotifyEvent OnShow
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShow(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnShow(), value))
				{
					set_OnShow(null);
				}
			}
		}
		/// <summary>
		/// The redirector's back-reference is cleared before it is freed, so it can no longer pass
		/// messages to MessageHook on this dialog; the base Dispose then runs and the guard is set.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (this.FRedirector != null)
				{
					((DialogRedirector)this.FRedirector).FCommonDialog = null;
					object redirector = FRedirector;
					SysUtils.FreeAndNil(ref redirector);
					FRedirector = redirector as TWinControl;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		// Shows the dialog owned by ParentWnd; true when the user chose OK.
		public abstract bool Execute([HWND] uint ParentWnd);
		/// <summary>
		/// Chooses the owner window. With ModalPopupMode nonzero the active form is used, falling
		/// back to the application window when there is none (handle 0); otherwise the application
		/// window is always used.
		/// </summary>
		public virtual bool Execute()
		{
			uint H;
			if (Forms.Application.ModalPopupMode != 0)
			{
				H = Forms.Application.ActiveFormHandle;
				if (H == 0u)
				{
					H = Forms.Application.Handle;
				}
			}
			else
			{
				H = Forms.Application.Handle;
			}
			bool result = this.Execute(H);
			return result;
		}
		/// <summary>
		/// Does nothing while no dialog window exists (FHandle 0). Otherwise it passes the message
		/// to the saved window procedure and stores that procedure's return value in the unwrapped
		/// message's Result.
		/// </summary>
		public virtual void DefaultHandler(ref object Message)
		{
			if (FHandle != 0u)
			{
				TMessage WrappedMessage = Messages.UnwrapMessage(Message);
				WrappedMessage.Result = Windows.CallWindowProc(FDefWndProc, FHandle, (uint)WrappedMessage.Msg, WrappedMessage.WParam, WrappedMessage.LParam);
			}
		}
		[Browsable(false), HWND]
		public uint Handle
		{
			[return: HWND]
			get
			{
				uint result = this.FHandle;
				return result;
			}
		}
		[Browsable(true), DefaultValue((short)(-1))]
		public bool Ctl3D
		{
			get
			{
				bool result = this.FCtl3D;
				return result;
			}
			set
			{
				this.FCtl3D = value;
			}
		}
		[Browsable(true), DefaultValue(0)]
		public THelpContext HelpContext
		{
			get
			{
				THelpContext result = this.FHelpContext;
				return result;
			}
			set
			{
				this.FHelpContext = value;
			}
		}
		/// <summary>
		/// Name, Tag, streaming, ownership and designer members from here on forward to
		/// TComponentHelper, passing this dialog as the component.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		[Browsable(true), Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result = GetTag();
				return result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		protected internal virtual void SetName([TComponentName, In] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		protected internal void ChangeName([TComponentName, In] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			bool result = TComponentHelper.ExecuteAction(this, Action);
			return result;
		}
		public Component FindComponent([In] string AName)
		{
			Component result = TComponentHelper.FindComponent(this, AName);
			return result;
		}
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		public TComponentEnumerator GetEnumerator()
		{
			TComponentEnumerator result = TComponentHelper.GetEnumerator(this);
			return result;
		}
		public virtual Component GetParentComponent()
		{
			Component result = TComponentHelper.GetParentComponent(this);
			return result;
		}
		public virtual string GetNamePath()
		{
			string result = TComponentHelper.GetNamePath(this);
			return result;
		}
		public virtual bool HasParent()
		{
			bool result = TComponentHelper.HasParent(this);
			return result;
		}
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(TBasicAction Action)
		{
			bool result = TComponentHelper.UpdateAction(this, Action);
			return result;
		}
		public bool IsImplementorOf([Borland.Delphi.IInterface, In] object I)
		{
			bool result = TComponentHelper.IsImplementorOf(this, I);
			return result;
		}
		public bool ReferenceInterface([Borland.Delphi.IInterface, In] object I, TOperation Operation)
		{
			bool result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return result;
		}
		/// <summary>
		/// Assignment and root-designer lookup go through TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		/// <summary>
		/// Free, class information and dispatch go through TObjectHelper; the static class methods
		/// take a CommonDialogClass reference as Self instead of an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(4u)]
		public static string ClassName(TCommonDialog.CommonDialogClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TCommonDialog.CommonDialogClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TCommonDialog.CommonDialogClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(TCommonDialog.CommonDialogClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TCommonDialog.CommonDialogClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TCommonDialog.CommonDialogClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TCommonDialog.CommonDialogClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		[ComVisible(false), CLSCompliant(false)]
		public partial class CommonDialogClass : ClassReference
		{
			// The class reference of TCommonDialog.
			public static CommonDialogClass commonDialogClass;
			/// <summary>
			/// Binds this class reference to the TCommonDialog type handle.
			/// </summary>
			public CommonDialogClass()
			{
				this.FInstanceTypeHandle = typeof(TCommonDialog).TypeHandle;
			}
			/// <summary>
			/// Creates the shared class reference, then forces TCommonDialog's static constructor
			/// so HelpMsg is registered before the reference is used.
			/// </summary>
			static CommonDialogClass()
			{
				commonDialogClass = new TCommonDialog.CommonDialogClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCommonDialog).TypeHandle);
			}
			public virtual object CreateInstance(Component AOwner)
			{
				object result = Activator.CreateInstance(typeof(TCommonDialog), AOwner);
				return result;
			}
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
	internal partial class DialogRedirector : TWinControl
	{
		/// <summary>
		/// Dialog to which unhandled messages are offered; TCommonDialog.Dispose sets it to null,
		/// and WndProc checks for null before each use.
		/// </summary>
		internal TCommonDialog FCommonDialog;
		/// <summary>
		/// Form window used as the parent in CreateParams and as the target of forwarded focus; 0
		/// disables the focus forwarding.
		/// </summary>
		internal int FFormHandle;

		/// <summary>
		/// Frees the redirector when it receives this message.
		/// </summary>
		[MessageMethod(0xb021)]
		public virtual void CMRelease(ref object Message)
		{
			Free();
		}
		/// <summary>
		/// Keeps the base parameters, then replaces the style and makes FFormHandle the parent
		/// window.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.Style = 0x90000000;
			Params.WndParent = (uint)this.FFormHandle;
		}
		/// <summary>
		/// The base window procedure runs first. A message it left at result 0, other than the
		/// release message, is then offered to the dialog's MessageHook, which yields 1 when
		/// handled. If the result is still 0, a WM_SETFOCUS is forwarded as message 7 to the form
		/// handle, and the form's reply becomes the result. For example, an unhandled help message
		/// with HelpContext set ends with result 1 and is not forwarded.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			base.WndProc(ref Message);
			if ((Message.Result == 0) && (Message.Msg != 0xb021))
			{
				TCommonDialog FCommonDialog = this.FCommonDialog;
				if (FCommonDialog != null)
				{
					Message.Result = FCommonDialog.MessageHook(ref Message) ? 1 : 0;
				}
			}
			if (Message.Result == 0)
			{
				if ((Message.Msg == Borland.Vcl.Units.Messages.WM_SETFOCUS) && (this.FFormHandle != 0))
				{
					Message.Result = Windows.SendMessage((uint)this.FFormHandle, 7u, Message.WParam, Message.LParam);
				}
			}
		}
		static DialogRedirector()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		}
		public DialogRedirector(Component AOwner) : base(AOwner)
		{
		}
		[ComVisible(false), CLSCompliant(false)]
		public partial class DialogRedirectorClass : TWinControl.WinControlFactory
		{
			// The class reference of DialogRedirector.
			public static DialogRedirectorClass dialogRedirectorClass;
			/// <summary>
			/// Binds this reference to DialogRedirector and links its class parent to the
			/// TWinControl factory.
			/// </summary>
			public DialogRedirectorClass()
			{
				this.FInstanceTypeHandle = typeof(Borland.Vcl.DialogRedirector).TypeHandle;
				this.FClassParent = TWinControl.WinControlFactory.DefaultInstance;
			}
			/// <summary>
			/// Creates the shared class reference, then forces DialogRedirector's static
			/// constructor.
			/// </summary>
			static DialogRedirectorClass()
			{
				dialogRedirectorClass = new Borland.Vcl.DialogRedirector.DialogRedirectorClass();
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DialogRedirector).TypeHandle);
			}
			public override object CreateInstance(Component AOwner)
			{
				object result = new Borland.Vcl.DialogRedirector(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Borland.Vcl.Dialogs")]
	public partial class TSaveDialog : TOpenDialog
	{
		/// <summary>
		/// Only the launch step differs from TOpenDialog: the prepared data goes to
		/// GetSaveFileName, whose return value is passed back to TaskModalDialog.
		/// </summary>
		protected internal override LongBool LaunchDialog(nint DialogData)
		{
			LongBool result = CommDlg.GetSaveFileName(DialogData);
			return result;
		}
		static TSaveDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		}
		public TSaveDialog(Component AOwner) : base(AOwner)
		{
		}
		[ComVisible(false), CLSCompliant(false)]
		public partial class SaveDialogClass : TOpenDialog.OpenDialogFactory
		{
			// The class reference of TSaveDialog.
			public static SaveDialogClass saveDialogClass;
			/// <summary>
			/// Binds this reference to TSaveDialog and links its class parent to the TOpenDialog
			/// factory instance.
			/// </summary>
			public SaveDialogClass()
			{
				this.FInstanceTypeHandle = typeof(TSaveDialog).TypeHandle;
				this.FClassParent = TOpenDialog.OpenDialogFactory.Instance;
			}
			/// <summary>
			/// Creates the shared class reference, then forces TSaveDialog's static constructor,
			/// which in turn runs the Dialogs unit's constructor.
			/// </summary>
			static SaveDialogClass()
			{
				saveDialogClass = new TSaveDialog.SaveDialogClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSaveDialog).TypeHandle);
			}
			public override object CreateInstance(Component AOwner)
			{
				object result = new TSaveDialog(AOwner);
				return result;
			}
		}
	}
}
