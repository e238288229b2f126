/*
 * A modal form fetches published Sudoku games over HTTP for one difficulty, parses the XML reply
 * into a string grid, paints a thumbnail of each start grid and hands the chosen game back to the
 * caller. ShowPublished stores the preferences in fGamePrefs, prepares the grid and runs the modal
 * loop. Picking a difficulty in the combo box runs ReadPublished, which downloads the reply and
 * passes it to DecodeResponse. DecodeResponse fills one row per valid game using GameValue and
 * GameNumber. DrawSudokuGrid later paints each thumbnail from the start grid held in column 6.
 */
namespace PublishedGamesUnit
{
	using System;
	using System.Runtime.InteropServices;
	
	using Borland.Delphi;
	using Borland.Vcl;
#region decls
	using GamePrefsUnit;
	using MainUnit;
	using TypesUnit;
	using StringConstsUnit;
	using Borland.Vcl.Units;
	using System.IO;
	using System.Net;
	using System.Text;
#endregion

	/// <summary>The form downloads, displays and manages the published games.</summary>

	[Borland.Delphi.TUnitName("PublishedGamesUnit")]
	public partial class TfrmPublished : Borland.Vcl.TForm {
		public Borland.Vcl.TStringGrid grdGames;
		public Borland.Vcl.TButton btnPlay;
		public Borland.Vcl.TComboBox cboDifficulty;
		/// <summary>
		/// Assigned by ShowPublished before the form is shown; ReadPublished takes the server URL
		/// and proxy settings from it, so it must be set before any difficulty is picked.
		/// </summary>
		internal TGamePrefs fGamePrefs;
		
		public void grdGamesDblClick(object Sender) { // : System.Object
			// btnPlay is enabled only after DecodeResponse accepts at least one game, so a
			// double-click on an empty grid does not close the form.
			if (btnPlay.Enabled) {
				ModalResult = TModalResult.mrOk;
			}
		}
		
		public void grdGamesDrawCell(object Sender, int ACol, int ARow, Borland.Vcl.TRect Rect, TGridDrawState State) { // : System.Object; const ACol : System.Int32; const ARow : System.Int32; const Rect : Borland.Vcl.TRect; const State : Borland.Vcl.TGridDrawState
			// Only column 1 of data rows is custom-painted; its text is blank, so the thumbnail is
			// the cell's only content, and the header row keeps default drawing.
			if ((ACol == 1) && (ARow != 0)) {
				DrawSudokuGrid(ARow, ACol, Rect);
			}
		}
		
		public void cboDifficultyChange(object Sender) { // : System.Object
			Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourglass;
			
			try {
				// Item 0 means no difficulty chosen; item n maps to TDifficulty ordinal n-1, so
				// ItemIndex 2 reads ordinal 1.
				if ((Sender as Borland.Vcl.TComboBox).ItemIndex > 0) {
					ReadPublished((TDifficulty) ((byte) checked((Sender as Borland.Vcl.TComboBox).ItemIndex - 1)));
				}
				else {
					// Two rows keep the header plus one blank data row; clearing column 6 makes
					// DrawSudokuGrid skip that row.
					grdGames.RowCount = 2;
					grdGames.get_Rows(1).set_Strings(0, "");
					grdGames.get_Rows(1).set_Strings(1, "");
					grdGames.get_Rows(1).set_Strings(2, "");
					grdGames.get_Rows(1).set_Strings(3, "");
					grdGames.get_Rows(1).set_Strings(4, "");
					grdGames.get_Rows(1).set_Strings(5, "");
					grdGames.get_Rows(1).set_Strings(6, "");
					btnPlay.Enabled = false;
				}
			}
			finally {
				// Runs even when the download or decode throws, so the hourglass never sticks.
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
			}
		}
		
