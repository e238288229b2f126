/*
 * Keeps an ordered list of contained actions, an optional image list and a state, and passes
 * execute, update, change and state-change notifications between those actions and the list's
 * handlers. Actions join through AddAction, which sets their back-reference and asks for a free
 * notification, so that Notification can call RemoveAction when an action or the image list is
 * removed. Change, SetState, GetChildren and IsShortCut all walk FActions front to back, while
 * Dispose frees actions from the end. The remaining members forward component, persistence and
 * object services to shared helper classes, and explicit interface members call the virtual
 * methods so that overrides in subclasses are reached.
 */
namespace Borland.Vcl
{
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Borland.Vcl.ActnList")]
    [RootDesignerSerializer("", "", false)]
    public partial class TCustomActionList : Component, IComponentHooks, IPersistent, IDisposable
    {
        /// <summary>
        /// Set at the end of Dispose so that a second Dispose call does nothing.
        /// </summary>
        internal bool Disposed_;
        /// <summary>
        /// Actions in index order; entries are read back with "as" casts, so an entry of another
        /// type reads as null rather than throwing.
        /// </summary>
        internal TList FActions;
        /// <summary>
        /// Created in the constructor with OnChange wired to ImageListChange, and registered with
        /// whichever image list is current.
        /// </summary>
        internal TChangeLink FImageChangeLink;
        internal TCustomImageList FImages;
        internal TNotifyEvent FOnChange;
        internal TActionEvent FOnExecute;
        internal TNotifyEvent FOnStateChange;
        internal TActionEvent FOnUpdate;
        /// <summary>
        /// Starts as asNormal in the constructor; any later change goes through SetState, which
        /// reacts to the move from the old value to the new one.
        /// </summary>
        internal TActionListState FState;

        /// <summary>
        /// Runs the unit's class constructor before this class is grouped with the control class.
        /// </summary>
        static TCustomActionList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            // Reading Instance2 here may start MetaClass's static constructor, which assigns
            // Instance2 before it asks for this class constructor; the runtime returns at once
            // from that nested request on the same thread, so Instance2 is already set whichever
            // class initializes first.
            Classes.GroupDescendentsWith(TCustomActionList.MetaClass.Instance2, TControl.ControlClass.Instance);
        }

        internal TContainedAction GetAction(int Index)
        {
            TContainedAction action;
            // An entry that is not a TContainedAction gives null here.
            action = (this.FActions[Index] as TContainedAction);
            return action;
        }

        internal int GetActionCount()
        {
            int result;
            result = this.FActions.Count;
            return result;
        }

        /// <summary>
        /// Copies Value's settings into the action already stored at Index through Assign, so the
        /// list keeps the same object and Value is not added to the list.
        /// </summary>
        internal void SetAction(int Index, TContainedAction Value)
        {
            (this.FActions[Index] as TContainedAction).Assign(Value);
        }

        internal void ImageListChange(object Sender)
        {
            // Only a change from the image list currently held in Images triggers Change; calls
            // from any other list are ignored.
            if (object.Equals(Sender, this.Images))
            {
                Change();
            }
        }

        /// <summary>
        /// There is no duplicate check, so adding the same action twice stores it twice.
        /// </summary>
        protected internal void AddAction(TContainedAction Action)
        {
            this.FActions.Add(Action);
            // The back-reference and the free notification let Notification call RemoveAction once
            // the action is removed, so FActions does not keep a reference to it.
            Action.FActionList = this;
            Action.FreeNotification(this);
        }

        protected internal void RemoveAction(TContainedAction Action)
        {
            // Remove gives a negative index when the action is not in this list; the
            // back-reference is cleared only when it was found, so an action held by another list
            // keeps its link.
            if (this.FActions.Remove(Action) >= 0)
            {
                Action.FActionList = null;
            }
        }

