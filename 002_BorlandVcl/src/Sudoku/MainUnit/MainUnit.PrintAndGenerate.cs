/*
 * Handles the end of a game, printing and puzzle generation for the main form. CheckGameComplete
 * compares Grid with SolvedGrid and reports the result according to NetMode. PrintCurrentGame
 * draws the current Grid centred on one printed page. PrintMultipleGrids calls Gen2 before each
 * grid and lays the grids out three to a row across several pages. Generate fills Grid with a
 * complete solution and saves it to the temp grid, then blanks cells one by one while SolveIt
 * still rates the puzzle at the chosen difficulty. Grids hold zero-based digits, with -1 for an
 * empty cell.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using DelphiSystem = Borland.Delphi.Units.System;
using Dialogs = Borland.Vcl.Units.Dialogs;
using Forms = Borland.Vcl.Units.Forms;
using Printers = Borland.Vcl.Units.Printers;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace MainUnit
{
	[Borland.Delphi.TUnitNameAttribute("MainUnit")]
	public partial class TfrmMain : TForm
	{
		/// <summary>
		/// Completion is set when every cell of Grid matches SolvedGrid or the head-to-head check
		/// reports a solve. Dialogs appear only when the local grid itself is solved, but
		/// UpdateInfo runs in both cases.
		/// </summary>
		internal void CheckGameComplete()
		{
			checked
			{
				// flag starts true and is cleared by any mismatch; the scan still visits all 81
				// cells rather than stopping at the first difference.
				bool flag = true;
				int num = 0;
				do
				{
					int num2 = 0;
					do
					{
						if (Grid[num, num2] != SolvedGrid[num, num2])
						{
							flag = false;
						}
						num2++;
					}
					while (num2 != 9);
					num++;
				}
				while (num != 9);
				bool flag2 = MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CheckHeadtoHeadSolved();
				// The net game is closed and the completion state set before any dialog, so a
				// head-to-head solve reported elsewhere ends this game even when the local grid
				// still differs.
				if (flag2 || flag)
				{
					MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
					SetGameCompleteState();
					if (flag)
					{
						// Single and head-to-head share this branch: head-to-head only shows the
						// rounded seconds, while single play compares the time against BestTime.
						if (NetMode == TypesUnit.TNetGameType.gtSingle || NetMode == TypesUnit.TNetGameType.gtHeadToHead)
						{
							if (NetMode != TypesUnit.TNetGameType.gtSingle)
							{
								Dialogs.MessageDlg(SysUtils.WideFormat(DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srCongratulations1"), new object[] { DelphiSystem.Round(Seconds) }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
							}
							else if (BestTime == -1)
							{
								// A BestTime of -1 means no time is recorded yet, so the first
								// completion becomes the best time. Otherwise only a strictly
								// lower rounded time replaces it (95 s against 100 s); an equal or
								// slower time leaves BestTime unchanged.
								GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete.NewGameComplete(fHintCount, fGamePrefs, (int)DelphiSystem.Round(Seconds), ref LastName, ref BestName);
								BestTime = (int)DelphiSystem.Round(Seconds);
							}
							else if (DelphiSystem.Round(Seconds) < BestTime)
							{
								GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete.OldGameBestTime(fHintCount, fGamePrefs, (int)DelphiSystem.Round(Seconds), BestTime, ref LastName, ref BestName);
								BestTime = (int)DelphiSystem.Round(Seconds);
							}
							else
							{
								GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete.OldGameNotBestTime(fHintCount, fGamePrefs, (int)DelphiSystem.Round(Seconds), BestTime, ref LastName, ref BestName);
							}
						}
						else if (NetMode == TypesUnit.TNetGameType.gtBattle)
						{
							// Names are taken from the top of lvScores for as long as each row's
							// first sub-item text equals that of row 0, so ties with the first row
							// are reported together; scores "12", "12", "9" gather two names. The
							// list is freed in the finally block.
							TStringList playerName = new TStringList();
							try
							{
								while (playerName.Count < PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.lvScores.Items.Count && (string)PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.lvScores.Items[playerName.Count].SubItems.get_Strings(0) == (string)PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.lvScores.Items[0].SubItems.get_Strings(0))
								{
									playerName.Add(PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.lvScores.Items[playerName.Count].Caption);
								}
								// A single name uses the one-winner message; several use the
								// message that takes the count and the names joined through Text.
								if (playerName.Count == 1)
								{
									Dialogs.MessageDlg(SysUtils.WideFormat(DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srGameComplete1"), new object[] { playerName.get_Strings(0), PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.lvScores.Items[0].SubItems.get_Strings(0), DelphiSystem.Round(Seconds) }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
								}
								else
								{
									Dialogs.MessageDlg(SysUtils.WideFormat(DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srGameComplete2"), new object[] { playerName.Count, PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.lvScores.Items[0].SubItems.get_Strings(0), playerName.Text, DelphiSystem.Round(Seconds) }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
								}
							}
							finally
							{
								playerName.Free();
							}
						}
					}
					// Runs after any completion, including one signalled only by the head-to-head
					// check.
					UpdateInfo();
				}
			}
		}

		/// <summary>
		/// Prints Grid's filled cells in one colour, without telling given digits from entered
		/// ones; BeginDoc and EndDoc bracket all drawing so the print job is closed even if drawing
		/// throws.
		/// </summary>
		internal void PrintCurrentGame()
		{
			checked
			{
				Printers.Printer().BeginDoc();
				try
				{
					// Cell size is one eighteenth of the shorter page side, so the 9-cell grid
					// spans half of it. On a 4800x6600 page num is 266, and left is 2400 minus
					// round(1197), giving 1203.
					int num = Math.Min(Printers.Printer().PageWidth, Printers.Printer().PageHeight) / 18;
					int left = (int)(Printers.Printer().PageWidth / 2 - DelphiSystem.Round(4.5 * unchecked((double)num)));
					int top = (int)(Printers.Printer().PageHeight / 2 - DelphiSystem.Round(4.5 * unchecked((double)num)));
					Printers.Printer().Canvas.Pen.Color = TColor.clBlack;
					Printers.Printer().Canvas.Font.Size = 8;
					Printers.Printer().Canvas.Font.Style = TFontStyles.fsUnderline;
					// The title format receives one argument, the localised difficulty name; any
					// unlisted difficulty uses srUnknown.
					string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText2");
					TypesUnit.TDifficulty difficulty = GetDifficulty();
					switch (difficulty)
					{
						case TypesUnit.TDifficulty.diffVeryEasy:
						{
							string format2 = format;
							object[] args = new object[1] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srVeryEasy") };
							format = SysUtils.Format(format2, args);
							break;
						}
						case TypesUnit.TDifficulty.diffEasy:
						{
							string format2 = format;
							object[] args = new object[1] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srEasy") };
							format = SysUtils.Format(format2, args);
							break;
						}
						case TypesUnit.TDifficulty.diffMedium:
						{
							string format2 = format;
							object[] args = new object[1] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srMedium") };
							format = SysUtils.Format(format2, args);
							break;
						}
						case TypesUnit.TDifficulty.diffHard:
						{
							string format2 = format;
							object[] args = new object[1] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srHard") };
							format = SysUtils.Format(format2, args);
							break;
						}
						case TypesUnit.TDifficulty.diffVeryHard:
						{
							string format2 = format;
							object[] args = new object[1] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srVeryHard") };
							format = SysUtils.Format(format2, args);
							break;
						}
						default:
						{
							string format2 = format;
							object[] args = new object[1] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srUnknown") };
							format = SysUtils.Format(format2, args);
							break;
						}
					}
					// The title sits one cell in from the top-left corner, drawn at 8 pt
					// underlined before the font is enlarged for the digits.
					Printers.Printer().Canvas.TextOut(num, num, format);
					Printers.Printer().Canvas.Font.Size = 24;
					// Ten lines each way bound nine cells: indices 0, 3, 6 and 9 are black and 2
					// wide to mark the 3x3 boxes, the rest silver and 1 wide.
					int num2 = 0;
					do
					{
						if (num2 % 3 == 0)
						{
							Printers.Printer().Canvas.Pen.Color = TColor.clBlack;
							Printers.Printer().Canvas.Pen.Width = 2;
						}
						else
						{
							Printers.Printer().Canvas.Pen.Color = TColor.clSilver;
							Printers.Printer().Canvas.Pen.Width = 1;
						}
						Printers.Printer().Canvas.MoveTo(left, top + num2 * num);
						Printers.Printer().Canvas.LineTo(left + 9 * num, top + num2 * num);
						Printers.Printer().Canvas.MoveTo(left + num2 * num, top);
						Printers.Printer().Canvas.LineTo(left + num2 * num, top + 9 * num);
						num2++;
					}
					while (num2 != 10);
					int num3 = 0;
					do
					{
						int num4 = 0;
						do
						{
							// The first index of Grid is the column (x) and the second the row; -1
							// is empty and stored digits are zero-based, hence the +1.
							if (Grid[num4, num3] != -1)
							{
								int num5 = Grid[num4, num3] + 1;
								int left2 = Printers.Printer().Canvas.TextWidth(SysUtils.IntToStr(num5));
								int top2 = Printers.Printer().Canvas.TextHeight(SysUtils.IntToStr(num5));
								Printers.Printer().Canvas.Font.Color = TColor.clBlack;
								// Measuring the text lets each digit be centred: cell origin plus
								// half a cell minus half the text size.
								Printers.Printer().Canvas.TextOut(left + num4 * num + num / 2 - left2 / 2, top + num3 * num + num / 2 - top2 / 2, SysUtils.IntToStr(num5));
							}
							num4++;
						}
						while (num4 != 9);
						num3++;
					}
					while (num3 != 9);
				}
				finally
				{
					Printers.Printer().EndDoc();
				}
			}
		}

		/// <summary>
		/// Prints NumPages pages of GridsPerPage puzzles, calling Gen2 before each grid and drawing
		/// whatever Grid then holds. If NumPages is below 1 the body never runs, yet an empty
		/// document is still begun and ended.
		/// </summary>
		internal void PrintMultipleGrids(int GridsPerPage, int NumPages)
		{
			checked
			{
				// Cell size is one thirty-third of the shorter side: three 9-cell grids with
				// 2-cell gaps span 31 cells, leaving about one cell of margin on each side.
				int num = Math.Min(Printers.Printer().PageWidth, Printers.Printer().PageHeight) / 33;
				Printers.Printer().BeginDoc();
				try
				{
					// num2 is the 1-based page number; num3 is moved one past NumPages so the
					// do-while stops after the last page, acting as an inclusive for loop.
					int num2 = 1;
					int num3 = NumPages;
					int num4 = num2;
					if (num3 >= num4)
					{
						num3++;
						do
						{
							Printers.Printer().Canvas.Pen.Color = TColor.clBlack;
							Printers.Printer().Canvas.Font.Size = 8;
							Printers.Printer().Canvas.Font.Style = TFontStyles.fsUnderline;
							string text;
							// The title format takes the difficulty name, the current page and the
							// total page count.
							switch (GetDifficulty())
							{
								case TypesUnit.TDifficulty.diffVeryEasy:
								{
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText");
									object[] args = new object[3] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srVeryEasy"), num2, NumPages };
									text = SysUtils.Format(format, args);
									break;
								}
								case TypesUnit.TDifficulty.diffEasy:
								{
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText");
									object[] args = new object[3] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srEasy"), num2, NumPages };
									text = SysUtils.Format(format, args);
									break;
								}
								case TypesUnit.TDifficulty.diffMedium:
								{
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText");
									object[] args = new object[3] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srMedium"), num2, NumPages };
									text = SysUtils.Format(format, args);
									break;
								}
								case TypesUnit.TDifficulty.diffHard:
								{
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText");
									object[] args = new object[3] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srHard"), num2, NumPages };
									text = SysUtils.Format(format, args);
									break;
								}
								case TypesUnit.TDifficulty.diffVeryHard:
								{
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText");
									object[] args = new object[3] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srVeryHard"), num2, NumPages };
									text = SysUtils.Format(format, args);
									break;
								}
								default:
								{
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srTitleText");
									object[] args = new object[3] { DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srUnknown"), num2, NumPages };
									text = SysUtils.Format(format, args);
									break;
								}
							}
							Printers.Printer().Canvas.TextOut(num, num, text);
							// Clears the underline so the puzzle captions print plain.
							Printers.Printer().Canvas.Font.Style = default(TFontStyles);
							int num5 = 0;
							// The same inclusive-loop pattern runs slots 0 to GridsPerPage-1; zero
							// or a negative count prints only the page title.
							int num6 = GridsPerPage - 1;
							int num7 = num5;
							if (num6 >= num7)
							{
								num6++;
								do
								{
									Gen2();
									StatusBar1.Panels[3].Text = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srPrinting");
									// The slot's column is slot mod 3 and its row slot div 3, each
									// step 11 cells (a 9-cell grid plus a 2-cell gap), starting 16
									// cells left of and above the page centre. Slot 4 is column 1,
									// row 1, so it is offset -5 cells both ways.
									int left = Printers.Printer().PageWidth / 2 + (num5 % 3 * 11 - 16) * num;
									int num8 = Printers.Printer().PageHeight / 2 + (num5 / 3 * 11 - 16) * num;
									Printers.Printer().Canvas.Font.Size = 8;
									string format = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srPuzzleNum");
									// Numbering runs on across pages: with 6 grids per page, slot
									// 0 of page 2 is puzzle 7.
									object[] args = new object[1] { num5 + GridsPerPage * (num2 - 1) + 1 };
									text = SysUtils.Format(format, args);
									// The caption is placed just above the grid's top edge by
									// subtracting its text height.
									Printers.Printer().Canvas.TextOut(left, num8 - Printers.Printer().Canvas.TextHeight(text), text);
									Printers.Printer().Canvas.Font.Size = 12;
									int num9 = 0;
									do
									{
										if (num9 % 3 == 0)
										{
											Printers.Printer().Canvas.Pen.Color = TColor.clBlack;
											Printers.Printer().Canvas.Pen.Width = 2;
										}
										else
										{
											Printers.Printer().Canvas.Pen.Color = TColor.clSilver;
											Printers.Printer().Canvas.Pen.Width = 1;
										}
										Printers.Printer().Canvas.MoveTo(left, num8 + num9 * num);
										Printers.Printer().Canvas.LineTo(left + 9 * num, num8 + num9 * num);
										Printers.Printer().Canvas.MoveTo(left + num9 * num, num8);
										Printers.Printer().Canvas.LineTo(left + num9 * num, num8 + 9 * num);
										num9++;
									}
									while (num9 != 10);
									int num10 = 0;
									do
									{
										int num11 = 0;
										do
										{
											if (Grid[num11, num10] != -1)
											{
												int num12 = Grid[num11, num10] + 1;
												int left2 = Printers.Printer().Canvas.TextWidth(SysUtils.IntToStr(num12));
												int top2 = Printers.Printer().Canvas.TextHeight(SysUtils.IntToStr(num12));
												// Cells whose OrgGrid entry is not -1 print black;
												// other filled cells print gray.
												if (OrgGrid[num11, num10] != -1)
												{
													Printers.Printer().Canvas.Font.Color = TColor.clBlack;
												}
												else
												{
													Printers.Printer().Canvas.Font.Color = TColor.clGray;
												}
												Printers.Printer().Canvas.TextOut(left + num11 * num + num / 2 - left2 / 2, num8 + num10 * num + num / 2 - top2 / 2, SysUtils.IntToStr(num12));
											}
											num11++;
										}
										while (num11 != 9);
										num10++;
									}
									while (num10 != 9);
									num5++;
								}
								while (num5 != num6);
							}
							// NewPage is called only between pages, so no blank page follows the
							// last one.
							if (num2 < NumPages)
							{
								Printers.Printer().NewPage();
							}
							num2++;
						}
						while (num2 != num3);
					}
				}
				finally
				{
					Printers.Printer().EndDoc();
				}
			}
		}

		/// <summary>
		/// Builds a new puzzle by generating a full grid, saving it, then thinning it. The
		/// generating panel and hourglass cursor are cleared in the finally block.
		/// </summary>
		public void Generate()
		{
			panGenerating.Show();
			StatusBar1.Panels[3].Text = DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srGenerating");
			// Lets the panel and status text repaint before the long work blocks the message loop.
			Forms.Application.ProcessMessages();
			checked
			{
				TypesUnit.TDifficulty difficulty = GetDifficulty();
				// The custom level copies CustomDifficultySettings into CustomDifficulty; every
				// other level calls EnableAllCustom.
				if (mnuLevelCustom.Checked)
				{
					CustomDifficulty = CustomDifficultySettings;
				}
				else
				{
					EnableAllCustom();
				}
				int num = 0;
				// num caps how many cells may be blanked. Random(5) returns 0 to 4, so very easy
				// gives 36-40, easy 41-45 and medium 46-50; hard allows 60 and very hard 81, which
				// is every cell. Any other level throws here, before the try block.
				switch (difficulty)
				{
					case TypesUnit.TDifficulty.diffVeryEasy:
						num = 40 - DelphiSystem.Random(5);
						break;
					case TypesUnit.TDifficulty.diffEasy:
						num = 45 - DelphiSystem.Random(5);
						break;
					case TypesUnit.TDifficulty.diffMedium:
						num = 50 - DelphiSystem.Random(5);
						break;
					case TypesUnit.TDifficulty.diffHard:
						num = 60;
						break;
					case TypesUnit.TDifficulty.diffVeryHard:
						num = 81;
						break;
					default:
						throw new Exception(DelphiSystem.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srInvalidDifficulty"));
				}
				try
				{
					Forms.Screen.Cursor = TCursor.crHourGlass;
					fHintCount = 0;
					bool flag;
					// Cells are filled by GeneratePiece with the first index outermost. One
					// failure aborts the pass, and the grid is reinitialised and refilled until a
					// full pass succeeds.
					do
					{
						flag = false;
						InitGrid(true);
						int num2 = 0;
						int num3;
						do
						{
							num3 = 0;
							do
							{
								if (!GeneratePiece(num2, num3))
								{
									flag = true;
									break;
								}
								num3++;
							}
							while (num3 != 9);
							if (flag)
							{
								break;
							}
							num2++;
						}
						while (num2 != 9);
					}
					while (flag);
					// The completed grid is kept in the temp grid so it can become SolvedGrid
					// after Grid has been thinned.
					CopyGameGridToTempGrid();
					int num4 = 1;
					TypesUnit.TDifficulty difficulty2 = default(TypesUnit.TDifficulty);
					do
					{
						// Each removal step takes a fresh list of used cells; the first and second
						// characters of each entry are read as single-digit coordinates.
						TStringList lista = FindUsedCells();
						TypesUnit.TDifficulty difficulty3 = TypesUnit.TDifficulty.diffInvalid;
						int col = -1;
						int row = -1;
						bool flag2;
						int num5;
						int num6;
						do
						{
							// Candidates are tried in random order. Each is blanked, rated by
							// SolveIt and then restored, and a rejected one is deleted from the
							// list so this step does not retry it.
							int index = DelphiSystem.Random(lista.Count);
							num5 = SysUtils.StrToInt(DelphiSystem.CharToString(lista.get_Strings(index)[1 - 1]));
							num6 = SysUtils.StrToInt(DelphiSystem.CharToString(lista.get_Strings(index)[2 - 1]));
							flag2 = false;
							sbyte num14 = Grid[num5, num6];
							Grid[num5, num6] = -1;
							if (SolveIt(difficulty, ref difficulty2, false))
							{
								// An exact difficulty match is accepted at once. Otherwise a
								// solvable candidate whose rating has a higher enum ordinal than
								// the best so far is kept as a fallback.
								if (difficulty2 == difficulty)
								{
									flag2 = true;
								}
								else if ((uint)difficulty2 > (uint)difficulty3 || difficulty3 == TypesUnit.TDifficulty.diffInvalid)
								{
									difficulty3 = difficulty2;
									col = num5;
									row = num6;
								}
							}
							Grid[num5, num6] = num14;
							if (!flag2)
							{
								lista.Delete(index);
							}
						}
						while (!flag2 && lista.Count != 0);
						// When no candidate matched exactly, the fallback cell is blanked instead.
						// When none was solvable, removal stops early with fewer than num cells
						// blanked.
						if (!flag2 && difficulty3 != TypesUnit.TDifficulty.diffInvalid)
						{
							num5 = col;
							num6 = row;
							flag2 = true;
						}
						if (flag2)
						{
							Grid[num5, num6] = -1;
						}
						lista.Free();
						if (!flag2)
						{
							break;
						}
						num4++;
					}
					while (num4 <= num);
					// Grid, now the puzzle, becomes OrgGrid, the saved full grid becomes
					// SolvedGrid, and the undo list is emptied so it holds no moves from the
					// previous game.
					CopyGameGridToOrgGrid();
					CopyTempGridToSolvedGrid();
					fUndoList.Clear();
				}
				finally
				{
					panGenerating.Hide();
					Forms.Screen.Cursor = TCursor.crDefault;
				}
			}
		}
	}
}
