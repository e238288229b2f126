/*
 * Draws a text caption onto its owner's surface and can resize itself to fit that text. Setters
 * store a field and repaint, and re-measure when the size can change. AdjustBounds and Paint both
 * go through DoDrawText, which reads GetLabelText. AdjustBounds measures on a temporary screen
 * device context and then calls SetBounds. Paint offsets the rectangle for vertical layout and
 * draws. CMDialogChar and the notification pair tie the caption's accelerator key to a focus
 * control, and that link is cleared when that control is removed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;

namespace Borland.Vcl
{
        [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.StdCtrls")]
        public partial class TCustomLabel : TGraphicControl  {
                /// <summary>
                /// Index into LabelPaintFlags.LabelAlignments. It is read only by Paint.
                /// AdjustBounds reads it only to decide which edge stays fixed.
                /// </summary>
                internal TAlignment FAlignment;
                /// <summary>
                /// Index into LabelEllipsisFlags.Ellipsis. It is honoured only while FAutoSize is
                /// false, so the setters keep the two exclusive.
                /// </summary>
                internal TEllipsisPosition FEllipsisPosition;
                /// <summary>
                /// Control that receives focus when the caption's accelerator is pressed. It is
                /// registered for free notification so Notification can set it to null before it
                /// dangles.
                /// </summary>
                internal TWinControl FFocusControl;
                internal TTextLayout FLayout;
                /// <summary>
                /// When false, DoDrawText adds DT_NOPREFIX so '&amp;' is drawn literally, and
                /// CMDialogChar ignores accelerators.
                /// </summary>
                internal bool FShowAccelChar;
                /// <summary>
                /// Becomes true once Transparent is assigned. stored_Transparent returns it, so the
                /// theme-dependent default set in the constructor is not streamed.
                /// </summary>
                internal bool FTransparentSet;
                /// <summary>
                /// Selects index 1 of both LabelWordWraps tables. Changing it re-runs AdjustBounds
                /// because wrapping changes the measured size.
                /// </summary>
                internal bool FWordWrap;

                /// <summary>
                /// Raw Win32 DrawText flags used directly here. Word-break, alignment and ellipsis
                /// bits come from the static tables after the class.
                /// </summary>
                private const int DT_EXPANDTABS = 0x40;
                private const int DT_CALCRECT = 0x400;
                private const int DT_NOPREFIX = 0x800;

                /// <summary>
                /// Transparency is not stored in a field. It is the absence of csOpaque in
                /// ControlStyle, which is what Paint checks before filling the background.
                /// </summary>
                internal bool  GetTransparent() {
                        bool  GetTransparent_result = default(bool) ;
                        GetTransparent_result = !(((((Borland.Vcl.TCustomLabel)(this)) .  ControlStyle) & Borland.Vcl.TControlStyle.csOpaque) != 0);
                        return GetTransparent_result;
                }
                
                internal void  SetAlignment( Borland.Vcl.TAlignment  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FAlignment != Value) {
                                this.FAlignment = Value;
                                ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        }
                }
                
                /// <summary>
                /// Choosing an ellipsis turns FAutoSize off directly, without AdjustBounds. An
                /// autosized label would grow to fit the text, and DoDrawText skips ellipsis
                /// handling while FAutoSize is set.
                /// </summary>
                internal void  SetEllipsisPosition( Borland.Vcl.TEllipsisPosition  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FEllipsisPosition != Value) {
                                this.FEllipsisPosition = Value;
                                this.FAutoSize = false;
                                ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        }
                }
                
                /// <summary>
                /// The old focus control, if any, is simply replaced. A null value clears the link
                /// without registering anything.
                /// </summary>
                internal void  SetFocusControl( Borland.Vcl.TWinControl  Value) {
                        this.FFocusControl = Value;
                        if (((object)(Value)) != null) {
                                ((Borland.Vcl.TWinControl)(Value)) . FreeNotification(this);
                        }
                }
                
                internal void  SetShowAccelChar( bool  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FShowAccelChar != Value) {
                                this.FShowAccelChar = Value;
                                ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        }
                }
                
                /// <summary>
                /// The flag is set even when the value is unchanged, so assigning the current value
                /// still marks the property as explicitly set for streaming.
                /// </summary>
                internal void  SetTransparent( bool  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  Transparent != Value) {
                                if (Value) {
                                        ((Borland.Vcl.TCustomLabel)(this)) . ControlStyle &= ~Borland.Vcl.TControlStyle.csOpaque;
                                } else {
                                        ((Borland.Vcl.TCustomLabel)(this)) . ControlStyle |= Borland.Vcl.TControlStyle.csOpaque;
                                }
                                ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        }
                        this.FTransparentSet = true;
                }
                
                internal void  SetLayout( Borland.Vcl.TTextLayout  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FLayout != Value) {
                                this.FLayout = Value;
                                ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        }
                }
                
                /// <summary>
                /// Bounds are recomputed before the repaint so the invalidated area matches the new
                /// size.
                /// </summary>
                internal void  SetWordWrap( bool  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FWordWrap != Value) {
                                this.FWordWrap = Value;
                                ((Borland.Vcl.TCustomLabel)(this)) . AdjustBounds();
                                ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        }
                }
                
                /// <summary>
                /// New caption text may change both the drawn content and the autosized bounds.
                /// </summary>
                [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
                public virtual void CMTextChanged([In,Out] ref Borland.Vcl.TMessage  Message) {
                        ((Borland.Vcl.TCustomLabel)(this)) . Invalidate();
                        ((Borland.Vcl.TCustomLabel)(this)) . AdjustBounds();
                }
                
                /// <summary>
                /// The base handler runs first so the new font is in place before AdjustBounds
                /// measures with it.
                /// </summary>
                [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_FONTCHANGED)]
                public virtual void CMFontChanged([In,Out] ref Borland.Vcl.TMessage  Message) {
                        base.CMFontChanged(ref Message);
                        ((Borland.Vcl.TCustomLabel)(this)) . AdjustBounds();
                }
                
                /// <summary>
                /// The dialog key is handled only when all four hold: a focus control exists, the
                /// label is enabled, accelerators are shown, and IsAccel matches the key to the
                /// '&amp;'-marked character of Caption.
                /// </summary>
                [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_DIALOGCHAR)]
                public virtual void CMDialogChar([In,Out] ref Borland.Vcl.TWMKey  Message) {
                        if ((((object)( ((Borland.Vcl.TCustomLabel)(this)) . FFocusControl)) != null) && ((Borland.Vcl.TCustomLabel)(this)) . Enabled && ((Borland.Vcl.TCustomLabel)(this)) . ShowAccelChar && Borland.Vcl.Units.Forms.IsAccel(Message.CharCode, ((Borland.Vcl.TCustomLabel)(this)) . Caption)) {
                                { Borland.Vcl.TWinControl __with1 = ((Borland.Vcl.TCustomLabel)(this)) . FFocusControl;
                                        // Result is set to 1 only when focus actually moved.
                                        // Otherwise the message counts as not handled.
                                        if (__with1 .  CanFocus()) {
                                                __with1 .  SetFocus();
                                                ((Borland.Vcl.TWMNoParams)(Message)) . Result = 1;
                                        }
                                }
                        }
                }
                
                /// <summary>
                /// Nothing happens while the component is being read from a stream. Loaded calls
                /// this again once all properties are in place, so measuring with partial state is
                /// avoided.
                /// </summary>
                protected internal virtual void  AdjustBounds() {
                        if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csReading) == 0){
                                if (((Borland.Vcl.TCustomLabel)(this)) .  FAutoSize) {
                                        // Measures on a screen device context borrowed for the
                                        // call. It is attached to Canvas.Handle, then detached
                                        // (set to 0) before ReleaseDC so the canvas never keeps a
                                        // released handle.
                                        uint DC = default(uint) ;
                                        int X = default(int) ;
                                        Borland.Vcl.TRect rect = default(Borland.Vcl.TRect) ;
                                        // ClientRect starts at the origin, so after DT_CALCRECT,
                                        // rect.Right and rect.Bottom serve directly as the new
                                        // width and height.
                                        rect = ((Borland.Vcl.TCustomLabel)(this)) . ClientRect;
                                        DC = Borland.Vcl.Units.Windows.GetDC(0);
                                        ((Borland.Vcl.TCustomLabel)(this)) . Canvas.Handle = DC;
                                        ((Borland.Vcl.TCustomLabel)(this)) . DoDrawText( ref rect, (DT_EXPANDTABS | DT_CALCRECT) | Borland.Vcl.LabelBoundsFlags.LabelWordWraps[((Borland.Vcl.TCustomLabel)(this)) . FWordWrap ? 1 : 0]);
                                        ((Borland.Vcl.TCustomLabel)(this)) . Canvas.Handle = 0;
                                        Borland.Vcl.Units.Windows.ReleaseDC(0, DC);
                                        // With left or centre alignment the left edge stays put.
                                        // Right justification keeps the right edge instead. For
                                        // example, Left 10, Width 65 and a measured width of 40
                                        // give X = 10 + (65 - 40) = 35, so the right edge stays at
                                        // 75.
                                        X = ((Borland.Vcl.TCustomLabel)(this)) . Left;
                                        Borland.Vcl.TAlignment Alignment = default(Borland.Vcl.TAlignment) ;
                                        Alignment = ((Borland.Vcl.TCustomLabel)(this)) . FAlignment;
                                        // Under right-to-left reading the alignment is mirrored
                                        // first, so the edge that stays fixed follows the
                                        // alignment as displayed.
                                        if (((Borland.Vcl.TCustomLabel)(this)) . UseRightToLeftAlignment()) {
                                                Borland.Vcl.Units.Controls.ChangeBiDiModeAlignment( ref Alignment);
                                        }
                                        if (Alignment == Borland.Vcl.TAlignment.taRightJustify) {
                                                X = X + (((Borland.Vcl.TCustomLabel)(this)) . Width - rect.Right);
                                        }
                                        ((Borland.Vcl.TCustomLabel)(this)) . SetBounds(X,((Borland.Vcl.TCustomLabel)(this)) . Top,rect.Right,rect.Bottom);
                                }
                        }
                }
                
                /// <summary>
                /// Both measures (when DT_CALCRECT is in Flags) and paints the label text into
                /// Rect. The rectangle is passed by reference, so callers get the measured size
                /// back in it.
                /// </summary>
                protected internal virtual void  DoDrawText( ref Borland.Vcl.TRect  Rect, int  Flags) {
                        int RemLen = default(int) ;
                        int ResultHeight = default(int) ;
                        string Text = default(string) ;
                        Text = ((Borland.Vcl.TCustomLabel)(this)) . GetLabelText();
                        // When measuring, an empty caption, or a lone '&' that prefix processing
                        // would hide, is padded with a space so the measurement is based on at
                        // least one character.
                        if ((Flags & DT_CALCRECT) != 0) {
                                if (Borland.Delphi.Units.System.CompareStr(Text, "") == 0 || (((Borland.Vcl.TCustomLabel)(this)) .  FShowAccelChar && Text[0] == '&' && ((Text != null ? (Text) . Length : 0) == 1))) {
                                        Text = Text + " ";
                                }
                        }
                        if (!((Borland.Vcl.TCustomLabel)(this)) . FShowAccelChar) {
                                Flags = Flags | DT_NOPREFIX;
                        }
                        // Adds the bidi-mode reading flags for this control and assigns the font
                        // before any width or height is taken from the canvas.
                        Flags = ((Borland.Vcl.TCustomLabel)(this)) . DrawTextBiDiModeFlags(Flags);
                        ((Borland.Vcl.TCustomLabel)(this)) . Canvas.Font = ((Borland.Vcl.TCustomLabel)(this)) . Font;
                        // Ellipsis handling runs only for a chosen ellipsis position on a label
                        // that is not autosized. Tab expansion is dropped whenever an ellipsis
                        // flag is used.
                        if (((byte)(((Borland.Vcl.TCustomLabel)(this)) .  FEllipsisPosition)) != (int) ((byte) Borland.Vcl.TEllipsisPosition.epNone) && !((Borland.Vcl.TCustomLabel)(this)) . FAutoSize) {
                                string drawstr1 = default(string) ;
                                drawstr1 = Text;
                                Flags = Flags & ~DT_EXPANDTABS;
                                Flags = Flags | Borland.Vcl.LabelEllipsisFlags.Ellipsis[((int) ((byte)(((Borland.Vcl.TCustomLabel)(this)) .  FEllipsisPosition)))];
                                // Wrapped text needs its own trimming, because ellipsis flags act
                                // per line. The loop covers only the end and word ellipsis
                                // positions. Path ellipsis relies on the flag alone.
                                if (((Borland.Vcl.TCustomLabel)(this)) .  FWordWrap) {
                                        Borland.Vcl.TRect r = default(Borland.Vcl.TRect) ;
                                        { Borland.Vcl.TEllipsisPosition __with2 = ((Borland.Vcl.TCustomLabel)(this)) . FEllipsisPosition;
                                                if ((((int)( __with2) >= (int) Borland.Vcl.TEllipsisPosition.epEndEllipsis) && ((int)( __with2) <= (int) Borland.Vcl.TEllipsisPosition.epWordEllipsis))) {
                                                        // Each pass measures the candidate string in a
                                                        // rectangle narrowed by the width of "...". It stops
                                                        // once the wrapped height fits the client height or
                                                        // a single font height, or once the text is used up.
                                                        do {
                                                                r = Rect;
                                                                r.Right = r.Right - ((Borland.Vcl.TCustomLabel)(this)) . Canvas.TextWidth("...");
                                                                Borland.Vcl.Units.Windows.DrawText(((Borland.Vcl.TCustomLabel)(this)) . Canvas.Handle, drawstr1, (drawstr1 != null ? (drawstr1) . Length : 0), ref r, (uint)(Flags | DT_CALCRECT));
                                                                ResultHeight = ((int)( (r).Bottom) - (int)( (r).Top));
                                                                if (ResultHeight <= ((Borland.Vcl.TCustomLabel)(this)) . ClientHeight || ResultHeight <= ((Borland.Vcl.TCustomLabel)(this)) . Canvas.Font.Height) {
                                                                        break;
                                                                }
                                                                // LastDelimiter gives the 1-based position of the
                                                                // last space or tab, or 0 if there is none. The text
                                                                // is cut just before that point, or by one character
                                                                // when there is no delimiter. For example, "Hello
                                                                // big world" (last space at 10) becomes "Hello big",
                                                                // then "Hello", then "Hell".
                                                                RemLen = Borland.Vcl.Units.SysUtils.LastDelimiter(" \t", Text);
                                                                if (RemLen == 0) {
                                                                        RemLen = Text != null ? (Text) . Length : 0;
                                                                }
                                                                RemLen = RemLen - 1;
                                                                Text = Borland.Delphi.Units.System.Copy(Text, 1, RemLen);
                                                                drawstr1 = Text + "...";
                                                        } while (!(Borland.Delphi.Units.System.CompareStr(Text, "") == 0));
                                                }
                                        }
                                }
                                // If trimming emptied the text, it stays empty and nothing visible
                                // is drawn. Otherwise the trimmed candidate with "..." replaces
                                // it. Without word wrap, drawstr1 still equals the original text.
                                if (Borland.Delphi.Units.System.CompareStr(Text, "") != 0) {
                                        Text = drawstr1;
                                }
                        }
                        // A disabled label is drawn twice: first in the highlight colour offset by
                        // one pixel down and right, then in the shadow colour at the original
                        // spot, which gives an engraved look. The rectangle is shifted back so
                        // callers see the unshifted position.
                        if (!((Borland.Vcl.TCustomLabel)(this)) . Enabled) {
                                Borland.Vcl.Units.Types.OffsetRect( ref Rect, 1, 1);
                                ((Borland.Vcl.TCustomLabel)(this)) . Canvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnHighlight;
                                Borland.Vcl.Units.Windows.DrawText(((Borland.Vcl.TCustomLabel)(this)) . Canvas.Handle, Text, (Text != null ? (Text) . Length : 0), ref Rect, (uint) Flags);
                                Borland.Vcl.Units.Types.OffsetRect( ref Rect, -1, -1);
                                ((Borland.Vcl.TCustomLabel)(this)) . Canvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnShadow;
                                Borland.Vcl.Units.Windows.DrawText(((Borland.Vcl.TCustomLabel)(this)) . Canvas.Handle, Text, (Text != null ? (Text) . Length : 0), ref Rect, (uint) Flags);
                        }
                        else {
                                Borland.Vcl.Units.Windows.DrawText(((Borland.Vcl.TCustomLabel)(this)) . Canvas.Handle, Text, (Text != null ? (Text) . Length : 0), ref Rect, (uint) Flags);
                        }
                }
                
                /// <summary>
                /// Single source of text for measuring and painting. Overriding it changes both
                /// consistently.
                /// </summary>
                protected internal virtual string GetLabelText() {
                        string GetLabelText_result = default(string) ;
                        GetLabelText_result = ((Borland.Vcl.TCustomLabel)(this)) . Caption;
                        return GetLabelText_result;
                }
                
                /// <summary>
                /// Runs the bounds calculation that AdjustBounds skipped while csReading was set.
                /// </summary>
                protected internal override void  Loaded() {
                        base.Loaded();
                        ((Borland.Vcl.TCustomLabel)(this)) . AdjustBounds();
                }
                
                protected internal override void  Notification( System.ComponentModel.Component  AComponent, Borland.Vcl.TOperation  Operation) {
                        base.Notification(AComponent, Operation);
                        // Clears the focus link when the registered control is removed, so
                        // CMDialogChar never uses a freed control.
                        if (Operation == Borland.Vcl.TOperation.opRemove && object.Equals(AComponent, ((Borland.Vcl.TCustomLabel)(this)) . FFocusControl)) {
                                this.FFocusControl = null;
                        }
                }
                
                /// <summary>
                /// An opaque label fills its client area with Color. The brush is then cleared so
                /// DrawText does not paint a background box behind the glyphs.
                /// </summary>
                protected internal override void  Paint() {
                        Borland.Vcl.TRect Rect = default(Borland.Vcl.TRect) ;
                        int Flags = default(int) ;
                        Borland.Vcl.TCanvas Canvas = default(Borland.Vcl.TCanvas) ;
                        Canvas = ((Borland.Vcl.TCustomLabel)(this)) . Canvas;
                        if (!((Borland.Vcl.TCustomLabel)(this)) . Transparent) {
                                Canvas.Brush.Color = ((Borland.Vcl.TCustomLabel)(this)) . Color;
                                Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
                                Canvas.FillRect(((Borland.Vcl.TCustomLabel)(this)) . ClientRect);
                        }
                        Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
                        Rect = ((Borland.Vcl.TCustomLabel)(this)) . ClientRect;
                        // Paint flags add alignment to the word-break bit. Alignment is indexed by
                        // the enum's ordinal, in the order given by LabelAlignments.
                        Flags = DT_EXPANDTABS | Borland.Vcl.LabelPaintFlags.LabelWordWraps[((Borland.Vcl.TCustomLabel)(this)) . FWordWrap ? 1 : 0] | Borland.Vcl.LabelPaintFlags.LabelAlignments[((int) ((byte)(((Borland.Vcl.TCustomLabel)(this)) .  FAlignment)))];
                        // For centre or bottom layout, the text is measured on a copy of the
                        // rectangle and the drawing rectangle is shifted down. For example, a
                        // height of 40 and a measured bottom of 16 give an offset of 24 for bottom
                        // layout and 12 for centre.
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FLayout != Borland.Vcl.TTextLayout.tlTop) {
                                Borland.Vcl.TRect CalcRect = default(Borland.Vcl.TRect) ;
                                CalcRect = Rect;
                                ((Borland.Vcl.TCustomLabel)(this)) . DoDrawText( ref CalcRect, Flags | DT_CALCRECT);
                                if (((Borland.Vcl.TCustomLabel)(this)) .  FLayout == Borland.Vcl.TTextLayout.tlBottom) {
                                        Borland.Vcl.Units.Types.OffsetRect( ref Rect, 0, ((Borland.Vcl.TCustomLabel)(this)) . Height - CalcRect.Bottom);
                                }
                                else {
                                        Borland.Vcl.Units.Types.OffsetRect( ref Rect, 0, (((Borland.Vcl.TCustomLabel)(this)) . Height - CalcRect.Bottom) / 2);
                                }
                        }
                        ((Borland.Vcl.TCustomLabel)(this)) . DoDrawText( ref Rect, Flags);
                }
                
                /// <summary>
                /// Turning AutoSize on or off always resets the ellipsis to none, the mirror of
                /// SetEllipsisPosition. It then re-measures, which changes bounds only when the new
                /// value is true.
                /// </summary>
                protected internal override void  SetAutoSize( bool  Value) {
                        if (((Borland.Vcl.TCustomLabel)(this)) .  FAutoSize != Value) {
                                this.FAutoSize = Value;
                                this.FEllipsisPosition = Borland.Vcl.TEllipsisPosition.epNone;
                                ((Borland.Vcl.TCustomLabel)(this)) . AdjustBounds();
                        }
                }
                
                /// <summary>
                /// Setter goes through SetAlignment, which repaints only on change.
                /// </summary>
                protected internal Borland.Vcl.TAlignment Alignment {
				get {
                                Borland.Vcl.TAlignment GetAlignment_result = default(Borland.Vcl.TAlignment) ;
                                GetAlignment_result = ((Borland.Vcl.TCustomLabel)(this)) . FAlignment;
                                return GetAlignment_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetAlignment( value);
                        }
		}
                
                /// <summary>
                /// Setter goes through SetAutoSize, which also clears EllipsisPosition.
                /// </summary>
                protected internal bool AutoSize {
				get {
                                bool  GetAutoSize_result = default(bool) ;
                                GetAutoSize_result = ((Borland.Vcl.TCustomLabel)(this)) . FAutoSize;
                                return GetAutoSize_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetAutoSize( value);
                        }
		}
                
                /// <summary>
                /// Setter goes through SetEllipsisPosition, which also turns AutoSize off.
                /// </summary>
                protected internal Borland.Vcl.TEllipsisPosition EllipsisPosition {
				get {
                                Borland.Vcl.TEllipsisPosition GetEllipsisPosition_result = default(Borland.Vcl.TEllipsisPosition) ;
                                GetEllipsisPosition_result = ((Borland.Vcl.TCustomLabel)(this)) . FEllipsisPosition;
                                return GetEllipsisPosition_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetEllipsisPosition( value);
                        }
		}
                
                /// <summary>
                /// Setter registers the new control for free notification.
                /// </summary>
                protected internal Borland.Vcl.TWinControl FocusControl {
				get {
                                Borland.Vcl.TWinControl GetFocusControl_result = default(Borland.Vcl.TWinControl) ;
                                GetFocusControl_result = ((Borland.Vcl.TCustomLabel)(this)) . FFocusControl;
                                return GetFocusControl_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetFocusControl( value);
                        }
		}
                
                protected internal bool ShowAccelChar {
				get {
                                bool  GetShowAccelChar_result = default(bool) ;
                                GetShowAccelChar_result = ((Borland.Vcl.TCustomLabel)(this)) . FShowAccelChar;
                                return GetShowAccelChar_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetShowAccelChar( value);
                        }
		}
                
                /// <summary>
                /// Getter for Transparent, computed from ControlStyle rather than a field.
                /// </summary>
                [SpecialName]
                protected internal bool get_Transparent() {
                        bool result = default(bool) ;
                        result = ((Borland.Vcl.TCustomLabel)(this)) . GetTransparent();
                        return result;
                }
                
                /// <summary>
                /// Setter for Transparent. It also marks the value as explicitly set.
                /// </summary>
                [SpecialName]
                protected internal void set_Transparent( bool Value) {
                        ((Borland.Vcl.TCustomLabel)(this)) . SetTransparent(Value);
                }
                
                /// <summary>
                /// Streaming test for Transparent: the value is written only after it has been
                /// assigned.
                /// </summary>
                protected internal bool stored_Transparent() {
                        bool stored_Transparent_result = default(bool) ;
                        stored_Transparent_result = ((Borland.Vcl.TCustomLabel)(this)) . FTransparentSet;
                        return stored_Transparent_result;
                }
                
                /// <summary>
                /// Vertical placement used by Paint. Top draws at the client origin with no
                /// measuring pass.
                /// </summary>
                protected internal Borland.Vcl.TTextLayout Layout {
				get {
                                Borland.Vcl.TTextLayout GetLayout_result = default(Borland.Vcl.TTextLayout) ;
                                GetLayout_result = ((Borland.Vcl.TCustomLabel)(this)) . FLayout;
                                return GetLayout_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetLayout( value);
                        }
		}
                
                /// <summary>
                /// Setter goes through SetWordWrap, which re-measures and repaints.
                /// </summary>
                protected internal bool WordWrap {
				get {
                                bool  GetWordWrap_result = default(bool) ;
                                GetWordWrap_result = ((Borland.Vcl.TCustomLabel)(this)) . FWordWrap;
                                return GetWordWrap_result;
                        }

				set {
                                ((Borland.Vcl.TCustomLabel)(this)) . SetWordWrap( value);
                        }
		}
                
                /// <summary>
                /// Defaults are a 65 by 17 size, with AutoSize and ShowAccelChar on. Under enabled
                /// themes the label starts transparent, otherwise opaque. FTransparentSet stays
                /// false, so this default is not streamed.
                /// </summary>
                public TCustomLabel( System.ComponentModel.Component  AOwner) : base(AOwner) {
                        ((Borland.Vcl.TCustomLabel)(this)) . ControlStyle |= Borland.Vcl.TControlStyle.csReplicatable;
                        ((Borland.Vcl.TCustomLabel)(this)) . Width = 65;
                        ((Borland.Vcl.TCustomLabel)(this)) . Height = 17;
                        this.FAutoSize = true;
                        this.FShowAccelChar = true;
                        // ThemeServices is consulted at construction only. Later theme changes do
                        // not alter the label's opacity.
                        if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled) {
                                ((Borland.Vcl.TCustomLabel)(this)) . ControlStyle &= ~Borland.Vcl.TControlStyle.csOpaque;
                        }
                        else {
                                ((Borland.Vcl.TCustomLabel)(this)) . ControlStyle |= Borland.Vcl.TControlStyle.csOpaque;
                        }
                }
                
                /// <summary>
                /// Caption is passed straight through to the inherited property. It re-exposes the
                /// inherited value, and GetLabelText and IsAccel both read it.
                /// </summary>
                [SpecialName]
                [return:Borland.Vcl.TCaption]
                public new string get_Caption() {
                        string result = default(string) ;
                        result = base.Caption;
                        return result;
                }
                
                [SpecialName]
                public new void set_Caption([In]  [Borland.Vcl.TCaption] string Value) {
                        base.Caption = Value;
                }
                
                /// <summary>
                /// Defers the streaming decision for Caption to the base class.
                /// </summary>
                public new bool stored_Caption() {
                        bool result = default(bool) ;
                        result = base.stored_Caption();
                        return result;
                }
                
                /// <summary>
                /// Public, non-browsable access to the inherited canvas. AdjustBounds attaches a
                /// screen device context to it, and DoDrawText draws on it.
                /// </summary>
                [System.ComponentModel.Browsable(false)]
                public Borland.Vcl.TCanvas Canvas {
				get {
                                Borland.Vcl.TCanvas GetCanvas_result = default(Borland.Vcl.TCanvas) ;
                                GetCanvas_result = base.Canvas;
                                return GetCanvas_result;
                        }
		}
                /// <summary>
                /// Forces the class constructor of the StdCtrls unit to run before this type is
                /// used.
                /// </summary>
                static TCustomLabel() {
                        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
                }
                [CLSCompliant(false)]
                [ComVisible(false)]
                public class LabelFactory : Borland.Vcl.TGraphicControl.GraphicControlFactory {
                        /// <summary>
                        /// Created in the static constructor below. It is the factory that builds
                        /// TCustomLabel instances from an owner.
                        /// </summary>
                        public static new LabelFactory Instance; // the TCustomLabel metaclass instance
                        /// <summary>
                        /// Records the instance type and the graphic control factory's class info
                        /// as parent, linking this factory into the class hierarchy.
                        /// </summary>
                        public LabelFactory() {
                                FInstanceTypeHandle = typeof(Borland.Vcl.TCustomLabel).TypeHandle;
                                FClassParent = Borland.Vcl.TGraphicControl.GraphicControlFactory.BaseClassInfo;
                        }
                        /// <summary>
                        /// Creates the shared instance and then makes sure TCustomLabel's own
                        /// static initialization has run.
                        /// </summary>
                        static LabelFactory()
                        {
                            Instance = new Borland.Vcl.TCustomLabel.LabelFactory();
                            RuntimeHelpers.RunClassConstructor(typeof(TCustomLabel).TypeHandle);
                        }
                        /// <summary>
                        /// Builds a label for the given owner through the public constructor.
                        /// </summary>
                        public override System.Object CreateInstance( System.ComponentModel.Component  AOwner) {
                                object CreateInstance_result = default(object) ;
                                CreateInstance_result = new TCustomLabel(AOwner);
                                return CreateInstance_result;
                        }
                }
    }

        // The DrawText flags TCustomLabel picks by its properties.
        internal static class LabelBoundsFlags {
                /// <summary>
                /// Indexed by FWordWrap as 0 or 1. It is used only while measuring in AdjustBounds,
                /// where alignment does not matter.
                /// </summary>
                internal static readonly int[] LabelWordWraps = { 0, 0x10 };            // DT_WORDBREAK
        }

        /// <summary>
        /// Indexed by the ordinal of TEllipsisPosition, so the enum order must match these entries.
        /// </summary>
        internal static class LabelEllipsisFlags {
                // by TEllipsisPosition: none, DT_PATH_ELLIPSIS, DT_END_ELLIPSIS, DT_WORD_ELLIPSIS
                internal static readonly int[] Ellipsis = { 0, 0x4000, 0x8000, 0x40000 };
        }

        /// <summary>
        /// Paint's flag tables. LabelWordWraps is indexed by FWordWrap, and LabelAlignments by the
        /// ordinal of TAlignment.
        /// </summary>
        internal static class LabelPaintFlags {
                internal static readonly int[] LabelWordWraps = { 0, 0x10 };            // DT_WORDBREAK
                internal static readonly int[] LabelAlignments = { 0, 2, 1 };           // DT_LEFT, DT_RIGHT, DT_CENTER by TAlignment
        }
}
