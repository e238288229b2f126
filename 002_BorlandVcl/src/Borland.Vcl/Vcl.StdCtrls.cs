/*
 * Implements a group box: a container control that draws a frame with its caption set into the top
 * edge, either through the theme services or with plain GDI frames. AdjustClientRect reserves the
 * caption height plus a border inset, so child controls are laid out below the caption. The
 * text-change and Ctl3D-change handlers repaint and realign because both values feed that inset. A
 * factory type lets the framework create instances from a class reference.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Types = Borland.Vcl.Units.Types;
using CustomGroupBox = Borland.Vcl.TCustomGroupBox;

namespace Borland.Vcl
{
	[TUnitName(Name = "Borland.Vcl.StdCtrls")]
	public class TCustomGroupBox : TCustomControl
	{
		#region Types
		/// <summary>Type metadata</summary>
		[ComVisible(false), CLSCompliant(false)]
		public class GroupBoxFactory : TCustomControl.CustomControlClass { public static new GroupBoxFactory Instance; public GroupBoxFactory() { FInstanceTypeHandle = typeof(CustomGroupBox).TypeHandle; FClassParent = TCustomControl.CustomControlClass.Instance; } static GroupBoxFactory() { Instance = new GroupBoxFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomGroupBox).TypeHandle); } public override object CreateInstance(System.ComponentModel.Component AOwner) { object t = new CustomGroupBox(AOwner); return t; } }
		#endregion

		#region Methods
		[MessageMethod(Borland.Vcl.Units.Messages.CM_DIALOGCHAR)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			// If the typed character is the caption's accelerator and the box can take focus,
			// focus moves to the first child; setting Result to 1 marks the key as handled.
			if (Forms.IsAccel(Message.CharCode, Caption) && CanFocus())
			{
				SelectFirst();
				((TWMNoParams)Message).Result = 1;
			}
			else
			{
				base.CMDialogChar(ref Message);
			}
		}
		
		[MessageMethod(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			// The caption height determines the client inset in AdjustClientRect, so children must
			// be realigned as well as repainted.
			Invalidate();
			Realign();
		}
		
		[MessageMethod(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			Invalidate();
			Realign();
		}
		
		[MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			// The frame is drawn from Width and Height, and CreateParams removes the
			// redraw-on-resize class styles, so the whole control is invalidated here.
			Invalidate();
		}
		
		protected internal override void AdjustClientRect(ref TRect Rect)
		{
			base.AdjustClientRect(ref Rect);
			Canvas.Font = Font;
			// Example: a text height of 13 moves Top from 0 to 13, then the insets make it 14, or
			// 15 with Ctl3D.
			Rect.Top += Canvas.TextHeight("0");
			Windows.InflateRect(ref Rect, -1, -1);
			if (Ctl3D)
			{
				Windows.InflateRect(ref Rect, -1, -1);
			}
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			unsafe
			{
				base.CreateParams(ref Params);
				fixed ( TWndClassInfo* tmp0_ = &Params.WindowClass )
			{
				// Clear CS_VREDRAW and CS_HREDRAW
				tmp0_->style = tmp0_->style & ~3u;
				}
				
			}
		}
		
		protected internal override void Paint()
		{
			TCanvas virtual_ = Canvas;
			virtual_.Font = Font;
			TRect bounds;
			if (Themes.ThemeServices().ThemesEnabled)
			{
				TRect rc;
				TSize sz = default(TSize);
				if (!string.IsNullOrEmpty(Text))
				{
					uint gdi_handle = virtual_.Handle;
					string str = Text;
					Windows.GetTextExtentPoint32(gdi_handle, str, str.Length, out sz);
					rc = Types.Rect(0, 0, sz.cx, sz.cy);
					if (!UseRightToLeftAlignment())
					{
						Types.OffsetRect(ref rc, 8, 0);
					}
					else
					{
						// The caption is right-aligned with an 8-pixel margin; for example, Width
						// 185 and text width 40 give a left edge of 137.
						Types.OffsetRect(ref rc, Width - 8 - rc.Right, 0);
					}
					
				}
				else
				{
					rc = Types.Rect(0, 0, 0, 0);
				}
				
				TRect virtual_1 = ClientRect;
				TRect if0_0 = virtual_1;
				// The frame starts halfway down the caption, so the top line passes through the
				// text's vertical middle; a 16-pixel caption gives Top 8.
				if0_0.Top = (rc.Bottom - rc.Top) / 2;
				TRect R1 = if0_0;
				// Excluding the caption rectangle keeps the frame line from being drawn through
				// the text; the clip is cleared again before the text is drawn.
				Windows.ExcludeClipRect(virtual_.Handle, rc.Left, rc.Top, rc.Right, rc.Bottom);
				TThemedButton btn;
				if (Enabled)
				{
					btn = TThemedButton.tbGroupBoxNormal;
				}
				else
				{
					btn = TThemedButton.tbGroupBoxDisabled;
				}
				
				TThemedElementDetails Details = Themes.ThemeServices().GetElementDetails(btn);
				Themes.ThemeServices().DrawElement(virtual_.Handle, Details, R1);
				Windows.SelectClipRgn(virtual_.Handle, 0);
				if (!string.IsNullOrEmpty(Text))
				{
					Themes.ThemeServices().DrawText(virtual_.Handle, Details, Text, rc, 0, 0);
				}
				
			}
			else
			{
				int rH1 = virtual_.TextHeight("0");
				// The top of the frame sits one pixel above half the text height; a height of 13
				// gives 5.
				bounds = Types.Rect(0, rH1 / 2 - 1, Width, Height);
				if (Ctl3D)
				{
					bounds.Left += 1;
					bounds.Top += 1;
					virtual_.Brush.Color = TColor.clBtnHighlight;
					virtual_.FrameRect(bounds);
					// The highlight frame is drawn one pixel down and right, then the shadow frame
					// at the original position, which gives an etched edge.
					Types.OffsetRect(ref bounds, -1, -1);
					virtual_.Brush.Color = TColor.clBtnShadow;
				}
				else
				{
					virtual_.Brush.Color = TColor.clWindowFrame;
				}
				
				virtual_.FrameRect(bounds);
				if (!string.IsNullOrEmpty(Text))
				{
					int Flags;
					if (!UseRightToLeftAlignment())
					{
						bounds = Types.Rect(8, 0, 0, rH1);
					}
					else
					{
						bounds = Types.Rect(bounds.Right - virtual_.TextWidth(Text) - 8, 0, 0, rH1);
					}
					
					Flags = DrawTextBiDiModeFlags(32);
					uint gdi_handle = virtual_.Handle;
					string str = Text;
					Windows.DrawText(gdi_handle, str, str.Length, ref bounds, (uint)(Flags | 1024));
					virtual_.Brush.Color = Color;
					gdi_handle = virtual_.Handle;
					str = Text;
					Windows.DrawText(gdi_handle, str, str.Length, ref bounds, (uint)Flags);
				}
				
			}
			
		}
		
		static TCustomGroupBox()
		{
			// Runs the unit's static initialization before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
		}
		
		public TCustomGroupBox(Component AOwner)
			: base(AOwner)
		{
			// csAcceptsControls lets the box hold child controls.
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable | TControlStyle.csParentBackground;
			Width = 185;
			Height = 105;
		}
		#endregion
	}
}
