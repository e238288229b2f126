/*
 * Runs the host's side of setting up a multiplayer game in a modal window. HostGame opens hosting
 * on the given UdpThread and subscribes to its new-player event, so the list refreshes as players
 * join, then waits for Start or Cancel. The subscription is removed when the dialog closes, either
 * way. On Start it makes sure the main form has a game in play and sends its grids to the players;
 * on Cancel hosting stops. A change of type in the combo box goes straight to the thread.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace SetupHostingUnit
{
  // The host's window: the game's type, the players who join; Start begins the game.
  [Borland.Delphi.TUnitName("SetupHostingUnit")]
  public partial class TfrmSetupHosting : Borland.Vcl.TForm
  {
    public Borland.Vcl.TComboBox cboGameType;
    public Borland.Vcl.TListView lvPlayers;
    public Borland.Vcl.TButton btnStart;
    public Borland.Vcl.TButton btnCancel;
    internal UdpThreadUnit.TUdpThread fUdpThread;

    // Hosts a game on UdpThread; true when the host starts it with the players who joined.
    public bool HostGame(UdpThreadUnit.TUdpThread UdpThread, ref TypesUnit.TNetGameType NetMode, string PlayerName)
    {
      // Filled on first use only, so calling HostGame again on the same form neither duplicates
      // the entries nor loses the last choice. The entry order must match GetGameType: 0 is
      // Battle, 1 is Head to Head.
      if (this.cboGameType.Items.Count == 0)
      {
        this.cboGameType.Items.Add(HostingInfoUnit.Units.HostingInfoUnit.srBattle);
        this.cboGameType.Items.Add(HostingInfoUnit.Units.HostingInfoUnit.srHeadToHead);
      }
      if (this.cboGameType.ItemIndex < 0)
      {
        this.cboGameType.ItemIndex = 0;
      }
      this.fUdpThread = UdpThread;
      // StartHosting binds the game port and rethrows if the port is taken; that happens before
      // the event is set or the form is shown.
      this.fUdpThread.StartHosting(PlayerName, GetGameType());
      this.fUdpThread.OnNewPlayerEvent = NewPlayerEvent;
      ShowPlayers();
      bool Result = this.ShowModal() == (int)Borland.Vcl.TModalResult.mrOk;
      // Unhooked before anything else, so a join that arrives during the rest of the setup does
      // not refresh this closed form.
      this.fUdpThread.OnNewPlayerEvent = null;
      if (Result)
      {
        NetMode = GetGameType();
        // The players play the main form's game: a new one when none is in play.
        MainUnit.TfrmMain Main = MainUnit.Units.MainUnit.frmMain;
        // A paused game is resumed rather than replaced, a game in play is kept, and any other
        // mode gets a newly generated grid; the grids sent are those of the game about to be
        // played.
        if (Main.GameMode == TypesUnit.TGameMode.gmPause)
        {
          Main.PlayGrid(false);
        }
        else if (Main.GameMode != TypesUnit.TGameMode.gmPlay)
        {
          Main.Gen2();
        }
        this.fUdpThread.StartGame(Main.GetGameGrid(), Main.GetSolvedGrid());
      }
      else
      {
        this.fUdpThread.StopHosting();
      }
      return Result;
    }

    internal TypesUnit.TNetGameType GetGameType()
    {
      // Any index other than 1, including -1, gives Battle.
      if (this.cboGameType.ItemIndex == 1)
      {
        return TypesUnit.TNetGameType.gtHeadToHead;
      }
      return TypesUnit.TNetGameType.gtBattle;
    }

    internal void ShowPlayers()
    {
      // PlayerList lines are "address:port=name", so the player's name is the value and the
      // address is the name part; the host's own line has an empty address.
      Borland.Vcl.TStringList Players = this.fUdpThread.PlayerList;
      this.lvPlayers.Items.BeginUpdate();
      this.lvPlayers.Items.Clear();
      for (int I = 0; I <= Players.Count - 1; I += 1)
      {
        Borland.Vcl.TListItem LI = this.lvPlayers.Items.Add();
        LI.Caption = Players.get_ValueFromIndex(I);
        LI.SubItems.Add(Players.get_Names(I));
      }
      this.lvPlayers.Items.EndUpdate();
      // Start needs at least one joined player besides the host.
      this.btnStart.Enabled = Players.Count > 1;
      // the players who joined have taken the type shown to them
      this.cboGameType.Enabled = Players.Count == 1;
    }

    internal void NewPlayerEvent(string Name, string Address, int Port)
    {
      ShowPlayers();
    }

    public void cboGameTypeChange(object Sender)
    {
      this.fUdpThread.SetGameType(GetGameType());
    }

    public void btnStartClick(object Sender)
    {
      this.ModalResult = Borland.Vcl.TModalResult.mrOk;
    }

    public void btnCancelClick(object Sender)
    {
      this.ModalResult = Borland.Vcl.TModalResult.mrCancel;
    }

    static TfrmSetupHosting()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SetupHostingUnit.Units.SetupHostingUnit).TypeHandle);
    }
    public TfrmSetupHosting(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    [Borland.Delphi.TIdentifier("CreateNew")]
    public TfrmSetupHosting(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((Borland.Vcl.TCustomForm.CreateOptions)0)] Borland.Vcl.TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options)
    {
    }
    #region Nested
    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class SetupHostingFormClass : Borland.Vcl.TForm.FormFactory
    {
      public static SetupHostingFormClass Instance;
      public SetupHostingFormClass() : base()
      {
        FInstanceTypeHandle = typeof(TfrmSetupHosting).TypeHandle;
        FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
      }
      static SetupHostingFormClass()
      {
        Instance = new TfrmSetupHosting.SetupHostingFormClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmSetupHosting).TypeHandle);
      }
      public override object CreateInstance(System.ComponentModel.Component AOwner) { return new global::SetupHostingUnit.TfrmSetupHosting(AOwner); }
      public override object CreateFormWithOptions(System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.CreateOptions)0)] Borland.Vcl.TCustomForm.CreateOptions Options) { return new global::SetupHostingUnit.TfrmSetupHosting(AOwner, Dummy, Options); }
    }
    #endregion Nested
  }
}
