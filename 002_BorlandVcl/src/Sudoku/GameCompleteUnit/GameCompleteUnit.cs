/*
 * Shows a modal dialog when a Sudoku game ends, where the player types a name and can post the
 * result to a web server. A caller uses one of three entry methods: NewGameComplete formats only
 * the elapsed time, while the other two also format a best time and the current BestName into the
 * message. Each entry method stores the time, preferences and hint count in fields, centres the
 * dialog over the main form, sets whether publishing is allowed and shows the dialog modally. The
 * publish handler reads those fields plus the grids and difficulty from the main form, posts them,
 * reports the server's reply and sets mrOk on success. After the dialog closes, the entry method
 * copies the typed name back through its ref parameters. A nested factory creates instances of the
 * form for the form framework.
 */
using System;
using System.ComponentModel;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace GameCompleteUnit
{
	[Borland.Delphi.TUnitNameAttribute("GameCompleteUnit")]
	public 	partial class TfrmGameComplete : Borland.Vcl.TForm
	{
		public Borland.Vcl.TLabel lblMain;
		public Borland.Vcl.TEdit txtName;
		public Borland.Vcl.TButton btnPublish;
		/// <summary>
		/// Each entry method sets these fields before ShowModal. btnPublishClick posts fGameTime as
		/// playertime and takes the server address and proxy from fGamePrefs, and fHintCount gates
		/// the publish button.
		/// </summary>
		internal System.Int32 fGameTime;
		internal GamePrefsUnit.TGamePrefs fGamePrefs;
		internal System.Int32 fHintCount;
		
		/// <summary>
		/// Builds one key=value line per field, posts them as the request body, then parses the
		/// first two lines of the reply. The finally block frees Values and restores the cursor
		/// whether the post succeeds or throws.
		/// </summary>
		public void btnPublishClick(object Sender)
		{
			Borland.Vcl.TStringList Values;
			
			System.Int32 ReadBytes;
			
			System.IO.Stream Stream;
			System.String Content;
			
			System.Net.HttpWebRequest WebRequest;
			System.Net.HttpWebResponse WebResponse;
			System.Net.WebProxy ProxySettings;
			System.Net.NetworkCredential UserCredentials;
			// Receive buffer; the reply is read in chunks of at most this many bytes.
			System.Byte[] Bytes = new System.Byte[1024];
			
			Values = new Borland.Vcl.TStringList();
			Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;
			
			try
			{
			// Each Add becomes one line of the body, so a time of 95 seconds gives the line
			// playertime=95.
			Values.Add("gamever=" + Borland.Vcl.Units.SysUtils.IntToStr(2));
			Values.Add("startgrid=" + ((MainUnit.Units.MainUnit.frmMain.GetOrgGrid())));
			Values.Add("solvedgrid=" + ((MainUnit.Units.MainUnit.frmMain.GetGameGrid())));
			Values.Add("playername=" + txtName.Text);
			Values.Add("playertime=" + Borland.Vcl.Units.SysUtils.IntToStr(fGameTime));
			Values.Add("difficulty=" + Borland.Vcl.Units.SysUtils.IntToStr(((System.Int32) MainUnit.Units.MainUnit.frmMain.GetDifficulty())));
			
			try
			{
			// This is a process-wide ServicePointManager setting. With it off, the body is sent
			// without waiting for an HTTP 100 Continue reply, and it stays off for later requests
			// too.
			System.Net.ServicePointManager.Expect100Continue = false;
			WebRequest = ((System.Net.WebRequest) System.Net.WebRequest.CreateDefault(new System.Uri("http://" + Borland.Vcl.Units.SysUtils.StringReplace(fGamePrefs.PublishedGamesUrl, " ", "%20", Borland.Vcl.TReplaceFlags.rfReplaceAll) + "publish.pl")) as System.Net.HttpWebRequest);
			((System.Net.HttpWebRequest) WebRequest).ProtocolVersion = System.Net.HttpVersion.Version10;
			
			// When this branch is skipped, the request keeps HttpWebRequest's default proxy
			// setting.
			if (fGamePrefs.ProxyEnabled == true)
			{
			ProxySettings = new System.Net.WebProxy(fGamePrefs.ProxyAddress, fGamePrefs.ProxyPort);
			
			UserCredentials = new System.Net.NetworkCredential(fGamePrefs.ProxyUserName, fGamePrefs.ProxyPassword);
			ProxySettings.Credentials = ((System.Net.ICredentials) UserCredentials);
			((System.Net.HttpWebRequest) WebRequest).Proxy = ((System.Net.IWebProxy) ProxySettings);
			}
			
			
			((System.Net.HttpWebRequest) WebRequest).Method = "POST";
			((System.Net.HttpWebRequest) WebRequest).ContentType = "text/plain";
			
			
			// Values.Text joins the lines with line breaks. ContentLength uses the character
			// count, which matches the written byte count because ASCII encoding produces one byte
			// per character.
			Content = Values.Text;
			((System.Net.HttpWebRequest) WebRequest).ContentLength = Content.Length;
			
			
			Stream = ((System.Net.HttpWebRequest) WebRequest).GetRequestStream();
			Stream.Write(System.Text.Encoding.ASCII.GetBytes(Content), 0, Content.Length);
			Stream.Close();
			
			Content = "";
			WebResponse = (System.Net.HttpWebResponse) ((System.Net.HttpWebRequest) WebRequest).GetResponse();
			
			Stream = WebResponse.GetResponseStream();
			// Read returns 0 only at the end of the stream, so the loop appends chunk by chunk
			// until the whole reply is in Content. ASCII decodes each byte on its own, so a chunk
			// boundary never splits a character.
			do
			
			{
			ReadBytes = Stream.Read(Bytes, 0, 1024);
			Content = Content + System.Text.Encoding.ASCII.GetString(Bytes, 0, ReadBytes);
			
			}
			
			while (!(ReadBytes == 0));
			Stream.Close();
			
			
			// Reassigning Text splits the reply into lines so that the first two can be indexed.
			Values.Text = Content;
			
			// A reply whose first two lines are both "1" gets the first-publish message. Any other
			// pair is parsed as integers and formatted into the general success message. A line
			// that is not an integer makes StrToInt raise, and the catch below reports that as a
			// publish error.
			if (Borland.Delphi.Units.System.CompareStr(Values.get_Strings(0), "1") == 0 && Borland.Delphi.Units.System.CompareStr(Values.get_Strings(1), "1") == 0)
			{
			Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srFirstPublishSuccessful"), Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
			}
			else
			
			{
			Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Vcl.Units.SysUtils.WideFormat(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srPublishSuccessful"), new System.Object [] { Borland.Vcl.Units.SysUtils.StrToInt(Values.get_Strings(0)), Borland.Vcl.Units.SysUtils.StrToInt(Values.get_Strings(1)) }), Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
			}
			
			
			// mrOk ends the modal loop; on that result the entry methods store the typed name.
			ModalResult = Borland.Vcl.TModalResult.mrOk;
			}
			catch (Exception E)
			{
			// Records the original exception, then replaces it with one whose message starts with
			// the localized publish-error text. ModalResult is left unset, so this path does not
			// close the dialog.
			Borland.Delphi.Units.System.LastException = E;
			
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srPublishError") + ": " + E.Message);
			}

			}
			finally
			{
			Values.Free();
			Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
			}
		}
		public void txtNameChange(object Sender)
		{
			// Publishing needs a non-empty name and fewer than five hints; with 5 hints the button
			// stays disabled whatever is typed. The cast requires Sender to be a TEdit.
			btnPublish.Enabled = Borland.Delphi.Units.System.CompareStr(((Borland.Vcl.TEdit) Sender).Text, "") != 0 && fHintCount < 5;
		}
		/// <summary>
		/// On mrOk both LastName and BestName become the typed name. On any other result BestName
		/// becomes the localized unknown text and LastName is left unchanged.
		/// </summary>
		public void NewGameComplete(System.Int32 HintCount, GamePrefsUnit.TGamePrefs GamePrefs, System.Int32 Seconds, ref System.String LastName, ref System.String BestName)
		{
			// Seconds is already an integer, so Round returns the same value: 95 stays 95.
			lblMain.Caption = Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srCongratulations2"), new System.Object [] { Borland.Delphi.Units.System.Round(((System.Double) Seconds)) });
			txtName.Text = LastName;
			fGameTime = Seconds;
			fGamePrefs = GamePrefs;
			
			checked
			 {
			
			fHintCount = HintCount;
			
			// Centres this form on the main form. With the main form at Left 100 and Width 600 and
			// this form 300 wide, Left becomes 100 + 300 - 150 = 250. The checked block makes an
			// overflow raise instead of wrapping.
			Left = MainUnit.Units.MainUnit.frmMain.Left + (MainUnit.Units.MainUnit.frmMain.Width / 2) - (Width / 2);
			Top = MainUnit.Units.MainUnit.frmMain.Top + (MainUnit.Units.MainUnit.frmMain.Height / 2) - (Height / 2);
			
			}

			Borland.Vcl.Units.Windows.SetFocus(txtName.Handle);
			// Applies the txtNameChange rule to the prefilled name; HintCount equals fHintCount at
			// this point.
			btnPublish.Enabled = Borland.Delphi.Units.System.CompareStr(txtName.Text, "") != 0 && HintCount < 5;
			
			if (ShowModal() == (int)Borland.Vcl.TModalResult.mrOk)
			
			{
			LastName = txtName.Text;
			BestName = LastName;
			}
			else
			
			{
			BestName = Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srUnknown");
			}
		}
		/// <summary>
		/// Same sequence as NewGameComplete, but the message also formats BestTime and the incoming
		/// BestName, so BestName must hold the previous holder on entry. On mrOk both names become
		/// the typed name; otherwise BestName becomes the unknown text.
		/// </summary>
		public void OldGameBestTime(System.Int32 HintCount, GamePrefsUnit.TGamePrefs GamePrefs, System.Int32 Seconds, System.Int32 BestTime, ref System.String LastName, ref System.String BestName)
		{
			lblMain.Caption = Borland.Vcl.Units.SysUtils.WideFormat(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srCongratulations3"), new System.Object [] { Borland.Delphi.Units.System.Round(((System.Double) Seconds)), BestTime, BestName });
			txtName.Text = LastName;
			fGameTime = Seconds;
			fGamePrefs = GamePrefs;
			
			checked
			 {
			
			fHintCount = HintCount;
			
			Left = MainUnit.Units.MainUnit.frmMain.Left + (MainUnit.Units.MainUnit.frmMain.Width / 2) - (Width / 2);
			Top = MainUnit.Units.MainUnit.frmMain.Top + (MainUnit.Units.MainUnit.frmMain.Height / 2) - (Height / 2);
			
			}

			Borland.Vcl.Units.Windows.SetFocus(txtName.Handle);
			btnPublish.Enabled = Borland.Delphi.Units.System.CompareStr(txtName.Text, "") != 0 && HintCount < 5;
			
			if (ShowModal() == (int)Borland.Vcl.TModalResult.mrOk)
			
			{
			LastName = txtName.Text;
			BestName = LastName;
			}
			else
			
			{
			BestName = Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srUnknown");
			}
		}
		/// <summary>
		/// Same sequence with a different message. BestName is only read for the message and is
		/// never changed; on mrOk only LastName is updated.
		/// </summary>
		public void OldGameNotBestTime(System.Int32 HintCount, GamePrefsUnit.TGamePrefs GamePrefs, System.Int32 Seconds, System.Int32 BestTime, ref System.String LastName, ref System.String BestName)
		{
			lblMain.Caption = Borland.Vcl.Units.SysUtils.WideFormat(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srCongratulations4"), new System.Object [] { Borland.Delphi.Units.System.Round(((System.Double) Seconds)), BestTime, BestName });
			txtName.Text = LastName;
			fGameTime = Seconds;
			fGamePrefs = GamePrefs;
			
			checked
			 {
			
			fHintCount = HintCount;
			
			Left = MainUnit.Units.MainUnit.frmMain.Left + (MainUnit.Units.MainUnit.frmMain.Width / 2) - (Width / 2);
			Top = MainUnit.Units.MainUnit.frmMain.Top + (MainUnit.Units.MainUnit.frmMain.Height / 2) - (Height / 2);
			
			}

			Borland.Vcl.Units.Windows.SetFocus(txtName.Handle);
			btnPublish.Enabled = Borland.Delphi.Units.System.CompareStr(txtName.Text, "") != 0 && HintCount < 5;
			
			if (ShowModal() == (int)Borland.Vcl.TModalResult.mrOk)
			
			{
			LastName = txtName.Text;
			}
		}

		/// <summary>
		/// Plain form constructor, called by CreateInstance in the factory below.
		/// </summary>
		public TfrmGameComplete(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
		
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TfrmGameComplete(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)   : base ( AOwner , Dummy , Dummy2 )
		{
		}
		/// <summary>
		/// Forces the static constructor of GameCompleteUnit.Units.GameCompleteUnit to run before
		/// this form type is first used.
		/// </summary>
		static TfrmGameComplete()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GameCompleteUnit.Units.GameCompleteUnit).TypeHandle);
		}

		/// <summary>
		/// Lets the form framework create this form through either constructor without naming the
		/// concrete type.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class GameCompleteFormFactory : Borland.Vcl.TForm.FormFactory
		{
			public static GameCompleteFormFactory Instance;
			/// <summary>
			/// Builds the shared Instance, then runs the form's static constructor so that the unit
			/// initialisation above also happens.
			/// </summary>
			static GameCompleteFormFactory()
			{
				Instance = new GameCompleteUnit.TfrmGameComplete.GameCompleteFormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GameCompleteUnit.TfrmGameComplete).TypeHandle);
			}
			/// <summary>
			/// Records which type this factory produces and links the base TForm factory as its
			/// parent.
			/// </summary>
			public GameCompleteFormFactory()
			{
				FInstanceTypeHandle = typeof(GameCompleteUnit.TfrmGameComplete).TypeHandle;
				FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
			}
			public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
			{
				System.Object Result = null;
				Result = new GameCompleteUnit.TfrmGameComplete(AOwner);
				return Result;
			}
			/// <summary>
			/// Forwards to the CreateNew constructor, passing the same optional arguments.
			/// </summary>
			public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.CreateOptions))] Borland.Vcl.TCustomForm.CreateOptions Dummy2)
			{
				System.Object Result = null;
				Result = new GameCompleteUnit.TfrmGameComplete(AOwner, Dummy, Dummy2);
				return Result;
			}
		}

	}
}
