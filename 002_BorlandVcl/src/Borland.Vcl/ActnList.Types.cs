// The ActnList unit's types that the first commit uses and does not declare.
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>An action that belongs to an action list.</summary>
	public class TContainedAction : TBasicAction
	{
		/// <summary>
		/// The list holding this action, or null. The ActionList setter never assigns it directly;
		/// it calls RemoveAction and AddAction on the lists, which are left to update it.
		/// </summary>
		internal TCustomActionList FActionList;

		public TContainedAction(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Setting the same list does nothing. Otherwise the action leaves its old list before it
		/// joins the new one.
		/// </summary>
		public TCustomActionList ActionList
		{
			get { return FActionList; }
			set
			{
				if (value == FActionList)
					return;
				if (FActionList != null)
					FActionList.RemoveAction(this);
				if (value != null)
					value.AddAction(this);
			}
		}

		/// <summary>
		/// The action's position in its list's FActions, or -1 when it has no list. A set value is
		/// clamped to 0..Count-1: with 5 actions, 9 becomes 4 and -2 becomes 0. Without a list,
		/// setting does nothing.
		/// </summary>
		public int Index
		{
			get { return FActionList == null ? -1 : FActionList.FActions.IndexOf(this); }
			set
			{
				int CurIndex = Index;
				if (CurIndex >= 0)
				{
					int Count = FActionList.FActions.Count;
					if (value < 0)
						value = 0;
					if (value >= Count)
						value = Count - 1;
					if (value != CurIndex)
					{
						// The clamped target is valid even after the delete. Moving from 1 to 4 in
						// a list of 5 leaves 4 items, and inserting at 4 appends the action at the
						// end.
						FActionList.FActions.Delete(CurIndex);
						FActionList.FActions.Insert(value, this);
					}
				}
			}
		}

		// The action list tells its actions that it changed.
		protected internal new virtual void Change()
		{
			base.Change();
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		// The action list, then the application, then the action's own OnExecute, then the application's
		// targets (forms and controls) get the chance to execute the action.
		public override bool Execute()
		{
			// Short-circuit evaluation stops at the first party that returns true. The action's
			// own OnExecute, reached through base.Execute, runs only when neither the list nor the
			// application's ExecuteAction handled it.
			return (FActionList != null && FActionList.ExecuteAction(this))
				|| (Forms.Application != null && Forms.Application.ExecuteAction(this))
				|| base.Execute()
				|| (Forms.Application != null && Forms.Application.DispatchAction(true, this));
		}

		public override bool Update()
		{
			// Follows the same order as Execute, using the update events. DispatchAction is passed
			// false so targets are asked to update the action rather than run it.
			return (FActionList != null && FActionList.UpdateAction(this))
				|| (Forms.Application != null && Forms.Application.UpdateAction(this))
				|| base.Update()
				|| (Forms.Application != null && Forms.Application.DispatchAction(false, this));
		}

		// The clients' click events follow the action's OnExecute.
		public override void set_OnExecute(TNotifyEvent Value)
		{
			// An unchanged handler returns at once. Otherwise each TActionLink client receives the
			// new handler before it is stored; other kinds of link are left alone.
			if (Value == get_OnExecute())
				return;
			foreach (TBasicActionLink Client in FClients)
				if (Client is TActionLink)
					((TActionLink)Client).SetOnExecute(Value);
			base.set_OnExecute(Value);
		}

		public override Component GetParentComponent()
		{
			return FActionList;
		}

		/// <summary>
		/// Always reports a parent, so the action streams as a child of the list that
		/// GetParentComponent returns, which can be null.
		/// </summary>
		public override bool HasParent()
		{
			return true;
		}

		// A form's stream gives each action its action list as parent.
		protected internal override void SetParentComponent(Component AParent)
		{
			// A parent that is not an action list is ignored.
			if (AParent is TCustomActionList)
				ActionList = (TCustomActionList)AParent;
		}

		public override void Dispose()
		{
			// The action leaves its list first, so the list keeps no reference to a disposed
			// action.
			if (FActionList != null)
				FActionList.RemoveAction(this);
			base.Dispose();
		}
	}

	/// <summary>An action with the properties its clients show: caption, hint, checked and enabled state, image, shortcut.</summary>
	public class TCustomAction : TContainedAction, IPersistent
	{
		private bool FAutoCheck;
		private string FCaption = "";
		private bool FChecked;
		/// <summary>
		/// Re-entrancy guard for Checked. While it is set, nested sets coming from group unchecking
		/// or from a client return at once.
		/// </summary>
		private bool FChecking;
		private bool FDisableIfNoHandler = true;
		private bool FEnabled = true;
		private int FGroupIndex;
		private THelpContext FHelpContext;
		private string FHint = "";
		private int FImageIndex = -1;
		/// <summary>
		/// The enabled value requested while the list is asSuspendedEnabled; during that state the
		/// action itself stays enabled.
		/// </summary>
		private bool FSavedEnabledState;
		private TShortCut FShortCut;
		private bool FVisible = true;
		private THintEvent FOnHint;
		/// <summary>
		/// Created on first use by the SecondaryShortCuts property; Destroy frees it.
		/// </summary>
		internal TShortCutList FSecondaryShortCuts;

		public TCustomAction(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Returns null for clients that are not a TActionLink, and every property setter skips
		/// those.
		/// </summary>
		private TActionLink Link(int Index)
		{
			return FClients[Index] as TActionLink;
		}

		public bool AutoCheck
		{
			get { return FAutoCheck; }
			set
			{
				if (value == FAutoCheck)
					return;
				// Each property setter follows one order: return if the value is unchanged, push
				// the value to every TActionLink client, store it, then call Change so the list
				// hears of it.
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetAutoCheck(value);
				FAutoCheck = value;
				Change();
			}
		}

		public string Caption
		{
			get { return FCaption; }
			set
			{
				if (value == FCaption)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetCaption(value);
				FCaption = value;
				Change();
			}
		}

		// Checking an action of a group unchecks the other actions of the group.
		public bool Checked
		{
			get { return FChecked; }
			set
			{
				if (FChecking)
					return;
				FChecking = true;
				try
				{
					// A return inside the try still runs finally, so FChecking is always cleared.
					if (value == FChecked)
						return;
					for (int I = 0; I < FClients.Count; I++)
						if (Link(I) != null)
							Link(I).SetChecked(value);
					FChecked = value;
					// Only checking, never unchecking, sweeps the group. With actions A, B and C
					// in group 1, checking B sets A and C false. Their setters take the unchecking
					// path and do not sweep again.
					if (FGroupIndex > 0 && FChecked && FActionList != null)
					{
						for (int I = 0; I < FActionList.ActionCount; I++)
						{
							TCustomAction Other = FActionList[I] as TCustomAction;
							if (Other != null && Other != this && Other.FGroupIndex == FGroupIndex)
								Other.Checked = false;
						}
					}
					Change();
				}
				finally
				{
					FChecking = false;
				}
			}
		}

		public bool DisableIfNoHandler
		{
			get { return FDisableIfNoHandler; }
			set { FDisableIfNoHandler = value; }
		}

		// While the action list is suspended the state is kept; while it is suspended-enabled the action
		// stays enabled and the state is saved for later.
		public bool Enabled
		{
			get { return FEnabled; }
			set
			{
				if (value == FEnabled)
					return;
				if (FActionList != null)
				{
					// In asSuspended the value is stored without updating clients and without
					// calling Change.
					if (FActionList.State == TActionListState.asSuspended)
					{
						FEnabled = value;
						return;
					}
					if (FActionList.State == TActionListState.asSuspendedEnabled)
					{
						// In asSuspendedEnabled the wanted value is saved and the clients are
						// shown enabled. Setting false on an enabled action stores
						// SavedEnabledState false, yet FEnabled becomes true.
						FSavedEnabledState = value;
						value = true;
					}
				}
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetEnabled(value);
				FEnabled = value;
				Change();
			}
		}

		public int GroupIndex
		{
			get { return FGroupIndex; }
			set
			{
				if (value == FGroupIndex)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetGroupIndex(value);
				FGroupIndex = value;
				Change();
			}
		}

		public THelpContext HelpContext
		{
			get { return FHelpContext; }
			set
			{
				if (value == FHelpContext)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetHelpContext(value);
				FHelpContext = value;
				Change();
			}
		}

		public string Hint
		{
			get { return FHint; }
			set
			{
				if (value == FHint)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetHint(value);
				FHint = value;
				Change();
			}
		}

		[TImageIndex]
		public int ImageIndex
		{
			[return: TImageIndex]
			get { return FImageIndex; }
			[param: TImageIndex]
			set
			{
				if (value == FImageIndex)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetImageIndex(value);
				FImageIndex = value;
				Change();
			}
		}

		public TShortCut ShortCut
		{
			get { return FShortCut; }
			set
			{
				if (value == FShortCut)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetShortCut(value);
				FShortCut = value;
				Change();
			}
		}

		public TShortCutList SecondaryShortCuts
		{
			get
			{
				// Reading creates the list on demand. Setting hands the given list to Assign on
				// this action's own list instead of keeping the reference.
				if (FSecondaryShortCuts == null)
					FSecondaryShortCuts = new TShortCutList();
				return FSecondaryShortCuts;
			}
			set
			{
				if (FSecondaryShortCuts == null)
					FSecondaryShortCuts = new TShortCutList();
				FSecondaryShortCuts.Assign(value);
			}
		}

		/// <summary>
		/// Streaming writes SecondaryShortCuts only when the list exists and holds at least one
		/// entry.
		/// </summary>
		public bool stored_SecondaryShortCuts()
		{
			return FSecondaryShortCuts != null && FSecondaryShortCuts.Count > 0;
		}

		public bool Visible
		{
			get { return FVisible; }
			set
			{
				if (value == FVisible)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (Link(I) != null)
						Link(I).SetVisible(value);
				FVisible = value;
				Change();
			}
		}

		protected internal bool SavedEnabledState
		{
			get { return FSavedEnabledState; }
			set { FSavedEnabledState = value; }
		}

		// The links of the clients, as a list.
		protected internal TList Clients
		{
			get
			{
				// The getter builds a new TList on each read, so changing that list leaves
				// FClients as it was. The setter replaces FClients and keeps only TBasicActionLink
				// entries.
				TList Result = new TList();
				foreach (TBasicActionLink Client in FClients)
					Result.Add(Client);
				return Result;
			}
			set
			{
				FClients.Clear();
				if (value != null)
					foreach (object Client in value)
						if (Client is TBasicActionLink)
							FClients.Add((TBasicActionLink)Client);
			}
		}

		public new TNotifyEvent OnExecute
		{
			get { return get_OnExecute(); }
			set { set_OnExecute(value); }
		}

		public new TNotifyEvent OnUpdate
		{
			get { return get_OnUpdate(); }
			set { set_OnUpdate(value); }
		}

		public THintEvent get_OnHint()
		{
			return FOnHint;
		}

		public void set_OnHint(THintEvent Value)
		{
			FOnHint = Value;
		}

		/// <summary>
		/// Holds one handler. Adding replaces any previous handler, and removing clears it only
		/// when the same handler is current.
		/// </summary>
		public event THintEvent OnHint
		{
			add { set_OnHint(value); }
			remove
			{
				if (get_OnHint() == value)
					set_OnHint(null);
			}
		}

		public virtual bool DoHint(ref string HintStr)
		{
			// The result starts true. A handler may set it false or rewrite HintStr; with no
			// handler the hint passes through unchanged.
			bool Result = true;
			if (FOnHint != null)
				FOnHint(ref HintStr, ref Result);
			return Result;
		}

		protected internal virtual bool HandleShortCut()
		{
			return Execute();
		}

		// Nothing runs while the action list is suspended; an auto-check action toggles before it runs.
		public override bool Execute()
		{
			if (FActionList != null && FActionList.State != TActionListState.asNormal)
				return false;
			Update();
			// Update runs first so that Enabled is current. An ungrouped auto-check action toggles
			// either way, while a grouped one only goes from unchecked to checked, so executing
			// the checked member of a group leaves it checked.
			if (FEnabled && FAutoCheck && (!FChecked || FGroupIndex == 0))
				Checked = !FChecked;
			// A disabled action returns false and its OnExecute does not run.
			return FEnabled && base.Execute();
		}

		public override bool Update()
		{
			if (FActionList != null && FActionList.State != TActionListState.asNormal)
				return false;
			return base.Update();
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			// A TCustomAction target is copied through its property setters, so its clients and
			// group are updated as if each value were set by hand. Any other target goes to
			// TPersistentHelper.AssignTo.
			TCustomAction Action = Dest as TCustomAction;
			if (Action == null)
			{
				TPersistentHelper.AssignTo(this, Dest);
				return;
			}
			Action.AutoCheck = AutoCheck;
			Action.Caption = Caption;
			Action.Checked = Checked;
			Action.Enabled = Enabled;
			Action.GroupIndex = GroupIndex;
			Action.HelpContext = HelpContext;
			Action.Hint = Hint;
			Action.ImageIndex = ImageIndex;
			Action.ShortCut = ShortCut;
			Action.Visible = Visible;
			Action.OnExecute = OnExecute;
			Action.set_OnHint(get_OnHint());
			Action.OnUpdate = OnUpdate;
		}

		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		public virtual void Destroy()
		{
			if (FSecondaryShortCuts != null)
			{
				FSecondaryShortCuts.Free();
				FSecondaryShortCuts = null;
			}
			// Dispose routes through Destroy, so both paths free the shortcut list before
			// TContainedAction.Dispose removes the action from its list.
			base.Dispose();
		}

		public override void Dispose()
		{
			Destroy();
		}
	}

	/// <summary>The action a form's action list holds.</summary>
	public class TAction : TCustomAction
	{
		public TAction(Component AOwner) : base(AOwner)
		{
		}
	}

	/// <summary>An action that also carries the menus of the controls it serves (a tool button's drop-down).</summary>
	public class TControlAction : TCustomAction
	{
		private TPopupMenu FDropdownMenu, FPopupMenu;
		private bool FEnableDropdown;

		public TControlAction(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Each setter calls Change only when the value actually differs.
		/// </summary>
		public TPopupMenu DropdownMenu { get { return FDropdownMenu; } set { if (FDropdownMenu != value) { FDropdownMenu = value; Change(); } } }
		public TPopupMenu PopupMenu { get { return FPopupMenu; } set { if (FPopupMenu != value) { FPopupMenu = value; Change(); } } }
		public bool EnableDropdown { get { return FEnableDropdown; } set { if (FEnableDropdown != value) { FEnableDropdown = value; Change(); } } }
	}

	/// <summary>The action the application sends to its action targets (a status bar) when the hint changes.</summary>
	public class THintAction : TCustomAction
	{
		public THintAction(Component AOwner) : base(AOwner)
		{
			// This action starts with DisableIfNoHandler false, unlike the true default of
			// TCustomAction.
			DisableIfNoHandler = false;
		}
	}

	/// <summary>Joins a client to an action: the action calls its Set* methods when a property changes.</summary>
	public class TActionLink : TBasicActionLink
	{
		private TNotifyEvent FOnChangeHandler;

		public TActionLink(object AClient) : base(AClient)
		{
		}

		public new TBasicAction Action
		{
			get { return base.Action; }
			set { SetAction(value); }
		}

		// Called when the action changes; one handler at a time, as Delphi assigns it.
		public new TNotifyEvent OnChange
		{
			get { return FOnChangeHandler; }
			set
			{
				// The previous handler is unsubscribed from the base event before the new one is
				// added, so repeated assignment through this property keeps at most one handler
				// attached.
				if (FOnChangeHandler != null)
					base.OnChange -= FOnChangeHandler;
				FOnChangeHandler = value;
				if (value != null)
					base.OnChange += value;
			}
		}

		protected internal virtual void SetAction(TBasicAction Value)
		{
			base.Action = Value;
		}

		/// <summary>
		/// Here each property counts as linked whenever the action is a TCustomAction, and
		/// OnExecute always does. Client-specific links narrow these tests and override the empty
		/// Set methods below.
		/// </summary>
		protected internal virtual bool IsCaptionLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsCheckedLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsEnabledLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsGroupIndexLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsHelpContextLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsHintLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsImageIndexLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsVisibleLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsOnExecuteLinked() { return true; }

		protected internal virtual void SetAutoCheck(bool Value) { }
		protected internal virtual void SetCaption(string Value) { }
		protected internal virtual void SetChecked(bool Value) { }
		protected internal virtual void SetEnabled(bool Value) { }
		protected internal virtual void SetGroupIndex(int Value) { }
		protected internal virtual void SetHelpContext(THelpContext Value) { }
		protected internal virtual void SetHint(string Value) { }
		protected internal virtual void SetImageIndex(int Value) { }
		protected internal virtual void SetShortCut(TShortCut Value) { }
		protected internal virtual void SetVisible(bool Value) { }
		protected internal virtual void SetOnExecute(TNotifyEvent Value) { }
	}

	/// <summary>Walks the actions of an action list (foreach).</summary>
	public class TActionListEnumerator
	{
		private TCustomActionList FActionList;

		public TActionListEnumerator(TCustomActionList AActionList)
		{
			FActionList = AActionList;
		}
	}
}