		internal void ReadPublished(TDifficulty Difficulty) {
			int Len;
			System.IO.Stream Stream;
			Borland.Vcl.TStringStream TmpStream;
			TmpStream = new Borland.Vcl.TStringStream("");
			try {
				try {
					System.Net.HttpWebRequest HttpReq;
					System.Net.WebProxy WP;
					System.Net.NetworkCredential WNC;
					string S;
					byte[] Buffer;
					Buffer = new byte[1024];
					// Spaces in the configured location and in the difficulty text become %20, and
					// the difficulty is lowercased; count and gamever are fixed. The scheme is
					// prepended and the script name is appended directly, so the stored location
					// carries neither a scheme nor a missing trailing separator.
					HttpReq = System.Net.WebRequest.CreateDefault(new System.Uri("http://" + SysUtils.StringReplace(fGamePrefs.PublishedGamesUrl, " ", "%20", TReplaceFlags.rfReplaceAll) + "querygames.pl?count=10&gamever=" + SysUtils.IntToStr(2) + "&difficulty=" + SysUtils.StringReplace(SysUtils.LowerCase(MiscFuncs.Units.MiscFuncs.GetDifficultyText(Difficulty)), " ", "%20", TReplaceFlags.rfReplaceAll))) as System.Net.HttpWebRequest;
					
					// The proxy and its credentials are applied only when enabled; otherwise the
					// request keeps its default proxy.
					if (fGamePrefs.ProxyEnabled) {
						WP = new System.Net.WebProxy(fGamePrefs.ProxyAddress, fGamePrefs.ProxyPort);
						WNC = new System.Net.NetworkCredential(fGamePrefs.ProxyUserName, fGamePrefs.ProxyPassword);
						WP.Credentials = WNC;
						HttpReq.Proxy = WP;
					}
					
					Stream = HttpReq.GetResponse().GetResponseStream();
					S = "";
					
					// Reads 1024-byte chunks until Read returns 0; the double negation just means
					// stop when Len is 0. ASCII decoding turns bytes above 127 into '?', and
					// because it is single-byte, decoding chunk by chunk splits no character.
					do {
						Len = Stream.Read(Buffer, 0, 1024);
						S = S + System.Text.Encoding.ASCII.GetString(Buffer, 0, Len);
					} while (!(!(Len != 0)));
					Stream.Close();
					TmpStream.WriteString(S);
				}
				catch (Exception E) {
					Borland.Delphi.Units.System.LastException = E;
					throw new System.Exception(Borland.Delphi.Units.System.ResourceStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srCantDownloadPublished") + ":" + E.Message);
				}
				
				// Called outside the inner try, so XML errors get DecodeResponse's own wrapping
				// instead of passing through this handler.
				DecodeResponse(TmpStream);
			}
			finally {
				TmpStream.Free();
			}
		}
		
		/// <summary>Fills the grid from the querygames.pl reply, one row per game:
		/// &lt;games&gt;&lt;game&gt;&lt;startgrid&gt;81 chars, _ = empty&lt;/startgrid&gt;&lt;solvedgrid&gt;81 digits&lt;/solvedgrid&gt;
		/// &lt;besttime&gt;seconds, -1 = none&lt;/besttime&gt;&lt;bestplayer&gt;name&lt;/bestplayer&gt;
		/// &lt;timesplayed&gt;n&lt;/timesplayed&gt;&lt;timessolved&gt;n&lt;/timessolved&gt;&lt;/game&gt;...&lt;/games&gt;.
		/// Columns: 0 the game's number, 1 the thumbnail (drawn from 6), 2 the best time (its seconds in Objects),
		/// 3 the best player, 4 times played (times solved in Objects), 5 the solved grid, 6 the start grid.</summary>
		internal void DecodeResponse(Borland.Vcl.TStringStream Response) {
			Borland.Vcl.TXMLDocument XmlDoc;
			Borland.Vcl.IXMLNode Game;
			int I;
			int Row;
			int BestTime;
			string StartGrid;
			string SolvedGrid;
			XmlDoc = new Borland.Vcl.TXMLDocument(null);
			try {
				// Row counts accepted games only; if none are accepted it stays 0 and btnPlay ends
				// up disabled.
				Row = 0;
				// The grid is reset before parsing, so a reply that fails to load leaves one blank
				// row instead of the previous results.
				grdGames.RowCount = 2;
				for (I = 0; I <= 6; I++) {
					grdGames.get_Rows(1).set_Strings(I, "");
				}
				try {
					XmlDoc.LoadFromXML(Response.DataString);
				}
				catch (Exception E) {
					Borland.Delphi.Units.System.LastException = E;
					throw new System.Exception(Borland.Delphi.Units.System.ResourceStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srCantDownloadPublished") + ":" + E.Message);
				}
				if (XmlDoc.DocumentElement != null) {
					for (I = 0; I < XmlDoc.DocumentElement.ChildNodes.Count; I++) {
						Game = XmlDoc.DocumentElement.ChildNodes.Get(I);
						// Skips text, whitespace and comment nodes as well as elements not named
						// game.
						if (Game.NodeType != TNodeType.ntElement || Game.NodeName != "game") {
							continue;
						}
						StartGrid = GameValue(Game, "startgrid");
						SolvedGrid = GameValue(Game, "solvedgrid");
						// Both grids must be exactly 81 characters. A skipped game uses no row
						// number, so numbering stays contiguous: if the third game is malformed,
						// the fourth becomes row 3.
						if (StartGrid.Length != 81 || SolvedGrid.Length != 81) {
							continue;
						}
						Row = Row + 1;
						// RowCount grows by one per accepted game and is always Row plus the
						// header row.
						grdGames.RowCount = Row + 1;
						BestTime = GameNumber(Game, "besttime", -1);
						grdGames.get_Rows(Row).set_Strings(0, SysUtils.IntToStr(Row));
						grdGames.get_Rows(Row).set_Strings(1, "");
						// -1 is shown as srNA, while Objects keeps the raw integer, so
						// ShowPublished returns -1 as NewBestTime.
						grdGames.get_Rows(Row).set_Strings(2, BestTime == -1 ? StringConstsUnit.Units.StringConstsUnit.srNA : SysUtils.IntToStr(BestTime));
						grdGames.get_Rows(Row).set_Objects(2, BestTime);
						grdGames.get_Rows(Row).set_Strings(3, GameValue(Game, "bestplayer"));
						grdGames.get_Rows(Row).set_Strings(4, SysUtils.IntToStr(GameNumber(Game, "timesplayed", 0)));
						// Times solved are kept in Objects only and are never displayed.
						grdGames.get_Rows(Row).set_Objects(4, GameNumber(Game, "timessolved", 0));
						grdGames.get_Rows(Row).set_Strings(5, SolvedGrid);
						grdGames.get_Rows(Row).set_Strings(6, StartGrid);
					}
				}
				btnPlay.Enabled = Row > 0;
			}
			finally {
				XmlDoc.Dispose();
			}
		}
		
		/// <summary>The trimmed text of a game element's child; "" when it has none.</summary>
		internal string GameValue(Borland.Vcl.IXMLNode Game, string Name) {
			Borland.Vcl.IXMLNode Node;
			Node = Game.ChildNodes.FindNode(Name);
			if (Node == null) {
				return "";
			}
			// Trimming matters for the 81-character check and for number parsing when the XML is
			// indented.
			return SysUtils.Trim(Node.Text);
		}
		
		/// <summary>The whole number a game element's child holds; Default when it holds none.</summary>
		internal int GameNumber(Borland.Vcl.IXMLNode Game, string Name, int Default) {
			int Result;
			// An empty or non-integer value such as "12.5" fails TryParse and yields Default; a
			// leading sign is accepted.
			if (!int.TryParse(GameValue(Game, Name), out Result)) {
				Result = Default;
			}
			return Result;
		}
		
		internal void DrawSudokuGrid(int Row, int Col, Borland.Vcl.TRect Rect) {
			int I;
			int x;
			int y;
			int Len;
			// Rows without a start grid (the blank placeholder row) draw nothing.
			if (!string.IsNullOrEmpty(grdGames.get_Rows(Row).get_Strings(6))) {
				// Both step sizes come from the cell height, so the thumbnail is square. For a
				// 128-pixel cell, Len and y are 32, and the board starts 16 pixels in and spans 96
				// by 96.
				Len = (Rect.Bottom - Rect.Top) / 4;
				y = (Rect.Bottom - Rect.Top) / 4;
				grdGames.Canvas.Pen.Color = TColor.clBlack;
				grdGames.Canvas.Brush.Color = TColor.clAqua;
				// 3 Rectangles
				grdGames.Canvas.Rectangle(Rect.Left + (Len / 2), Rect.Top + (y / 2), checked((Rect.Left + (Len / 2)) + (Len * 3)), checked(((Rect.Top + (y / 2)) + y)));
				// The three aqua bands are each y tall; drawn before the transparent columns
				// below, they overlay into the 3x3 box lines.
				grdGames.Canvas.Rectangle(Rect.Left + (Len / 2), checked(((Rect.Top + (y / 2)) + y)), checked((Rect.Left + (Len / 2)) + (Len * 3)), checked(((Rect.Top + (y / 2)) + (y * 2))));
				grdGames.Canvas.Rectangle(Rect.Left + (Len / 2), checked(((Rect.Top + (y / 2)) + (y * 2))), checked((Rect.Left + (Len / 2)) + (Len * 3)), checked(((Rect.Top + (y / 2)) + (y * 3))));
				// Grid
				grdGames.Canvas.Brush.Style = TBrushStyle.bsClear;
				grdGames.Canvas.Rectangle(Rect.Left + (Len / 2), Rect.Top + (y / 2), checked((Rect.Left + (Len / 2)) + Len), checked((Rect.Top + (y / 2)) + (y * 3)));
				grdGames.Canvas.Rectangle(checked((Rect.Left + (Len / 2)) + Len), Rect.Top + (y / 2), checked((((Rect.Left + (Len / 2)) + Len)) + Len), checked((Rect.Top + (y / 2)) + (y * 3)));
				grdGames.Canvas.Rectangle(checked((((Rect.Left + (Len / 2)) + Len)) + Len), Rect.Top + (y / 2), checked((Rect.Left + (Len / 2)) + (Len * 3)), checked((Rect.Top + (y / 2)) + (y * 3)));
				grdGames.Canvas.Font.Color = TColor.clBlue;
				grdGames.Canvas.Font.Size = 7;
				// Digits
				string S;
				// Empty cells are stored as underscores and drawn as spaces, so they appear blank.
				S = SysUtils.StringReplace(grdGames.get_Rows(Row).get_Strings(6), "_", " ", TReplaceFlags.rfReplaceAll);
				I = 0;
				do {
					x = 0;
					do {
						// The string is row-major: cell (I, x) is character I*9+x, placed at a
						// third of Len per column. With Len 32, x=4 sits 42 pixels from the board
						// edge. DecodeResponse guarantees 81 characters, so the index stays in
						// range.
						grdGames.Canvas.TextOut(checked((Rect.Left + (Len / 2)) + checked((x * Len) / 3)), checked((Rect.Top + (y / 2)) + checked((I * y) / 3)), Borland.Delphi.Units.System.CharToString(S[checked((I * 9) + x)]));
						
						x = x + 1;
					} while (x != 9);
					I = I + 1;
				} while (I != 9);
			}
		}
		
		public bool ShowPublished(TGamePrefs GamePrefs, ref string NewGameGrid, ref string NewSolvedGrid, ref int NewBestTime, ref string NewBestName, ref TDifficulty NewDifficulty) { // const GamePrefs : GamePrefsUnit.TGamePrefs; var NewGameGrid : string; var NewSolvedGrid : string; var NewBestTime : System.Int32; var NewBestName : string; var NewDifficulty : Types.TDifficulty
			// Must come first, because any later difficulty change runs ReadPublished, which reads
			// these preferences.
			fGamePrefs = GamePrefs;
			// Centers the form over frmMain. With a main form at Left 100 and width 800 and this
			// form 400 wide, Left becomes 100+400-200=300.
			Left = checked(MainUnit.Units.MainUnit.frmMain.Left + (MainUnit.Units.MainUnit.frmMain.Width / 2) - (Width / 2));
			Top = checked(MainUnit.Units.MainUnit.frmMain.Top + (MainUnit.Units.MainUnit.frmMain.Height / 2) - (Height / 2));
			// Columns 1 to 4 get localized headers; columns 0, 5 and 6 keep none.
			grdGames.get_Rows(0).set_Strings(1, Borland.Delphi.Units.System.ResourceStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srGame"));
			grdGames.get_Rows(0).set_Strings(2, Borland.Delphi.Units.System.ResourceStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srBestTime"));
			grdGames.get_Rows(0).set_Strings(3, Borland.Delphi.Units.System.ResourceStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srBestPlayer"));
			grdGames.get_Rows(0).set_Strings(4, Borland.Delphi.Units.System.ResourceStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTimesPlayed"));
			grdGames.RowCount = 2;
			grdGames.get_Rows(1).set_Strings(0, "");
			grdGames.get_Rows(1).set_Strings(1, "");
			grdGames.get_Rows(1).set_Strings(2, "");
			grdGames.get_Rows(1).set_Strings(3, "");
			grdGames.get_Rows(1).set_Strings(4, "");
			grdGames.get_Rows(1).set_Strings(5, "");
			grdGames.get_Rows(1).set_Strings(6, "");
			grdGames.set_RowHeights(0, 18);
			grdGames[1] = 128;
			grdGames[2] = 64;
			grdGames[3] = 128;
			grdGames[4] = 128;
			// Starting on item 0 means nothing is downloaded until the user picks a difficulty.
			cboDifficulty.ItemIndex = 0;
			btnPlay.Enabled = false;
			
			bool Result;
			Result = ShowModal() == (int) TModalResult.mrOk;
			// The ref parameters are written only on mrOk; on cancel they keep the caller's
			// values.
			if (Result) {
				// Selection.Top is the selected row. Underscores become "0" here, while the
				// thumbnail draws them as spaces.
				NewGameGrid = SysUtils.StringReplace(grdGames.get_Rows(grdGames.Selection.Top).get_Strings(6), "_", "0", TReplaceFlags.rfReplaceAll);
				NewSolvedGrid = SysUtils.StringReplace(grdGames.get_Rows(grdGames.Selection.Top).get_Strings(5), "_", "0", TReplaceFlags.rfReplaceAll);
				// Unboxes the integer DecodeResponse stored in Objects of column 2.
				NewBestTime = (int) grdGames.get_Rows(grdGames.Selection.Top).get_Objects(2);
				NewBestName = grdGames.get_Rows(grdGames.Selection.Top).get_Strings(3);
				// Reverses the combo mapping used in cboDifficultyChange, so ItemIndex 2 returns
				// ordinal 1.
				NewDifficulty = (TDifficulty) ((byte) checked(cboDifficulty.ItemIndex - 1));
			}
			return Result;
		}
		
		static TfrmPublished() {
			// Forces the unit class's static initialization before the form type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PublishedGamesUnit.Units.PublishedGamesUnit).TypeHandle);
		}
		
		public TfrmPublished(System.ComponentModel.Component AOwner) : base(AOwner) {
		}
		
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TfrmPublished(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateOptions.fnCreate)] TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options) {
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliant(false)]
		public partial class FormClassInfo : Borland.Vcl.TForm.FormFactory {
			public static FormClassInfo Instance;
			
			public FormClassInfo() {
				FInstanceTypeHandle = typeof(PublishedGamesUnit.TfrmPublished).TypeHandle;
				FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
			}
			
			static FormClassInfo() {
				Instance = new PublishedGamesUnit.TfrmPublished.FormClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PublishedGamesUnit.TfrmPublished).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				object Result;
				Result = new PublishedGamesUnit.TfrmPublished(AOwner);
				return Result;
			}
			
			public override object CreateFormWithOptions(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateOptions.fnCreate)] TCustomForm.CreateOptions Options) {
				object Result;
				Result = new PublishedGamesUnit.TfrmPublished(AOwner, Dummy, Options);
				return Result;
			}
		}
	}
}
