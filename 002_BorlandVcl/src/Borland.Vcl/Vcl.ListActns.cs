/*
 * Implements list actions, which hold a list of items, a selected index, an active flag and an
 * image list, and push each of these to the list controls linked to them through TListActionLink
 * objects kept in the inherited FClients list. TCustomListAction passes each change on to its
 * links, and while the component is loading it stores activation and images so that Loaded can
 * apply them afterwards. A link's RefreshControl clears its control and adds the items again one
 * by one, taken from a static action's item collection or from a virtual action's GetItem.
 * TCustomStaticListAction keeps its items in a TStaticListItems collection of TListControlItem
 * objects, and TStaticListAction republishes the inherited members with Browsable(true).
 * TComboExInstance holds a window-procedure delegate and forwards class queries to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl {
	/// <summary>
	/// Base list action that passes its active state, selected index and images on to every client
	/// that is a TListActionLink; clients of other types are skipped.
	/// </summary>
	[TUnitName("Borland.Vcl.ListActns")]
	public class TCustomListAction : TCustomAction {
		internal TCustomImageList FImages;
		/// <summary>
		/// Image list assigned while the component was loading; Loaded applies it through
		/// SetImages.
		/// </summary>
		internal TCustomImageList FLoadedImages;
		internal TItemSelectedEvent FOnItemSelected;

		internal bool FActive;
		/// <summary>
		/// Records that Active was set to true during loading; Loaded applies it. SetActive only
		/// ever stores true here.
		/// </summary>
		internal bool FActivated;
		/// <summary>
		/// Re-entry guard for ExecuteTarget: a nested call made while it is still running does
		/// nothing.
		/// </summary>
		internal bool FInUpdate;
		/// <summary>
		/// True only while one link's SetActive is running, so the Loading property can report it;
		/// the finally block always clears it.
		/// </summary>
		internal bool FLoading;
		internal TGetItemCountEvent FOnGetItemCount;
		/// <summary>
		/// -1 means no selection; the constructor sets it before anything else.
		/// </summary>
		internal int FItemIndex;
		
		[Browsable(false)]
		public bool Active {
			get {
				bool RESULT = FActive;
				return RESULT;
			}
			
			[param: In]
			set {
				SetActive(value);
			}
		}
		
		[Browsable(false)]
		public int Count {
			get {
				int RESULT = GetCount();
				return RESULT;
			}
		}
		
		[Browsable(false)]
		public int ItemIndex {
			get {
				int RESULT = FItemIndex;
				return RESULT;
			}
			
			[param: In]
			set {
				SetItemIndex(value);
			}
		}
		
		/// <summary>
		/// While loading, only a true value is deferred into FActivated; a false value, or any
		/// value outside loading, takes the normal path, which runs only when the state actually
		/// changes.
		/// </summary>
		internal void SetActive([In] bool Value) {
			if (Value && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) {
				FActivated = Value;
			}
			else if (FActive != Value) {
				FActive = Value;
				{
					// Pascal-style loop: with no clients Last is -1, so Last >= X fails and the
					// body never runs. With 3 clients X goes 0, 1, 2 and stops on X == Last.
					int First = 0;
					int Last = (FClients.Count - 1);
					int X = First;
					if (Last >= X) {
						for (;;) {
							if (FClients[X] is TListActionLink) {
								FLoading = true;
								try {
									(((TListActionLink)(FClients[X]))).SetActive(Value);
								}
								finally {
									FLoading = false;
								}
							}
							if (X == Last) break;
							++X;
						}
					}
				} // for
				// Change runs after every link has reacted, so it sees all controls already
				// switched.
				Change();
				// Sends the stored index to the links again, because activation may have refilled
				// their controls. For example, activating with FItemIndex 2 refreshes each control
				// and then selects row 2 in it.
				if (FItemIndex != -1) {
					SetItemIndex(FItemIndex);
				}
			}
		} // SetActive
		
		protected internal bool Loading {
			get {
				bool RESULT = FLoading;
				return RESULT;
			}
		}
		
		/// <summary>
		/// Same deferral as SetActive: a non-null list assigned during loading is held in
		/// FLoadedImages, while null is applied at once. Links are told only when the value differs
		/// from FImages.
		/// </summary>
		internal void SetImages([In] TCustomImageList Value) {
			if (Value != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) {
				FLoadedImages = Value;
			}
			else if (!object.Equals(FImages, Value)) {
				FImages = Value;
				{
					int First = 0;
					int Last = (FClients.Count - 1);
					int Y = First;
					if (Last >= Y) {
						for (;;) {
							if (FClients[Y] is TListActionLink) {
								(((TListActionLink)(FClients[Y]))).SetImages(Value);
							}
							if (Y == Last) break;
							++Y;
						}
					}
				} // for
			}
		} // SetImages
		
		/// <summary>
		/// Links receive the index only while Active, but FItemIndex is stored in every case. An
		/// inactive action therefore keeps the index, and SetActive sends it once the action
		/// becomes active.
		/// </summary>
		internal void SetItemIndex([In] int Value) {
			if (Active) {
				{
					int First = 0;
					int Last = (FClients.Count - 1);
					int Z = First;
					if (Last >= Z) {
						for (;;) {
							if (FClients[Z] is TListActionLink) {
								(((TListActionLink)(FClients[Z]))).SetItemIndex(Value);
							}
							if (Z == Last) break;
							++Z;
						}
					}
				} // for
			}
			FItemIndex = Value;
		} // SetItemIndex
		
		protected internal TCustomImageList Images {
			get {
				TCustomImageList RESULT = FImages;
				return RESULT;
			}
			
			[param: In]
			set {
				SetImages(value);
			}
		}
		
		/// <summary>
		/// Returns -1 unless an OnGetItemCount handler writes a count through the ref parameter.
		/// With no handler, RefreshControl's virtual branch computes Last = -2 and adds nothing.
		/// </summary>
		protected internal virtual int GetCount() {
			int RESULT = default;
			RESULT = -1;
			if (FOnGetItemCount != null) {
				FOnGetItemCount(this, ref RESULT);
			}
			return RESULT;
		} // GetCount
		
		/// <summary>
		/// The base Loaded runs first, then the deferred activation and images are applied in that
		/// order, so the links are already active when they receive the images.
		/// </summary>
		protected internal override void Loaded() {
			base.Loaded();
			if (FActivated) {
				SetActive(FActivated);
			}
			if (FLoadedImages != null) {
				SetImages(FLoadedImages);
			}
		} // Loaded
		
		/// <summary>
		/// Empty-string and no-op defaults; the static action overrides both to use item captions.
		/// </summary>
		protected internal virtual string GetString(int Index) {
			string RESULT = "";
			return RESULT;
		} // GetString
		
		protected internal virtual void SetString(int Index, [In] string Value) {
		} // SetString
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TGetItemCountEvent get_OnGetItemCount() {
			TGetItemCountEvent RESULT = FOnGetItemCount;
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetItemCount(TGetItemCountEvent Value) {
			FOnGetItemCount = Value;
		}
		
		/// <summary>
		/// Holds a single handler: add replaces the current one instead of combining, and remove
		/// clears it only if the handler passed is the one stored.
		/// </summary>
		[Browsable(false)]
		protected internal event TGetItemCountEvent OnGetItemCount {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnGetItemCount(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnGetItemCount() == value) {
					set_OnGetItemCount(null);
				}
			}
		}
		
		/// <summary>
		/// Indexed access named Strings that goes through the virtual GetString and SetString.
		/// </summary>
		[IndexerName("Strings")]
		[Browsable(false)]
		public string this[int Index] {
			get {
				string RESULT = GetString(Index);
				return RESULT;
			}
			
			[param: In]
			set {
				SetString(Index, value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TItemSelectedEvent get_OnItemSelected() {
			TItemSelectedEvent RESULT = FOnItemSelected;
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnItemSelected(TItemSelectedEvent Value) {
			FOnItemSelected = Value;
		}
		
		[Browsable(false)]
		protected internal event TItemSelectedEvent OnItemSelected {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnItemSelected(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnItemSelected() == value) {
					set_OnItemSelected(null);
				}
			}
		}
		
		public TCustomListAction(Component AOwner)
			: base(AOwner) {
			// FItemIndex is -1 before Active is set, so SetActive's index step is skipped during
			// construction.
			FItemIndex = -1;
			DisableIfNoHandler = false;
			Enabled = true;
			Active = true;
		} // Create
		
		/// <summary>
		/// Claims every target, so the action's target handling always falls through to
		/// ExecuteTarget.
		/// </summary>
		public override bool HandlesTarget(object Target) {
			bool RESULT = default;
			RESULT = true;
			return RESULT;
		} // HandlesTarget
		
		/// <summary>
		/// Copies the target control's selection into FItemIndex and into every other linked list
		/// control, then raises OnItemSelected. FItemIndex is written directly, so this happens
		/// even when the action is inactive.
		/// </summary>
		public override void ExecuteTarget(object Target) {
			if (!FInUpdate) {
				FInUpdate = true;
				try {
					if (Target is TCustomListControl) {
						FItemIndex = (((TCustomListControl)(Target))).ItemIndex;
						{
							int First = 0;
							int Last = (FClients.Count - 1);
							int AA = First;
							if (Last >= AA) {
								for (;;) {
									// Skips the link whose client is the target, since that
									// control already shows the selection.
									if (FClients[AA] is TListActionLink && !object.Equals((((TListActionLink)(FClients[AA]))).FClient, Target)) {
										TCustomListControl aTarget = ((TCustomListControl)(Target));
										(((TListActionLink)(FClients[AA]))).SetItemIndex(aTarget.ItemIndex);
									}
									if (AA == Last) break;
									++AA;
								}
							}
						} // for
					}
					// Raised for any target, list control or not, after the index has been passed
					// on; FInUpdate is still true while the handler runs.
					if (FOnItemSelected != null) {
						FOnItemSelected(this, ((TControl)(Target)));
					}
				}
				finally {
					FInUpdate = false;
				}
			}
		} // ExecuteTarget
		
		/// <summary>
		/// Runs the class constructor of the ListActns unit before any member of this class is
		/// used; the other classes here do the same for their units.
		/// </summary>
		static TCustomListAction() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
	} // TCustomListAction
	
	/// <summary>
	/// Link between one client control and an action; it fills, clears and selects in the client
	/// only when the client is a TCustomListControl.
	/// </summary>
	[TUnitName("Borland.Vcl.ListActns")]
	public class TListActionLink : TWinControlActionLink {
		protected internal virtual bool IsActiveLinked() {
			bool RESULT = default;
			RESULT = base.Action is TCustomListAction;
			return RESULT;
		} // IsActiveLinked
		
		/// <summary>
		/// Deactivation clears a list control. Activation refills it through RefreshControl, but
		/// only when the action is a TCustomListAction that reports Active.
		/// </summary>
		protected internal virtual void SetActive([In] bool Value) {
			if (!Value) {
				if (FClient is TCustomListControl) {
					(((TCustomListControl)(FClient))).Clear();
				}
			}
			else if (!Value || !(FAction is TCustomListAction) || (((TCustomListAction)(FAction))).Active) {
				if (base.Action is TCustomListAction) {
					RefreshControl();
				}
			}
		} // SetActive
		
		protected internal virtual bool IsImagesLinked() {
			bool RESULT = default;
			RESULT = Convert.ToBoolean(((base.Action is TCustomListAction && (((TCustomListAction)(base.Action))).FImages != null))?1:0);
			return RESULT;
		} // IsImagesLinked
		
		/// <summary>
		/// After the base class attaches the action, an active list action fills a list control at
		/// once, so the control does not have to wait for an Active change.
		/// </summary>
		protected internal override void SetAction(TBasicAction Value) {
			base.SetAction(Value);
			if (FClient is TCustomListControl && FAction is TCustomListAction && (((TCustomListAction)(FAction))).Active) {
				RefreshControl();
			}
		} // SetAction
		
		/// <summary>
		/// Empty virtual hook that TCustomListAction.SetImages calls for each link.
		/// </summary>
		protected internal virtual void SetImages(TCustomImageList Value) {
		} // SetImages
		
		/// <summary>
		/// Assigns the index to the control as given; the control's own setter handles -1 or
		/// out-of-range values.
		/// </summary>
		protected internal virtual void SetItemIndex([In] int Value) {
			if (FClient is TCustomListControl) {
				TCustomListControl aFClient = ((TCustomListControl)(FClient));
				aFClient.ItemIndex = Value;
			}
		} // SetItemIndex
		
		/// <summary>
		/// Empty virtual hooks; RefreshControl calls one of them for each item that GetItem
		/// accepts.
		/// </summary>
		protected internal virtual void AddItem(TListControlItem AnItem) {
		} // AddItem
		
		protected internal virtual void AddItem(string ACaption, int AImageIndex, object DataPtr) {
		} // AddItem
		
		/// <summary>
		/// Clears the control first, so a refresh always rebuilds the list from index 0 and never
		/// appends to old entries.
		/// </summary>
		protected internal void RefreshControl() {
			if (base.Action is TCustomListAction) {
				if (FClient is TCustomListControl) {
					(((TCustomListControl)(FClient))).Clear();
				}
				if (base.Action is TStaticListAction) {
					TStaticListAction Action = ((TStaticListAction)(base.Action));
					{
						int First = 0;
						int Last = (Action.Count - 1);
						int T = First;
						if (Last >= T) {
							for (;;) {
								// GetItem returns false for an index out of range; otherwise the
								// item is assigned from the collection and can be adjusted by
								// OnGetItem before it is added.
								if (Action.GetItem(T, Action.Items[T])) {
									AddItem(Action.Items[T]);
								}
								if (T == Last) break;
								++T;
							}
						}
					} // for
				}
				else if (base.Action is TVirtualListAction) {
					// Declared outside the loop, so each value carries over to the next index if
					// GetItem leaves it unset.
					string ACaption = default;
					int AImageIndex = default;
					object DataPtr = default;
					{
						int First = 0;
						// Count comes from GetCount and, with it, from OnGetItemCount; when the
						// count is -1 or 0 the loop does not run.
						int Last = ((TCustomListAction)(base.Action)).Count - 1;
						int U = First;
						if (Last >= U) {
							for (;;) {
								TVirtualListAction Action = ((TVirtualListAction)(base.Action));
								if (Action.GetItem(U, ref ACaption, ref AImageIndex, ref DataPtr)) {
									AddItem(ACaption, AImageIndex, DataPtr);
								}
								if (U == Last) break;
								++U;
							}
						}
					} // for
				}
			}
		} // RefreshControl
		
		static TListActionLink() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
		
		public TListActionLink(object AClient) : base(AClient) {
		}
	} // TListActionLink
	
	/// <summary>
	/// Published form of the static list action: each property and event forwards to the inherited
	/// member, adding only Browsable(true) and default-value attributes.
	/// </summary>
	[TUnitName("Borland.Vcl.ListActns")]
	public class TStaticListAction : TCustomStaticListAction {
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public bool Active {
			get {
				bool RESULT = base.Active;
				return RESULT;
			}
			
			[param: In]
			set {
				base.Active = value;
			}
		}
		
		[Browsable(true)]
		public string Caption {
			get {
				string RESULT = base.Caption;
				return RESULT;
			}
			
			[param: In]
			set {
				base.Caption = value;
			}
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public bool Enabled {
			get {
				bool RESULT = base.Enabled;
				return RESULT;
			}
			
			set {
				base.Enabled = value;
			}
		}
		
		[DefaultValue(0)]
		[Browsable(true)]
		public THelpContext HelpContext {
			get {
				THelpContext RESULT = base.HelpContext;
				return RESULT;
			}
			
			set {
				base.HelpContext = value;
			}
		}
		
		[Browsable(true)]
		public string Hint {
			get {
				string RESULT = base.Hint;
				return RESULT;
			}
			
			[param: In]
			set {
				base.Hint = value;
			}
		}
		
		[Browsable(true)]
		public TCustomImageList Images {
			get {
				TCustomImageList RESULT = base.Images;
				return RESULT;
			}
			
			[param: In]
			set {
				base.Images = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(-1)]
		public int ItemIndex {
			get {
				int RESULT = base.ItemIndex;
				return RESULT;
			}
			
			[param: In]
			set {
				base.ItemIndex = value;
			}
		}
		
		[Browsable(true)]
		public TStaticListItems Items {
			get {
				TStaticListItems RESULT = base.Items;
				return RESULT;
			}
			
			[param: In]
			set {
				base.Items = value;
			}
		}
		
		[DefaultValue(((short)0))]
		[Browsable(true)]
		public TShortCut ShortCut {
			get {
				TShortCut RESULT = base.ShortCut;
				return RESULT;
			}
			
			set {
				base.ShortCut = value;
			}
		}
		
		[SpecialName]
		public new TShortCutList get_SecondaryShortCuts() {
			TShortCutList RESULT = base.SecondaryShortCuts;
			return RESULT;
		}
		
		[SpecialName]
		public new void set_SecondaryShortCuts([In] TShortCutList Value) {
			base.SecondaryShortCuts = Value;
		}
		
		public new bool stored_SecondaryShortCuts() {
			bool RESULT = base.stored_SecondaryShortCuts();
			return RESULT;
		}
		
		[Browsable(true)]
		[DefaultValue(((short)(-1)))]
		public bool Visible {
			get {
				bool RESULT = base.Visible;
				return RESULT;
			}
			
			set {
				base.Visible = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetItemEvent get_OnGetItem() {
			TGetItemEvent RESULT = base.get_OnGetItem();
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetItem(TGetItemEvent Value) {
			base.set_OnGetItem(Value);
		}
		
		/// <summary>
		/// The += goes to the inherited add accessor, which replaces the stored handler, so at most
		/// one handler is kept.
		/// </summary>
		public new event TGetItemEvent OnGetItem {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnGetItem += value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnGetItem -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TItemSelectedEvent get_OnItemSelected() {
			TItemSelectedEvent RESULT = base.get_OnItemSelected();
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnItemSelected(TItemSelectedEvent Value) {
			base.set_OnItemSelected(Value);
		}
		
		/// <summary>
		/// As with OnGetItem, adding replaces the inherited single stored handler.
		/// </summary>
		public new event TItemSelectedEvent OnItemSelected {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnItemSelected += value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnItemSelected -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint() {
			THintEvent RESULT = base.get_OnHint();
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value) {
			base.set_OnHint(Value);
		}
		
		public new event THintEvent OnHint {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnHint += value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnHint -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate() {
			TNotifyEvent RESULT = base.OnUpdate;
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value) {
			base.OnUpdate = Value;
		}
		
		public TStaticListAction(Component AOwner)
			: base(AOwner) {
		} // Create
		
		static TStaticListAction() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
	} // TStaticListAction
	
	/// <summary>
	/// List action whose items live in its own TStaticListItems collection; Count, the Strings
	/// indexer and GetItem all read from that collection.
	/// </summary>
	[TUnitName("Borland.Vcl.ListActns")]
	public class TCustomStaticListAction : TCustomListAction {
		/// <summary>
		/// Makes Destroy run its body only once.
		/// </summary>
		internal bool Disposed_;
		internal TStaticListItems FListItems;

		internal TGetItemEvent FOnGetItem;
		
		/// <summary>
		/// Copies the contents of Value into the existing collection, so FListItems keeps the same
		/// instance and its back reference to this action.
		/// </summary>
		internal void SetListitems([In] TStaticListItems Value) {
			FListItems.Assign(Value);
		} // SetListitems
		
		/// <summary>
		/// Virtual, and called from the constructor, so an override runs before the body of the
		/// subclass constructor.
		/// </summary>
		protected internal virtual TListControlItem.ItemClassKind GetItemClass() {
			TListControlItem.ItemClassKind RESULT = default;
			RESULT = TListControlItem.ItemClassKind.Standard;
			return RESULT;
		} // GetItemClass
		
		[Browsable(false)]
		public new int Count {
			get {
				int RESULT = base.Count;
				return RESULT;
			}
		}
		
		/// <summary>
		/// Returns the number of items in the collection, so OnGetItemCount plays no part in the
		/// count for static actions.
		/// </summary>
		protected internal override int GetCount() {
			int RESULT = default;
			RESULT = FListItems.Count;
			return RESULT;
		} // GetCount
		
		/// <summary>
		/// Example: with 3 items, index 3 or -1 returns false and leaves AnItem unchanged; index 1
		/// assigns item 1 into AnItem, then lets OnGetItem adjust it.
		/// </summary>
		protected internal bool GetItem([In] int Index, TListControlItem AnItem) {
			bool RESULT = default;
			RESULT = Convert.ToBoolean(((Index >= 0 && Index < FListItems.Count))?1:0);
			if (RESULT) {
				AnItem.Assign(FListItems[Index]);
				if (FOnGetItem != null) {
					FOnGetItem(this, Index, ref AnItem);
				}
			}
			return RESULT;
		} // GetItem
		
		/// <summary>
		/// Reads and writes the caption of the indexed collection item; range checks are left to
		/// the collection.
		/// </summary>
		protected internal override string GetString(int Index) {
			string RESULT = default;
			RESULT = Items[Index].Caption;
			return RESULT;
		} // GetString
		
		protected internal override void SetString(int Index, [In] string Value) {
			Items[Index].Caption = Value;
		} // SetString
		
		[Browsable(false)]
		public TStaticListItems Items {
			get {
				TStaticListItems RESULT = FListItems;
				return RESULT;
			}
			
			[param: In]
			set {
				SetListitems(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetItemEvent get_OnGetItem() {
			TGetItemEvent RESULT = FOnGetItem;
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetItem(TGetItemEvent Value) {
			FOnGetItem = Value;
		}
		
		[Browsable(false)]
		public new event TGetItemEvent OnGetItem {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnGetItem(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnGetItem() == value) {
					set_OnGetItem(null);
				}
			}
		}
		
		protected internal new TList Clients {
			get {
				TList RESULT = base.Clients;
				return RESULT;
			}
			
			set {
				base.Clients = value;
			}
		}
		
		public TCustomStaticListAction(Component AOwner) : base(AOwner) {
			// The collection is created with the item class from GetItemClass and is given a back
			// reference to this action.
			FListItems = new TStaticListItems(this, GetItemClass());
			FListItems.FStaticListAction = this;
		} // Create
		
		public override void Destroy() {
			if (!Disposed_) {
				// FreeAndNil takes an object by ref, so the field is passed through a local and
				// read back; since that local is null afterwards, FListItems ends up null.
				object ListItems = FListItems;
				SysUtils.FreeAndNil(ref ListItems);
				FListItems = ListItems as TStaticListItems;
				// The items are freed before the base Destroy runs.
				base.Destroy();
				Disposed_ = true;
			}
		} // Destroy
		
		static TCustomStaticListAction() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
	} // TCustomStaticListAction
	
	[TUnitName("Borland.Vcl.ListActns")]
	public partial class TListControlItem : TCollectionItem {
		/// <summary>
		/// Collection told about changes by Changed; while it is null, changes go unreported.
		/// </summary>
		internal TListControlItems FListControlItems;

		protected internal string FCaption;
		protected internal object FData;
		protected internal int FImageIndex;
		
		/// <summary>
		/// Every setter below calls this after storing its value.
		/// </summary>
		protected internal void Changed() {
			if (FListControlItems != null) {
				FListControlItems.Update(this);
			}
		} // Changed
		
		/// <summary>
		/// Only a TListControlItem source is copied; any other source leaves this item unchanged.
		/// The three copies happen inside the owning collection's BeginUpdate/EndUpdate, and the
		/// finally block ends the update even if a setter throws.
		/// </summary>
		public override void Assign(MarshalByRefObject Source) {
			if (Source is TListControlItem) {
				if (base.Collection != null) {
					base.Collection.BeginUpdate();
				}
				try {
					Caption = (((TListControlItem)(Source))).Caption;
					ImageIndex = (((TListControlItem)(Source))).ImageIndex;
					Data = (((TListControlItem)(Source))).Data;
				}
				finally {
					if (base.Collection != null) {
						base.Collection.EndUpdate();
					}
				}
			}
		} // Assign
		
		protected override string GetDisplayName() {
			string RESULT = default;
			// A null caption is treated as empty, so the base display name is used.
			if (((Caption??"").Length) > 0) {
				RESULT = Caption;
			}
			else {
				RESULT = base.GetDisplayName();
			}
			return RESULT;
		} // GetDisplayName
		
		[Browsable(false)]
		public object Data {
			get {
				object RESULT = FData;
				return RESULT;
			}
			
			[param: In]
			set {
				SetData(value);
			}
		}
		
		[Browsable(true)]
		public string Caption {
			get {
				string RESULT = FCaption;
				return RESULT;
			}
			
			[param: In]
			set {
				SetCaption(value);
			}
		}
		
		[TImageIndex]
		[Browsable(true)]
		[DefaultValue(-1)]
		public int ImageIndex {
			[return: TImageIndex]
			get {
				int RESULT = FImageIndex;
				return RESULT;
			}
			
			[param: In]
			[param: TImageIndex]
			set {
				SetImageIndex(value);
			}
		}
		
		protected internal virtual void SetCaption([In] string Value) {
			FCaption = Value;
			Changed();
		} // SetCaption
		
		protected internal virtual void SetData([In] object Value) {
			FData = Value;
			Changed();
		} // SetData
		
		protected internal virtual void SetImageIndex([In] [TImageIndex] int Value) {
			FImageIndex = Value;
			Changed();
		} // SetImageIndex
		
		public TListControlItem(TCollection Collection) : base(Collection) {
			// Matches the DefaultValue(-1) on ImageIndex, meaning no image.
			FImageIndex = -1;
		} // Create
		
		/// <summary>The metaclass of list control items: the class a static list action's items are made of.</summary>
		[ComVisible(false), CLSCompliant(false)]
		public class ItemClassKind : TCollectionItem.ItemClassReference {
			/// <summary>
			/// Shared instance that GetItemClass returns by default.
			/// </summary>
			public static ItemClassKind Standard = new ItemClassKind();
			
			public ItemClassKind() {
				// Records the TListControlItem type handle as the class to create.
				FInstanceTypeHandle = typeof(TListControlItem).TypeHandle;
			}
		}
		
		static TListControlItem() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
	} // TListControlItem
	
	[TUnitName("Borland.Vcl.ComCtrls")]
	public partial class TComboExInstance {
		/// <summary>
		/// Window-procedure delegate exposed both through get_Handle/set_Handle and as the Handle
		/// event.
		/// </summary>
		internal TFNWndProc FHandle;
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFNWndProc get_Handle() {
			TFNWndProc RESULT = FHandle;
			return RESULT;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_Handle(TFNWndProc Value) {
			FHandle = Value;
		}
		
		/// <summary>
		/// Holds a single delegate: add replaces it, and remove clears it only when the delegate
		/// passed is the one stored.
		/// </summary>
		[Browsable(false)]
		public event TFNWndProc Handle {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_Handle(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_Handle() == value) {
					set_Handle(null);
				}
			}
		}
		
		/// <summary>
		/// Free, ClassType, FieldAddress and Dispatch forward this instance to TObjectHelper.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		} // Free
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The static class queries cast the ClassHandle to ClassReference and forward it to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(ClassHandle Self) {
			string RESULT = default;
			RESULT = TObjectHelper.ClassName((ClassReference) Self);
			return RESULT;
		} // ClassName
		
		[TMethod(4u)]
		public static bool ClassNameIs(ClassHandle Self, [In] string Name) {
			bool RESULT = default;
			RESULT = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
			return RESULT;
		} // ClassNameIs
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ClassHandle Self) {
			return TObjectHelper.ClassParent((ClassReference) Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(ClassHandle Self) {
			return TObjectHelper.ClassInfo((ClassReference) Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(ClassHandle Self, ClassReference AClass) {
			bool RESULT = default;
			RESULT = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
			return RESULT;
		} // InheritsFrom
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ClassHandle Self, [In] string AName) {
			System.Reflection.MemberInfo RESULT = default;
			RESULT = TObjectHelper.MethodAddress((ClassReference) Self, AName);
			return RESULT;
		} // MethodAddress
		
		[TMethod(4u)]
		public static string MethodName(ClassHandle Self, System.Reflection.MemberInfo ACode) {
			string RESULT = default;
			RESULT = TObjectHelper.MethodName((ClassReference) Self, ACode);
			return RESULT;
		} // MethodName
		
		public object FieldAddress([In] string AName) {
			object RESULT = default;
			RESULT = TObjectHelper.FieldAddress(this, AName);
			return RESULT;
		} // FieldAddress
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		} // Dispatch
		
		static TComboExInstance() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
		}
	} // TComboExInstance
} // Borland.Vcl
