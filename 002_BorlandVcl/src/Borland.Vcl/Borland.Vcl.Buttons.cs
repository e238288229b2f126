/*
 * Draws a push button that works alone or in a group of sibling buttons sharing a GroupIndex,
 * where pressing one releases the others. The TSpeedButton setters store a value and repaint. The
 * mouse handlers move FState between up, down and exclusive and call SetDown, which broadcasts
 * through UpdateExclusive to each sibling's ButtonPressed. Paint turns FState, Flat and the theme
 * setting into a frame and an offset, then passes the inner rectangle to the VclObject held in
 * FGlyph, which places the glyph and caption and draws them. That object cuts the glyph bitmap
 * into per-state images, keeps them in a list taken from Buttons.GlyphCache, and gives them back
 * whenever the bitmap, image count or system colours change.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[Borland.Delphi.TUnitName("Borland.Vcl.Buttons")]
	public partial class TSpeedButton : TGraphicControl
	{
		/// <summary>
		/// When true, a down grouped button may be released so that no button in its group is down.
		/// ButtonPressed copies this value from the sender, so a group keeps one setting.
		/// </summary>
		internal bool FAllowAllUp;
		/// <summary>
		/// Only a grouped button (FGroupIndex nonzero) can be down, because SetDown forces false
		/// otherwise.
		/// </summary>
		internal bool FDown;
		/// <summary>
		/// True from a left MouseDown on an enabled button until MouseUp. It makes MouseMove track
		/// the pointer and keeps CMMouseLeave from dropping the hot look while the press lasts.
		/// </summary>
		internal bool FDragging;
		internal bool FFlat;
		/// <summary>
		/// Holds the VclObject made in the constructor and freed in Dispose; each use casts it back
		/// to that type.
		/// </summary>
		internal object FGlyph;
		/// <summary>
		/// Zero means ungrouped: the button springs back up after each click and is never left
		/// down.
		/// </summary>
		internal int FGroupIndex;
		internal TButtonLayout FLayout;
		/// <summary>
		/// -1 centres the glyph and caption (see CalcButtonLayout); SetMargin ignores anything
		/// below -1.
		/// </summary>
		internal int FMargin;
		/// <summary>
		/// Drives the hot look of flat and themed buttons; it is set by CMMouseEnter and
		/// UpdateTracking and cleared by CMMouseLeave and MouseUp.
		/// </summary>
		internal bool FMouseInControl;
		internal int FSpacing;
		/// <summary>
		/// The look Paint draws. bsExclusive marks a button held down in its group, bsDown a press
		/// still in progress, and Paint forces bsDisabled while the button is disabled.
		/// </summary>
		internal TButtonState FState;
		internal bool FTransparent;

		/// <summary>
		/// OnChange handler for the glyph object, which raises it after it has dropped its cached
		/// images; only a repaint is left to do here.
		/// </summary>
		internal void GlyphChanged(object Sender)
		{
			this.Invalidate();
		}
		
		/// <summary>
		/// Sends the group index to every TSpeedButton on the same parent, this one included;
		/// ButtonPressed ignores the sender itself. Nothing is sent for an ungrouped button or one
		/// without a parent.
		/// </summary>
		internal void UpdateExclusive()
		{
			if (this.FGroupIndex != 0 && this.Parent != null)
			{
				int LastIndex = this.Parent.ControlCount - 1;
				for (int I = 0; I <= LastIndex; I++)
				{
					if (this.Parent.get_Controls(I) is TSpeedButton)
					{
						(this.Parent.get_Controls(I) as TSpeedButton).ButtonPressed(this.FGroupIndex, this);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the glyph object's own bitmap, so editing the result (as CopyImage does) changes
		/// the button's glyph directly.
		/// </summary>
		internal TBitmap GetGlyph()
		{
			TBitmap Result = (this.FGlyph as VclObject).Glyph;
			return Result;
		}
		
		internal void SetGlyph(TBitmap Value)
		{
			(this.FGlyph as VclObject).Glyph = Value;
			this.Invalidate();
		}
		
		internal TNumGlyphs GetNumGlyphs()
		{
			TNumGlyphs Result = (this.FGlyph as VclObject).NumGlyphs;
			return Result;
		}
		
		/// <summary>
		/// Clamps to the TNumGlyphs range, then repaints only on a real change, since the glyph
		/// object drops its images when the count changes.
		/// </summary>
		internal void SetNumGlyphs(TNumGlyphs Value)
		{
			if (Value < TNumGlyphs.MinValue)
			{
				Value = TNumGlyphs.MinValue;
			}
			else if (Value > TNumGlyphs.MaxValue)
			{
				Value = TNumGlyphs.MaxValue;
			}
			if (Value != (this.FGlyph as VclObject).NumGlyphs)
			{
				(this.FGlyph as VclObject).NumGlyphs = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Ungrouped buttons can't be down, so a request to press one becomes a request to release
		/// it, which changes nothing because it is already up.
		/// </summary>
		internal void SetDown(bool Value)
		{
			if (this.FGroupIndex == 0)
			{
				Value = false;
			}
			if (Value != this.FDown)
			{
				// Pressing is always allowed, but releasing a down button needs AllowAllUp.
				// Without it, Down = false on the pressed button of a group is ignored, and a
				// group member is released only when another member is pressed.
				if (!this.FDown || this.FAllowAllUp)
				{
					this.FDown = Value;
					if (Value)
					{
						// From bsUp the look changes, so a repaint is queued. From bsDown, as
						// after a mouse press, the pressed look is already on screen.
						if (this.FState == TButtonState.bsUp)
						{
							this.Invalidate();
						}
						this.FState = TButtonState.bsExclusive;
					}
					else
					{
						this.FState = TButtonState.bsUp;
						// Repaint draws at once, rather than queueing a repaint as Invalidate
						// does.
						this.Repaint();
					}
					if (Value)
					{
						// Done after FDown is set, because ButtonPressed on each sibling reads
						// this button's Down to decide whether to release itself.
						this.UpdateExclusive();
					}
				}
			}
		}
		
		internal void SetFlat(bool Value)
		{
			if (Value != this.FFlat)
			{
				this.FFlat = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// The broadcast lets group members copy the new value in ButtonPressed; if this button is
		/// down, any other down member is also released.
		/// </summary>
		internal void SetAllowAllUp(bool Value)
		{
			if (this.FAllowAllUp != Value)
			{
				this.FAllowAllUp = Value;
				this.UpdateExclusive();
			}
		}
		
		/// <summary>
		/// The broadcast makes a button that joins a group while Down release the group's other
		/// down buttons.
		/// </summary>
		internal void SetGroupIndex(int Value)
		{
			if (this.FGroupIndex != Value)
			{
				this.FGroupIndex = Value;
				this.UpdateExclusive();
			}
		}
		
		internal void SetLayout(TButtonLayout Value)
		{
			if (this.FLayout != Value)
			{
				this.FLayout = Value;
				this.Invalidate();
			}
		}
		
		internal void SetSpacing(int Value)
		{
			if (Value != this.FSpacing)
			{
				this.FSpacing = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Clearing csOpaque lets the parent show behind the button; setting it leaves the
		/// background to Paint, which fills it only when not transparent.
		/// </summary>
		internal void SetTransparent(bool Value)
		{
			if (Value != this.FTransparent)
			{
				this.FTransparent = Value;
				if (Value)
				{
					this.ControlStyle = this.ControlStyle & ~TControlStyle.csOpaque;
				}
				else
				{
					this.ControlStyle |= TControlStyle.csOpaque;
				}
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// A new value below -1 is dropped and the old margin kept.
		/// </summary>
		internal void SetMargin(int Value)
		{
			if (Value != this.FMargin && Value >= -1)
			{
				this.FMargin = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Only flat, enabled buttons track the pointer here. The flag is set to true when
		/// FindDragTarget finds some other control under the cursor, and the message sent next
		/// relies on that: CM_MOUSELEAVE then passes CMMouseLeave's FMouseInControl guard and
		/// clears it. When the cursor is over this button the flag is false, so CM_MOUSEENTER
		/// passes CMMouseEnter's guard and sets it.
		/// </summary>
		internal void UpdateTracking()
		{
			if (this.FFlat && this.Enabled)
			{
				TPoint P;
				Windows.GetCursorPos(out P);
				this.FMouseInControl = !object.Equals(Controls.FindDragTarget(P, true), this);
				if (this.FMouseInControl)
				{
					this.Perform(Messages.CM_MOUSELEAVE, 0, 0);
				}
				else
				{
					this.Perform(Messages.CM_MOUSEENTER, 0, 0);
				}
			}
		}
		
		[Borland.Delphi.MessageMethod(Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			// The base handler runs first. OnDblClick is then raised only for a button that is
			// down, so a double click on an up or ungrouped button raises no extra event here.
			base.WMLButtonDblClk(ref Message);
			if (this.FDown)
			{
				this.DblClick();
			}
		}
		
		/// <summary>
		/// Called on each sibling by UpdateExclusive. It acts only for the same group and never on
		/// the sender itself.
		/// </summary>
		internal void ButtonPressed(int Group, TSpeedButton Button)
		{
			if (Group == this.FGroupIndex && !object.Equals(Button, this))
			{
				// Releases this button only when the sender is now down and this one still is, so
				// two buttons in a group are never down together.
				if (Button.Down && this.FDown)
				{
					this.FDown = false;
					this.FState = TButtonState.bsUp;
					// Keeps a linked action's Checked in step with the released button.
					if (this.Action is TCustomAction)
					{
						(this.Action as TCustomAction).Checked = false;
					}
					this.Invalidate();
				}
				// Copied on every broadcast, including the one from SetAllowAllUp, so the whole
				// group shares the sender's setting.
				this.FAllowAllUp = Button.AllowAllUp;
			}
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			(this.FGlyph as VclObject).CreateButtonGlyph(ButtonGlyphState.NewState[this.Enabled ? 1 : 0]);
			this.UpdateTracking();
			this.Repaint();
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_DIALOGCHAR)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			// Handles an accelerator key from the caption. The button is clicked and the message
			// marked handled (Result 1) only when it is enabled and visible on a parent that is
			// showing.
			if (Forms.IsAccel(Message.CharCode, this.Caption) && this.Enabled && this.Visible && this.Parent != null && this.Parent.Showing)
			{
				this.Click();
				Message.Result = 1;
			}
			else
			{
				// DefaultHandler takes a ref object, so the message goes through an object local
				// and is cast back afterwards.
				object Msg = Message;
				this.DefaultHandler(ref Msg);
				Message = Msg as TWMKey;
			}
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_FONTCHANGED)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			this.Invalidate();
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			this.Invalidate();
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_SYSCOLORCHANGE)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			// Images built with system colours (button face, highlight and shadow) would keep the
			// old colours, so all are given back and the current state's image is built again.
			VclObject g = this.FGlyph as VclObject;
			g.Invalidate();
			g.CreateButtonGlyph(this.FState);
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			// Because && binds tighter than ||, themes being enabled passes this test regardless
			// of Flat, Enabled, drag mode and mouse capture.
			if (this.FFlat && !this.FMouseInControl && this.Enabled && this.DragMode != TDragMode.dmAutomatic && Windows.GetCapture() == 0 || Themes.ThemeServices().ThemesEnabled)
			{
				// In the designer the hover flag is never set, so nothing lights up there.
				if ((this.ComponentState & TComponentState.csDesigning) == 0)
				{
					this.FMouseInControl = true;
					if (this.Enabled)
					{
						this.Repaint();
					}
				}
			}
		}
		
		[Borland.Delphi.MessageMethod(Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			// As in CMMouseEnter, themes being enabled bypasses the whole test. Otherwise
			// FDragging keeps a flat button hot while a press is dragged outside it.
			if (this.FFlat && this.FMouseInControl && this.Enabled && !this.FDragging || Themes.ThemeServices().ThemesEnabled)
			{
				this.FMouseInControl = false;
				if (this.Enabled)
				{
					this.Repaint();
				}
			}
		}
		
		/// <summary>
		/// After the base copies the shared properties, this takes the action's image and group.
		/// The ActionLink is a TSpeedButtonActionLink because of GetActionLinkClass.
		/// </summary>
		protected internal override void ActionChange(object Sender, bool CheckDefaults)
		{
			base.ActionChange(Sender, CheckDefaults);
			if (Sender is TCustomAction)
			{
				TCustomAction A = Sender as TCustomAction;
				// The image index is taken on defaults, when the link already holds an index, or
				// when the index differs from the action's. For example, an unset link (-1) and an
				// action with index 3 gives FImageIndex 3.
				if (CheckDefaults || ((this.ActionLink as TSpeedButtonActionLink).FImageIndex != -1 || ((this.ActionLink as TSpeedButtonActionLink).FImageIndex != A.ImageIndex)))
				{
					(this.ActionLink as TSpeedButtonActionLink).FImageIndex = A.ImageIndex;
					if (A.ImageIndex != -1)
					{
						// An action with an image clears the glyph so that the image list can fill
						// it below.
						this.Glyph = null;
					}
				}
				// The action's group is taken when defaults are checked or when the button has no
				// group of its own.
				if (CheckDefaults || this.GroupIndex == 0)
				{
					this.GroupIndex = A.GroupIndex;
				}
				// The image is copied only into an empty glyph and only for a valid index. With 5
				// images, index 5 is skipped, while index 4 is copied.
				if (this.Glyph.Empty && (A.ActionList != null && A.ActionList.Images != null && (A.ImageIndex >= 0 && A.ImageIndex < A.ActionList.Images.Count)))
				{
					this.CopyImage(A.ActionList.Images, A.ImageIndex);
				}
			}
		}
		
		/// <summary>
		/// Resizes the glyph bitmap to the image list's size and fills it with fuchsia before
		/// drawing, so pixels the image leaves uncovered are fuchsia. The bitmap is edited in
		/// place, because Glyph returns the glyph object's own bitmap.
		/// </summary>
		protected internal void CopyImage(TCustomImageList ImageList, int Index)
		{
			TBitmap B = this.Glyph;
			B.Width = ImageList.Width;
			B.Height = ImageList.Height;
			B.Canvas.Brush.Color = TColor.CLFUCHSIA;
			B.Canvas.FillRect(Types.Rect(0, 0, B.Width, B.Height));
			ImageList.Draw(B.Canvas, 0, 0, Index, true);
		}
		
		/// <summary>
		/// Makes the framework create a TSpeedButtonActionLink, which ActionChange casts ActionLink
		/// to.
		/// </summary>
		protected internal override TControlActionLink.ActionLinkClassRef GetActionLinkClass()
		{
			TControlActionLink.ActionLinkClassRef Result = TSpeedButtonActionLink.SpeedButtonActionLinkFactory.Instance2;
			return Result;
		}
		
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			uint Result = this.Glyph.Palette;
			return Result;
		}
		
		/// <summary>
		/// Runs after streaming, once Glyph, NumGlyphs and Enabled are set, so the first image is
		/// built for the right state.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			TButtonState LState;
			if (this.Enabled)
			{
				LState = TButtonState.bsUp;
			}
			else
			{
				LState = TButtonState.bsDisabled;
			}
			(this.FGlyph as VclObject).CreateButtonGlyph(LState);
		}
		
		/// <summary>
		/// Only a left press on an enabled button starts a drag.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft && this.Enabled)
			{
				// A button that is already down keeps its bsExclusive look; only an up button
				// shows bsDown.
				if (this.FDown == false)
				{
					this.FState = TButtonState.bsDown;
					this.Invalidate();
				}
				this.FDragging = true;
			}
		}
		
		/// <summary>
		/// While dragging, the look follows the pointer: pressed inside the button and restored
		/// outside it.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			if (this.FDragging)
			{
				TButtonState LState;
				if (this.FDown == false)
				{
					LState = TButtonState.bsUp;
				}
				else
				{
					LState = TButtonState.bsExclusive;
				}
				// Inside the client area: a down button looks exclusive and an up one looks
				// pressed. Outside: bsUp, or bsExclusive for a down button.
				if (X >= 0 && X < this.ClientWidth && Y >= 0 && Y <= this.ClientHeight)
				{
					if (this.FDown)
					{
						LState = TButtonState.bsExclusive;
					}
					else
					{
						LState = TButtonState.bsDown;
					}
				}
				// Repainting only on a change avoids a repaint on every mouse move.
				if (LState != this.FState)
				{
					this.FState = LState;
					this.Invalidate();
				}
			}
			else if (this.FMouseInControl == false)
			{
				// Not dragging and not yet hot: check whether the pointer has come over a flat
				// button.
				this.UpdateTracking();
			}
		}
		
		/// <summary>
		/// Ends a press. C records whether the release fell inside the client area, which decides
		/// toggling and Click.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (this.FDragging)
			{
				this.FDragging = false;
				bool C = X >= 0 && X < this.ClientWidth && Y >= 0 && Y <= this.ClientHeight;
				// An ungrouped button always returns to up and loses its hot flag, wherever it is
				// released.
				if (this.FGroupIndex == 0)
				{
					this.FState = TButtonState.bsUp;
					this.FMouseInControl = false;
					if (C)
					{
						if (this.FState != TButtonState.bsDown && this.FState != TButtonState.bsExclusive)
						{
							this.Invalidate();
						}
					}
				}
				else if (C)
				{
					// Toggles a grouped button. SetDown refuses to release it without AllowAllUp,
					// so a down button usually stays down and is repainted as such.
					this.SetDown(!this.FDown);
					if (this.FDown)
					{
						this.Repaint();
					}
				}
				else
				{
					// Released outside: nothing toggles, and a down button gets its exclusive look
					// back.
					if (this.FDown)
					{
						this.FState = TButtonState.bsExclusive;
					}
					this.Repaint();
				}
				if (C)
				{
					// Click fires only for a release inside, for grouped and ungrouped buttons
					// alike.
					this.Click();
				}
				// Checks hover again, since the pointer may have left during the press.
				this.UpdateTracking();
			}
		}
		
		/// <summary>
		/// First brings FState in line with Enabled: a disabled button is drawn as bsDisabled, and
		/// any press in progress is cancelled.
		/// </summary>
		protected internal override void Paint()
		{
			TRect B;
			if (!this.Enabled)
			{
				this.FState = TButtonState.bsDisabled;
				this.FDragging = false;
			}
			else if (this.FState == TButtonState.bsDisabled)
			{
				// On becoming enabled again, a down grouped button returns to bsExclusive and any
				// other button to bsUp.
				if (this.FDown && this.GroupIndex != 0)
				{
					this.FState = TButtonState.bsExclusive;
				}
				else
				{
					this.FState = TButtonState.bsUp;
				}
			}
			this.Canvas.Font = this.Font;
			if (Themes.ThemeServices().ThemesEnabled)
			{
				TThemedToolBar TB;
				TThemedButton PB;
				// Paints the parent's background first, so the themed element is drawn over it.
				Controls.PerformEraseBackground(this, this.Canvas.Handle);
				if (!this.Enabled)
				{
					PB = TThemedButton.tbPushButtonDisabled;
				}
				else if (this.FState is TButtonState.bsDown || this.FState is TButtonState.bsExclusive)
				{
					PB = TThemedButton.tbPushButtonPressed;
				}
				else if (this.MouseInControl)
				{
					PB = TThemedButton.tbPushButtonHot;
				}
				else
				{
					PB = TThemedButton.tbPushButtonNormal;
				}
				TB = TThemedToolBar.ttbToolBarDontCare;
				// Flat buttons map each push-button state onto the matching toolbar-button
				// element; otherwise TB stays ttbToolBarDontCare and the push-button element is
				// drawn.
				if (this.FFlat)
				{
					if (PB == TThemedButton.tbPushButtonPressed)
					{
						TB = TThemedToolBar.ttbButtonPressed;
					}
					else if (PB == TThemedButton.tbPushButtonHot)
					{
						TB = TThemedToolBar.ttbButtonHot;
					}
					else if (PB == TThemedButton.tbPushButtonNormal)
					{
						TB = TThemedToolBar.ttbButtonNormal;
					}
					else if (PB == TThemedButton.tbPushButtonDisabled)
					{
						TB = TThemedToolBar.ttbButtonDisabled;
					}
				}
				B = this.ClientRect;
				if (TB == TThemedToolBar.ttbToolBarDontCare)
				{
					TThemedElementDetails Details = Themes.ThemeServices().GetElementDetails(PB);
					Themes.ThemeServices().DrawElement(this.Canvas.Handle, Details, B);
					// ContentRect shrinks B to the element's inner area, which is where the glyph
					// and caption go.
					B = Themes.ThemeServices().ContentRect(this.Canvas.Handle, Details, B);
				}
				else
				{
					TThemedElementDetails Details = Themes.ThemeServices().GetElementDetails(TB);
					Themes.ThemeServices().DrawElement(this.Canvas.Handle, Details, B);
					B = Themes.ThemeServices().ContentRect(this.Canvas.Handle, Details, B);
				}
				TPoint P;
				// A pressed themed button shifts the glyph one pixel right. A flat one also draws
				// its caption in the highlight-text colour.
				if (PB == TThemedButton.tbPushButtonPressed)
				{
					if (TB != TThemedToolBar.ttbToolBarDontCare)
					{
						this.Canvas.Font.Color = TColor.CLHIGHLIGHTTEXT;
					}
					P = Types.Point(1, 0);
				}
				else
				{
					P = Types.Point(0, 0);
				}
				(this.FGlyph as VclObject).Draw(this.Canvas, B, P, this.Caption, this.FLayout, this.FMargin, this.FSpacing, this.FState, this.Transparent, this.DrawTextBiDiModeFlags(0));
			}
			else
			{
				int flags;
				B = Types.Rect(0, 0, this.Width, this.Height);
				if (this.FFlat == false)
				{
					// DFCS_ADJUSTRECT makes DrawFrameControl shrink B to the area inside the frame
					// it draws.
					flags = Windows.DFCS_BUTTONPUSH | Windows.DFCS_ADJUSTRECT;
					if (this.FState is TButtonState.bsDown || this.FState is TButtonState.bsExclusive)
					{
						flags |= Windows.DFCS_PUSHED;
					}
					Windows.DrawFrameControl(this.Canvas.Handle, ref B, Windows.DFC_BUTTON, (uint)flags);
				}
				else
				{
					// A flat button gets an edge when pressed, when hovered and not disabled, or
					// always in the designer. DownStyles is indexed by pressed (1) or not (0), and
					// FillStyles by Transparent.
					if (this.FState is TButtonState.bsDown || this.FState is TButtonState.bsExclusive || (this.FMouseInControl && this.FState != TButtonState.bsDisabled || (this.ComponentState & TComponentState.csDesigning) != 0))
					{
						Windows.DrawEdge(this.Canvas.Handle, ref B, (uint)Buttons.DownStyles[this.FState is TButtonState.bsDown || this.FState is TButtonState.bsExclusive ? 1 : 0], (uint)(Buttons.FillStyles[this.Transparent ? 1 : 0] | Windows.BF_RECT));
					}
					else if (this.Transparent == false)
					{
						this.Canvas.Brush.Color = this.Color;
						this.Canvas.FillRect(B);
					}
					// Moves the content in by one pixel on each side, clear of the edge.
					Windows.InflateRect(ref B, -1, -1);
				}
				TPoint Origin;
				if (this.FState is TButtonState.bsDown || this.FState is TButtonState.bsExclusive)
				{
					// A button held down gets a checked face-and-highlight pattern behind its
					// content, except when flat and hovered.
					if (this.FState == TButtonState.bsExclusive)
					{
						if (!this.FFlat || !this.FMouseInControl)
						{
							this.Canvas.Brush.Bitmap = Graphics.AllocPatternBitmap(TColor.CLBTNFACE, TColor.CLBTNHIGHLIGHT);
							this.Canvas.FillRect(B);
						}
					}
					// Pressed content is shifted one pixel right and down.
					Origin.X = 1;
					Origin.Y = 1;
				}
				else
				{
					Origin.X = 0;
					Origin.Y = 0;
				}
				(this.FGlyph as VclObject).Draw(this.Canvas, B, Origin, this.Caption, this.FLayout, this.FMargin, this.FSpacing, this.FState, this.Transparent, this.DrawTextBiDiModeFlags(0));
			}
		}
		
		/// <summary>
		/// Read by Paint's themed path to choose the hot element.
		/// </summary>
		protected internal bool MouseInControl
		{
			get
			{
				bool Result = this.FMouseInControl;
				return Result;
			}
		}
		
		/// <summary>
		/// The default size is 23 by 22 pixels, the button face colour is used, and the font comes
		/// from the parent.
		/// </summary>
		public TSpeedButton(Component AOwner) : base(AOwner)
		{
			this.FGlyph = new VclObject();
			(this.FGlyph as VclObject).set_OnChange(new TNotifyEvent(this.GlyphChanged));
			this.SetBounds(0, 0, 23, 22);
			// ControlStyle is replaced as a whole and leaves out csOpaque, matching FTransparent =
			// true below.
			this.ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
			this.ParentFont = true;
			this.Color = TColor.CLBTNFACE;
			this.FSpacing = 4;
			this.FMargin = -1;
			this.FLayout = TButtonLayout.blGlyphLeft;
			this.FTransparent = true;
			// Each constructor adds one to the shared button count, and Dispose takes it off
			// again.
			Buttons.ButtonCount++;
		}
		
		/// <summary>
		/// The Disposed_ guard makes a second call do nothing, so the count falls once per button.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				Buttons.ButtonCount--;
				base.Dispose();
				(this.FGlyph as VclObject).Free();
				this.Disposed_ = true;
			}
		}
		
		public override void Click()
		{
			base.Click();
		}
		
		/// <summary>
		/// Re-declared with new only to publish the inherited value with Browsable set; get and set
		/// pass straight through to the base.
		/// </summary>
		[BrowsableAttribute(true)]
		public new TBasicAction Action
		{
			get
			{
				TBasicAction Result = base.Action;
				return Result;
			}
			set
			{
				base.Action = value;
			}
		}
		
		[DefaultValueAttribute((short) 0)]
		[BrowsableAttribute(true)]
		public new TAlign Align
		{
			get
			{
				TAlign Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		}
		
		[DefaultValueAttribute((short) 0)]
		[BrowsableAttribute(true)]
		public bool AllowAllUp
		{
			get
			{
				bool Result = this.FAllowAllUp;
				return Result;
			}
			set
			{
				this.SetAllowAllUp(value);
			}
		}
		
		public TAnchors get_Anchors()
		{
			TAnchors Result = base.Anchors;
			return Result;
		}
		
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public new bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}
		
		public TBiDiMode get_BiDiMode()
		{
			TBiDiMode Result = base.BiDiMode;
			return Result;
		}
		
		public void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}
		
		public new bool stored_BiDiMode()
		{
			bool Result = base.stored_BiDiMode();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result = base.Constraints;
				return Result;
			}
			set
			{
				base.Constraints = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(0)]
		public int GroupIndex
		{
			get
			{
				int Result = this.FGroupIndex;
				return Result;
			}
			set
			{
				this.SetGroupIndex(value);
			}
		}
		
		[DefaultValueAttribute((short) 0)]
		[BrowsableAttribute(true)]
		public bool Down
		{
			get
			{
				bool Result = this.FDown;
				return Result;
			}
			set
			{
				this.SetDown(value);
			}
		}
		
		[return: TCaption]
		public string get_Caption()
		{
			string Result = base.Caption;
			return Result;
		}
		
		public void set_Caption([TCaption] string Value)
		{
			base.Caption = Value;
		}
		
		public new bool stored_Caption()
		{
			bool Result = base.stored_Caption();
			return Result;
		}
		
		public bool get_Enabled()
		{
			bool Result = base.Enabled;
			return Result;
		}
		
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public new bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short) 0)]
		public new bool Flat
		{
			get
			{
				bool Result = this.FFlat;
				return Result;
			}
			set
			{
				this.SetFlat(value);
			}
		}
		
		public TFont get_Font()
		{
			TFont Result = base.Font;
			return Result;
		}
		
		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}
		
		public new bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		public new TBitmap Glyph
		{
			get
			{
				TBitmap Result = this.GetGlyph();
				return Result;
			}
			set
			{
				this.SetGlyph(value);
			}
		}
		
		[DefaultValueAttribute((short) 0)]
		[BrowsableAttribute(true)]
		public new TButtonLayout Layout
		{
			get
			{
				TButtonLayout Result = this.FLayout;
				return Result;
			}
			set
			{
				this.SetLayout(value);
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(-1)]
		public new int Margin
		{
			get
			{
				int Result = this.FMargin;
				return Result;
			}
			set
			{
				this.SetMargin(value);
			}
		}
		
		[DefaultValueAttribute((short) 1)]
		[BrowsableAttribute(true)]
		public new TNumGlyphs NumGlyphs
		{
			get
			{
				TNumGlyphs Result = this.GetNumGlyphs();
				return Result;
			}
			set
			{
				this.SetNumGlyphs(value);
			}
		}
		
		[DefaultValueAttribute((short) -1)]
		[BrowsableAttribute(true)]
		public new bool ParentFont
		{
			get
			{
				bool Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		
		[DefaultValueAttribute((short) -1)]
		[BrowsableAttribute(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		
		[DefaultValueAttribute((short) -1)]
		[BrowsableAttribute(true)]
		public new bool ParentBiDiMode
		{
			get
			{
				bool Result = base.ParentBiDiMode;
				return Result;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		
		[BrowsableAttribute(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		
		public bool get_ShowHint()
		{
			bool Result = base.ShowHint;
			return Result;
		}
		
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public new bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(4)]
		public new int Spacing
		{
			get
			{
				int Result = this.FSpacing;
				return Result;
			}
			set
			{
				this.SetSpacing(value);
			}
		}
		
		[DefaultValueAttribute((short) -1)]
		[BrowsableAttribute(true)]
		public new bool Transparent
		{
			get
			{
				bool Result = this.FTransparent;
				return Result;
			}
			set
			{
				this.SetTransparent(value);
			}
		}
		
		public bool get_Visible()
		{
			bool Result = base.Visible;
			return Result;
		}
		
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public new bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}
		
		/// <summary>
		/// Synchronized makes each accessor lock on this instance while it runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = base.get_OnClick();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}
		
		/// <summary>
		/// Re-declares the inherited event; handlers are added to and removed from the base event.
		/// </summary>
		public new event TNotifyEvent OnClick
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
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result = base.get_OnDblClick();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}
		
		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent Result = base.get_OnMouseActivate();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}
		
		public new event TMouseActivateEvent OnMouseActivate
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
		public new TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result = base.get_OnMouseDown();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		
		public new event TMouseEvent OnMouseDown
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
		public new TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent Result = base.get_OnMouseEnter();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}
		
		public new event TNotifyEvent OnMouseEnter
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
		public new TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent Result = base.get_OnMouseLeave();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}
		
		public new event TNotifyEvent OnMouseLeave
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
		public new TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result = base.get_OnMouseMove();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		
		public new event TMouseMoveEvent OnMouseMove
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
		public new TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result = base.get_OnMouseUp();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		
		public new event TMouseEvent OnMouseUp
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
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SpeedButtonClass : TGraphicControl.GraphicControlFactory
		{
			/// <summary>
			/// The one factory instance, made by the static constructor below.
			/// </summary>
			public static SpeedButtonClass Instance2;

			/// <summary>
			/// Records the type it creates and its parent class information.
			/// </summary>
			public SpeedButtonClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle;
				this.FClassParent = TGraphicControl.GraphicControlFactory.BaseClassInfo;
			}
			
			/// <summary>
			/// Creating the instance here also forces TSpeedButton's static constructor to run,
			/// which in turn runs that of Buttons.
			/// </summary>
			static SpeedButtonClass()
			{
				Instance2 = new TSpeedButton.SpeedButtonClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSpeedButton).TypeHandle);
			}
			
			/// <summary>
			/// Creates a TSpeedButton for the given owner.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
				object Result = new TSpeedButton(AOwner);
				return Result;
			}
		}
		
		static TSpeedButton()
		{
			// Makes sure Buttons' static state is set up before any button uses
			// Buttons.ButtonCount or Buttons.GlyphCache.
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
		}
	}

	// The state a button's glyph is drawn in, by Enabled.
	internal static class ButtonGlyphState
	{
		internal static readonly TButtonState[] NewState = { TButtonState.bsDisabled, TButtonState.bsUp };
	}

	/// <summary>A speed button's glyph (Delphi's TButtonGlyph): a bitmap of up to four images side by side
	/// (up, disabled, down, exclusive), each made once into a shared glyph list, and the layout of glyph and caption.</summary>
	internal class VclObject
	{
		/// <summary>
		/// Raster operation passed to both BitBlt calls that emboss a disabled image.
		/// </summary>
		private const uint ROP_DSPDxax = 0x00E20746;
		/// <summary>
		/// DrawText format flags. DT_CALCRECT measures without drawing, and DT_RIGHTTOLEFT is read
		/// from the BiDi flags to mirror the layout.
		/// </summary>
		private const int DT_CENTER = 0x1;
		private const int DT_VCENTER = 0x4;
		private const int DT_CALCRECT = 0x400;
		private const int DT_RIGHTTOLEFT = 0x20000;

		/// <summary>
		/// Source bitmap holding all images side by side; GlyphChanged listens to its OnChange.
		/// </summary>
		private TBitmap FOriginal;
		/// <summary>
		/// Null until the first image is built, and again after Invalidate; taken from the cache by
		/// image size.
		/// </summary>
		private TGlyphList FGlyphList;
		/// <summary>
		/// Index into FGlyphList for each button state, in the order of TButtonState; -1 means not
		/// built yet.
		/// </summary>
		private int[] FIndexs = { -1, -1, -1, -1 };
		/// <summary>
		/// Taken from the bitmap on each change, and used both to mask the disabled shape and to
		/// add images masked.
		/// </summary>
		private TColor FTransparentColor;
		private TNumGlyphs FNumGlyphs;
		private TNotifyEvent FOnChange;

		/// <summary>
		/// The glyph cache is shared through Buttons and is created by the first object that needs
		/// it.
		/// </summary>
		public VclObject()
		{
			FOriginal = new TBitmap();
			FOriginal.set_OnChange(new TNotifyEvent(GlyphChanged));
			FTransparentColor = (TColor)0x008080; // clOlive
			FNumGlyphs = (TNumGlyphs)1;
			if (Buttons.GlyphCache == null)
				Buttons.GlyphCache = new InstanceFactoryHost();
		}

		/// <summary>
		/// After freeing the bitmap and giving back the images, the shared cache itself is freed
		/// once it reports no lists left.
		/// </summary>
		public void Free()
		{
			FOriginal.Free();
			Invalidate();
			if (Buttons.GlyphCache != null && Buttons.GlyphCache.Empty())
			{
				Buttons.GlyphCache.Free();
				Buttons.GlyphCache = null;
			}
		}

		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		public TBitmap Glyph
		{
			get { return FOriginal; }
			set { SetGlyph(value); }
		}

		public TNumGlyphs NumGlyphs
		{
			get { return FNumGlyphs; }
			set { SetNumGlyphs(value); }
		}

		// Gives back the images made from the glyph; they are made again when next drawn.
		public void Invalidate()
		{
			// Deletes each built image from the list and marks every state as not built.
			for (int I = 0; I < FIndexs.Length; I++)
			{
				if (FIndexs[I] != -1 && FGlyphList != null)
					FGlyphList.Delete(FIndexs[I]);
				FIndexs[I] = -1;
			}
			if (Buttons.GlyphCache != null)
				Buttons.GlyphCache.ReturnList(FGlyphList);
			FGlyphList = null;
		}

		/// <summary>
		/// Reacts only to its own bitmap. It picks up the bitmap's transparent colour, drops the
		/// stale images and tells the button.
		/// </summary>
		private void GlyphChanged(object Sender)
		{
			if (Sender == FOriginal)
			{
				FTransparentColor = FOriginal.get_TransparentColor();
				Invalidate();
				if (FOnChange != null)
					FOnChange(this);
			}
		}

		// A bitmap whose width is a multiple of its height holds that many images.
		private void SetGlyph(TBitmap Value)
		{
			// The old images are given back before the new bitmap is copied in.
			Invalidate();
			FOriginal.Assign(Value);
			if (Value != null && Value.Height > 0)
			{
				FTransparentColor = Value.get_TransparentColor();
				// For example, 64 by 16 gives 4 images; 80 by 16 gives 5, above 4, so 1; and 50 by
				// 16 keeps the current count.
				if (Value.Width % Value.Height == 0)
				{
					int Glyphs = Value.Width / Value.Height;
					if (Glyphs > 4)
						Glyphs = 1;
					SetNumGlyphs((TNumGlyphs)Glyphs);
				}
			}
		}

		private void SetNumGlyphs(TNumGlyphs Value)
		{
			// Zero or less is ignored. Calling GlyphChanged with the bitmap runs the normal change
			// path, so the button repaints.
			if (Value != FNumGlyphs && (int)Value > 0)
			{
				Invalidate();
				FNumGlyphs = Value;
				GlyphChanged(Glyph);
			}
		}

		// Makes the image of the state into the glyph list, once; returns its index (-1 when there is no glyph).
		public int CreateButtonGlyph(TButtonState State)
		{
			// With only one image there is no pressed image, so a press uses the up image and is
			// stored under bsUp.
			if (State == TButtonState.bsDown && (int)FNumGlyphs < 2)
				State = TButtonState.bsUp;
			int Result = FIndexs[(int)State];
			if (Result != -1)
				return Result;
			// The OR is zero only when width and height are both zero; with no bitmap there is
			// nothing to build and -1 is returned.
			if ((FOriginal.Width | FOriginal.Height) == 0)
				return Result;
			// Width of one image: a 64-pixel-wide bitmap holding 4 images gives 16.
			int IWidth = FOriginal.Width / (int)FNumGlyphs;
			int IHeight = FOriginal.Height;
			if (FGlyphList == null)
			{
				if (Buttons.GlyphCache == null)
					Buttons.GlyphCache = new InstanceFactoryHost();
				FGlyphList = Buttons.GlyphCache.GetList(IWidth, IHeight);
			}
			TBitmap TmpImage = new TBitmap();
			try
			{
				TmpImage.Width = IWidth;
				TmpImage.Height = IHeight;
				TRect IRect = Types.Rect(0, 0, IWidth, IHeight);
				// This brush is used only by the FillRect in the disabled branch, to give the
				// embossed image a button-face background.
				TmpImage.Canvas.Brush.Color = TColor.clBtnFace;
				TButtonState I = State;
				// A state beyond the images present falls back to the first (up) image; with 2
				// images, the exclusive state (3) uses image 0.
				if ((int)I >= (int)FNumGlyphs)
					I = TButtonState.bsUp;
				// Source column of the chosen image: with 16-pixel images, image 2 spans x from 32
				// to 48.
				TRect ORect = Types.Rect((int)I * IWidth, 0, ((int)I + 1) * IWidth, IHeight);
				// The image is copied as it is unless the button is disabled and has only one
				// image, in which case it is embossed.
				if (State != TButtonState.bsDisabled || (int)FNumGlyphs > 1)
				{
					TmpImage.Canvas.CopyRect(IRect, FOriginal.Canvas, ORect);
				}
				else
				{
					// No image of its own: the glyph's shape embossed in the highlight and shadow colours.
					TBitmap MonoBmp = new TBitmap();
					try
					{
						MonoBmp.Width = IWidth;
						MonoBmp.Height = IHeight;
						MonoBmp.Canvas.CopyRect(IRect, FOriginal.Canvas, ORect);
						// MonoBmp becomes a mask of the glyph's shape, separated from its
						// transparent colour.
						MonoBmp.Mask(FTransparentColor);
						TmpImage.Canvas.FillRect(IRect);
						TmpImage.Canvas.Brush.Color = TColor.clBtnHighlight;
						// Text and background colours are set before each blit because they govern
						// how the monochrome source is combined with the brush.
						Windows.SetTextColor(TmpImage.Canvas.Handle, 0xFFFFFF);
						Windows.SetBkColor(TmpImage.Canvas.Handle, 0);
						// The highlight copy is drawn one pixel down and right, and the shadow
						// copy over it at the origin, so the highlight shows along the lower-right
						// edge.
						Windows.BitBlt(TmpImage.Canvas.Handle, 1, 1, IWidth, IHeight, MonoBmp.Canvas.Handle, 0, 0, ROP_DSPDxax);
						TmpImage.Canvas.Brush.Color = TColor.clBtnShadow;
						Windows.SetTextColor(TmpImage.Canvas.Handle, 0xFFFFFF);
						Windows.SetBkColor(TmpImage.Canvas.Handle, 0);
						Windows.BitBlt(TmpImage.Canvas.Handle, 0, 0, IWidth, IHeight, MonoBmp.Canvas.Handle, 0, 0, ROP_DSPDxax);
					}
					finally
					{
						MonoBmp.Free();
					}
				}
				// The index is stored under State, which for a one-image press was changed to bsUp
				// above.
				FIndexs[(int)State] = FGlyphList.AddMasked(TmpImage, FTransparentColor);
			}
			finally
			{
				TmpImage.Free();
			}
			// The bitmap is made dormant once its image is in the list.
			FOriginal.Dormant();
			return FIndexs[(int)State];
		}

		/// <summary>
		/// Nothing is drawn for an empty bitmap. Otherwise the image is built on first use and
		/// drawn masked at GlyphPos.
		/// </summary>
		private void DrawButtonGlyph(TCanvas Canvas, TPoint GlyphPos, TButtonState State, bool Transparent)
		{
			if (FOriginal == null || FOriginal.Width == 0 || FOriginal.Height == 0)
				return;
			int Index = CreateButtonGlyph(State);
			if (Index != -1)
				FGlyphList.Draw(Canvas, GlyphPos.X, GlyphPos.Y, Index, true);
		}

		/// <summary>
		/// A clear brush leaves the background under the text unpainted.
		/// </summary>
		private void DrawButtonText(TCanvas Canvas, string Caption, TRect TextBounds, TButtonState State, int BiDiFlags)
		{
			Canvas.Brush.Style = TBrushStyle.bsClear;
			// Disabled text is drawn twice: in the highlight colour one pixel down and right, then
			// in the shadow colour at its own place.
			if (State == TButtonState.bsDisabled)
			{
				Types.OffsetRect(ref TextBounds, 1, 1);
				Canvas.Font.Color = TColor.clBtnHighlight;
				Windows.DrawText(Canvas.Handle, Caption, Caption.Length, ref TextBounds, (uint)(DT_CENTER | DT_VCENTER | BiDiFlags));
				Types.OffsetRect(ref TextBounds, -1, -1);
				Canvas.Font.Color = TColor.clBtnShadow;
			}
			Windows.DrawText(Canvas.Handle, Caption, Caption.Length, ref TextBounds, (uint)(DT_CENTER | DT_VCENTER | BiDiFlags));
		}

		// Places glyph and caption in Client by Layout, Margin (-1: centred) and Spacing (-1: even).
		private void CalcButtonLayout(TCanvas Canvas, TRect Client, TPoint Offset, string Caption, TButtonLayout Layout, int Margin, int Spacing, ref TPoint GlyphPos, ref TRect TextBounds, int BiDiFlags)
		{
			TPoint TextPos = new TPoint();
			// Right-to-left text swaps left and right layouts; top and bottom stay the same.
			if ((BiDiFlags & DT_RIGHTTOLEFT) == DT_RIGHTTOLEFT)
			{
				if (Layout == TButtonLayout.blGlyphLeft)
					Layout = TButtonLayout.blGlyphRight;
				else if (Layout == TButtonLayout.blGlyphRight)
					Layout = TButtonLayout.blGlyphLeft;
			}
			TPoint ClientSize = Types.Point(Client.Right - Client.Left, Client.Bottom - Client.Top);
			// Glyph size is one image's size, not the whole bitmap's.
			TPoint GlyphSize = (FOriginal != null) ? Types.Point(FOriginal.Width / (int)FNumGlyphs, FOriginal.Height) : Types.Point(0, 0);
			TPoint TextSize;
			if (!string.IsNullOrEmpty(Caption))
			{
				TextBounds = Types.Rect(0, 0, Client.Right - Client.Left, 0);
				// Measures the caption without drawing it. TextBounds starts at the origin and is
				// moved into place at the end.
				Windows.DrawText(Canvas.Handle, Caption, Caption.Length, ref TextBounds, (uint)(DT_CALCRECT | BiDiFlags));
				TextSize = Types.Point(TextBounds.Right - TextBounds.Left, TextBounds.Bottom - TextBounds.Top);
			}
			else
			{
				TextBounds = Types.Rect(0, 0, 0, 0);
				TextSize = Types.Point(0, 0);
			}
			bool Horizontal = Layout == TButtonLayout.blGlyphLeft || Layout == TButtonLayout.blGlyphRight;
			if (Horizontal)
			{
				// Centres across the layout direction. In a 22-pixel-high area a 16-pixel glyph
				// gets Y = (22 - 16 + 1) / 2 = 3.
				GlyphPos.Y = (ClientSize.Y - GlyphSize.Y + 1) / 2;
				TextPos.Y = (ClientSize.Y - TextSize.Y + 1) / 2;
			}
			else
			{
				GlyphPos.X = (ClientSize.X - GlyphSize.X + 1) / 2;
				TextPos.X = (ClientSize.X - TextSize.X + 1) / 2;
			}
			// Without either text or glyph there is nothing to space apart.
			if (TextSize.X == 0 || GlyphSize.X == 0)
				Spacing = 0;
			if (Margin == -1)
			{
				// Both automatic: the free space is split into three equal gaps. Width 75, glyph
				// 16 and text 29 give Margin = Spacing = (75 - 45) / 3 = 10.
				if (Spacing == -1)
				{
					TPoint TotalSize = Types.Point(GlyphSize.X + TextSize.X, GlyphSize.Y + TextSize.Y);
					Margin = Horizontal ? (ClientSize.X - TotalSize.X) / 3 : (ClientSize.Y - TotalSize.Y) / 3;
					Spacing = Margin;
				}
				else
				{
					// Only the margin is automatic, so the content is centred. Width 23, glyph 16
					// and no text give Spacing 0 and Margin = (23 - 16 + 1) / 2 = 4.
					TPoint TotalSize = Types.Point(GlyphSize.X + Spacing + TextSize.X, GlyphSize.Y + Spacing + TextSize.Y);
					Margin = Horizontal ? (ClientSize.X - TotalSize.X + 1) / 2 : (ClientSize.Y - TotalSize.Y + 1) / 2;
				}
			}
			else if (Spacing == -1)
			{
				// Only the spacing is automatic: the text is centred in what is left after margin
				// and glyph. Width 75, Margin 4, glyph 16 and text 29 give (55 - 29) / 2 = 13.
				TPoint TotalSize = Types.Point(ClientSize.X - (Margin + GlyphSize.X), ClientSize.Y - (Margin + GlyphSize.Y));
				Spacing = Horizontal ? (TotalSize.X - TextSize.X) / 2 : (TotalSize.Y - TextSize.Y) / 2;
			}
			switch (Layout)
			{
				case TButtonLayout.blGlyphLeft:
					GlyphPos.X = Margin;
					TextPos.X = GlyphPos.X + GlyphSize.X + Spacing;
					break;
				case TButtonLayout.blGlyphRight:
					// Glyph-right and glyph-bottom measure the margin from the far edge, and place
					// the text before the glyph.
					GlyphPos.X = ClientSize.X - Margin - GlyphSize.X;
					TextPos.X = GlyphPos.X - Spacing - TextSize.X;
					break;
				case TButtonLayout.blGlyphTop:
					GlyphPos.Y = Margin;
					TextPos.Y = GlyphPos.Y + GlyphSize.Y + Spacing;
					break;
				case TButtonLayout.blGlyphBottom:
					GlyphPos.Y = ClientSize.Y - Margin - GlyphSize.Y;
					TextPos.Y = GlyphPos.Y - Spacing - TextSize.Y;
					break;
			}
			// Positions so far are relative to Client; the client origin and the pressed offset
			// are added here.
			GlyphPos.X += Client.Left + Offset.X;
			GlyphPos.Y += Client.Top + Offset.Y;
			// Themed text is not shifted when pressed; it changes colour instead.
			if (Themes.ThemeServices().ThemesEnabled)
				Types.OffsetRect(ref TextBounds, TextPos.X + Client.Left, TextPos.Y + Client.Top);
			else
				Types.OffsetRect(ref TextBounds, TextPos.X + Client.Left + Offset.X, TextPos.Y + Client.Top + Offset.Y);
		}

		// Draws glyph and caption in Client; returns where the caption went.
		public TRect Draw(TCanvas Canvas, TRect Client, TPoint Offset, string Caption, TButtonLayout Layout, int Margin, int Spacing, TButtonState State, bool Transparent, int BiDiFlags)
		{
			// The layout is worked out first, because it fills GlyphPos and the text rectangle
			// that the two drawing steps use. A null caption is drawn as an empty string.
			TPoint GlyphPos = new TPoint();
			TRect Result = new TRect();
			CalcButtonLayout(Canvas, Client, Offset, Caption, Layout, Margin, Spacing, ref GlyphPos, ref Result, BiDiFlags);
			DrawButtonGlyph(Canvas, GlyphPos, State, Transparent);
			DrawButtonText(Canvas, Caption ?? string.Empty, Result, State, BiDiFlags);
			return Result;
		}
	}
}