        /// <summary>
        /// Raises OnChange first, then calls Change on each action in list order, then may tell the
        /// form's designer that something changed.
        /// </summary>
        protected internal virtual void Change()
        {
            TForm form;
            if (this.FOnChange != null)
            {
                this.FOnChange(this);
            }
            int num2 = 0;
            // The loop runs from 0 up to Count - 1: with 3 actions num3 becomes 3 and indices 0, 1
            // and 2 are visited; with none num3 is -1, the test fails and the loop is skipped.
            int num3 = this.FActions.Count - 1;
            int num4 = num2;
            if (num3 >= num4)
            {
                num3++;
                do
                {
                    (this.FActions.List[num4] as TContainedAction).Change();
                    num4++;
                }
                while (num4 != num3);
            }
            // The designer is told only when bit 0x10 of the component state is set and the owner
            // is a form that has a designer.
            if (((int) TComponentHelper.get_ComponentState(this) & 0x10) != 0)
            {
                form = (TComponentHelper.get_Owner(this) as TForm);
                if ((form != null) && (form.Designer != null))
                {
                    ((IDesignerNotify) form.Designer).Modified();
                }
            }
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            // The shared component handling runs before this list reacts to the removal.
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                // Clearing through the Images property runs SetImages, which unregisters the
                // change link from the list being removed.
                if (object.Equals(AComponent, this.Images))
                {
                    this.Images = null;
                }
                else if (AComponent is TContainedAction)
                {
                    this.RemoveAction(AComponent as TContainedAction);
                }
            }
        }

        void IComponentHooks.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void SetChildOrder(Component Component, int Order)
        {
            // Components that are not in FActions are ignored; for the others the new order is
            // applied through the action's Index property.
            if (this.FActions.IndexOf(Component) >= 0)
            {
                ((TContainedAction) Component).Index = Order;
            }
        }

        void IComponentHooks.SetChildOrder(Component Component, int Order)
        {
            this.SetChildOrder(Component, Order);
        }

        protected internal virtual void SetImages(TCustomImageList Value)
        {
            // The change link is taken off the old list before the field is replaced, so the old
            // list stops calling ImageListChange; passing the same list again unregisters and then
            // registers it once more.
            if (this.Images != null)
            {
                this.Images.UnRegisterChanges(this.FImageChangeLink);
            }
            this.FImages = Value;
            if (this.Images != null)
            {
                // Registering the change link makes changes in the new list reach ImageListChange,
                // and the free notification lets Notification clear Images when that list is
                // removed.
                this.Images.RegisterChanges(this.FImageChangeLink);
                this.Images.FreeNotification(this);
            }
        }

        protected internal virtual void SetState([In] TActionListState Value)
        {
            int num;
            TCustomAction action;
            int num2;
            // Setting the current state again does nothing: no actions are touched and
            // OnStateChange is not raised.
            if (this.FState != Value)
            {
                TActionListState fState = this.FState;
                // The field is updated before the loop, so State already reads the new value while
                // actions are being changed.
                this.FState = Value;
                // Moving into asSuspended touches no action and does not raise OnStateChange.
                if (this.State != TActionListState.asSuspended)
                {
                    int num3 = 0;
                    num = this.FActions.Count - 1;
                    num2 = num3;
                    if (num >= num2)
                    {
                        num++;
                        do
                        {
                            action = this.FActions.List[num2] as TCustomAction;
                            switch (Value)
                            {
                                case TActionListState.asNormal:
                                    // Enabled is restored only when the previous state was
                                    // asSuspendedEnabled; for example an action disabled before
                                    // suspension is forced on, then set back to disabled here.
                                    // Every entry, not just TCustomAction ones, is then updated.
                                    if ((action != null) && (fState == TActionListState.asSuspendedEnabled))
                                    {
                                        action.Enabled = action.SavedEnabledState;
                                    }
                                    (this.FActions.List[num2] as TContainedAction).Update();
                                    break;

                                case TActionListState.asSuspendedEnabled:
                                    // Saves each action's Enabled value and forces it on; an
                                    // action that was disabled is stored as false and becomes
                                    // enabled until the list returns to asNormal.
                                    if ((action != null) && (Value == TActionListState.asSuspendedEnabled))
                                    {
                                        action.SavedEnabledState = action.Enabled;
                                        action.Enabled = true;
                                    }
                                    break;
                            }
                            num2++;
                        }
                        while (num2 != num);
                    }
                    if (this.FOnStateChange != null)
                    {
                        this.FOnStateChange(this);
                    }
                }
            }
        }

        [BrowsableAttribute(false)]
        protected internal event TNotifyEvent OnChange
        {
            // Only one handler is held: add replaces any handler already set instead of combining
            // them.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Remove clears the handler only when it is the one currently set; removing a
                // different handler leaves it in place.
                if (this.get_OnChange() == value)
                {
                    this.set_OnChange(null);
                }
            }
        }

        [BrowsableAttribute(false)]
        protected internal event TActionEvent OnExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same single-handler rule as OnChange: a new handler replaces the old one.
                this.set_OnExecute(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnExecute() == value)
                {
                    this.set_OnExecute(null);
                }
            }
        }

        [BrowsableAttribute(false)]
        protected internal event TActionEvent OnUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same single-handler rule as OnChange: a new handler replaces the old one.
                this.set_OnUpdate(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnUpdate() == value)
                {
                    this.set_OnUpdate(null);
                }
            }
        }

        public TCustomActionList(Component AOwner)
        {
            // The shared component setup with the owner runs before this list's own fields are
            // created.
            TComponentHelper.Create(this, AOwner);
            this.FActions = new TList();
            this.FImageChangeLink = new TChangeLink();
            this.FImageChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
            // The field is set directly, so none of SetState's work on actions or OnStateChange
            // runs during construction.
            this.FState = TActionListState.asNormal;
        }

        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FImageChangeLink.Free();
                // Frees the last action each pass; the loop ends only if freeing an action takes
                // it out of FActions, as RemoveAction does when the removal notification arrives.
                while (this.FActions.Count > 0)
                {
                    (this.FActions.Last() as TContainedAction).Free();
                }
                // The list itself is freed only after every action has left it.
                this.FActions.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            bool handled;
            handled = false;
            // With no OnExecute handler the result stays false; a handler reports success by
            // setting handled through the ref parameter.
            if (this.FOnExecute != null)
            {
                this.FOnExecute(Action, ref handled);
            }
            return handled;
        }

        public virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            int num;
            TContainedAction action;
            int num2;
            int num3 = 0;
            num = this.FActions.Count - 1;
            num2 = num3;
            if (num >= num2)
            {
                num++;
                do
                {
                    action = this.FActions.List[num2] as TContainedAction;
                    // Only actions whose owner is Root are passed to Proc, in list order; actions
                    // owned by another component are skipped.
                    if (object.Equals(TComponentHelper.get_Owner(action), Root))
                    {
                        Proc(action);
                    }
                    num2++;
                }
                while (num2 != num);
            }
        }

        public TActionListEnumerator GetEnumerator()
        {
            TActionListEnumerator result;
            // A new enumerator is created on each call, which lets foreach walk the list.
            result = new TActionListEnumerator(this);
            return result;
        }

        public bool IsShortCut(ref TWMKey Message)
        {
            int num;
            TCustomAction action;
            int num2;
            // The shift state and the character code of the key message are combined into a single
            // shortcut value.
            TShiftState state = Forms.KeyDataToShiftState(Message.KeyData);
            TShortCut shortCut = Menus.ShortCut(Message.CharCode, state);
            // A zero shortcut matches nothing, so the actions are not scanned and false is
            // returned.
            if ((ushort) shortCut != 0)
            {
                int num3 = 0;
                num = this.FActions.Count - 1;
                num2 = num3;
                if (num >= num2)
                {
                    num++;
                    do
                    {
                        action = this.FActions.List[num2] as TCustomAction;
                        // Entries that are not TCustomAction read as null from the "as" cast and
                        // fail this test, so they are skipped.
                        if (action is TCustomAction)
                        {
                            // The primary shortcut is checked first; secondary shortcuts are
                            // searched only when that collection has been created.
                            if ((action.ShortCut == shortCut) || ((action.FSecondaryShortCuts != null) && (action.SecondaryShortCuts.IndexOfShortCut(shortCut) != -1)))
                            {
                                // The first matching action in list order wins, and the result is
                                // whatever HandleShortCut returns rather than simply true.
                                return action.HandleShortCut();
                            }
                        }
                        num2++;
                    }
                    while (num2 != num);
                }
            }
            return false;
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            bool handled;
            handled = false;
            // With no OnUpdate handler the result stays false; a handler reports that it handled
            // the update by setting handled through the ref parameter.
            if (this.FOnUpdate != null)
            {
                this.FOnUpdate(Action, ref handled);
            }
            return handled;
        }

        /// <summary>
        /// Exposed under the name Actions; the setter copies into the existing action through
        /// SetAction instead of replacing the entry.
        /// </summary>
        [IndexerName("Actions")]
        [BrowsableAttribute(false)]
        public TContainedAction this[int Index]
        {
            get
            {
                return this.GetAction(Index);
            }
            set
            {
                this.SetAction(Index, value);
            }
        }

        [BrowsableAttribute(false)]
        public int ActionCount
        {
            get
            {
                return this.GetActionCount();
            }
        }

        [BrowsableAttribute(false)]
        public TCustomImageList Images
        {
            get
            {
                return this.FImages;
            }
            set
            {
                // Setting goes through SetImages so that change-link registration follows the new
                // list.
                this.SetImages(value);
            }
        }

        [BrowsableAttribute(false)]
        public TActionListState State
        {
            get
            {
                return this.FState;
            }
            [param: In]
            set
            {
                // Setting goes through SetState, so the effects on actions and OnStateChange
                // depend on the old and new values.
                this.SetState(value);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStateChange()
        {
            TNotifyEvent result;
            result = this.FOnStateChange;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStateChange(TNotifyEvent Value)
        {
            // The handler raised by SetState after a state change other than a move into
            // asSuspended.
            this.FOnStateChange = Value;
        }

        [BrowsableAttribute(false)]
        public event TNotifyEvent OnStateChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // A new handler replaces any earlier one; remove clears it only when the same
                // handler is passed.
                this.set_OnStateChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnStateChange() == value)
                {
                    this.set_OnStateChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChange()
        {
            TNotifyEvent result;
            result = this.FOnChange;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TNotifyEvent Value)
        {
            // Raised by Change before the actions are told, so a handler runs ahead of every
            // action's own Change.
            this.FOnChange = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TActionEvent get_OnExecute()
        {
            TActionEvent result;
            result = this.FOnExecute;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnExecute(TActionEvent Value)
        {
            // Called by ExecuteAction with the action and a ref flag that the handler sets to
            // report it was handled.
            this.FOnExecute = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TActionEvent get_OnUpdate()
        {
            TActionEvent result;
            result = this.FOnUpdate;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnUpdate(TActionEvent Value)
        {
            // Called by UpdateAction with the action and a ref flag that the handler sets to
            // report it was handled.
            this.FOnUpdate = Value;
        }

        [return: TComponentName]
        protected internal string GetName()
        {
            // Name reads and writes all go to the shared component helper; set_Name and the
            // interface SetName both go through the virtual SetName so that an override sees every
            // rename.
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            string result;
            result = this.GetName();
            return result;
        }

        protected internal virtual void SetName([In, TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void IComponentHooks.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In, TComponentName] string NewName)
        {
            this.SetName(NewName);
        }

        public bool stored_Name()
        {
            // The helper decides whether Name is written when the component is streamed.
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            // Tag is kept by the shared component helper, so the property only forwards reads and
            // writes.
            return TComponentHelper.GetTag(this);
        }

        [BrowsableAttribute(true), Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                object result;
                result = this.GetTag();
                return result;
            }
            [param: Variant]
            set
            {
                this.SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In, TComponentName] string NewName)
        {
            // Unlike set_Name, this goes straight to the helper's ChangeName and skips the virtual
            // SetName.
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            // The virtual method is the override point; the IPersistent member below calls it.
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual Component GetChildOwner()
        {
            // The child owner and child parent are supplied by the helper unless a subclass
            // overrides these methods.
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentHooks.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentHooks.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Loading, palette creation and reading state all forward to the helper; each explicit
        /// interface member calls the virtual method so that overrides are reached.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHooks.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHooks.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHooks.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren defaults to true, so unless false is passed the designing flag is also
        /// passed on to child components by the helper.
        /// </summary>
        protected internal void SetDesigning(bool Value, [Optional, DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void Updating()
        {
            // Updating and Updated forward to the helper; the interface members call the virtual
            // versions so that overrides are reached.
            TComponentHelper.Updating(this);
        }

        void IComponentHooks.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHooks.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            // Rename, container and insert checks are left to the helper; a subclass can tighten
            // them by overriding these virtual methods.
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHooks.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHooks.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            // Streaming out is done by the helper; the interface member below reaches an override
            // through this virtual method.
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentHooks.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            // The ownership, lookup and free-notification members below only forward to the shared
            // component helper with this list as the subject.
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public Component FindComponent([In] string AName)
        {
            Component result;
            result = TComponentHelper.FindComponent(this, AName);
            return result;
        }

        public void FreeNotification(Component AComponent)
        {
            // The notification request is forwarded to the helper with this list as the subject.
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public virtual Component GetParentComponent()
        {
            Component result;
            result = TComponentHelper.GetParentComponent(this);
            return result;
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            // Parent handling is forwarded to the helper and can be overridden in a subclass.
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public bool IsImplementorOf([In, IInterface] object I)
        {
            bool result;
            result = TComponentHelper.IsImplementorOf(this, I);
            return result;
        }

        public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
        {
            bool result;
            result = TComponentHelper.ReferenceInterface(this, I, Operation);
            return result;
        }

        /// <summary>
        /// Static forms that act on any component passed as Instance, not on this list.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Copying to and from other persistent objects is forwarded to the persistent helper;
            // a subclass can override AssignTo or Assign.
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            IDesignerNotify result;
            result = TPersistentHelper.GetRootDesigner(this);
            return result;
        }

        public void Free()
        {
            // Freeing goes through the object helper; the Disposed_ flag in Dispose guards against
            // a repeated disposal.
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// Class-level queries take a MetaClass Self in place of an instance and forward to the
        /// object helper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            string result;
            result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaClass Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent(Self);
            return result;
        }

        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            MemberInfo result;
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            // Field lookup by name and message dispatch are forwarded to the object helper.
            object OutResult;
            OutResult = TObjectHelper.FieldAddress(this, AName);
            return OutResult;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaClass : ClassReference
        {
            // The class reference of TCustomActionList.
            public static MetaClass Instance2;

            /// <summary>
            /// Records TCustomActionList's type handle so that the class reference stands for this
            /// class.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TCustomActionList).TypeHandle;
            }

            static MetaClass()
            {
                // Instance2 is assigned before this class's static constructor is requested, so it
                // is already set if that constructor reads it.
                TCustomActionList.MetaClass.Instance2 = new TCustomActionList.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomActionList).TypeHandle);
            }

            public virtual object CreateInstance(Component AOwner)
            {
                // Creates a new list owned by AOwner through the public constructor.
                return new TCustomActionList(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                // Registration with the given identifiers is forwarded to the component helper.
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
