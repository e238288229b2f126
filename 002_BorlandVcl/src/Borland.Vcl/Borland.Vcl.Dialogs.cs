/*
 * Implements a VCL form whose text can be copied with Ctrl+C. The key handler beeps, builds a
 * plain-text snapshot of the caption, the message label and the button captions between dashed
 * dividers, and puts it on the Windows clipboard through a global memory block. The CreateNew
 * constructor replaces the form font with the system message font, which it reads into an
 * unmanaged metrics buffer. A nested factory registers the form type in the VCL form-factory chain
 * so the form can be created through a class reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace Borland.Vcl
{
	internal partial class ClipboardCopyForm : Borland.Vcl.TForm
	{
		/// <summary>
		/// Label whose caption is the message body that GetFormText copies; it must be assigned
		/// before Ctrl+C is handled, because GetFormText reads it without a null check.
		/// </summary>
		internal TLabel Message;
		// The options of the CreateNew constructor.
		public enum CreateFormOptions : byte
		{
			fnCreate = 0
		}
		internal void HelpButtonClick(object Sender)
		{
			Borland.Vcl.Units.Forms.Application.HelpContext(this.HelpContext);
		}
		protected internal void CustomKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			// The shift set must equal ssCtrl exactly, so Ctrl+Shift+C or Ctrl+Alt+C is ignored.
			// Key is compared with the upper-case letter code, which is the virtual-key value for
			// the C key.
			if (Shift == TShiftState.ssCtrl && Key == (ushort)(sbyte)'C')
			{
				// The beep gives audible feedback before the copy starts.
				Borland.Vcl.Units.Windows.MessageBeep(0);
				WriteToClipBoard(GetFormText());
			}
		}
		protected internal void WriteToClipBoard(string Text)
		{
			// The clipboard is opened with no owner window; if opening fails, the else branch
			// raises an exception with the SCannotOpenClipboard resource text.
			if (Borland.Vcl.Units.Windows.OpenClipboard(0u) != 0)
			{
				try
				{
					int hGlobalMemory;
					IntPtr lpGlobalMemory;
					byte[] Buffer = Borland.Delphi.Units.System.PlatformBytesOf(Text);
					// Room for a terminating zero character is added: the text bytes plus one
					// platform character width. For example, 10 text bytes on a 2-byte-char
					// platform give 12 bytes, and the last two stay zero.
					int BufferLen = (Buffer != null ? Buffer.Length : 0) + Marshal.SystemDefaultCharSize;
					byte[] Source = Buffer;
					int NewLength = BufferLen;
					if (BufferLen < 0)
					{
						NewLength = 0;
					}
					// A new array is zero-filled, so the bytes past the copied text form the
					// terminator.
					byte[] Buf = new byte[NewLength];
					byte[] Dest = Buf;
					if (BufferLen > 0 && Source != null)
					{
						int CopyLength;
						if ((CopyLength = Source.Length) > BufferLen)
						{
							CopyLength = BufferLen;
						}
						if (CopyLength > 0)
						{
							Array.Copy(Source, Dest, CopyLength);
						}
					}
					Buffer = Buf;
					// The global block is sized to the padded buffer exactly, because the
					// clipboard takes a global memory handle and not a managed array.
					hGlobalMemory = Borland.Vcl.Units.Windows.GlobalAlloc((uint)(0x0002 | 0x2000), (uint)(Buffer != null ? Buffer.Length : 0));
					try
					{
						// Lock yields a pointer to copy into; the finally unlocks it so the block
						// is never left locked when it is handed to the clipboard.
						lpGlobalMemory = Borland.Vcl.Units.Windows.GlobalLock(hGlobalMemory);
						try
						{
							Marshal.Copy(Buffer, 0, lpGlobalMemory, Buffer != null ? Buffer.Length : 0);
						}
						finally
						{
							Borland.Vcl.Units.Windows.GlobalUnlock(hGlobalMemory);
						}
						// Emptying the clipboard first makes this text the only data on it.
						Borland.Vcl.Units.Windows.EmptyClipboard();
						// The clipboard format follows the platform character width, the same
						// width used for the terminator.
						if (Marshal.SystemDefaultCharSize > 1)
						{
							Borland.Vcl.Units.Windows.SetClipboardData(13u, hGlobalMemory);
						}
						else
						{
							Borland.Vcl.Units.Windows.SetClipboardData(1u, hGlobalMemory);
						}
					}
					catch (System.Exception E)
					{
						// On failure the unwrapped exception is recorded as LastException, the
						// block is freed and the exception is rethrown. On success the handle is
						// not freed, because the clipboard owns it once it is set.
						object Unwrapped = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
						Borland.Delphi.Units.System.LastException = Unwrapped;
						Borland.Vcl.Units.Windows.GlobalFree(hGlobalMemory);
						throw;
					}
				}
				finally
				{
					// Runs on every path after a successful open, including failures, so the
					// clipboard is never left open.
					Borland.Vcl.Units.Windows.CloseClipboard();
				}
			}
			else
			{
				throw new System.Exception(Borland.Delphi.Units.System.ResStringToString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SCannotOpenClipboard"));
			}
		}
		protected internal string GetFormText()
		{
			int I;
			int LastIndex;
			string Result;
			string ButtonText = null;
			// A divider of 27 dashes plus CRLF separates the title, message and button sections.
			string DividerLine = Borland.Delphi.Units.System.StringOfChar('-', 27) + "\r\n";
			LastIndex = TComponentHelper.get_ComponentCount(this) - 1;
			for (I = 0; I <= LastIndex; I += 1)
			{
				if (TComponentHelper.get_Components(this, I) is TButton)
				{
					// Each TButton among the owned components adds its caption plus three spaces,
					// in component order; for example OK and Cancel give "OK   Cancel   ".
					ButtonText = ButtonText + (TComponentHelper.get_Components(this, I) as TButton).Caption + Borland.Delphi.Units.System.StringOfChar(' ', 3);
				}
			}
			// All ampersands are removed, since they mark accelerator keys in VCL captions, so
			// "&Yes" is copied as "Yes".
			ButtonText = Borland.Vcl.Units.SysUtils.StringReplace(ButtonText, "&", "", TReplaceFlags.Create(Borland.Vcl.TReplaceFlagsEnum.rfReplaceAll));
			// The layout is divider, caption, divider, message, divider, buttons, divider, with
			// each part ending its own line.
			Result = Borland.Vcl.Units.SysUtils.Format("%s%s%s%s%s%s%s%s%s%s", new object[] { DividerLine, this.Caption, "\r\n", DividerLine, this.Message.Caption, "\r\n", DividerLine, ButtonText, "\r\n", DividerLine });
			return Result;
		}
		/// <summary>
		/// This CreateNew-style constructor passes Dummy on but ignores Options and gives the base
		/// default create options. The form font becomes the system message font only when the
		/// query succeeds; otherwise the inherited font stays.
		/// </summary>
		[Borland.Delphi.TIdentifier("CreateNew")]
		public ClipboardCopyForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((ClipboardCopyForm.CreateFormOptions)0)] ClipboardCopyForm.CreateFormOptions Options) : base(AOwner, Dummy, default(TCustomForm.CreateOptions))
		{
			int Size;
			IntPtr pMetrics;
			tagNONCLIENTMETRICS Metrics;
			Size = Marshal.SizeOf(typeof(tagNONCLIENTMETRICS));
			pMetrics = Marshal.AllocHGlobal(Size);
			try
			{
				// The structure's first field is its own size, which is written before the call so
				// the system knows how much to fill.
				Marshal.WriteInt32(pMetrics, Size);
				// A non-zero return means the buffer was filled; only then is the structure read
				// back.
				if (Borland.Vcl.Units.Windows.SystemParametersInfo((uint)41, (uint)Size, pMetrics, 0u) != 0)
				{
					Metrics = (tagNONCLIENTMETRICS)Marshal.PtrToStructure(pMetrics, typeof(tagNONCLIENTMETRICS));
					// A font handle is created from the message font in the returned metrics and
					// given to the form's Font.
					this.Font.Handle = Borland.Vcl.Units.Windows.CreateFontIndirect(ref Metrics.lfMessageFont);
				}
			}
			finally
			{
				// The unmanaged buffer is freed on every path; Metrics is a marshalled managed
				// copy and does not depend on it.
				Marshal.FreeHGlobal(pMetrics);
			}
		}
		#region Wrapper
		#pragma warning disable 414
		static ClipboardCopyForm()
		{
			// Forces the Dialogs unit's class constructor to run before this form type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		}
		#pragma warning restore 414
		public ClipboardCopyForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		#endregion
		#region Nested
		[ System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false) ]
		public partial class CopyableFormFactory : TForm.FormFactory
		{
			/// <summary>
			/// The singleton factory, assigned in the static constructor.
			/// </summary>
			public static CopyableFormFactory Instance;
			public CopyableFormFactory() : base()
			{
				// Records the concrete type this factory builds and links to the base TForm
				// factory as its class parent.
				FInstanceTypeHandle = typeof(ClipboardCopyForm).TypeHandle;
				FClassParent = TForm.FormFactory.Instance;
			}
			static CopyableFormFactory()
			{
				Instance = new ClipboardCopyForm.CopyableFormFactory();
				// Makes sure the form type is initialized as soon as the factory exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClipboardCopyForm).TypeHandle);
			}
			/// <summary>
			/// The overload with CreateNew options goes to the font-setting constructor; the
			/// override below uses the plain owner constructor.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((ClipboardCopyForm.CreateFormOptions)0)] ClipboardCopyForm.CreateFormOptions Options) { return new global::Borland.Vcl.ClipboardCopyForm(AOwner, Dummy, Options); }
			public override object CreateInstance(System.ComponentModel.Component AOwner) { return new global::Borland.Vcl.ClipboardCopyForm(AOwner); }
		}
		#endregion Nested
	}
}
