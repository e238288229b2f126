/*
 * Drives a Windows status bar control: a TStatusPanels collection holds the panel settings, and
 * the bar turns them into part right edges and per-part text on its window. Changes to the panels
 * call back into the bar, which invalidates each changed part, and the next WM_PAINT sends the
 * pending text. This means panel text only reaches the control through paint. Style-level changes
 * such as the size grip, color or theme recreate the window, and CreateWnd then resends colour,
 * parts, simple text and simple mode. TActionList only republishes members that TCustomActionList
 * already has.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
  public partial class TCustomStatusBar : TWinControl
  {
    /// <summary>
    /// Read by ExecuteAction: when true, hint actions are shown in the bar instead of being passed
    /// to the base class.
    /// </summary>
    internal bool FAutoHint;
    /// <summary>
    /// A TControlCanvas created in the constructor; it is bound to a device context only while
    /// CNDrawItem runs, and its handle is set back to 0 afterwards.
    /// </summary>
    internal TCanvas FCanvas;
    /// <summary>
    /// Single handler, not a multicast list: the OnCreatePanelClass accessor replaces it, and
    /// CreatePanel lets it swap the factory by ref.
    /// </summary>
    internal TSBCreatePanelClassEvent FOnCreatePanelClass;
    /// <summary>
    /// When assigned, DrawPanel calls this instead of filling the panel rectangle.
    /// </summary>
    internal TCustomDrawPanelEvent FOnDrawPanel;
    internal TNotifyEvent FOnHint;
    /// <summary>
    /// Owned by the bar: created once in the constructor, copied into by SetPanels and freed in
    /// Dispose.
    /// </summary>
    internal TStatusPanels FPanels;
    /// <summary>
    /// True while the bar shows one text across its width (SimpleText) instead of its panels; it
    /// decides which of the two gets BiDi updates and hints.
    /// </summary>
    internal bool FSimplePanel;
    internal string FSimpleText;
    /// <summary>
    /// FSizeGrip is the requested setting; FSizeGripValid is whether the bar sits in the sizeable
    /// corner of its form. CreateParams gives the grip style only when both are true.
    /// </summary>
    internal bool FSizeGrip;
    internal bool FSizeGripValid;
    /// <summary>
    /// While true the font follows Screen.HintFont; SetUseSystemFont and CMParentFontChanged keep
    /// this and ParentFont from both being true.
    /// </summary>
    internal bool FUseSystemFont;

    /// <summary>
    /// Prefixes Str in place with the tab marks the status control reads as alignment: one tab
    /// centres the text, two tabs right-align it, none keeps it left. When ARTLAlignment is set,
    /// the alignment first passes through ChangeBiDiModeAlignment, so the chosen prefix can differ
    /// from AAlignment as given.
    /// </summary>
    internal void DoRightToLeftAlignment(ref string Str, TAlignment AAlignment, bool ARTLAlignment)
    {
      if (ARTLAlignment)
      {
        Borland.Vcl.Units.Controls.ChangeBiDiModeAlignment(ref AAlignment);
      }
      if (AAlignment != TAlignment.taRightJustify)
      {
        if (AAlignment == TAlignment.taCenter)
        {
          Borland.Delphi.Units.System.Insert("\t", ref Str, 1);
        }
      }
      else
      {
        Borland.Delphi.Units.System.Insert("\t\t", ref Str, 1);
      }
    }
    /// <summary>
    /// Copies the contents of Value into the existing collection with Assign, so FPanels keeps its
    /// identity and its link back to this bar.
    /// </summary>
    internal void SetPanels(TStatusPanels Value)
    {
      this.FPanels.Assign(Value);
    }
    internal void SetSimplePanel(bool Value)
    {
      if (this.FSimplePanel != Value)
      {
        this.FSimplePanel = Value;
        // Without a handle only the field changes; CreateWnd sends the same message with 1 once
        // the window exists, so the mode is not lost.
        if (this.HandleAllocated())
        {
          Borland.Vcl.Units.ComCtrls.SendMessage(this.Handle, 1033u, (sbyte)(this.FSimplePanel ? 1 : 0), 0);
        }
      }
    }
    /// <summary>
    /// Adds the alignment prefix to FSimpleText itself and sends the whole string as one text, with
    /// the right-to-left reading flag looked up from ReadingFlags by UseRightToLeftReading.
    /// </summary>
    internal void UpdateSimpleText()
    {
      this.DoRightToLeftAlignment(ref this.FSimpleText, TAlignment.taLeftJustify, this.UseRightToLeftAlignment());
      if (this.HandleAllocated())
      {
        Borland.Vcl.Units.Messages.SendTextMessage(this.Handle, (uint)Borland.Vcl.Units.ComCtrls._SB_SETTEXT, (int)(255 | ReadingFlags.RTLReading[this.UseRightToLeftReading() ? 1 : 0]), this.FSimpleText);
      }
    }
    /// <summary>
    /// Sends text only when CompareStrings reports a difference, so assigning the same text does
    /// not repaint.
    /// </summary>
    internal void SetSimpleText([In] string Value)
    {
      if (Borland.Delphi.Units.System.CompareStrings(this.FSimpleText, Value) != 0)
      {
        this.FSimpleText = Value;
        this.UpdateSimpleText();
      }
    }
    /// <summary>
    /// Records the request and refreshes FSizeGripValid without recreating, then recreates once so
    /// CreateParams picks up both flags.
    /// </summary>
    internal void SetSizeGrip(bool Value)
    {
      if (this.FSizeGrip != Value)
      {
        this.FSizeGrip = Value;
        this.ValidateSizeGrip(false);
        this.RecreateWnd();
      }
    }
    /// <summary>
    /// Does nothing unless UseSystemFont is on; the colour is set after the font is replaced, so it
    /// applies to the new font.
    /// </summary>
    internal void SyncToSystemFont()
    {
      if (this.FUseSystemFont)
      {
        this.Font = Borland.Vcl.Units.Forms.Screen.HintFont;
        this.Font.Color = (TColor)Borland.Vcl.Units.Graphics.clBtnText;
      }
    }
    /// <summary>
    /// Works in two phases. When Repaint is false it marks the panel and invalidates only that
    /// part's rectangle, which the window reports back through a struct message. When Repaint is
    /// true it sends the text of a marked panel, with its flags, and clears the mark. Without a
    /// handle it does nothing, so changes made before the window exists are applied by CreateWnd.
    /// </summary>
    internal void UpdatePanel(int Index, bool Repaint)
    {
      if (this.HandleAllocated())
      {
        TStatusPanel panel = this.Panels[Index];
        if (!Repaint)
        {
          panel.FUpdateNeeded = true;
          TRect rect = default(TRect);
          object boxedRect = rect;
          Borland.Vcl.Units.Messages.SendGetStructMessage(this.Handle, 1034u, panel.Index, ref boxedRect, false);
          rect = (TRect)boxedRect;
          Borland.Vcl.Units.Windows.InvalidateRect(this.Handle, ref rect, true);
        }
        else
        {
          // Unmarked panels are skipped, so each paint resends only the panels changed since the
          // last one.
          if (panel.FUpdateNeeded)
          {
            panel.FUpdateNeeded = false;
            int i = 0;
            // pbNone maps to 256 and pbRaised to 512; any other bevel leaves 0 in the flag word.
            switch (panel.Bevel)
            {
              case TStatusPanelBevel.pbNone:
                i = 256;
                break;
              case TStatusPanelBevel.pbRaised:
                i = 512;
                break;
            }
            if (panel.UseRightToLeftReading())
            {
              // 1024 is the same value ReadingFlags.RTLReading holds for right-to-left reading.
              i |= 1024;
            }
            if (panel.Style == TStatusPanelStyle.psOwnerDraw)
            {
              i |= 4096;
            }
            string str = panel.Text;
            // Both branches add the same tab prefix; the first also lets DoRightToLeftAlignment
            // mirror the alignment for right-to-left layouts.
            if (panel.UseRightToLeftAlignment())
            {
              this.DoRightToLeftAlignment(ref str, panel.Alignment, panel.UseRightToLeftAlignment());
            }
            else
            {
              if (panel.Alignment != TAlignment.taRightJustify)
              {
                if (panel.Alignment == TAlignment.taCenter)
                {
                  Borland.Delphi.Units.System.Insert("\t", ref str, 1);
                }
              }
              else
              {
                Borland.Delphi.Units.System.Insert("\t\t", ref str, 1);
              }
            }
            // The panel index and the flags share one word. For example, panel 2, raised and
            // owner-drawn gives 2 | 512 | 4096 = 4610.
            Borland.Vcl.Units.Messages.SendTextMessage(this.Handle, (uint)Borland.Vcl.Units.ComCtrls._SB_SETTEXT, panel.Index | i, str);
          }
        }
      }
    }
    /// <summary>
    /// UpdateRects rebuilds the part layout from panel widths; UpdateText is passed to UpdatePanel
    /// as Repaint. False marks and invalidates every part; true sends the pending text. The
    /// function returns without doing anything if there is no handle.
    /// </summary>
    internal void UpdatePanels(bool UpdateRects, bool UpdateText)
    {
      if (this.HandleAllocated())
      {
        int count = this.Panels.Count;
        if (UpdateRects)
        {
          // At most 128 parts are sent. The clipped count also limits the UpdatePanel loop below
          // when UpdateRects is true.
          int[] array = new int[128];
          if (count > 128)
          {
            count = 128;
          }
          // With no panels the bar still needs one part: its edge is -1 (the full width) and its
          // text is empty.
          if (count == 0)
          {
            array[0] = -1;
            Borland.Vcl.Units.Messages.SendStructMessage(this.Handle, 1028u, 1, array[0]);
            Borland.Vcl.Units.Messages.SendTextMessage(this.Handle, (uint)Borland.Vcl.Units.ComCtrls._SB_SETTEXT, 0, "");
          }
          else
          {
            // Each entry is a right edge: the running total of widths. For widths 50, 80 and 120
            // the array starts 50, 130, -1. The last width is never added, because the last part
            // always extends to the edge.
            int num = 0;
            int num2 = count - 2;
            for (int i = 0; i <= num2; i++)
            {
              num += this.Panels[i].Width;
              array[i] = num;
            }
            array[count - 1] = -1;
            Borland.Vcl.Units.CommCtrl.SendArrayMessage(this.Handle, 1028u, count, array);
          }
        }
        // count is the clipped value only when UpdateRects was true; otherwise every panel is
        // visited.
        int num3 = count - 1;
        for (int j = 0; j <= num3; j++)
        {
          this.UpdatePanel(j, UpdateText);
        }
      }
    }
    /// <summary>
    /// In panel mode, panels that follow the parent's BiDi mode are refreshed first. Then the
    /// layout and text are rebuilt, because alignment prefixes and reading flags depend on the
    /// mode. In simple mode only the simple text is resent.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.CM_BIDIMODECHANGED)]
    public virtual void CMBiDiModeChanged(ref TMessage Message)
    {
      base.CMBiDiModeChanged(ref Message);
      if (this.HandleAllocated())
      {
        if (!this.SimplePanel)
        {
          int num2 = this.Panels.Count - 1;
          for (int i = 0; i <= num2; i++)
          {
            if (this.Panels[i].ParentBiDiMode)
            {
              this.Panels[i].ParentBiDiModeChanged();
            }
          }
          this.UpdatePanels(true, true);
        }
        else
        {
          this.UpdateSimpleText();
        }
      }
    }
    /// <summary>
    /// Colour is sent to the control only from CreateWnd, so a colour change recreates the window.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Controls.CM_COLORCHANGED)]
    public virtual void CMColorChanged(ref TMessage Message)
    {
      base.CMColorChanged(ref Message);
      this.RecreateWnd();
    }
    /// <summary>
    /// Turning ParentFont on ends the system-font link, so the parent's font is not replaced by the
    /// next SyncToSystemFont.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Controls.CM_PARENTFONTCHANGED)]
    public virtual void CMParentFontChanged(ref TCMParentFontChanged Message)
    {
      base.CMParentFontChanged(ref Message);
      if (this.FUseSystemFont && this.ParentFont)
      {
        this.FUseSystemFont = false;
      }
    }
    [MessageMethod(Borland.Vcl.Units.Messages.CM_SYSCOLORCHANGE)]
    public virtual void CMSysColorChange(ref TMessage Message)
    {
      base.CMSysColorChange(ref Message);
      this.RecreateWnd();
    }
    [MessageMethod(45093)]
    public virtual void CMWinIniChange(ref TWMWinIniChange Message)
    {
      base.CMWinIniChange(ref Message);
      // The system font is resynced only for these two WParam values.
      if (Message.WParam == 0 || Message.WParam == 42)
      {
        this.SyncToSystemFont();
      }
    }
    [MessageMethod(Borland.Vcl.Units.Controls.CM_SYSFONTCHANGED)]
    public virtual void CMSysFontChanged(ref TMessage Message)
    {
      base.CMSysFontChanged(ref Message);
      this.SyncToSystemFont();
    }
    /// <summary>
    /// Binds the shared canvas to the item's DC with the bar's font and a solid btnFace brush, then
    /// lets DrawPanel paint the panel at itemID. Unbinding and restoring the saved DC are in
    /// finally, so an exception in a handler still leaves the DC and canvas as they were. Result 1
    /// marks the item as drawn.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.CN_DRAWITEM)]
    public virtual void CNDrawItem(ref TWMDrawItem Message)
    {
      tagDRAWITEMSTRUCT draw = Message.DrawItemStruct;
      // SaveDC runs before any canvas setting touches the DC, so RestoreDC can undo the font and
      // brush that were selected.
      int num3 = Borland.Vcl.Units.Windows.SaveDC(draw.hDC);
      this.FCanvas.Lock();
      try
      {
        this.FCanvas.Handle = draw.hDC;
        this.FCanvas.Font = this.Font;
        this.FCanvas.Brush.Color = (TColor)Borland.Vcl.Units.Graphics.clBtnFace;
        this.FCanvas.Brush.Style = TBrushStyle.bsSolid;
        this.DrawPanel(this.Panels[(int)draw.itemID], draw.rcItem);
      }
      finally
      {
        this.FCanvas.Handle = 0u;
        this.FCanvas.Unlock();
        Borland.Vcl.Units.Windows.RestoreDC(draw.hDC, num3);
      }
      Message.Result = 1;
    }
    /// <summary>
    /// With themes enabled, the status background element is painted over the whole client area and
    /// the message is marked handled; otherwise default erasing applies.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
    public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
    {
      if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
      {
        TThemedElementDetails elementDetails = Borland.Vcl.Units.Themes.ThemeServices().GetElementDetails(TThemedStatus.tsStatusRoot);
        Borland.Vcl.Units.Themes.ThemeServices().DrawElement(Message.DC, elementDetails, this.ClientRect);
        Message.Result = 1;
      }
      else
      {
        base.WMEraseBkgnd(ref Message);
      }
    }
    /// <summary>
    /// Reports the length of SimpleText, or 0 when it is null, not the length of the window text.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.WM_GETTEXTLENGTH)]
    public virtual void WMGetTextLength(ref TWMNoParams Message)
    {
      Message.Result = this.FSimpleText != null ? this.FSimpleText.Length : 0;
    }
    /// <summary>
    /// Sends the text of panels marked since the last paint before the base paint runs, so a part
    /// is redrawn with its current text.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.WM_PAINT)]
    public virtual void WMPaint(ref TWMPaint Message)
    {
      this.UpdatePanels(false, true);
      base.WMPaint(ref Message);
    }
    [MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
    public virtual void WMSize(ref TWMSize Message)
    {
      // Resize runs only when bit 1 of ComponentState is clear; Repaint runs in both cases.
      if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
      {
        this.Resize();
      }
      base.Repaint();
    }
    /// <summary>
    /// Enabling the system font clears ParentFont first, then applies the hint font; disabling
    /// keeps the current font.
    /// </summary>
    internal void SetUseSystemFont([In] bool Value)
    {
      if (this.FUseSystemFont != Value)
      {
        this.FUseSystemFont = Value;
        if (Value)
        {
          if (this.ParentFont)
          {
            this.ParentFont = false;
          }
          this.SyncToSystemFont();
        }
      }
    }
    /// <summary>
    /// The grip is valid only when the parent form is sizeable and the bar's bottom-right corner
    /// meets the form's client bottom-right. For example, with a 400x300 client and a bar 400 wide
    /// and 19 high at the bottom, the corner maps to (400, 300) and the grip is valid. ARecreate
    /// recreates the window only when validity changes.
    /// </summary>
    internal void ValidateSizeGrip(bool ARecreate)
    {
      bool flag = false;
      var tForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
      if (tForm != null)
      {
        TFormBorderStyle borderStyle = tForm.BorderStyle;
        if (borderStyle == TFormBorderStyle.bsSizeable || borderStyle == TFormBorderStyle.bsSizeToolWin)
        {
          // Maps the bar's own (Width, Height) into form coordinates, which compares the bar's
          // outer corner with the form's client corner.
          TPoint tPoint = this.ClientToParent(Borland.Vcl.Units.Types.Point(this.Width, this.Height), tForm);
          flag = (tPoint.X == ((TControl)tForm).ClientWidth && tPoint.Y == ((TControl)tForm).ClientHeight);
        }
      }
      if (flag != this.FSizeGripValid)
      {
        this.FSizeGripValid = flag;
        if (ARecreate)
        {
          this.RecreateWnd();
        }
      }
    }
    /// <summary>
    /// With the system font in use, ScalingFlags is set to sfTop before the base scaling runs.
    /// </summary>
    protected internal override void ChangeScale(int M, int D)
    {
      if (this.UseSystemFont)
      {
        this.ScalingFlags = TScalingFlags.sfTop;
      }
      base.ChangeScale(M, D);
    }
    /// <summary>
    /// Starts from GetPanelClass's factory and lets OnCreatePanelClass replace it. The result is
    /// cast with as, so a factory producing another type gives null, and AddItem then adds nothing.
    /// </summary>
    protected internal virtual TStatusPanel CreatePanel()
    {
      TStatusPanel.StatusPanelFactory panelClass = this.GetPanelClass();
      if (this.FOnCreatePanelClass != null)
      {
        this.FOnCreatePanelClass(this, ref panelClass);
      }
      return panelClass.CreateInstance((TCollection)this.Panels) as TStatusPanel;
    }
    protected internal virtual TStatusPanels CreatePanels()
    {
      return new TStatusPanels(this);
    }
    /// <summary>
    /// The size grip style goes on only when both FSizeGrip and FSizeGripValid hold; otherwise the
    /// first GripFlags entry is used.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      Borland.Vcl.Units.ComCtrls.InitCommonControl(4);
      base.CreateParams(ref Params);
      this.CreateSubClass(ref Params, "msctls_statusbar32");
      int gripIndex;
      if (!this.FSizeGrip || !this.FSizeGripValid)
      {
        gripIndex = 0;
      }
      else
      {
        gripIndex = 1;
      }
      Params.Style = Params.Style | GripFlags.GripStyles[gripIndex];
      if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
      {
        // With themes the two low class-style bits are set; without themes the mask 4294967292
        // clears just those two bits.
        Params.WindowClass.style |= 3u;
      }
      else
      {
        Params.WindowClass.style &= 4294967292u;
      }
    }
    /// <summary>
    /// Rebuilds the control's state each time the window is created or recreated.
    /// </summary>
    protected internal override void CreateWnd()
    {
      // Runs before base.CreateWnd so the grip validity read by CreateParams matches the current
      // bounds.
      this.ValidateSizeGrip(false);
      base.CreateWnd();
      // Sends the current Color, converted by ColorToRGB.
      Borland.Vcl.Units.ComCtrls.SendMessage(this.Handle, 8193u, 0, Borland.Vcl.Units.Graphics.ColorToRGB(this.Color));
      // Sets the parts and marks every panel, so the first paint sends all panel text.
      this.UpdatePanels(true, false);
      // Empty simple text is not sent; simple mode is re-entered after the text is set.
      if (Borland.Delphi.Units.System.CompareStrings(this.FSimpleText, "") != 0)
      {
        Borland.Vcl.Units.Messages.SendTextMessage(this.Handle, (uint)Borland.Vcl.Units.ComCtrls._SB_SETTEXT, 255, this.FSimpleText);
      }
      if (this.FSimplePanel)
      {
        Borland.Vcl.Units.ComCtrls.SendMessage(this.Handle, 1033u, 1, 0);
      }
    }
    /// <summary>
    /// Returns true only when an OnHint handler ran; ExecuteAction then leaves the hint to the
    /// handler.
    /// </summary>
    protected internal virtual bool DoHint()
    {
      bool result;
      if (this.FOnHint != null)
      {
        this.FOnHint(this);
        result = true;
      }
      else
      {
        result = false;
      }
      return result;
    }
    /// <summary>
    /// A handler replaces the default drawing completely; without one the rectangle is only filled
    /// with the brush CNDrawItem set.
    /// </summary>
    protected internal virtual void DrawPanel(TStatusPanel Panel, [In] TRect Rect)
    {
      if (this.FOnDrawPanel != null)
      {
        this.FOnDrawPanel(this, Panel, Rect);
        return;
      }
      this.FCanvas.FillRect(Rect);
    }
    protected internal virtual TStatusPanel.StatusPanelFactory GetPanelClass()
    {
      return TStatusPanel.StatusPanelFactory.SingletonInstance;
    }
    /// <summary>
    /// Font is stored only when none of the system font, parent font or desktop font supplies it.
    /// </summary>
    protected internal bool IsFontStored()
    {
      return !this.FUseSystemFont && !this.ParentFont && !this.DesktopFont;
    }
    protected internal override void SetParent(TWinControl AParent)
    {
      base.SetParent(AParent);
    }
    /// <summary>
    /// Sets defaults for a bar docked at the bottom, 19 pixels high and in btnFace colour.
    /// </summary>
    public TCustomStatusBar(Component AOwner) : base(AOwner)
    {
      base.ControlStyle = (TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks);
      this.Color = (TColor)Borland.Vcl.Units.Graphics.clBtnFace;
      this.Height = 19;
      this.Align = TAlign.alBottom;
      // Panels and canvas are created before SyncToSystemFont, which assigns Font.
      this.FPanels = this.CreatePanels();
      this.FCanvas = new TControlCanvas();
      ((TControlCanvas)this.FCanvas).Control = this;
      this.FSizeGrip = true;
      // ParentFont is cleared before FUseSystemFont is set, matching the rule that the two are
      // never both on.
      this.ParentFont = false;
      this.FUseSystemFont = true;
      this.SyncToSystemFont();
    }
    /// <summary>
    /// Disposed_ guards against freeing the canvas and panels twice; they are freed before the base
    /// class is disposed.
    /// </summary>
    public override void Dispose()
    {
      if (!this.Disposed_)
      {
        this.FCanvas.Free();
        this.FPanels.Free();
        base.Dispose();
        this.Disposed_ = true;
      }
    }
    public override bool ExecuteAction(TBasicAction Action)
    {
      bool handled;
      // Conditions are checked left to right, so OnHint fires only when AutoHint is on, bit 16 of
      // ComponentState is clear and the action is a THintAction. If the handler runs, the action
      // falls to the base class.
      if (this.AutoHint && ((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && Action is THintAction && !this.DoHint())
      {
        // Hints go to SimpleText in simple mode or when there are no panels; otherwise they
        // replace panel 0's text.
        if (this.SimplePanel || this.Panels.Count == 0)
        {
          this.SimpleText = ((THintAction)Action).Hint;
        }
        else
        {
          this.Panels[0].Text = ((THintAction)Action).Hint;
        }
        handled = true;
      }
      else
      {
        handled = base.ExecuteAction(Action);
      }
      return handled;
    }
    /// <summary>
    /// Reverses the panel order for mirrored layouts. The old first width moves to the new last
    /// panel, and the new first panel takes the space the other panels do not use. For example, on
    /// a 300-wide client with widths 50, 80 and 100, the leftover is 300 - 50 - 80 = 170, and the
    /// result is 170, 80, 50.
    /// </summary>
    public override void FlipChildren(bool AllLevels)
    {
      if (this.HandleAllocated() && !this.SimplePanel && this.Panels.Count > 0)
      {
        // Subtracts every width except the last from the client width; this remainder becomes the
        // new first panel's width.
        int clientWidth = this.ClientWidth;
        int width = this.Panels[0].Width;
        int num2 = this.Panels.Count - 2;
        for (int j = 0; j <= num2; j++)
        {
          clientWidth -= this.Panels[j].Width;
        }
        // A temporary copy is needed because assigning back in reverse would otherwise read panels
        // already overwritten.
        var tStatusPanels = new TStatusPanels(this);
        try
        {
          int num4 = this.Panels.Count - 1;
          for (int k = 0; k <= num4; k++)
          {
            var tStatusPanel = tStatusPanels.Add();
            tStatusPanel.Assign(this.Panels[k]);
          }
          int num6 = this.Panels.Count - 1;
          for (int l = 0; l <= num6; l++)
          {
            this.Panels[l].Assign(tStatusPanels[this.Panels.Count - l - 1]);
          }
        }
        finally
        {
          tStatusPanels.Free();
        }
        // With a single panel the reversal changes nothing, so its width is kept.
        if (this.Panels.Count > 1)
        {
          this.Panels[this.Panels.Count - 1].Width = width;
          this.Panels[0].Width = clientWidth;
        }
        this.UpdatePanels(true, true);
      }
    }
    /// <summary>
    /// Moving or resizing the bar can put it into or out of the form's corner, so grip validity is
    /// checked again and the window is recreated if it changed.
    /// </summary>
    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      base.SetBounds(ALeft, ATop, AWidth, AHeight);
      this.ValidateSizeGrip(true);
    }
    [BrowsableAttribute(false)]
    public TCanvas Canvas
    {
      get
      {
        return this.FCanvas;
      }
    }
    [BrowsableAttribute(false)]
    public bool AutoHint
    {
      get
      {
        return this.FAutoHint;
      }
      set
      {
        this.FAutoHint = value;
      }
    }
    [BrowsableAttribute(false)]
    public TStatusPanels Panels
    {
      get
      {
        return this.FPanels;
      }
      set
      {
        this.SetPanels(value);
      }
    }
    [BrowsableAttribute(false)]
    public bool SimplePanel
    {
      get
      {
        return this.FSimplePanel;
      }
      set
      {
        this.SetSimplePanel(value);
      }
    }
    [BrowsableAttribute(false)]
    public string SimpleText
    {
      get
      {
        return this.FSimpleText;
      }
      [param: In]
      set
      {
        this.SetSimpleText(value);
      }
    }
    [BrowsableAttribute(false)]
    public bool SizeGrip
    {
      get
      {
        return this.FSizeGrip;
      }
      set
      {
        this.SetSizeGrip(value);
      }
    }
    [BrowsableAttribute(false)]
    public bool UseSystemFont
    {
      get
      {
        return this.FUseSystemFont;
      }
      [param: In]
      set
      {
        this.SetUseSystemFont(value);
      }
    }
    /// <summary>
    /// Synchronized accessors for a single-handler slot: add replaces any earlier handler, and
    /// remove clears the slot only when the same delegate is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSBCreatePanelClassEvent get_OnCreatePanelClass()
    {
      return this.FOnCreatePanelClass;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCreatePanelClass(TSBCreatePanelClassEvent Value)
    {
      this.FOnCreatePanelClass = Value;
    }
    [BrowsableAttribute(false)]
    public event TSBCreatePanelClassEvent OnCreatePanelClass
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnCreatePanelClass(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.get_OnCreatePanelClass() == value)
        {
          this.set_OnCreatePanelClass(null);
        }
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnHint()
    {
      return this.FOnHint;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(TNotifyEvent Value)
    {
      this.FOnHint = Value;
    }
    [BrowsableAttribute(false)]
    public event TNotifyEvent OnHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnHint(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.get_OnHint() == value)
        {
          this.set_OnHint(null);
        }
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomDrawPanelEvent get_OnDrawPanel()
    {
      return this.FOnDrawPanel;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawPanel(TCustomDrawPanelEvent Value)
    {
      this.FOnDrawPanel = Value;
    }
    [BrowsableAttribute(false)]
    public event TCustomDrawPanelEvent OnDrawPanel
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnDrawPanel(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.get_OnDrawPanel() == value)
        {
          this.set_OnDrawPanel(null);
        }
      }
    }
    /// <summary>
    /// Forces the ComCtrls unit's static initialization before this type is used.
    /// </summary>
    static TCustomStatusBar()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
    }
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class StatusBarClassInfo : TWinControl.WinControlFactory
    {
      /// <summary>
      /// Factory for TCustomStatusBar, with a shared instance set up in the static constructor; its
      /// parent link is TWinControl's default factory.
      /// </summary>
      public static StatusBarClassInfo SingletonInstance;
      public StatusBarClassInfo()
      {
        this.FInstanceTypeHandle = typeof(TCustomStatusBar).TypeHandle;
        this.FClassParent = TWinControl.WinControlFactory.DefaultInstance;
      }
      static StatusBarClassInfo()
      {
        SingletonInstance = new TCustomStatusBar.StatusBarClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomStatusBar).TypeHandle);
      }
      public override object CreateInstance(Component AOwner)
      {
        return new TCustomStatusBar(AOwner);
      }
    }
  }
  [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
  public partial class TStatusPanels : TCollection
  {
    /// <summary>
    /// The bar that owns this collection; Update and AddItem forward to it.
    /// </summary>
    internal TCustomStatusBar FStatusBar;

    internal TStatusPanel GetItem(int Index)
    {
      return base.GetItem(Index) as TStatusPanel;
    }
    internal void SetItem(int Index, TStatusPanel Value)
    {
      base.SetItem(Index, Value);
    }
    /// <summary>
    /// Reports the status bar as owner.
    /// </summary>
    protected override MarshalByRefObject GetOwner()
    {
      return this.FStatusBar;
    }
    /// <summary>
    /// A null item means the whole collection changed, so the part layout is rebuilt; a single item
    /// only marks and invalidates its own part.
    /// </summary>
    protected internal override void Update(TCollectionItem Item)
    {
      if (Item != null)
      {
        this.FStatusBar.UpdatePanel(Item.Index, false);
      }
      else
      {
        this.FStatusBar.UpdatePanels(true, false);
      }
    }
    public TStatusPanels(TCustomStatusBar StatusBar) : base(TStatusPanel.StatusPanelFactory.SingletonInstance)
    {
      this.FStatusBar = StatusBar;
    }
    public TStatusPanel Add()
    {
      return base.Add() as TStatusPanel;
    }
    /// <summary>
    /// A null Item is created through the bar's CreatePanel. A given Item is moved into this
    /// collection. An Index below zero becomes Count - 1, read after Collection has been set. If
    /// CreatePanel returns null, null is returned and nothing is added.
    /// </summary>
    public TStatusPanel AddItem(TStatusPanel Item, int Index)
    {
      TStatusPanel tStatusPanel;
      if (Item == null)
      {
        tStatusPanel = this.FStatusBar.CreatePanel();
      }
      else
      {
        tStatusPanel = Item;
      }
      if (tStatusPanel != null)
      {
        tStatusPanel.Collection = this;
        if (Index < 0)
        {
          Index = base.Count - 1;
        }
        tStatusPanel.Index = Index;
      }
      return tStatusPanel;
    }
    /// <summary>
    /// Creates a panel through the bar's factory hook at the given position.
    /// </summary>
    public TStatusPanel Insert(int Index)
    {
      return this.AddItem(null, Index);
    }
    [IndexerName("Items")]
    [BrowsableAttribute(false)]
    public TStatusPanel this[int Index]
    {
      get
      {
        return this.GetItem(Index);
      }
      set
      {
        this.SetItem(Index, value);
      }
    }
    static TStatusPanels()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
    }
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class StatusPanelsClassInfo : TCollection.CollectionClass2
    {
      /// <summary>
      /// Factory for TStatusPanels, with a shared instance created in its static constructor.
      /// </summary>
      public static StatusPanelsClassInfo SingletonInstance;
      public StatusPanelsClassInfo()
      {
        this.FInstanceTypeHandle = typeof(TStatusPanels).TypeHandle;
        this.FClassParent = TCollection.CollectionClass2.Instance;
      }
      static StatusPanelsClassInfo()
      {
        SingletonInstance = new TStatusPanels.StatusPanelsClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TStatusPanels).TypeHandle);
      }
      public virtual object CreateInstance(TCustomStatusBar StatusBar)
      {
        return new TStatusPanels(StatusBar);
      }
    }
  }
  [TUnitNameAttribute("Borland.Vcl.ActnList")]
  public partial class TActionList : TCustomActionList
  {
    /// <summary>
    /// Makes the inherited Images and State browsable; the property and event accessors below
    /// forward to TCustomActionList unchanged.
    /// </summary>
    [BrowsableAttribute(true)]
    public TCustomImageList Images
    {
      get
      {
        return base.Images;
      }
      set
      {
        base.Images = value;
      }
    }
    [BrowsableAttribute(true)]
    [DefaultValue((short)0)]
    public TActionListState State
    {
      get
      {
        return base.State;
      }
      [param: In]
      set
      {
        base.State = value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange()
    {
      return base.get_OnChange();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value)
    {
      base.set_OnChange(Value);
    }
    /// <summary>
    /// Add and remove forward to the base event; unlike the status bar events, this does not
    /// replace a handler here.
    /// </summary>
    public event TNotifyEvent OnChange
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
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TActionEvent get_OnExecute()
    {
      return base.get_OnExecute();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExecute(TActionEvent Value)
    {
      base.set_OnExecute(Value);
    }
    public event TActionEvent OnExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnExecute += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExecute -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnStateChange()
    {
      return base.get_OnStateChange();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStateChange(TNotifyEvent Value)
    {
      base.set_OnStateChange(Value);
    }
    public event TNotifyEvent OnStateChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStateChange += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStateChange -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TActionEvent get_OnUpdate()
    {
      return base.get_OnUpdate();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TActionEvent Value)
    {
      base.set_OnUpdate(Value);
    }
    public event TActionEvent OnUpdate
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnUpdate += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnUpdate -= value;
      }
    }
    /// <summary>
    /// Forces the ActnList unit's static initialization before TActionList is used.
    /// </summary>
    static TActionList()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
    }
    public TActionList(Component AOwner) : base(AOwner)
    {
    }
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ActionListClassInfo : TCustomActionList.MetaClass
    {
      public static ActionListClassInfo SingletonInstance;
      /// <summary>
      /// Factory for TActionList; its parent link is TCustomActionList's factory instance.
      /// </summary>
      public ActionListClassInfo()
      {
        this.FInstanceTypeHandle = typeof(TActionList).TypeHandle;
        this.FClassParent = TCustomActionList.MetaClass.Instance2;
      }
      static ActionListClassInfo()
      {
        SingletonInstance = new TActionList.ActionListClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TActionList).TypeHandle);
      }
      public override object CreateInstance(Component AOwner)
      {
        return new TActionList(AOwner);
      }
    }
  }

  // The SB_SETTEXT flag TCustomStatusBar sets for right-to-left reading: SBT_RTLREADING.
  internal static class ReadingFlags
  {
    internal static readonly int[] RTLReading = { 0, 0x400 };
  }

  // The style TCustomStatusBar.CreateParams gives the bar, by whether it shows a size grip: CCS_TOP, SBARS_SIZEGRIP.
  internal static class GripFlags
  {
    internal static readonly uint[] GripStyles = { 0x1, 0x100 };
  }
}
