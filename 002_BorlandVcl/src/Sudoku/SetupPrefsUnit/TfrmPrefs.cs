/*
 * Preferences dialog for the sudoku game. SetPrefs copies the caller's TGamePrefs into a private
 * fGamePrefs, loads it into the controls, draws a preview and shows the form modally. Only a modal
 * result of 1 writes the controls back into the copy and assigns the copy to the caller's object.
 * The colour actions edit the copy straight away and redraw, so the preview follows them but a
 * cancelled dialog discards them. DrawGrid paints a sample 9 by 9 puzzle, with cells fGridX by
 * fGridY pixels, through WriteValue.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GamePrefsUnit;
namespace SetupPrefsUnit
{
	[TUnitName("SetupPrefsUnit")]
	public partial class TfrmPrefs : TForm {
    public TColorDialog dlgChooseColour;
    public TImage imgBorder, imgMain;
    public TComboBox cboGuiSystem;
    public TSpinEdit seProxyPort;
    public TCheckBox cbHighlightSelected, cbAutoStart, cbHttpProxy, cbAutoCheck, cbShowDupes, cbAutoCandidates, cbHintWarning;
    public TEdit txtDailySudokuUrl, txtPublishedSudokuUrl, txtProxyAddress, txtProxyUsername, txtProxyPassword;
    public TLabel lblProxyAddress, lblPort, lblProxyUsername, lblProxyPassword;
    public TAction actBackgroundHighlight, actGridBorder, actGridBackground, actMainGridlines, actInnerGridLines,
        actFixedNumbers, actUserNumbers, actIncorrectNumbers, actHintNumbers, actCandidates;
    /// <summary>
    /// Working copy, replaced on each SetPrefs call; read by DrawGrid and by every colour action.
    /// </summary>
    internal TGamePrefs fGamePrefs;
    /// <summary>
    /// Cell size in pixels, set in SetPrefs from imgMain; DrawGrid and WriteValue need it set
    /// first.
    /// </summary>
    internal int fGridX, fGridY;
    /// <summary>
    /// Every colour action has this shape: seed the dialog with the current colour, and only when
    /// Execute returns true store the new colour in the copy and redraw the preview.
    /// </summary>
    public void actBackgroundHighlightExecute(System.Object Sender)
    {
        dlgChooseColour.Color = fGamePrefs.HighlightBackground;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.HighlightBackground = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    /// <summary>
    /// Redraw so the highlighted cells appear or disappear at once.
    /// </summary>
    public void cbHighlightSelectedClick(System.Object Sender)
    {
        DrawGrid();
    }
    public void cboGuiSystemChange(System.Object Sender)
    {
        // Only index 0 enables highlighting; an ItemIndex of -1 becomes 255 through the Byte cast
        // and so disables it. DrawGrid checks Enabled as well as Checked, so a disabled box hides
        // the highlight even while ticked.
        cbHighlightSelected.Enabled = ((Byte)(cboGuiSystem.ItemIndex)) == 0;
        DrawGrid();
    }
    public void cbHttpProxyClick(System.Object Sender)
    {
        bool IsEnabled;
        // Sender must be a TCheckBox; SetPrefs calls this handler with cbHttpProxy to set the
        // proxy fields on load.
        IsEnabled = ((TCheckBox)(Sender)).Checked;
        lblProxyAddress.Enabled = IsEnabled;
        lblPort.Enabled = IsEnabled;
        lblProxyUsername.Enabled = IsEnabled;
        lblProxyPassword.Enabled = IsEnabled;
        txtProxyAddress.Enabled = IsEnabled;
        seProxyPort.Enabled = IsEnabled;
        txtProxyUsername.Enabled = IsEnabled;
        txtProxyPassword.Enabled = IsEnabled;
    }
    public void actGridBorderExecute(System.Object Sender)
    {
        // The grid border colour fills imgBorder in DrawGrid.
        dlgChooseColour.Color = fGamePrefs.GridBorder;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.GridBorder = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actGridBackgroundExecute(System.Object Sender)
    {
        // The grid background fills imgMain and every cell not drawn as highlighted.
        dlgChooseColour.Color = fGamePrefs.GridBackground;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.GridBackground = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actMainGridlinesExecute(System.Object Sender)
    {
        // Main grid lines are the thick lines at every third position.
        dlgChooseColour.Color = fGamePrefs.MainGridLines;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.MainGridLines = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actInnerGridLinesExecute(System.Object Sender)
    {
        // Inner grid lines are the 1-pixel lines between them.
        dlgChooseColour.Color = fGamePrefs.InnerGridLines;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.InnerGridLines = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actFixedNumbersExecute(System.Object Sender)
    {
        // The fixed-number colour is the font of the first digit group in DrawGrid.
        dlgChooseColour.Color = fGamePrefs.FixedNumbers;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.FixedNumbers = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actUserNumbersExecute(System.Object Sender)
    {
        dlgChooseColour.Color = fGamePrefs.UserNumbers;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.UserNumbers = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actIncorrectNumbersExecute(System.Object Sender)
    {
        // The incorrect-number colour is the font of the third digit group.
        dlgChooseColour.Color = fGamePrefs.IncorrectNumbers;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.IncorrectNumbers = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actHintNumbersExecute(System.Object Sender)
    {
        dlgChooseColour.Color = fGamePrefs.HintNumbers;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.HintNumbers = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    public void actCandidatesExecute(System.Object Sender)
    {
        dlgChooseColour.Color = fGamePrefs.Candidates;
        if (dlgChooseColour.Execute())
        {
            fGamePrefs.Candidates = dlgChooseColour.Color;
            DrawGrid();
        }
    }
    internal void DrawGrid()
    {
        int i;
        // Fills the border image first, then the main image with the grid background, so cells and
        // lines drawn later sit on top.
        imgBorder.Canvas.Brush.Color = fGamePrefs.GridBorder;
        imgBorder.Canvas.Brush.Style = TBrushStyle.bsSolid;
        imgBorder.Canvas.Rectangle(0, 0, imgBorder.Width, imgBorder.Height);
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        imgMain.Canvas.Brush.Style = TBrushStyle.bsSolid;
        imgMain.Canvas.Rectangle(0, 0, imgBorder.Width, imgBorder.Height);
        imgMain.Canvas.Font.Color = fGamePrefs.FixedNumbers;
        imgMain.Canvas.Font.Name = "Arial";
        imgMain.Canvas.Font.Size = 9;
        TColor PrefBackGround;
        PrefBackGround = fGamePrefs.GridBackground;
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        // PrefBackGround stays equal to GridBackground unless highlighting is both enabled and
        // checked, so the brush switches below then change nothing visible.
        if (cbHighlightSelected.Enabled && cbHighlightSelected.Checked)
        {
            PrefBackGround = fGamePrefs.HighlightBackground;
        }
        // Fixed numbers. Each cell written while the brush is PrefBackGround holds a 4, so the
        // highlight marks the cells of one digit; the brush is put back to GridBackground right
        // after each one.
        WriteValue(1, 0, "6");
        WriteValue(2, 0, "9");
        WriteValue(5, 0, "1");
        WriteValue(7, 0, "8");
        WriteValue(0, 1, "8");
        imgMain.Canvas.Brush.Color = PrefBackGround;
        WriteValue(2, 1, "4");
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        WriteValue(4, 1, "7");
        WriteValue(5, 1, "9");
        WriteValue(7, 1, "6");
        WriteValue(2, 2, "3");
        WriteValue(3, 2, "6");
        WriteValue(6, 2, "5");
        imgMain.Canvas.Brush.Color = PrefBackGround;
        WriteValue(1, 3, "4");
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        WriteValue(7, 3, "7");
        WriteValue(4, 4, "1");
        WriteValue(6, 4, "5");
        WriteValue(7, 4, "8");
        WriteValue(0, 5, "3");
        WriteValue(4, 5, "9");
        WriteValue(0, 6, "5");
        WriteValue(4, 6, "6");
        WriteValue(6, 6, "1");
        WriteValue(0, 7, "7");
        WriteValue(2, 7, "6");
        imgMain.Canvas.Brush.Color = PrefBackGround;
        WriteValue(6, 7, "4");
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        WriteValue(7, 8, "2");
        // The next groups switch only the font colour: user numbers here, then incorrect and hint
        // numbers. A later WriteValue on a cell already written refills it, so the last write
        // wins.
        imgMain.Canvas.Font.Color = fGamePrefs.UserNumbers;
        WriteValue(0, 0, "2");
        imgMain.Canvas.Brush.Color = PrefBackGround;
        WriteValue(4, 0, "4");
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        WriteValue(1, 1, "5");
        WriteValue(6, 1, "2");
        WriteValue(5, 2, "8");
        WriteValue(3, 3, "2");
        WriteValue(4, 3, "8");
        WriteValue(5, 3, "5");
        WriteValue(0, 4, "6");
        WriteValue(5, 5, "6");
        imgMain.Canvas.Brush.Color = PrefBackGround;
        WriteValue(6, 5, "4");
        imgMain.Canvas.Brush.Color = fGamePrefs.GridBackground;
        WriteValue(1, 6, "9");
        WriteValue(2, 6, "2");
        WriteValue(8, 6, "3");
        WriteValue(3, 7, "9");
        WriteValue(6, 7, "8");
        WriteValue(3, 7, "1");
        WriteValue(5, 7, "7");
        imgMain.Canvas.Font.Color = fGamePrefs.IncorrectNumbers;
        WriteValue(3, 0, "1");
        WriteValue(6, 7, "6");
        WriteValue(5, 8, "9");
        WriteValue(0, 3, "7");
        WriteValue(8, 4, "8");
        imgMain.Canvas.Font.Color = fGamePrefs.HintNumbers;
        WriteValue(3, 4, "3");
        WriteValue(8, 8, "9");
        WriteValue(0, 2, "1");
        // Lines are drawn last so they cover the cell fills. i runs 0 to 9 for ten lines each way;
        // 0, 3, 6 and 9 are 3-pixel main lines from edge to edge, and the rest are 1-pixel inner
        // lines inset one pixel at each end. With fGridX 20 the main verticals fall at x 0, 60,
        // 120 and 180.
        for (i = 0; i < 10; i++)
        {
            if (i % 3 == 0)
            {
                imgMain.Canvas.Pen.Color = fGamePrefs.MainGridLines;
                imgMain.Canvas.Pen.Width = 3;
                imgMain.Canvas.MoveTo(0, i * fGridY);
                imgMain.Canvas.LineTo(imgMain.Width, i * fGridY);
                imgMain.Canvas.MoveTo(i * fGridX, 0);
                imgMain.Canvas.LineTo(i * fGridX, imgMain.Height);
            }
            else
            {
                imgMain.Canvas.Pen.Color = fGamePrefs.InnerGridLines;
                imgMain.Canvas.Pen.Width = 1;
                imgMain.Canvas.MoveTo(1, i * fGridY);
                imgMain.Canvas.LineTo(imgMain.Width - 1, i * fGridY);
                imgMain.Canvas.MoveTo(i * fGridX, 1);
                imgMain.Canvas.LineTo(i * fGridX, imgMain.Height - 1);
            }
        }
    }
    /// <summary>
    /// Fills the whole cell with the current brush, then centres the text with integer halves; for
    /// cell x 2, fGridX 20 and a text 7 pixels wide, the cell starts at 40 and the text at 40 + 10
    /// - 3 = 47.
    /// </summary>
    internal void WriteValue(Int32 x, Int32 y, String Value)
    {
        Int32 w, h;
        imgMain.Canvas.FillRect(
            Types.Rect(
                x * fGridX,
                y * fGridY,
                x * fGridX + fGridX,
                y * fGridY + fGridY));
        w = imgMain.Canvas.TextWidth(Value);
        h = imgMain.Canvas.TextHeight(Value);
        imgMain.Canvas.TextOut(
            x * fGridX + fGridX / 2 - w / 2,
            y * fGridY + fGridY / 2 - h / 2,
            Value);
    }
    public Boolean SetPrefs(TGamePrefs GamePrefs)
    {
        bool Result;
        // Centres over the main form using integer halves.
        Left =
            MainUnit.Units.MainUnit.frmMain.Left +
            MainUnit.Units.MainUnit.frmMain.Width / 2 -
            Width / 2;
        Top =
            MainUnit.Units.MainUnit.frmMain.Top +
            MainUnit.Units.MainUnit.frmMain.Height / 2 -
            Height / 2;
        // Integer division: an image 182 pixels wide gives cells of 20, leaving 2 pixels past the
        // last cell.
        fGridX = imgMain.Width / 9;
        fGridY = imgMain.Height / 9;
        // A fresh copy on each call, so colour edits from an earlier cancelled call are gone.
        fGamePrefs = new TGamePrefs();
        fGamePrefs.Assign(GamePrefs);
        cboGuiSystem.ItemIndex = ((Int32)(fGamePrefs.GuiSystem));
        cbHighlightSelected.Enabled = fGamePrefs.GuiSystem == TGuiSystem.gsSelectNumberThenCell;
        cbAutoStart.Checked = fGamePrefs.AutoStart;
        txtDailySudokuUrl.Text = fGamePrefs.DailySudokuUrl;
        txtPublishedSudokuUrl.Text = fGamePrefs.PublishedGamesUrl;
        cbHttpProxy.Checked = fGamePrefs.ProxyEnabled;
        // Calls the check box's OnClick handler directly, with the box as Sender, so the proxy
        // labels and fields are enabled to match ProxyEnabled.
        cbHttpProxy.get_OnClick()(cbHttpProxy);
        txtProxyAddress.Text = fGamePrefs.ProxyAddress;
        seProxyPort.Value = fGamePrefs.ProxyPort;
        txtProxyUsername.Text = fGamePrefs.ProxyUserName;
        txtProxyPassword.Text = fGamePrefs.ProxyPassword;
        cbAutoCheck.Checked = fGamePrefs.AutoCheck;
        cbShowDupes.Checked = fGamePrefs.AutoDupes;
        cbAutoCandidates.Checked = fGamePrefs.AutoCandidates;
        cbHintWarning.Checked = fGamePrefs.HintWarning;
        cbHighlightSelected.Checked = fGamePrefs.HighlightSelected;
        // Drawn after every control is loaded, since DrawGrid reads cbHighlightSelected.
        DrawGrid();
        Result = ShowModal() == 1;
        // Colours are already in fGamePrefs; this copies the other settings from the controls,
        // then Assign hands everything to the caller's object. Any other modal result leaves
        // GamePrefs untouched.
        if (Result)
        {
            fGamePrefs.AutoStart = cbAutoStart.Checked;
            fGamePrefs.GuiSystem = ((TGuiSystem)(((Byte)(cboGuiSystem.ItemIndex))));
            fGamePrefs.DailySudokuUrl = txtDailySudokuUrl.Text;
            fGamePrefs.PublishedGamesUrl = txtPublishedSudokuUrl.Text;
            fGamePrefs.ProxyEnabled = cbHttpProxy.Checked;
            fGamePrefs.ProxyAddress = txtProxyAddress.Text;
            fGamePrefs.ProxyPort = seProxyPort.Value;
            fGamePrefs.ProxyUserName = txtProxyUsername.Text;
            fGamePrefs.ProxyPassword = txtProxyPassword.Text;
            fGamePrefs.HintWarning = cbHintWarning.Checked;
            fGamePrefs.HighlightSelected = cbHighlightSelected.Checked;
            fGamePrefs.AutoCheck = cbAutoCheck.Checked;
            fGamePrefs.AutoDupes = cbShowDupes.Checked;
            fGamePrefs.AutoCandidates = cbAutoCandidates.Checked;
            GamePrefs.Assign(fGamePrefs);
        }
        return Result;
    }

    static TfrmPrefs()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.SetupPrefsUnit).TypeHandle);
    }
    public TfrmPrefs(System.ComponentModel.Component AOwner)
        : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TfrmPrefs(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options) { }

    /// <summary>
    /// Metaclass object for TfrmPrefs; CreateFormWithOptions builds the form through the
    /// CreateNew-style constructor with Dummy and Options.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class PrefsClassInfo : TForm.FormFactory
    {
        public static PrefsClassInfo Instance;
        public PrefsClassInfo()
        {
            FInstanceTypeHandle = typeof(TfrmPrefs).TypeHandle;
            FClassParent = TForm.FormFactory.Instance;
        }
        static PrefsClassInfo()
        {
            Instance = new PrefsClassInfo();
            RuntimeHelpers.RunClassConstructor(typeof(TfrmPrefs).TypeHandle);
        }
        public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
        {
            return new TfrmPrefs(AOwner);
        }
        public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In, DefaultParameterValue((TCustomForm.CreateOptions)0)] TCustomForm.CreateOptions Options)
        {
            return new TfrmPrefs(AOwner, Dummy, Options);
        }
    }
}
}
