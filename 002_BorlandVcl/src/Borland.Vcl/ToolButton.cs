/*
 * A toolbar button control that keeps its own state (down, indeterminate, marked, wrap, image
 * index, style) in fields and mirrors changes into the owning TToolBar. It does this by sending
 * toolbar messages or by calling refresh, update and reposition methods, keyed by the button's
 * position in the toolbar's FButtons list. The toolbar can read the whole state as one byte
 * through GetButtonState and write it back through SetButtonState. Property setters go through
 * internal Set methods that do nothing when the value is unchanged and skip toolbar work when no
 * toolbar is attached. csLoading suppresses button recreation and layout, and csDesigning changes
 * visibility handling and painting. SetBounds turns moves into button reordering and, at design
 * time, turns size edits into toolbar-wide button sizes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  [TUnitName("Borland.Vcl.ComCtrls")]
  public partial class TToolButton : TGraphicControl
  {
    /// <summary>
    /// Each of these fields backs a property whose setter pushes changes to FToolBar. FToolBar is
    /// null while the button has no toolbar, and every toolbar call below checks for that first.
    /// </summary>
    internal bool FAllowAllUp;
    internal bool FDown;
    internal TPopupMenu FDropdownMenu;
    internal bool FEnableDropdown;
    internal bool FGrouped;
    /// <summary>
    /// The constructor sets -1, and ActionChange treats -1 as "not yet set" when CheckDefaults is
    /// true.
    /// </summary>
    internal int FImageIndex;
    internal bool FIndeterminate;
    internal bool FMarked;
    internal TMenuItem FMenuItem;
    internal TToolButtonStyle FStyle;
    internal TToolBar FToolBar;
    internal bool FWrap;
    /// <summary>
    /// Nesting counter raised by BeginUpdate and lowered by EndUpdate; while it is nonzero,
    /// SetBounds bypasses the toolbar reorder and resize logic.
    /// </summary>
    internal int FUpdateCount;

    /// <summary>
    /// Control message ids routed to the CM handlers below through MessageMethodAttribute.
    /// </summary>
    private const int CM_HITTEST = 45066;
    private const int CM_VISIBLECHANGED = 45067;
    private const int CM_ENABLEDCHANGED = 45068;
    private const int CM_TEXTCHANGED = 45074;

    /// <summary>
    /// Toolbar message ids sent with FToolBar.Perform. Most take the button's Index as the first
    /// argument, but TB_HIDEBUTTON takes the command id fetched with TB_GETBUTTON.
    /// </summary>
    private const uint TB_ENABLEBUTTON = 1025;
    private const uint TB_HIDEBUTTON = 1028;
    private const uint TB_INDETERMINATE = 1029;
    private const uint TB_MARKBUTTON = 1030;
    private const uint TB_GETBUTTON = 1047;
    private const uint TB_CHANGEBITMAP = 1067;

    /// <summary>
    /// Read through TComponentHelper and tested throughout for the csDesigning and csLoading flags.
    /// </summary>
    private TComponentState ComponentState
    {
      get
      {
        return TComponentHelper.get_ComponentState(this);
      }
    }

    /// <summary>
    /// Builds the state byte by ORing entries of Units.ComCtrls.ButtonStates. A down button
    /// contributes entry 0 for tbsCheck style and entry 1 for any other style. The enabled entry
    /// needs the button enabled or EnableDropdown set, and also an enabled toolbar or no toolbar.
    /// The hidden entry is added only at run time, so the designer keeps showing invisible buttons.
    /// </summary>
    internal byte GetButtonState()
    {
      byte result = (byte)0;
      if (FDown)
      {
        if (Style == TToolButtonStyle.tbsCheck)
          result = (byte)(result | Units.ComCtrls.ButtonStates[0]);
        else
          result = (byte)(result | Units.ComCtrls.ButtonStates[1]);
      }
      if (Enabled || FEnableDropdown)
      {
        if ((null == FToolBar) || FToolBar.Enabled)
          result = (byte)(result | Units.ComCtrls.ButtonStates[2]);
      }
      if ((!(Visible)) && ((ComponentState & TComponentState.csDesigning) == 0))
        result = (byte)(result | Units.ComCtrls.ButtonStates[3]);
      if (FIndeterminate)
        result = (byte)(result | Units.ComCtrls.ButtonStates[4]);
      if (FWrap)
        result = (byte)(result | Units.ComCtrls.ButtonStates[5]);
      if (FMarked)
        result = (byte)(result | Units.ComCtrls.ButtonStates[7]);
      return result;
    }

    /// <summary>
    /// Index is the button's position in the toolbar's FButtons list, found with IndexOf on every
    /// call. It is -1 when there is no toolbar or when the button is not in the list.
    /// </summary>
    internal int GetIndex()
    {
      int result;
      if (null != FToolBar)
        result = FToolBar.FButtons.IndexOf(this);
      else
        result = (-1);
      return result;
    }

    /// <summary>
    /// Down is streamed only when the linked action does not already supply Checked, so an
    /// action-bound button does not save a value the action would overwrite.
    /// </summary>
    internal bool IsCheckedStored()
    {
      bool result;
      if ((null != ActionLink) && ((ActionLink as TToolButtonActionLink).IsCheckedLinked()))
        result = false;
      else
        result = true;
      return result;
    }

    /// <summary>
    /// Same rule for ImageIndex: it is not streamed when the action link supplies it.
    /// </summary>
    internal bool IsImageIndexStored()
    {
      bool result;
      if ((null != ActionLink) && ((ActionLink as TToolButtonActionLink).IsImageIndexLinked()))
        result = false;
      else
        result = true;
      return result;
    }

    /// <summary>
    /// Only separators and dividers keep their own width. Other styles take their width from the
    /// toolbar's ButtonWidth, as in ValidateContainer and SetBounds.
    /// </summary>
    internal bool IsWidthStored()
    {
      bool result;
      switch (Style)
      {
        case TToolButtonStyle.tbsSeparator:
        case TToolButtonStyle.tbsDivider:
          result = true;
          break;
        default:
          result = false;
          break;
      }
      return result;
    }

    /// <summary>
    /// Reverse of GetButtonState, used when the toolbar hands back a state byte. Enabled and
    /// Visible are assigned through properties, so their change handlers run. Visible is left alone
    /// at design time, matching GetButtonState. Indeterminate is cleared whenever the byte marks
    /// the button down, the same exclusivity SetIndeterminate keeps.
    /// </summary>
    internal void SetButtonState(byte State)
    {
      // Any bit under mask 3 counts as down.
      FDown = (State & 3) != 0;
      Enabled = ((State & 4) != 0);
      if ((ComponentState & TComponentState.csDesigning) == 0)
        Visible = ((State & 8) == 0);
      FIndeterminate = ((!(FDown)) && ((State & 16) != 0));
      FWrap = ((State & 32) != 0);
      FMarked = ((State & 128) != 0);
    }

    /// <summary>
    /// FDown changes before the message is sent. DownMessage index 1 is used for tbsCheck buttons
    /// and index 0 for every other style. After sending it, the toolbar's UpdateButtonStates runs.
    /// </summary>
    internal void SetDown(bool Value)
    {
      if (Value != FDown)
      {
        FDown = Value;
        if (null != FToolBar)
        {
          FToolBar.Perform((uint)ButtonMessages.DownMessage[(Style == TToolButtonStyle.tbsCheck) ? 1 : 0], this.Index, (Value) ? 1 : 0);
          FToolBar.UpdateButtonStates();
        }
      }
    }

    /// <summary>
    /// FreeNotification registers this button so Notification clears DropdownMenu when the menu is
    /// removed.
    /// </summary>
    internal void SetDropdownMenu(TPopupMenu Value)
    {
      if (!object.Equals(Value, FDropdownMenu))
      {
        FDropdownMenu = Value;
        if (null != Value)
          Value.FreeNotification(this);
      }
    }

    /// <summary>
    /// The native enabled state only depends on EnableDropdown while the button itself is disabled.
    /// When Enabled is true, the button is already enabled natively. CMEnabledChanged skips its
    /// message while EnableDropdown is set, so a disabled button with EnableDropdown stays natively
    /// enabled.
    /// </summary>
    internal void SetEnableDropdown(bool Value)
    {
      if (FEnableDropdown != Value)
      {
        FEnableDropdown = Value;
        if ((!(Enabled)) && (null != FToolBar))
        {
          if (FEnableDropdown)
            FToolBar.Perform(TB_ENABLEBUTTON, this.Index, 1);
          else
            FToolBar.Perform(TB_ENABLEBUTTON, this.Index, 0);
        }
      }
    }

    /// <summary>
    /// Grouping has no dedicated message; the toolbar re-reads the button through
    /// UpdateButton(Index).
    /// </summary>
    internal void SetGrouped(bool Value)
    {
      if (FGrouped != Value)
      {
        FGrouped = Value;
        UpdateControl();
      }
    }

    /// <summary>
    /// Refreshes the button, then sends TB_CHANGEBITMAP with the new index. Transparent or flat
    /// toolbars also repaint this control's own area. Text-button styles make the toolbar recreate
    /// its buttons, except while loading.
    /// </summary>
    internal void SetImageIndex([TImageIndex()]int Value)
    {
      if (FImageIndex != Value)
      {
        FImageIndex = Value;
        if (null != FToolBar)
        {
          RefreshControl();
          FToolBar.Perform(TB_CHANGEBITMAP, this.Index, Value);
          if (FToolBar.Transparent || FToolBar.Flat)
            Invalidate();
          if (((ComponentState & TComponentState.csLoading) == 0) && (Style == TToolButtonStyle.tbsTextButton))
            FToolBar.RecreateButtons();
        }
      }
    }

    /// <summary>
    /// Setting Indeterminate to true first clears Down through SetDown, which also messages the
    /// toolbar, so the two states never coexist. Setting it to false leaves Down unchanged.
    /// </summary>
    internal void SetIndeterminate(bool Value)
    {
      if (FIndeterminate != Value)
      {
        if (Value)
          SetDown(false);
        FIndeterminate = Value;
        if (null != FToolBar)
          FToolBar.Perform(TB_INDETERMINATE, this.Index, (Value) ? 1 : 0);
      }
    }

    /// <summary>
    /// Sends TB_MARKBUTTON with 1 or 0 to match the new value; it is skipped when there is no
    /// toolbar.
    /// </summary>
    internal void SetMarked(bool Value)
    {
      if (FMarked != Value)
      {
        FMarked = Value;
        if (null != FToolBar)
          FToolBar.Perform(TB_MARKBUTTON, this.Index, (Value) ? 1 : 0);
      }
    }

    /// <summary>
    /// Copies the menu item's properties through this button's own setters, so each one is synced
    /// to the toolbar. Action is assigned first, so the following assignments override anything
    /// ActionChange copied from that action. FreeNotification is registered only for a new item, so
    /// the same item is not registered twice. Assigning null only clears the reference and leaves
    /// the copied values in place.
    /// </summary>
    internal void SetMenuItem(TMenuItem Value)
    {
      if (null != Value)
      {
        if (!object.Equals(FMenuItem, Value))
          Value.FreeNotification(this);
        Action = Value.Action;
        Caption = Value.Caption;
        Down = Value.Checked;
        Enabled = Value.Enabled;
        Hint = Value.Hint;
        ImageIndex = Value.ImageIndex;
        Visible = Value.Visible;
      }
      FMenuItem = Value;
    }

    /// <summary>
    /// The button is always invalidated. Toolbar work is skipped while loading or when no toolbar
    /// is attached.
    /// </summary>
    internal void SetStyle(TToolButtonStyle Value)
    {
      if (FStyle != Value)
      {
        FStyle = Value;
        Invalidate();
        if (((ComponentState & TComponentState.csLoading) == 0) && (null != FToolBar))
        {
          // With captions shown, or with text buttons allowed and this style being tbsTextButton,
          // the cached toolbar button width and height are zeroed and every button is recreated.
          if (FToolBar.ShowCaptions || (FToolBar.AllowTextButtons && (FStyle == TToolButtonStyle.tbsTextButton)))
          {
            FToolBar.FButtonWidth = 0;
            FToolBar.FButtonHeight = 0;
            FToolBar.RecreateButtons();
          }
          else
          {
            // Otherwise the lightest sufficient update is chosen: separators and dividers are
            // refreshed, dropdowns recreate the buttons, and other styles are updated in place.
            // Layout is then recomputed from this button's index onward.
            switch (Style)
            {
              case TToolButtonStyle.tbsSeparator:
              case TToolButtonStyle.tbsDivider:
                RefreshControl();
                break;
              default:
                if (Style == TToolButtonStyle.tbsDropDown)
                {
                  FToolBar.RecreateButtons();
                }
                else
                {
                  UpdateControl();
                }
                break;
            }
            FToolBar.ResizeButtons();
            FToolBar.RepositionButtons(this.Index);
          }
          (FToolBar as TWinControl).AdjustSize();
        }
      }
    }

    /// <summary>
    /// The toolbar picks up the wrap flag on refresh, which reads it back through GetButtonState.
    /// </summary>
    internal void SetWrap(bool Value)
    {
      if (FWrap != Value)
      {
        FWrap = Value;
        if (null != FToolBar)
          RefreshControl();
      }
    }

    /// <summary>
    /// Skipped while EnableDropdown is set, so the native enabled state chosen by SetEnableDropdown
    /// stays as it is.
    /// </summary>
    [MessageMethodAttribute(CM_ENABLEDCHANGED)]
    public virtual void CMEnabledChanged(ref TMessage Message)
    {
      if ((null != FToolBar) && (!FEnableDropdown))
        FToolBar.Perform(TB_ENABLEBUTTON, this.Index, (Enabled) ? 1 : 0);
    }

    /// <summary>
    /// Separators and dividers report no hit (0) unless DragKind is dkDock. Every other style
    /// always reports a hit (1).
    /// </summary>
    [MessageMethodAttribute(CM_HITTEST)]
    public virtual void CMHitTest(ref TWMPosition Message)
    {
      switch (Style)
      {
        case TToolButtonStyle.tbsSeparator:
        case TToolButtonStyle.tbsDivider:
          if (DragKind != TDragKind.dkDock)
            Message.Result = 0;
          else
            Message.Result = 1;
          break;
        default:
          Message.Result = 1;
          break;
      }
    }

    /// <summary>
    /// DefaultHandler runs first so the new caption is in place before UpdateControl. The message
    /// is passed as object because DefaultHandler takes ref object, then copied back.
    /// </summary>
    [MessageMethodAttribute(CM_TEXTCHANGED)]
    public virtual void CMTextChanged(ref TMessage Message)
    {
      object Msg = Message;
      DefaultHandler(ref Msg);
      Message = Msg as TMessage;
      UpdateControl();
      // The same caption-dependent rebuild as in SetStyle, skipped while loading.
      if ((ComponentState & TComponentState.csLoading) == 0)
      {
        if ((null != FToolBar) && ((FToolBar.ShowCaptions || (FToolBar.AllowTextButtons && (FStyle == TToolButtonStyle.tbsTextButton)))))
        {
          FToolBar.FButtonWidth = 0;
          FToolBar.FButtonHeight = 0;
          FToolBar.RecreateButtons();
        }
      }
    }

    /// <summary>
    /// Does nothing at design time, so hidden buttons stay visible in the designer.
    /// </summary>
    [MessageMethodAttribute(CM_VISIBLECHANGED)]
    public virtual void CMVisibleChanged(ref TMessage Message)
    {
      if ((ComponentState & TComponentState.csDesigning) == 0)
      {
        if (null != FToolBar)
        {
          TToolBar ToolBar = FToolBar;
          _TBBUTTON Item = default(_TBBUTTON);
          object ItemRef = Item;
          // TB_HIDEBUTTON takes a command id rather than a position, so TB_GETBUTTON first fetches
          // the button at Index. A zero result means the toolbar has no button there: the hide
          // message is skipped, but sizing and repositioning still run.
          int Found = ToolBar.Perform(TB_GETBUTTON, this.Index, ref ItemRef);
          Item = (_TBBUTTON)ItemRef;
          if (Found != 0)
          {
            ToolBar.Perform(TB_HIDEBUTTON, Item.idCommand, (Visible) ? 0 : 1);
          }
          if (ToolBar.AutoSize)
            (ToolBar as TWinControl).AdjustSize();
          UpdateControl();
          FToolBar.RepositionButtons(this.Index);
        }
      }
    }

    /// <summary>
    /// With CheckDefaults false, every value is taken from the action. With it true, only values
    /// still at their defaults are replaced: Down false, ImageIndex -1, PopupMenu and DropdownMenu
    /// null, and EnableDropdown false. For example, ImageIndex 3 is kept, while ImageIndex -1 takes
    /// the action's index.
    /// </summary>
    protected internal override void ActionChange(object Sender, bool CheckDefaults) 
    {
      base.ActionChange(Sender, CheckDefaults);
      if (Sender is TCustomAction)
      {
        var Action = (Sender as TCustomAction);
        if (((!CheckDefaults) || (!Down)))
          Down = Action.Checked;
        if (((!CheckDefaults) || (ImageIndex == (-1))))
          ImageIndex = Action.ImageIndex;
      }
      if (Sender is TControlAction)
      {
        var Action = (Sender as TControlAction);
        if (((!CheckDefaults) || (null == PopupMenu)))
          PopupMenu = Action.PopupMenu;
        if (((!CheckDefaults) || (null == DropdownMenu)))
          DropdownMenu = Action.DropdownMenu;
        if (((!CheckDefaults) || (!EnableDropdown)))
          EnableDropdown = Action.EnableDropdown;
      }
    }

    /// <summary>
    /// After the base copy, a TCustomAction target also receives Down as Checked and this button's
    /// ImageIndex.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest) 
    {
      base.AssignTo(Dest);
      if (Dest is TCustomAction)
      {
        (Dest as TCustomAction).Checked = this.Down;
        (Dest as TCustomAction).ImageIndex = this.ImageIndex;
      }
    }

    /// <summary>
    /// Calls must be paired with EndUpdate. While the count is nonzero, SetBounds goes straight to
    /// the base implementation.
    /// </summary>
    protected internal virtual void BeginUpdate() 
    {
      FUpdateCount++;
    }

    protected internal virtual void EndUpdate() 
    {
      FUpdateCount--;
    }

    /// <summary>
    /// Makes action links created for this button TToolButtonActionLink instances, which the
    /// Is...Stored methods cast to.
    /// </summary>
    protected internal override TControlActionLink.ActionLinkClassRef GetActionLinkClass() 
    {
      TControlActionLink.ActionLinkClassRef result = TToolButtonActionLink.ToolButtonActionLinkFactory.Instance;
      return result;
    }

    /// <summary>
    /// A left press on an enabled dropdown button, or on one with EnableDropdown set, toggles Down
    /// before the base handling runs.
    /// </summary>
    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) 
    {
      if (Style == TToolButtonStyle.tbsDropDown)
      {
        if (Button == TMouseButton.mbLeft)
        {
          if ((Enabled || EnableDropdown))
            Down = !Down;
        }
      }
      base.MouseDown(Button, Shift, X, Y);
    }

    /// <summary>
    /// While a dropdown button holds the mouse capture, Down follows whether the pointer is inside
    /// the client area. For example, with ClientWidth 23, X = 22 keeps it down and X = 23 releases
    /// it.
    /// </summary>
    protected internal override void MouseMove(TShiftState Shift, int X, int Y) 
    {
      base.MouseMove(Shift, X, Y);
      if ((Style == TToolButtonStyle.tbsDropDown) && (MouseCapture))
        Down = ((X >= 0) && (X < ClientWidth) && (Y >= 0) && (Y <= ClientHeight));
    }

    /// <summary>
    /// A left release inside the client area pops a dropdown button back up. This runs after the
    /// base handler, which raises the mouse-up event first.
    /// </summary>
    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) 
    {
      base.MouseUp(Button, Shift, X, Y);
      if (Button == TMouseButton.mbLeft)
      {
        if (((X >= 0) && (X < ClientWidth) && (Y >= 0) && (Y <= ClientHeight)))
        {
          if (Style == TToolButtonStyle.tbsDropDown)
            Down = false;
        }
      }
    }

    /// <summary>
    /// Clears whichever reference points at the component being removed, using the setters.
    /// DropdownMenu is tested first, so only one of the two is cleared per call.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation) 
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (object.Equals(AComponent, DropdownMenu))
          DropdownMenu = null;
        else
          if (object.Equals(AComponent, MenuItem))
          MenuItem = null;
      }
    }

    /// <summary>
    /// All drawing needs a toolbar. Most of the button's appearance is drawn natively, so this adds
    /// only the extra pieces below.
    /// </summary>
    protected internal override void Paint() 
    {
      if (null != FToolBar)
      {
        // Only for non-flat dropdown buttons whose menu is not currently dropped, and only when
        // GetComCtlVersion returns exactly this value. The rightmost 14 pixels get extra edges,
        // drawn one pixel further right and one higher when the button is down.
        if ((Style == TToolButtonStyle.tbsDropDown) && ((!FToolBar.Flat && !FToolBar.FMenuDropped && (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() == 327760))))
        {
          TCanvas R;
          R = Canvas;
          if (!(Down))
          {
            var r = Units.Types.Rect(Width - 14, 1, Width, Height);
            Units.Windows.DrawEdge(R.Handle, ref r, 1, 14);
            r.Top = 0;
            Units.Windows.DrawEdge(R.Handle, ref r, (uint)(Units.Windows.EDGE_ETCHED), 1);
          }
          else
          {
            var r = Units.Types.Rect(Width - 14 + 1, -1, Width, Height);
            Units.Windows.DrawEdge(R.Handle, ref r, ((uint)(10)), 14);
            Units.Windows.DrawEdge(R.Handle, ref r, (uint)(Units.Windows.EDGE_ETCHED), 1);
          }
        }
        // Dividers draw a vertical separator starting one pixel left of the horizontal centre,
        // with the theme element when themes are enabled and an etched edge otherwise.
        if (Style == TToolButtonStyle.tbsDivider)
        {
          TCanvas R;
          R = Canvas;
          var r = Units.Types.Rect(Width / 2 - 1, 0, Width, Height);
          if (Units.Themes.ThemeServices().ThemesEnabled)
          {
            var Details = Units.Themes.ThemeServices().GetElementDetails(TThemedToolBar.ttbSeparatorNormal);
            Units.Themes.ThemeServices().DrawElement(R.Handle, Details, r);
          }
          else
            Units.Windows.DrawEdge(R.Handle, ref r, (uint)(Units.Windows.EDGE_ETCHED), 1);
        }
        // At design time, separators and dividers get a dotted XOR outline so their bounds are
        // visible. Flat or themed buttons that are not down get a raised inner border.
        if ((ComponentState & TComponentState.csDesigning) != 0)
        {
          switch (Style)
          {
            case TToolButtonStyle.tbsSeparator:
            case TToolButtonStyle.tbsDivider:
              {
                TCanvas R;
                R = Canvas;
                R.Pen.Style = TPenStyle.psDot;
                R.Pen.Mode = TPenMode.pmXor;
                R.Pen.Color = (TColor)(16767182);
                R.Brush.Style = TBrushStyle.bsClear;
                R.Rectangle(0, 0, ClientWidth, ClientHeight);
                break;
              }
            default:
              if (FToolBar.Flat || Units.Themes.ThemeServices().ThemesEnabled)
              {
                if (!Down)
                {
                  var r = Units.Types.Rect(0, 0, Width, Height);
                  if (Units.Themes.ThemeServices().ThemesEnabled)
                  {
                    var Details = Units.Themes.ThemeServices().GetElementDetails(TThemedToolBar.ttbButtonHot);
                    Units.Themes.ThemeServices().DrawEdge(Canvas.Handle, Details, r, (uint)(Units.Windows.BDR_RAISEDINNER), (uint)(Units.Windows.BF_RECT));
                  }
                  else
                    Units.Windows.DrawEdge(Canvas.Handle, ref r, (uint)(Units.Windows.BDR_RAISEDINNER), (uint)(Units.Windows.BF_RECT));
                }
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Asks the toolbar to re-read this button through RefreshButton, which SetStyle, SetWrap and
    /// SetBounds use for separators, dividers and wrap changes. It does nothing without a toolbar.
    /// </summary>
    protected internal virtual void RefreshControl() 
    {
      if (null != FToolBar)
        FToolBar.RefreshButton(this.Index);
    }

    /// <summary>
    /// Writes the inherited FAutoSize field directly, then updates the button and, outside loading,
    /// applies the same caption-dependent rebuild as CMTextChanged.
    /// </summary>
    protected internal override void SetAutoSize(bool Value) 
    {
      if (Value != AutoSize)
      {
        FAutoSize = Value;
        UpdateControl();
        if ((ComponentState & TComponentState.csLoading) == 0)
        {
          if ((null != FToolBar) && ((FToolBar.ShowCaptions || (FToolBar.AllowTextButtons && (FStyle == TToolButtonStyle.tbsTextButton)))))
          {
            FToolBar.FButtonWidth = 0;
            FToolBar.FButtonHeight = 0;
            FToolBar.RecreateButtons();
          }
        }
      }
    }

    /// <summary>
    /// Steps run in order: leave the current toolbar, reparent, then join the new one. Passing null
    /// detaches the button without inserting it anywhere.
    /// </summary>
    protected internal void SetToolBar(TToolBar AToolBar)
    {
      if (!object.Equals(FToolBar, AToolBar))
      {
        if (null != FToolBar)
          FToolBar.RemoveButton(this);
        Parent = AToolBar;
        if (null != AToolBar)
          AToolBar.InsertButton(this);
      }
    }

    /// <summary>
    /// Asks the toolbar to update this button through UpdateButton. It does nothing without a
    /// toolbar.
    /// </summary>
    protected internal virtual void UpdateControl()
    {
      if (null != FToolBar)
        FToolBar.UpdateButton(this.Index);
    }

    /// <summary>
    /// While loading into a toolbar, the button takes the toolbar's ButtonHeight. It also takes the
    /// toolbar's ButtonWidth unless it is a separator or divider, which keep their streamed width.
    /// </summary>
    protected internal override void ValidateContainer(Component AComponent) 
    {
      base.ValidateContainer(AComponent);
      if (((ComponentState & TComponentState.csLoading) != 0) && (AComponent is TToolBar))
      {
        int _w;
        switch (Style)
        {
          case TToolButtonStyle.tbsSeparator:
          case TToolButtonStyle.tbsDivider:
            _w = Width;
            break;
          default:
            _w = (AComponent as TToolBar).ButtonWidth;
            break;
        }
        SetBounds(Left, Top, _w, (AComponent as TToolBar).ButtonHeight);
      }
    }

    public TToolButton(Component AOwner) : base(AOwner) 
    {
      // Mouse capture is requested only when themes are unavailable. MouseMove's dropdown tracking
      // depends on MouseCapture being set.
      if (Units.Themes.ThemeServices().ThemesAvailable)
      {
        ControlStyle = TControlStyle.csClickEvents | TControlStyle.csSetCaption;
      }
      else
      {
        ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption;
      }
      // Default 23 by 22 size. An ImageIndex of -1 means no image has been assigned.
      Width = 23;
      Height = 22;
      FImageIndex = -1;
      FStyle = TToolButtonStyle.tbsButton;
    }

    /// <summary>
    /// Returns false at design time, when there is neither an auto-popup DropdownMenu nor a
    /// MenuItem, or when there is no toolbar. Otherwise the toolbar's own CheckMenuDropdown
    /// decides. Short-circuiting means the toolbar is only asked after the other checks pass.
    /// </summary>
    public virtual bool CheckMenuDropdown()
    {
      bool result;
      if ((((ComponentState & TComponentState.csDesigning) != 0) || ((((null == DropdownMenu) || (!DropdownMenu.AutoPopup)) && (null == MenuItem)) || ((null == FToolBar) || (!FToolBar.CheckMenuDropdown(this))))))
        result = false;
      else
        result = true;
      return result;
    }

    public override void Click() 
    {
      base.Click();
    }

    /// <summary>
    /// Changed bounds on an attached button, outside loading and outside BeginUpdate/EndUpdate, go
    /// through the toolbar and return early. All other calls fall through to the base SetBounds at
    /// the end.
    /// </summary>
    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      bool Invalidate;
      bool Resize;
      bool ChangeWidth;
      bool ChangeHeight;
      if ((((ALeft != Left) || (ATop != Top)) || (AWidth != Width)) || (AHeight != Height))
      {
        if (((FUpdateCount == 0) && ((ComponentState & TComponentState.csLoading) == 0) && (null != FToolBar)))
        {
          int i = Index;
          // ReorderButton may move the button according to the new position and returns its index.
          // A different index means it moved. i then becomes the lower of the old and new indexes,
          // so a button moved from 5 to 2 uses 2.
          Resize = (FToolBar.ReorderButton(i, ALeft, ATop) != i);
          if (Resize)
          {
            Invalidate = false;
            if (Index < i)
              i = Index;
          }
          else
          {
            // When the button has not moved, only a separator or divider whose width changed needs
            // its own bounds applied and a relayout.
            switch (Style)
            {
              case TToolButtonStyle.tbsSeparator:
              case TToolButtonStyle.tbsDivider:
                Invalidate = (AWidth != Width);
                break;
              default:
                Invalidate = false;
                break;
            }
            Resize = Invalidate;
          }
          if (Style == TToolButtonStyle.tbsDropDown)
          {
            // For dropdown buttons, the requested width change is applied to the toolbar's
            // ButtonWidth when this version check passes or the toolbar is not flat. For example,
            // ButtonWidth 23, current Width 36 and requested 40 give AWidth 27.
            if ((Units.ComCtrls.GetComCtlVersion() >= 262215) || (!FToolBar.Flat))
              AWidth = FToolBar.ButtonWidth + AWidth - Width;
          }
          // Separators and dividers never alter the toolbar-wide width. Any button can alter the
          // height.
          switch (Style)
          {
            case TToolButtonStyle.tbsSeparator:
            case TToolButtonStyle.tbsDivider:
              ChangeWidth = false;
              break;
            default:
              ChangeWidth = (AWidth != FToolBar.ButtonWidth);
              break;
          }
          ChangeHeight = (AHeight != FToolBar.ButtonHeight);
          // Only here does the base SetBounds run on the toolbar path. Other buttons get their
          // bounds from toolbar repositioning.
          if (Invalidate)
          {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
          }
          // At design time, resizing any button resizes every button through the toolbar's
          // ButtonWidth and ButtonHeight.
          if ((ComponentState & TComponentState.csDesigning) != 0)
          {
            if (ChangeWidth)
              FToolBar.ButtonWidth = AWidth;
            if (ChangeHeight)
              FToolBar.ButtonHeight = AHeight;
          }
          // Relayout starts from index 0 only when the button moved or a separator width changed,
          // and no toolbar-wide size changed. In every other case only the button at i is
          // repositioned.
          if ((Resize) && (!(ChangeWidth)) && (!(ChangeHeight)))
          {
            if (Invalidate)
            {
              switch (Style)
              {
                case TToolButtonStyle.tbsSeparator:
                case TToolButtonStyle.tbsDivider:
                  FToolBar.RefreshButton(i);
                  break;
                default:
                  FToolBar.UpdateButton(i);
                  break;
              }
            }
            FToolBar.ResizeButtons();
            FToolBar.RepositionButtons(0);
          }
          else
          {
            FToolBar.RepositionButton(i);
          }
          return;
        }
      }
      base.SetBounds(ALeft, ATop, AWidth, AHeight);
    }

    /// <summary>
    /// Recomputed on each read through GetIndex, which searches the toolbar's button list.
    /// </summary>
    [BrowsableAttribute(false)]
    public int Index
    {
      get
      {
        return GetIndex();
      }
    }
    [BrowsableAttribute(true)]
    public TBasicAction Action 
    {
      get
      {
        return base.Action;
      }
      set
      {
        base.Action = value;
      }
    }

    [DefaultValueAttribute(false)]
    [BrowsableAttribute(true)]
    public bool AllowAllUp 
    {
      get
      {
        return FAllowAllUp;
      }
      set
      {
        FAllowAllUp = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(false)]
    public bool AutoSize 
    {
      get
      {
        return FAutoSize;
      }
      set
      {
        SetAutoSize(value);
      }
    }

    public string Caption 
    {
      [return: TCaption()]
      get
      {
        return base.Caption;
      }
      [param: TCaption()]
      set
      {
        base.Caption = value;
      }
    }
    /// <summary>
    /// The stored_ methods decide which properties are streamed. This one and several below simply
    /// defer to the base class.
    /// </summary>
    public bool stored_Caption() 
    {
      bool result = base.stored_Caption();
      return result;
    }

    public bool Down 
    {
      get
      {
        return FDown;
      }
      set
      {
        SetDown(value);
      }
    }
    /// <summary>
    /// Down is streamed only when no linked action supplies Checked.
    /// </summary>
    public bool stored_Down() 
    {
      bool result = IsCheckedStored();
      return result;
    }

    [DefaultValueAttribute((short)(-12))]
    [BrowsableAttribute(true)]
    public TCursor DragCursor 
    {
      get
      {
        return base.DragCursor;
      }
      set
      {
        base.DragCursor = value;
      }
    }
    [DefaultValueAttribute(TDragKind.dkDrag)]
    [BrowsableAttribute(true)]
    public TDragKind DragKind 
    {
      get
      {
        return base.DragKind;
      }
      set
      {
        base.DragKind = value;
      }
    }
    [DefaultValueAttribute(TDragMode.dmManual)]
    [BrowsableAttribute(true)]
    public TDragMode DragMode 
    {
      get
      {
        return base.DragMode;
      }
      set
      {
        base.DragMode = value;
      }
    }

    [BrowsableAttribute(true)]
    public TPopupMenu DropdownMenu 
    {
      get
      {
        return FDropdownMenu;
      }
      set
      {
        SetDropdownMenu(value);
      }
    }

    public bool Enabled 
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
      }
    }
    public bool stored_Enabled() 
    {
      bool result = base.stored_Enabled();
      return result;
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(false)]
    public bool EnableDropdown 
    {
      get
      {
        return FEnableDropdown;
      }
      set
      {
        SetEnableDropdown(value);
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(false)]
    public bool Grouped 
    {
      get
      {
        return FGrouped;
      }
      set
      {
        SetGrouped(value);
      }
    }

    public int Height 
    {
      get
      {
        return base.Height;
      }
      set
      {
        base.Height = value;
      }
    }
    /// <summary>
    /// Height is never streamed; it always comes from the toolbar's ButtonHeight when loading.
    /// </summary>
    public bool stored_Height() 
    {
      bool result = false;
      return result;
    }

    public int ImageIndex 
    {
      [return: TImageIndex()]
      get
      {
        return FImageIndex;
      }
      [param: TImageIndex()]
      set
      {
        SetImageIndex(value);
      }
    }
    public bool stored_ImageIndex() 
    {
      bool result = IsImageIndexStored();
      return result;
    }

    [DefaultValueAttribute(false)]
    [BrowsableAttribute(true)]
    public bool Indeterminate 
    {
      get
      {
        return FIndeterminate;
      }
      set
      {
        SetIndeterminate(value);
      }
    }

    [DefaultValueAttribute(false)]
    [BrowsableAttribute(true)]
    public bool Marked 
    {
      get
      {
        return FMarked;
      }
      set
      {
        SetMarked(value);
      }
    }

    [BrowsableAttribute(true)]
    public TMenuItem MenuItem 
    {
      get
      {
        return FMenuItem;
      }
      set
      {
        SetMenuItem(value);
      }
    }
    [DefaultValueAttribute(true)]
    [BrowsableAttribute(true)]
    public bool ParentShowHint 
    {
      get
      {
        return base.ParentShowHint;
      }
      set
      {
        base.ParentShowHint = value;
      }
    }

    [BrowsableAttribute(true)]
    public TPopupMenu PopupMenu 
    {
      get
      {
        return base.PopupMenu;
      }
      set
      {
        base.PopupMenu = value;
      }
    }

    [DefaultValueAttribute(false)]
    [BrowsableAttribute(true)]
    public bool Wrap 
    {
      get
      {
        return FWrap;
      }
      set
      {
        SetWrap(value);
      }
    }

    public bool ShowHint 
    {
      get
      {
        return base.ShowHint;
      }
      set
      {
        base.ShowHint = value;
      }
    }
    public bool stored_ShowHint() 
    {
      bool result = base.stored_ShowHint();
      return result;
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TToolButtonStyle.tbsButton)]
    public TToolButtonStyle Style 
    {
      get
      {
        return FStyle;
      }
      set
      {
        SetStyle(value);
      }
    }

    public bool Visible 
    {
      get
      {
        return base.Visible;
      }
      set
      {
        base.Visible = value;
      }
    }
    public bool stored_Visible() 
    {
      bool result = base.stored_Visible();
      return result;
    }

    public int Width 
    {
      get
      {
        return base.Width;
      }
      set
      {
        base.Width = value;
      }
    }
    /// <summary>
    /// Width is streamed only for separators and dividers, matching IsWidthStored.
    /// </summary>
    public bool stored_Width() 
    {
      bool result = IsWidthStored();
      return result;
    }

    /// <summary>
    /// These event accessors forward to the base class. Synchronized makes each call take the
    /// instance's lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick() 
    {
      TNotifyEvent result = base.get_OnClick();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value) 
    {
      base.set_OnClick(Value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick() 
    {
      bool result = base.stored_OnClick();
      return result;
    }
    public event TNotifyEvent OnClick 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup() 
    {
      TContextPopupEvent result = base.get_OnContextPopup();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value) 
    {
      base.set_OnContextPopup(Value);
    }
    public event TContextPopupEvent OnContextPopup 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop() 
    {
      TDragDropEvent result = base.get_OnDragDrop();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value) 
    {
      base.set_OnDragDrop(Value);
    }
    public event TDragDropEvent OnDragDrop 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver() 
    {
      TDragOverEvent result = base.get_OnDragOver();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value) 
    {
      base.set_OnDragOver(Value);
    }
    public event TDragOverEvent OnDragOver 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock() 
    {
      TEndDragEvent result = base.get_OnEndDock();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value) 
    {
      base.set_OnEndDock(Value);
    }
    public event TEndDragEvent OnEndDock 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag() 
    {
      TEndDragEvent result = base.get_OnEndDrag();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value) 
    {
      base.set_OnEndDrag(Value);
    }
    public event TEndDragEvent OnEndDrag 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseActivateEvent get_OnMouseActivate() 
    {
      TMouseActivateEvent result = base.get_OnMouseActivate();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseActivate(TMouseActivateEvent Value) 
    {
      base.set_OnMouseActivate(Value);
    }
    public event TMouseActivateEvent OnMouseActivate 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseActivate += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseActivate -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown() 
    {
      TMouseEvent result = base.get_OnMouseDown();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value) 
    {
      base.set_OnMouseDown(Value);
    }
    public event TMouseEvent OnMouseDown 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseDown += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseDown -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseEnter() 
    {
      TNotifyEvent result = base.get_OnMouseEnter();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseEnter(TNotifyEvent Value) 
    {
      base.set_OnMouseEnter(Value);
    }
    public event TNotifyEvent OnMouseEnter 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseEnter += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseEnter -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave() 
    {
      TNotifyEvent result = base.get_OnMouseLeave();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave(TNotifyEvent Value) 
    {
      base.set_OnMouseLeave(Value);
    }
    public event TNotifyEvent OnMouseLeave 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseLeave += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseLeave -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove() 
    {
      TMouseMoveEvent result = base.get_OnMouseMove();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value) 
    {
      base.set_OnMouseMove(Value);
    }
    public event TMouseMoveEvent OnMouseMove 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseMove += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseMove -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp() 
    {
      TMouseEvent result = base.get_OnMouseUp();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value) 
    {
      base.set_OnMouseUp(Value);
    }
    public event TMouseEvent OnMouseUp 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseUp += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseUp -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock() 
    {
      TStartDockEvent result = base.get_OnStartDock();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value) 
    {
      base.set_OnStartDock(Value);
    }
    public event TStartDockEvent OnStartDock 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag() 
    {
      TStartDragEvent result = base.get_OnStartDrag();
      return result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value) 
    {
      base.set_OnStartDrag(Value);
    }
    public event TStartDragEvent OnStartDrag 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    }
    /// <summary>
    /// Runs the Units.ComCtrls type initializer first, so its static data such as ButtonStates is
    /// ready before any button reads it.
    /// </summary>
    static TToolButton() 
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.ComCtrls).TypeHandle);
    }

    /// <summary>
    /// Metaclass factory that records TToolButton's type handle and base class info and creates
    /// buttons through CreateInstance.
    /// </summary>
    [ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public class ToolButtonFactory : TGraphicControl.GraphicControlFactory
    {
      public static new ToolButtonFactory Instance; // the TToolButton metaclass instance

      public ToolButtonFactory() 
      {
        FInstanceTypeHandle = typeof(TToolButton).TypeHandle;
        FClassParent = TGraphicControl.GraphicControlFactory.BaseClassInfo;
      }

      /// <summary>
      /// Creates the shared Instance, then forces TToolButton's own static constructor to run.
      /// </summary>
      static ToolButtonFactory() 
      {
        Instance = new TToolButton.ToolButtonFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TToolButton).TypeHandle);
      }

      /// <summary>
      /// Creates a button owned by AOwner, using the public constructor and its defaults.
      /// </summary>
      public override object CreateInstance(Component AOwner) 
      {
        object result;
        result = new TToolButton(AOwner);
        return result;
      }
    }
  }

  // The toolbar message TToolButton.SetDown sends, by whether the button is a check button.
  internal static class ButtonMessages
  {
    internal static readonly uint[] DownMessage = { 1027, 1026 }; // TB_PRESSBUTTON, TB_CHECKBUTTON
  }
}
