/*
 * Provides the shared behaviour of a native button-style window control: a Checked value routed
 * through virtual hooks and kept in step with an attached action, theme-aware background painting,
 * a WordWrap option that rebuilds the window, and focus-on-click handling. WndProc and the
 * ClicksDisabled flag work together: while the control takes focus, one message is dropped.
 * Instances are built through the nested factory's CreateInstance.
 */
#pragma warning disable 1591

namespace Borland.Vcl
{
    
    
    /// <summary>Represents the Borland.Vcl.StdCtrls.TButtonControl class.</summary>
    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.StdCtrls")]
    public partial class TButtonControl : TWinControl
    {
        internal bool FClicksDisabled;
        internal bool FWordWrap;
        
        /// <summary>
        /// Gives false only when an ActionLink exists and reports Checked as linked, so Checked is
        /// not persisted while the action supplies it. Otherwise, including with no link, it gives
        /// true.
        /// </summary>
        internal bool IsCheckedStored()
        {
            int result;
            if (((object)(ActionLink) != null) && ((object)(ActionLink) as TButtonActionLink).IsCheckedLinked())
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result != 0;
        }
        
        /// <summary>
        /// When themes are on, paints the parent's background into the child DC. A double-buffered
        /// parent gets an erase-background pass, and any other parent is drawn through the theme
        /// services. The handle from GetStockObject(5) is then returned as the message result.
        /// </summary>
        [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CN_CTLCOLORSTATIC)]
        public virtual void CNCtlColorStatic(ref TWMCtlColor Message)
        {
            TThemeServices ThemeServices = Units.Themes.ThemeServices();
            if (ThemeServices.ThemesEnabled)
            {
                if (Parent.DoubleBuffered)
                {
                    Units.Controls.PerformEraseBackground(this, Message.ChildDC);
                }
                else
                {
                    ThemeServices.DrawParentBackground(Handle, Message.ChildDC, System.IntPtr.Zero, false);
                }
                ((TWMNoParams)(Message)).Result = ((int)(Units.Windows.GetStockObject(5)));
            }
            else
            {
                // DefaultHandler takes its argument by ref as object, so the message is boxed into
                // a temporary and cast back afterwards.
                object tempRef_Message = Message;
                DefaultHandler(ref tempRef_Message)
                ;
                Message = tempRef_Message as TWMCtlColor;
            }
        }
        
        /// <summary>
        /// Under themes a result of 1 reports the background as already erased, so nothing is
        /// painted here. Without themes the inherited handler runs.
        /// </summary>
        [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
        public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
        {
            if (Units.Themes.ThemeServices().ThemesEnabled)
            {
                ((TWMNoParams)(Message)).Result = 1;
            }
            else
            {
                base.WMEraseBkgnd(ref Message);
            }
        }
        
        internal void SetWordWrap([System.Runtime.InteropServices.In()] bool Value)
        {
            // The style bit is applied only in CreateParams when the window is built. A real
            // change therefore recreates the window, and setting the same value costs nothing.
            if (FWordWrap != Value)
            {
                FWordWrap = Value;
                RecreateWnd();
            }
        }
        
        /// <summary>
        /// With CheckDefaults false, the action's Checked is always copied. With it true, the value
        /// is copied only while the control is unchecked. For example, a checked control is left
        /// alone even if the action is unchecked.
        /// </summary>
        protected internal override void ActionChange(object Sender, bool CheckDefaults)
        {
            base.ActionChange(Sender, CheckDefaults);
            if (Sender is TCustomAction)
            {
                TCustomAction TmpAction = Sender as TCustomAction;
                if (!CheckDefaults || !get_Checked())
                {
                    set_Checked(TmpAction.Checked);
                }
            }
        }
        
        protected internal override TControlActionLink.ActionLinkClassRef GetActionLinkClass()
        {
            TControlActionLink.ActionLinkClassRef result = TButtonActionLink.ButtonActionLinkFactory.Instance;
            return result;
        }
        
        /// <summary>
        /// The base always reports false and ignores writes; get_Checked and set_Checked reach a
        /// real state only through overrides.
        /// </summary>
        protected internal virtual bool GetChecked()
        {
            bool result = false;
            return result;
        }
        
        protected internal virtual void SetChecked(bool Value)
        {
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ButtonControlClassFactory : TWinControl.WinControlFactory
        {
            public static ButtonControlClassFactory Instance;

            public ButtonControlClassFactory()
                :
                    base()
            {
                FInstanceTypeHandle = typeof(TButtonControl).TypeHandle;
                FClassParent = TWinControl.WinControlFactory.DefaultInstance;
            }
            
            /// <summary>
            /// Creates the shared Instance and forces TButtonControl's static constructor to run,
            /// which in turn runs Units.StdCtrls' static constructor.
            /// </summary>
            static ButtonControlClassFactory()
            {
                Instance = new ButtonControlClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonControl).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object result = new TButtonControl(AOwner);
                return result;
            }
        }
        
        protected internal override void WndProc(ref TMessage Message)
        {
            // Messages 513 and 515 on an unfocused control outside design mode first move focus to
            // it. FClicksDisabled is true only during the SetFocus call, so a 48401 message
            // arriving during that call is dropped. If focus still did not arrive, the original
            // message is swallowed too.
            switch (Message.Msg)
            {
                case ((int)(513)) :
                case ((int)(515)) :
                    if (((TComponentHelper.get_ComponentState(this) & TComponentStateSet.CsDesigning) == TComponentStateSet.None) && !Focused())
                    {
                        FClicksDisabled = true;
                        Units.Windows.SetFocus(Handle);
                        FClicksDisabled = false;
                        if (!Focused())
                        {
                            return;
                        }
                    }
                    break;
                case ((int)(48401)) :
                    if (FClicksDisabled)
                    {
                        return;
                    }
                    break;
            }
            base.WndProc(ref Message);
        }
        
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            if (FWordWrap)
            {
                // Adds the 0x2000 style bit to the inherited style only when FWordWrap is set.
                Params.Style = Params.Style | 0x2000u;
            }
        }
        
        protected internal bool ClicksDisabled
        {
            get
            {
                return FClicksDisabled;
            }
            set
            {
                FClicksDisabled = value;
            }
        }
        
        protected internal bool WordWrap
        {
            get
            {
                return FWordWrap;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                SetWordWrap(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected internal bool get_Checked()
        {
            bool result = GetChecked();
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected internal void set_Checked(bool Value)
        {
            SetChecked(Value);
        }
        
        protected internal bool stored_Checked()
        {
            bool result = IsCheckedStored();
            return result;
        }
        
        public TButtonControl(System.ComponentModel.Component AOwner)
            :
                base(AOwner)
        {
            // Disables the IME only when SysLocale.FarEast is true and Win32Platform equals 2.
            if ((Units.SysUtils.SysLocale.FarEast && (Units.SysUtils.Win32Platform == 2)))
            {
                ImeMode = TImeMode.imDisable;
            }
        }
        
        static TButtonControl()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StdCtrls).TypeHandle);
        }
    }
}
#pragma warning restore 1591
