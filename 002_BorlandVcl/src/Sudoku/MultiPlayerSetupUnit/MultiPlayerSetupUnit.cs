/*
 * Runs the network setup dialog for a multiplayer Sudoku game. The player keeps a list of
 * addresses stored in the registry; a timer sends locate requests to each address and drops stale
 * rows from the games list, while UDP-thread callbacks add rows or report that a joined game
 * started or was cancelled. SetupMultiplayerGame is the entry point: it resets state, creates the
 * UDP thread when none exists, then either hosts directly or shows the form modally, and on OK
 * wires the piece-placed callback for battle or head-to-head mode. During play, the remaining
 * methods relay placed pieces to other players' progress forms or over the network, and keep
 * battle scores in fPlayerList's Objects slots.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace MultiPlayerSetupUnit
{
  #pragma warning disable 414
  [Borland.Delphi.TUnitName("MultiPlayerSetupUnit")]
  public partial class TfrmMultiplayerSetup : Borland.Vcl.TForm
  {
    public Borland.Vcl.TEdit txtIpAddr;
    public Borland.Vcl.TButton btnAdd;
    public Borland.Vcl.TButton btnDel;
    public Borland.Vcl.TButton btnJoin;
    public Borland.Vcl.TButton BtnHost;
    public Borland.Vcl.TListView lvAddresses;
    /// <summary>
    /// Lists found games. Data holds the game identifier, and the SubItems are player count, game
    /// type text (with the type in Objects), last-reply file date, host address and reply port as
    /// four hex digits.
    /// </summary>
    public Borland.Vcl.TListView lvGames;
    public Borland.Vcl.TTimer Timer1;
    public Borland.Vcl.TPanel panWaitingGameStart;
    /// <summary>
    /// The UDP worker is null until SetupMultiplayerGame creates it. It becomes null again after
    /// termination, which happens in CloseNetGame and when setup is cancelled.
    /// </summary>
    internal UdpThreadUnit.TUdpThread fUdpThread;
    // The players: "address:port=name", Objects = battle score.
    internal Borland.Vcl.TStringList fPlayerList;
    // One TfrmOtherPlayerProgress per player (nil for this player).
    internal Borland.Vcl.TList fPlayerProgressForms;
    /// <summary>
    /// The player name is loaded from and saved to the registry, and edited before joining or
    /// hosting.
    /// </summary>
    internal string fPlayerName;
    /// <summary>
    /// The grids are received in GameStartedEvent and handed to the main form when this player
    /// joins.
    /// </summary>
    internal string fGameGrid;
    internal string fSolvedGrid;
    /// <summary>
    /// These flags are set by the UDP callbacks and polled by the wait loop in btnJoinClick; they
    /// are reset before each join request.
    /// </summary>
    internal bool fGameStarted;
    internal bool fGameCancelled;
    /// <summary>
    /// The game mode comes from the hosting setup, or from the selected game's row when joining.
    /// </summary>
    internal TypesUnit.TNetGameType fNetMode;
    /// <summary>
    /// This player's index in fPlayerList, whose progress-form slot is null; it is set to 0 when
    /// hosting.
    /// </summary>
    internal int fPlayerNo;

    public void txtIpAddrChange(object Sender)
    {
      string IpAddr = Borland.Vcl.Units.SysUtils.Trim((Sender as Borland.Vcl.TEdit).Text);
      // Add is enabled only when the trimmed text is non-empty and no address row has exactly that
      // caption (whole-caption match, not partial).
      this.btnAdd.Enabled = !(Borland.Delphi.Units.System.CompareStr(IpAddr, "") == 0 || this.lvAddresses.FindCaption(0, IpAddr, false, true, false) != null);
    }

    public void btnAddClick(object Sender)
    {
      string TmpStr = Borland.Vcl.Units.SysUtils.Trim(this.txtIpAddr.Text);
      // Adding and selecting the item first makes Selected point at the new row, whose caption is
      // set next.
      this.lvAddresses.Items.Add().Selected = true;
      this.lvAddresses.Selected.Caption = TmpStr;
      this.txtIpAddr.Text = "";
      this.txtIpAddr.SetFocus();
    }

    public void btnDelClick(object Sender)
    {
      // This assumes a row is selected; btnDel is enabled only while one is.
      this.lvAddresses.Selected.Delete();
      this.txtIpAddr.SetFocus();
    }

    public void lvAddressesSelectItem(object Sender, Borland.Vcl.TListItem Item, bool Selected)
    {
      // A selection copies the row's caption into the edit box and enables Delete; a deselection
      // clears the box and disables Delete.
      if (Selected)
      {
        this.btnDel.Enabled = Item != null;
        if (Item == null)
        {
          this.txtIpAddr.Text = "";
        }
        else
        {
          this.txtIpAddr.Text = Item.Caption;
        }
      }
      else
      {
        this.txtIpAddr.Text = "";
        this.btnDel.Enabled = false;
      }
    }

    public void lvAddressesChange(object Sender, Borland.Vcl.TListItem Item, Borland.Vcl.TItemChange Change)
    {
      // Any item change mirrors that item's caption into the edit box and enables Delete when an
      // item is present.
      this.btnDel.Enabled = Item != null;
      if (Item == null)
      {
        this.txtIpAddr.Text = "";
      }
      else
      {
        this.txtIpAddr.Text = Item.Caption;
      }
    }

    public void Timer1Timer(object Sender)
    {
      // The timer is stopped while this pass runs so no new tick starts mid-pass; the finally
      // restarts it even if a request raises.
      this.Timer1.Enabled = false;
      try
      {
        int I;
        int LastAddress = this.lvAddresses.Items.Count - 1;
        for (I = 0; I <= LastAddress; I += 1)
        {
          // Sends a locate request to each stored address; replies are expected through
          // HostingInfoEvent.
          fUdpThread.LocateGameRequest(this.lvAddresses.Items[I].Caption);
        }
        // The loop runs backwards so deleting a row does not shift the rows still to be visited.
        for (I = this.lvGames.Items.Count - 1; I >= 0; I += -1)
        {
          // SubItems[2] holds the integer file date written by HostingInfoEvent at the last reply,
          // converted back to a TDateTime here.
          TDateTime DT = Borland.Vcl.Units.SysUtils.FileDateToDateTime(Borland.Vcl.Units.SysUtils.StrToInt(this.lvGames.Items[I].SubItems.get_Strings(2)));
          // TDateTime differences are in days, so rows whose last reply is older than this
          // fraction of a day are removed.
          if (Borland.Vcl.Units.SysUtils.Now() - DT > 5.787037037037037E-05)
          {
            this.lvGames.Items.Delete(I);
          }
        }
      }
      finally
      {
        this.Timer1.Enabled = true;
      }
    }

    public void btnJoinClick(object Sender)
    {
      if (this.lvGames.Selected != null)
      {
        // SubItems[0] is the game's player count; joining a game that lists 7 players is refused.
        if (Borland.Delphi.Units.System.CompareStr(this.lvGames.Selected.SubItems.get_Strings(0), "7") == 0)
        {
          Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.ResStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srMultiPlayerLimit"), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
        }
        else
        {
          // The join goes ahead only if the name dialog returns true; fPlayerName is updated by
          // reference.
          if (NameEntryUnit.Units.NameEntryUnit.frmEnterName.EditName(ref this.fPlayerName))
          {
            this.panWaitingGameStart.Show();
            // Lets the waiting panel paint before the blocking loop starts.
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            this.fGameStarted = false;
            this.fGameCancelled = false;
            // The join request carries the game identifier from Data, the host address from
            // SubItems[3], the reply port parsed from the hex in SubItems[4], and the player name.
            fUdpThread.JoinRequest((int)this.lvGames.Selected.Data, this.lvGames.Selected.SubItems.get_Strings(3), MiscFuncs.Units.MiscFuncs.HexToInt(this.lvGames.Selected.SubItems.get_Strings(4)), fPlayerName);
            int I = 0;
            // Polls every 100 ms while pumping messages, until the game starts, is cancelled, or
            // 1200 passes have run (about two minutes).
            do
            {
              Borland.Vcl.Units.SysUtils.Sleep(100);
              Borland.Vcl.Units.Forms.Application.ProcessMessages();
              I += 1;
            }
            while (!this.fGameStarted && (!this.fGameCancelled && I != 1200));
            this.panWaitingGameStart.Hide();
            if (this.fGameCancelled)
            {
              Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.ResStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srHostCancelled"), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
            }
            // A counter of 1200 means the loop ran out of passes.
            if (I == 1200)
            {
              Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.ResStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srGameTimeout"), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
            }
            if (this.fGameStarted)
            {
              this.ModalResult = Borland.Vcl.TModalResult.mrOk;
              // The game type is taken from the Objects slot of SubItems[1], where
              // HostingInfoEvent stored it.
              this.fNetMode = (TypesUnit.TNetGameType)(this.lvGames.Selected.SubItems.get_Objects(1));
            }
          }
        }
      }
    }

    public void BtnHostClick(object Sender)
    {
      TypesUnit.TNetGameType NetMode = default(TypesUnit.TNetGameType);
      // Hosting needs both a confirmed name and a successful hosting setup, which returns the
      // chosen mode by reference; if the name dialog is cancelled, short-circuiting skips the
      // hosting dialog.
      if (NameEntryUnit.Units.NameEntryUnit.frmEnterName.EditName(ref this.fPlayerName) && SetupHostingUnit.Units.SetupHostingUnit.frmSetupHosting.HostGame(this.fUdpThread, ref NetMode, this.fPlayerName))
      {
        this.fNetMode = NetMode;
        this.ModalResult = Borland.Vcl.TModalResult.mrOk;
      }
    }

    public void FormCreate(object Sender)
    {
      // The thread starts as null so SetupMultiplayerGame knows to create it on first use.
      this.fUdpThread = null;
      this.fPlayerList = new Borland.Vcl.TStringList();
      this.fPlayerProgressForms = new Borland.Vcl.TList();
    }

    public void FormDestroy(object Sender)
    {
      // Frees the player list, then closes and frees any remaining progress forms.
      this.fPlayerList.Free();
      ClearPlayerForms();
    }

    public void lvGamesSelectItem(object Sender, Borland.Vcl.TListItem Item, bool Selected)
    {
      this.btnJoin.Enabled = Selected && Item != null;
    }

    /// <summary>
    /// UDP callback for when the host starts the game. It copies the player list, this player's
    /// number and both grids, then sets the flag that ends btnJoinClick's wait loop.
    /// </summary>
    internal void GameStartedEvent(Borland.Vcl.TStringList PlayerList, int PlayerNo, string GameGrid, string SolvedGrid)
    {
      this.fGameStarted = true;
      this.fPlayerList.Assign(PlayerList);
      this.fPlayerNo = PlayerNo;
      this.fGameGrid = GameGrid;
      this.fSolvedGrid = SolvedGrid;
    }

    internal void GameCancelledEvent()
    {
      this.fGameCancelled = true;
    }

    internal void HostingInfoEvent(string Address, HostingInfoUnit.THostingInfo HostingInfo)
    {
      Borland.Vcl.TListItem LI;
      // Games are keyed by the GameIdent stored in Data. A new identifier adds a row; a known one
      // only refreshes the player count and timestamp.
      LI = this.lvGames.FindData(0, (object)HostingInfo.GameIdent, true, false);
      if (LI == null)
      {
        LI = this.lvGames.Items.Add();
        LI.Data = (object)HostingInfo.GameIdent;
        // The host is player 0, so that player's name becomes the row caption.
        LI.Caption = HostingInfo.PlayerName(0);
        LI.SubItems.Add(Borland.Vcl.Units.SysUtils.IntToStr(HostingInfo.PlayerHosts.Count));
        LI.SubItems.AddObject(HostingInfo.GameTypeText(), (object)HostingInfo.GameType);
        // The current time is stored as an integer file date so Timer1Timer can age the row.
        LI.SubItems.Add(Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.SysUtils.DateTimeToFileDate(Borland.Vcl.Units.SysUtils.Now())));
        LI.SubItems.Add(Address);
        // The reply port is stored as four hex digits and parsed back with HexToInt when joining;
        // for example, 5000 is stored as "1388".
        LI.SubItems.Add(Borland.Vcl.Units.SysUtils.IntToHex(HostingInfo.ReplyPort, 4));
      }
      else
      {
        LI.SubItems.set_Strings(0, Borland.Vcl.Units.SysUtils.IntToStr(HostingInfo.PlayerHosts.Count));
        LI.SubItems.set_Strings(2, Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.SysUtils.DateTimeToFileDate(Borland.Vcl.Units.SysUtils.Now())));
      }
    }

    internal void ReadInfoFromReg()
    {
      this.lvAddresses.Items.Clear();
      Borland.Vcl.TRegistry Reg = new Borland.Vcl.TRegistry();
      try
      {
        // Reads the Software\WinSudoku key; if the key cannot be opened, the address list stays
        // empty and the name is unchanged.
        if (Reg.OpenKeyReadOnly("\\Software\\" + "WinSudoku"))
        {
          if (Reg.ValueExists("PlayerName"))
          {
            this.fPlayerName = Reg.ReadString("PlayerName");
          }
          // Addresses are numbered from Address1 upward. Reading stops at the first missing
          // number, so a gap hides every later value.
          int I = 1;
          while (true)
          {
            if (!Reg.ValueExists("Address" + Borland.Vcl.Units.SysUtils.IntToStr(I)))
            {
              break;
            }
            this.lvAddresses.Items.Add().Caption = Reg.ReadString("Address" + Borland.Vcl.Units.SysUtils.IntToStr(I));
            I += 1;
          }
        }
      }
      finally
      {
        Reg.Free();
      }
    }

    internal void WriteInfoToReg()
    {
      int I;
      Borland.Vcl.TRegistry Reg = new Borland.Vcl.TRegistry();
      try
      {
        // The key is created if it does not exist.
        if (Reg.OpenKey("\\Software\\" + "WinSudoku", true))
        {
          Reg.WriteString("PlayerName", this.fPlayerName);
          int LastAddress = this.lvAddresses.Items.Count - 1;
          for (I = 0; I <= LastAddress; I += 1)
          {
            // Address values are written 1-based, in list order.
            Reg.WriteString("Address" + Borland.Vcl.Units.SysUtils.IntToStr(I + 1), this.lvAddresses.Items[I].Caption);
          }
          // Removes leftover values beyond the new count. For example, 5 stored and 3 listed
          // deletes Address4 and Address5, stopping at the first missing number.
          I = this.lvAddresses.Items.Count + 1;
          while (Reg.ValueExists("Address" + Borland.Vcl.Units.SysUtils.IntToStr(I)))
          {
            Reg.DeleteValue("Address" + Borland.Vcl.Units.SysUtils.IntToStr(I));
            I += 1;
          }
          Reg.CloseKey();
        }
      }
      finally
      {
        Reg.Free();
      }
    }

    internal void ClearPlayerForms()
    {
      int I;
      int LastForm = this.fPlayerProgressForms.Count - 1;
      for (I = 0; I <= LastForm; I += 1)
      {
        // A null slot belongs to this player and is skipped; each other form is closed and freed
        // before the list is emptied.
        if (this.fPlayerProgressForms.get_Items(I) != null)
        {
          (this.fPlayerProgressForms.get_Items(I) as OtherPlayerProgressUnit.TfrmOtherPlayerProgress).Close();
          (this.fPlayerProgressForms.get_Items(I) as OtherPlayerProgressUnit.TfrmOtherPlayerProgress).Free();
        }
      }
      this.fPlayerProgressForms.Clear();
    }

    internal void SetupPlayerForms(string GameGrid, string SolvedGrid)
    {
      int I, LastPlayer;
      int PosIndex = 0;
      OtherPlayerProgressUnit.TfrmOtherPlayerProgress pp = null;
      LastPlayer = this.fPlayerList.Count - 1;
      // Builds one slot per player in fPlayerList order, so a slot's index equals the player
      // number; this player's slot is null.
      for (I = 0; I <= LastPlayer; I += 1)
      {
        if (I == this.fPlayerNo)
        {
          this.fPlayerProgressForms.Add(null);
        }
        else
        {
          object NewForm = pp;
          Borland.Vcl.Units.Forms.Application.CreateForm(OtherPlayerProgressUnit.TfrmOtherPlayerProgress.OtherPlayerProgressFormClass.Instance, ref NewForm);
          pp = NewForm as OtherPlayerProgressUnit.TfrmOtherPlayerProgress;
          // PosIndex counts only other players, so their window positions run on with no gap left
          // for this player.
          pp.CalcPosition(PosIndex);
          PosIndex += 1;
          // The caption is the value part of the player's name=value entry.
          pp.Caption = this.fPlayerList.get_ValueFromIndex(I);
          this.fPlayerProgressForms.Add(pp);
          pp.Show();
          // The grids are set after the form is shown, then drawn.
          pp.SetupGrids(GameGrid, SolvedGrid);
          pp.DrawGrid();
        }
      }
    }

    public bool SetupMultiplayerGame(bool Host, ref TypesUnit.TNetGameType NetMode)
    {
      bool Result;
      // Resets the address controls and the name before the registry reload fills them.
      this.btnDel.Enabled = false;
      this.btnAdd.Enabled = false;
      this.txtIpAddr.Text = "";
      this.fPlayerName = "";
      this.ReadInfoFromReg();
      this.lvGames.Items.Clear();
      // Closes any game still running on the global setup form instance before new setup begins.
      MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
      this.btnJoin.Enabled = false;
      // The callbacks are wired only when a new thread is created.
      if (this.fUdpThread == null)
      {
        this.fUdpThread = new UdpThreadUnit.TUdpThread();
        this.fUdpThread.OnGameStartEvent = GameStartedEvent;
        this.fUdpThread.OnGameCancelEvent = GameCancelledEvent;
        this.fUdpThread.OnHostingInfoEvent = HostingInfoEvent;
      }
      this.Timer1.Enabled = true;
      this.fGameGrid = "";
      this.fSolvedGrid = "";
      this.fPlayerList.Clear();
      this.ClearPlayerForms();
      this.ModalResult = Borland.Vcl.TModalResult.mrNone;
      // Centres this form over the main form.
      this.Left = MainUnit.Units.MainUnit.frmMain.Left + MainUnit.Units.MainUnit.frmMain.Width / 2 - this.Width / 2;
      this.Top = MainUnit.Units.MainUnit.frmMain.Top + MainUnit.Units.MainUnit.frmMain.Height / 2 - this.Height / 2;
      if (Host)
      {
        // Hosting skips the modal dialog: clicking BtnHost runs the name and hosting dialogs and
        // sets ModalResult directly.
        this.BtnHost.Click();
      }
      else
      {
        this.ShowModal();
      }
      int I;
      int LastPlayer;
      // Success means ModalResult is mrOk, set either by a game start while joining or by a
      // successful hosting setup.
      if (Result = this.ModalResult == Borland.Vcl.TModalResult.mrOk)
      {
        this.WriteInfoToReg();
        NetMode = this.fNetMode;
        // A joining player hands the grids received from the host to the main form; the host takes
        // the UDP thread's player list and becomes player 0.
        if (!fUdpThread.IsHosting())
        {
          MainUnit.Units.MainUnit.frmMain.SetGameGrids("", this.fGameGrid, this.fSolvedGrid);
        }
        else
        {
          this.fPlayerList.Assign(fUdpThread.PlayerList);
          this.fPlayerNo = 0;
        }
        LastPlayer = this.fPlayerList.Count - 1;
        // Every player's Objects slot is set to MainUnit.Num0 before play starts.
        for (I = 0; I <= LastPlayer; I += 1)
        {
          this.fPlayerList.set_Objects(I, (object)MainUnit.Units.MainUnit.Num0);
        }
        if (NetMode == TypesUnit.TNetGameType.gtBattle)
        {
          fUdpThread.OnPiecePlacedEvent = MainUnit.Units.MainUnit.frmMain.BattleModePiecePlacedNotification;
          PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Show();
          // The scores form goes left of the main form when the main form's centre is right of the
          // screen's middle, and to its right otherwise, 10 pixels away and centred vertically on
          // it.
          if (MainUnit.Units.MainUnit.frmMain.Left + MainUnit.Units.MainUnit.frmMain.Width / 2 > Borland.Vcl.Units.Forms.Screen.Width / 2)
          {
            PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Left = MainUnit.Units.MainUnit.frmMain.Left - (PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Width + 10);
          }
          else
          {
            PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Left = MainUnit.Units.MainUnit.frmMain.Left + MainUnit.Units.MainUnit.frmMain.Width + 10;
          }
          PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Top = MainUnit.Units.MainUnit.frmMain.Top + MainUnit.Units.MainUnit.frmMain.Height / 2 - PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Height / 2;
          PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.UpdateScores(this.fPlayerList);
        }
        else
        {
          if (NetMode == TypesUnit.TNetGameType.gtHeadToHead)
          {
            fUdpThread.OnPiecePlacedEvent = MainUnit.Units.MainUnit.frmMain.HeadtoHeadModePiecePlacedNotification;
            SetupPlayerForms(MainUnit.Units.MainUnit.frmMain.GetGameGrid(), MainUnit.Units.MainUnit.frmMain.GetSolvedGrid());
            int J;
            // Replays each filled cell of the 9x9 board (any value other than -1) to every
            // progress form, so they start from the current position.
            for (I = 0; I <= 8; I += 1)
            {
              for (J = 0; J <= 8; J += 1)
              {
                if (MainUnit.Units.MainUnit.frmMain.GetGameGridValue(I, J) != -1)
                {
                  MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.AllPlayersHeadToHeadPiecePlaced(
                  I, J, MainUnit.Units.MainUnit.frmMain.GetGameGridValue(I, J));
                }
              }
            }
          }
        }
        // The locate timer stops once setup has succeeded.
        this.Timer1.Enabled = false;
      }
      else
      {
        // On a cancelled setup the thread is terminated and dropped, so the next call builds a
        // fresh one.
        this.Timer1.Enabled = false;
        fUdpThread.Terminate();
        this.fUdpThread = null;
      }
      return Result;
    }

    /// <summary>
    /// Sends the placement to every player's slot; HeadToHeadPiecePlaced skips null slots.
    /// </summary>
    public void AllPlayersHeadToHeadPiecePlaced(int x, int y, int n)
    {
      int I;
      int LastPlayer = this.fPlayerList.Count - 1;
      for (I = 0; I <= LastPlayer; I += 1)
      {
        HeadToHeadPiecePlaced(I, x, y, n);
      }
    }

    public bool CheckHeadtoHeadSolved()
    {
      bool Result = false;
      int I;
      int LastForm = this.fPlayerProgressForms.Count - 1;
      for (I = 0; I <= LastForm; I += 1)
      {
        // Stops at the first other player who has completed. It asks whether to continue, returns
        // true only when the answer is No, and resets that form's completed flag so the same
        // finish is not reported again.
        if (this.fPlayerProgressForms.get_Items(I) != null && (this.fPlayerProgressForms.get_Items(I) as OtherPlayerProgressUnit.TfrmOtherPlayerProgress).Completed())
        {
          Result = Borland.Vcl.Units.Dialogs.MessageDlg(
          Borland.Vcl.Units.SysUtils.WideFormat(Borland.Delphi.Units.System.ResStringToString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srOtherPlayerCompleted"),
          new object[] { this.fPlayerList.get_ValueFromIndex(I) }), Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbYes | Borland.Vcl.TMsgDlgButtons.mbNo, 0) == (int)Borland.Vcl.TModalResult.mrNo;
          (this.fPlayerProgressForms.get_Items(I) as OtherPlayerProgressUnit.TfrmOtherPlayerProgress).ResetCompleted();
          break;
        }
      }
      return Result;
    }

    public void HeadToHeadPiecePlaced(int PlayerNo, int x, int y, int n)
    {
      // PlayerNo indexes fPlayerProgressForms directly, so it must fall within the slots built by
      // SetupPlayerForms.
      if (this.fPlayerProgressForms.get_Items(PlayerNo) != null)
      {
        (this.fPlayerProgressForms.get_Items(PlayerNo) as OtherPlayerProgressUnit.TfrmOtherPlayerProgress).PiecePlaced(x, y, n);
      }
    }

    public void HeadToHeadPiecePlaced(int x, int y, int n)
    {
      HeadToHeadPiecePlaced(this.fPlayerNo, x, y, n);
    }

    public void InformPlayersPiecePlaced(int x, int y, int n)
    {
      // Does nothing when no UDP thread exists.
      if (this.fUdpThread != null)
      {
        int I;
        int LastPlayer = this.fPlayerList.Count - 1;
        for (I = 0; I <= LastPlayer; I += 1)
        {
          if (I != this.fPlayerNo)
          {
            // The message is the command text plus hex fields: player number in 2 digits, x and y
            // in at least 1 digit each, and n in 2. For example, player 1 placing 5 at (3,7) sends
            // "SudokuGamePiecePlaced013705" to each other player's list entry.
            this.fUdpThread.SendMessage(this.fPlayerList.get_Strings(I), "SudokuGamePiecePlaced" + Borland.Vcl.Units.SysUtils.IntToHex(this.fPlayerNo, 2) + Borland.Vcl.Units.SysUtils.IntToHex(x, 1)
            + Borland.Vcl.Units.SysUtils.IntToHex(y, 1) + Borland.Vcl.Units.SysUtils.IntToHex(n, 2));
          }
        }
      }
    }

    public void IncrementPlayerScore(int PlayerNo)
    {
      // The score is kept as a boxed int in the player's Objects slot, and the scores form is
      // refreshed after each change.
      this.fPlayerList.set_Objects(PlayerNo, (object)((int)this.fPlayerList.get_Objects(PlayerNo) + 1));
      PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.UpdateScores(this.fPlayerList);
    }

    public void IncrementPlayerScore()
    {
      IncrementPlayerScore(this.fPlayerNo);
    }

    public void DecrementPlayerScore(int PlayerNo)
    {
      // A score is never lowered below zero, but the scores form is refreshed either way.
      if ((int)this.fPlayerList.get_Objects(PlayerNo) > 0)
      {
        this.fPlayerList.set_Objects(PlayerNo, (object)((int)this.fPlayerList.get_Objects(PlayerNo) - 1));
      }
      PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.UpdateScores(this.fPlayerList);
    }

    public void DecrementPlayerScore()
    {
      DecrementPlayerScore(this.fPlayerNo);
    }

    public void CloseNetGame()
    {
      // Terminates and drops the UDP thread if one exists, closes the scores form if it is
      // visible, and disposes of the progress forms; with nothing open, each step has no effect.
      if (this.fUdpThread != null)
      {
        this.fUdpThread.Terminate();
        this.fUdpThread = null;
      }
      if (PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Visible)
      {
        PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores.Close();
      }
      ClearPlayerForms();
    }
    static TfrmMultiplayerSetup()
    {
      // Runs the unit's class constructor before this form type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit).TypeHandle);
    }
    public TfrmMultiplayerSetup(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    [Borland.Delphi.TIdentifier("CreateNew")]
    public TfrmMultiplayerSetup(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((Borland.Vcl.TCustomForm.CreateOptions)0)] Borland.Vcl.TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options)
    {
    }
    #region Nested
    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class MultiplayerSetupFactory : Borland.Vcl.TForm.FormFactory
    {
      /// <summary>
      /// The singleton factory, assigned in the static constructor, links to the base TForm
      /// factory.
      /// </summary>
      public static MultiplayerSetupFactory Instance;
      public MultiplayerSetupFactory() : base()
      {
        FInstanceTypeHandle = typeof(TfrmMultiplayerSetup).TypeHandle;
        FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
      }
      static MultiplayerSetupFactory()
      {
        Instance = new TfrmMultiplayerSetup.MultiplayerSetupFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmMultiplayerSetup).TypeHandle);
      }
      public override object CreateInstance(System.ComponentModel.Component AOwner) { return new global::MultiPlayerSetupUnit.TfrmMultiplayerSetup(AOwner); }
      /// <summary>
      /// CreateFormWithOptions goes to the CreateNew constructor, while CreateInstance uses the
      /// plain owner constructor.
      /// </summary>
      public override object CreateFormWithOptions(System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.CreateOptions)0)] Borland.Vcl.TCustomForm.CreateOptions Options) { return new global::MultiPlayerSetupUnit.TfrmMultiplayerSetup(AOwner, Dummy, Options); }
    }
    #endregion Nested
  }
  #pragma warning restore 414
}
