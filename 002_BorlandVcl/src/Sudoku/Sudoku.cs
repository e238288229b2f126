/*
 * Starts the Sudoku application. The static constructor forces each referenced unit's class
 * constructor to run in a fixed order, so unit-level state exists before Main uses it. Main
 * initializes the application and sets its title. It then creates the main form and eleven
 * secondary forms through factory instances, storing each one in its unit's static field, and
 * finally enters the message loop.
 */
namespace Sudoku.Units {
public sealed class Sudoku {
/// <summary>
/// RunClassConstructor executes a type's static constructor at most once, so this block makes every
/// listed unit initialize here rather than on first use. The calls fix the order: the System unit
/// first, then Forms and SysUtils, then the application units, and Classes last; reordering them
/// changes which units are already initialized when another unit's initialization runs.
/// </summary>
static Sudoku(){
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UdpThreadUnit.Units.UdpThreadUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AboutUnit.Units.AboutUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConstsUnit.Units.ConstsUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DailySudokuCopyrightUnit.Units.DailySudokuCopyrightUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GameCompleteUnit.Units.GameCompleteUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GamePrefsUnit.Units.GamePrefsUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GetVersionInfoUnit.Units.GetVersionInfoUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HostingInfoUnit.Units.HostingInfoUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MiscFuncs.Units.MiscFuncs).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NameEntryUnit.Units.NameEntryUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OtherPlayerProgressUnit.Units.OtherPlayerProgressUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlayerScoresUnit.Units.PlayerScoresUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PublishedGamesUnit.Units.PublishedGamesUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SetupHostingUnit.Units.SetupHostingUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SetupPrefsUnit.Units.SetupPrefsUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringConstsUnit.Units.StringConstsUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypesUnit.Units.TypesUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomDifficultyUnit.Units.CustomDifficultyUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintUnit.Units.PrintUnit).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
}
/// <summary>
/// Marks the main thread as a single-threaded apartment, which COM-based Windows UI such as common
/// dialogs and clipboard access requires.
/// </summary>
[System.STAThread]
public static void Main(){
// Initialize runs before any CreateForm call so the application object is ready before forms are
// built.
Borland.Vcl.Units.Forms.Application.Initialize();
// Sets the application's caption, which is also used for its taskbar entry.
Borland.Vcl.Units.Forms.Application.Title = @"Windows Sudoku";
// Each form follows the same three steps: copy the unit's static field into an object local, let
// CreateForm build the form from the factory instance and write it back through ref, then cast it
// with as into the typed field; a result of any other type would leave that field null.
object mainForm = MainUnit.Units.MainUnit.frmMain;
// The first form created through CreateForm becomes the application's main form, so frmMain has to
// stay first; closing it later ends Run.
Borland.Vcl.Units.Forms.Application.CreateForm(MainUnit.TfrmMain.TfrmMainFactory.Instance,ref mainForm);
MainUnit.Units.MainUnit.frmMain = mainForm as MainUnit.TfrmMain;
// The remaining forms are all created here and kept in their unit fields, so each exists before
// the message loop starts.
object aboutForm = AboutUnit.Units.AboutUnit.frmAbout;
Borland.Vcl.Units.Forms.Application.CreateForm(AboutUnit.TfrmAbout.AboutFormFactory.Instance,ref aboutForm);
AboutUnit.Units.AboutUnit.frmAbout = aboutForm as AboutUnit.TfrmAbout;
object dailySudokuForm = DailySudokuCopyrightUnit.Units.DailySudokuCopyrightUnit.frmDailySudoku;
Borland.Vcl.Units.Forms.Application.CreateForm(DailySudokuCopyrightUnit.TfrmDailySudoku.DailySudokuClassInfo.Instance,ref dailySudokuForm);
DailySudokuCopyrightUnit.Units.DailySudokuCopyrightUnit.frmDailySudoku = dailySudokuForm as DailySudokuCopyrightUnit.TfrmDailySudoku;
object gameCompleteForm = GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete;
Borland.Vcl.Units.Forms.Application.CreateForm(GameCompleteUnit.TfrmGameComplete.GameCompleteFormFactory.Instance,ref gameCompleteForm);
GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete = gameCompleteForm as GameCompleteUnit.TfrmGameComplete;
object multiplayerSetupForm = MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup;
Borland.Vcl.Units.Forms.Application.CreateForm(MultiPlayerSetupUnit.TfrmMultiplayerSetup.MultiplayerSetupFactory.Instance,ref multiplayerSetupForm);
MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup = multiplayerSetupForm as MultiPlayerSetupUnit.TfrmMultiplayerSetup;
object enterNameForm = NameEntryUnit.Units.NameEntryUnit.frmEnterName;
Borland.Vcl.Units.Forms.Application.CreateForm(NameEntryUnit.TfrmEnterName.EnterNameFormClass.Instance,ref enterNameForm);
NameEntryUnit.Units.NameEntryUnit.frmEnterName = enterNameForm as NameEntryUnit.TfrmEnterName;
object playerScoresForm = PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores;
Borland.Vcl.Units.Forms.Application.CreateForm(PlayerScoresUnit.TfrmPlayerScores.PlayerScoresFormFactory.Instance,ref playerScoresForm);
PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores = playerScoresForm as PlayerScoresUnit.TfrmPlayerScores;
object publishedForm = PublishedGamesUnit.Units.PublishedGamesUnit.frmPublished;
Borland.Vcl.Units.Forms.Application.CreateForm(PublishedGamesUnit.TfrmPublished.FormClassInfo.Instance,ref publishedForm);
PublishedGamesUnit.Units.PublishedGamesUnit.frmPublished = publishedForm as PublishedGamesUnit.TfrmPublished;
object setupHostingForm = SetupHostingUnit.Units.SetupHostingUnit.frmSetupHosting;
Borland.Vcl.Units.Forms.Application.CreateForm(SetupHostingUnit.TfrmSetupHosting.SetupHostingFormClass.Instance,ref setupHostingForm);
SetupHostingUnit.Units.SetupHostingUnit.frmSetupHosting = setupHostingForm as SetupHostingUnit.TfrmSetupHosting;
object prefsForm = SetupPrefsUnit.Units.SetupPrefsUnit.frmPrefs;
Borland.Vcl.Units.Forms.Application.CreateForm(SetupPrefsUnit.TfrmPrefs.PrefsClassInfo.Instance,ref prefsForm);
SetupPrefsUnit.Units.SetupPrefsUnit.frmPrefs = prefsForm as SetupPrefsUnit.TfrmPrefs;
object customDifficultyForm = CustomDifficultyUnit.Units.CustomDifficultyUnit.frmCustomDifficulty;
Borland.Vcl.Units.Forms.Application.CreateForm(CustomDifficultyUnit.TfrmCustomDifficulty.CustomDifficultyFormInfo.Instance,ref customDifficultyForm);
CustomDifficultyUnit.Units.CustomDifficultyUnit.frmCustomDifficulty = customDifficultyForm as CustomDifficultyUnit.TfrmCustomDifficulty;
object printForm = PrintUnit.Units.PrintUnit.frmPrint;
Borland.Vcl.Units.Forms.Application.CreateForm(PrintUnit.TfrmPrint.PrintFormFactory.Instance,ref printForm);
PrintUnit.Units.PrintUnit.frmPrint = printForm as PrintUnit.TfrmPrint;
// Run enters the message loop and returns only when the application terminates.
Borland.Vcl.Units.Forms.Application.Run();
}
}
}
