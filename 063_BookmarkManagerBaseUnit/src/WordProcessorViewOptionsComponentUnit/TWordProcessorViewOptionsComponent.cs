/*
 * Wraps a TWordProcessorViewOptions object, held in FOptions, in a component so that its six
 * settings can be set on the component and later copied onto another options object with
 * UpdateOptions. Those settings are ShowDGD, ShowDoNotCompileOption, HideBookmarkActions and the
 * OnCursorPosUpdated, OnInitPage and OnClosePage handlers. Each public property or event goes
 * through a public accessor and then an internal Get/Set method that reads or writes FOptions
 * directly. The constructor creates FOptions and Dispose frees it. Most of the other component,
 * persistence and object behaviour is handed to TComponentHelper, TPersistentHelper or
 * TObjectHelper, with this instance as the first argument. The nested class ai builds owned
 * instances through Create.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using WordProcessorViewOptionsUnit;
using IComponent = Borland.Vcl.IDesignerHook;
using IPersistent = Borland.Vcl.IStreamPersist;
namespace WordProcessorViewOptionsComponentUnit
{
    [TUnitNameAttribute("WordProcessorViewOptionsComponentUnit")]
    public partial class TWordProcessorViewOptionsComponent : Component, IDisposable, IComponent, IPersistent
    {
        /// <summary>
        /// The internal Get/Set pairs keep no copy of any value, so reading a setting returns
        /// whatever FOptions holds at that moment, including changes made to FOptions by other
        /// code.
        /// </summary>
        internal TCursorPosUpdated GetOnCursorPosUpdated()
        {
           TCursorPosUpdated Result;
           Result = FOptions.get_OnCursorPosUpdated();
           return Result;
        }

        /// <summary>
        /// Whether a new handler replaces the stored one or joins it is decided by
        /// FOptions.set_OnCursorPosUpdated, not here.
        /// </summary>
        internal void SetOnCursorPosUpdated([In()] TCursorPosUpdated Value)
        {
           FOptions.set_OnCursorPosUpdated(Value);
        }

        internal bool GetShowDGD()
        {
           bool Result;
           Result = FOptions.ShowDGD;
           return Result;
        }

        internal void SetShowDGD([In()] bool Value)
        {
           FOptions.ShowDGD = Value;
        }

        internal void SetShowDoNotCompileOption([In()] bool Value)
        {
           FOptions.ShowDoNotCompileOption = Value;
        }

        internal bool GetShowDoNotCompileOption()
        {
           bool Result;
           Result = FOptions.ShowDoNotCompileOption;
           return Result;
        }

        /// <summary>
        /// HideBookmarkActions is passed through unchanged, so any value of THideBookmarkActions,
        /// including combinations it allows, reaches FOptions as given.
        /// </summary>
        internal THideBookmarkActions GetHideBookmarkActions()
        {
           THideBookmarkActions Result;
           Result = FOptions.HideBookmarkActions;
           return Result;
        }

        internal void SetHideBookmarkActions([In()] THideBookmarkActions Value)
        {
           FOptions.HideBookmarkActions = Value;
        }

        internal TNotifyEvent GetOnInitPage()
        {
           TNotifyEvent Result;
           Result = FOptions.get_OnInitPage();
           return Result;
        }

        internal void SetOnInitPage([In()] TNotifyEvent Value)
        {
           FOptions.set_OnInitPage(Value);
        }

        internal TNotifyEvent GetOnClosePage()
        {
           TNotifyEvent Result;
           Result = FOptions.get_OnClosePage();
           return Result;
        }

        internal void SetOnClosePage([In()] TNotifyEvent Value)
        {
           FOptions.set_OnClosePage(Value);
        }

        /// <summary>
        /// This is virtual and the explicit IComponent.Notification below calls it, so an override
        /// in a subclass also runs for notifications that arrive through the interface.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
           TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponent.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }


        /// <summary>
        /// The component needs an owner argument for the helper's Create, and FOptions exists only
        /// after this constructor has finished.
        /// </summary>
        public TWordProcessorViewOptionsComponent(Component AOwner)
        {
			// Owner setup through the helper runs before FOptions is assigned, and every option
			// accessor dereferences FOptions.
			TComponentHelper.Create(this, AOwner);
			FOptions = new TWordProcessorViewOptions();
		}

        /// <summary>
        /// Because the class lists IDisposable itself, a call made through IDisposable is mapped to
        /// this public method rather than to the hidden base Dispose.
        /// </summary>
        public new virtual void Dispose()
        {
           // The Disposed_ guard makes a second call do nothing, so FOptions is freed at most
           // once.
           if (! Disposed_)
           {
              // FOptions is freed before the base disposal, and Disposed_ is set only after both
              // calls return, so if either one throws, the flag stays false and a later call tries
              // the whole sequence again.
              FOptions.Free();
              base.Dispose();
              Disposed_ = true;
           }
        }

        /// <summary>
        /// This copies all six settings onto Destination by assignment; it does not merge them. A
        /// null Destination throws on the first line before anything is copied, and a failure
        /// partway leaves the earlier settings already copied.
        /// </summary>
        public void UpdateOptions(TWordProcessorViewOptions Destination)
        {
           // Each public get_ accessor takes the instance lock for its own call only, so the six
           // reads do not form one atomic snapshot. The three value properties are read without
           // any lock.
           Destination.set_OnCursorPosUpdated(get_OnCursorPosUpdated());
           Destination.ShowDGD = ShowDGD;
           Destination.ShowDoNotCompileOption = ShowDoNotCompileOption;
           Destination.HideBookmarkActions = HideBookmarkActions;
           Destination.set_OnInitPage(get_OnInitPage());
           Destination.set_OnClosePage(get_OnClosePage());
        }

        /// <summary>
        /// MethodImplOptions.Synchronized on an instance method locks the instance for the length
        /// of the call, so these accessors run one at a time with each other and with the event
        /// add/remove accessors on the same component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        public TCursorPosUpdated get_OnCursorPosUpdated()
        {
           TCursorPosUpdated Result;
           Result = GetOnCursorPosUpdated();
           return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        public void set_OnCursorPosUpdated([In()] TCursorPosUpdated Value)
        {
           SetOnCursorPosUpdated(Value);
        }

        /// <summary>
        /// The event stores a single handler. Add passes the new handler to the setter without
        /// combining it with the current one, and remove clears the slot only when the given
        /// handler is the one currently stored.
        /// </summary>
        public event TCursorPosUpdated OnCursorPosUpdated
        {
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				set_OnCursorPosUpdated( value);
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				// Delegate equality compares target and method. Removing a handler that is not the
				// stored one leaves the stored handler in place, and removing the stored handler
				// sets the slot to null rather than removing one entry from a list.
				if (get_OnCursorPosUpdated() == value)
					set_OnCursorPosUpdated( null);
			}
		}

        /// <summary>
        /// Browsable(true) lets property grids in System.ComponentModel show the value. Getter and
        /// setter go straight to the unsynchronized internal methods.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool ShowDGD
        {
           get
           {
              return GetShowDGD();
           }

           set
           {
              SetShowDGD(value);
           }
        }

        [System.ComponentModel.Browsable(true)]
        public bool ShowDoNotCompileOption
        {
           get
           {
              return GetShowDoNotCompileOption();
           }

           set
           {
              SetShowDoNotCompileOption(value);
           }
        }

        [System.ComponentModel.Browsable(true)]
        public THideBookmarkActions HideBookmarkActions
        {
           get
           {
              return GetHideBookmarkActions();
           }

           set
           {
              SetHideBookmarkActions(value);
           }
        }

        /// <summary>
        /// This works the same way as get_OnCursorPosUpdated, but for the OnInitPage handler held
        /// by FOptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        public TNotifyEvent get_OnInitPage()
        {
           TNotifyEvent Result;
           Result = GetOnInitPage();
           return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        public void set_OnInitPage([In()] TNotifyEvent Value)
        {
           SetOnInitPage(Value);
        }

        /// <summary>
        /// Add and remove follow the same replace-on-add and clear-only-if-equal rule as
        /// OnCursorPosUpdated.
        /// </summary>
        public event TNotifyEvent OnInitPage
        {
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				set_OnInitPage( value);
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				if (get_OnInitPage() == value)
					set_OnInitPage( null);
			}
		}

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        public TNotifyEvent get_OnClosePage()
        {
           TNotifyEvent Result;
           Result = GetOnClosePage();
           return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        public void set_OnClosePage([In()] TNotifyEvent Value)
        {
           SetOnClosePage(Value);
        }

        /// <summary>
        /// The same single-handler rule applies: a second add hands its handler to set_OnClosePage
        /// in place of the first, and removing a different handler has no effect.
        /// </summary>
        public event TNotifyEvent OnClosePage
        {
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				set_OnClosePage( value);
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				if (get_OnClosePage() == value)
					set_OnClosePage( null);
			}
		}

        [return: TComponentName()]
        protected internal string GetName()
        {
           return TComponentHelper.GetName(this);
        }

        /// <summary>
        /// The getter and setter go through GetName and the virtual SetName, so a subclass override
        /// of SetName also controls assignments made through this property.
        /// </summary>
        [TComponentName()]
        public string Name
        {
           [return: TComponentName()]
           get
           {
              return GetName();
           }

           [param: TComponentName()]
           set
           {
              SetName(value);
           }
        }

        protected internal virtual void SetName([In()][TComponentName()] string NewName)
        {
           TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Renames requested through IComponent end up in the same virtual SetName used by the Name
        /// property.
        /// </summary>
        void IComponent.SetName([TComponentName()] string NewName)
        {
            this.SetName(NewName);
        }


        /// <summary>
        /// This returns the helper's decision on whether Name is written when the component is
        /// streamed.
        /// </summary>
        public bool stored_Name()
        {
           return TComponentHelper.stored_Name(this);
        }

        [return: Variant()]
        protected internal object GetTag()
        {
           return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Tag takes and returns object, so any value, including null or a boxed value type, passes
        /// through to the helper unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Variant()]
        public object Tag
        {
           [return: Variant()]
           get
           {
              return GetTag();
           }

           [param: Variant()]
           set
           {
              SetTag(value);
           }
        }

        protected internal void SetTag([Variant()] object Value)
        {
           TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// This goes to the helper's ChangeName entry, which is separate from the SetName path used
        /// by the Name property setter.
        /// </summary>
        protected internal void ChangeName([In()][TComponentName()] string NewName)
        {
           TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// This is virtual and is reached through the explicit IPersistent.DefineProperties, so a
        /// subclass can add streamed data by overriding it.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
           TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }


        /// <summary>
        /// The helper calls Proc for child components relative to Root; overriding this virtual
        /// method also changes what the IComponent path reports.
        /// </summary>
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
           TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponent.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }


        protected internal virtual Component GetChildOwner()
        {
           return TComponentHelper.GetChildOwner(this);
        }

        Component IComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }


        protected internal virtual Component GetChildParent()
        {
           return TComponentHelper.GetChildParent(this);
        }

        Component IComponent.GetChildParent()
        {
            return this.GetChildParent();
        }


        /// <summary>
        /// The owner is returned as MarshalByRefObject, the common base that TComponentHelper,
        /// TPersistentHelper and AssignTo also use here.
        /// </summary>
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

        /// <summary>
        /// The (object, EventArgs) signature matches System.EventHandler, so this method can be
        /// attached directly to a Disposed-style event.
        /// </summary>
        protected internal void HandleDisposed(Object Sender, EventArgs Args)
        {
           TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
           TComponentHelper.Loaded(this);
        }

        void IComponent.Loaded()
        {
            this.Loaded();
        }


        protected internal virtual void PaletteCreated()
        {
           TComponentHelper.PaletteCreated(this);
        }

        void IComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }


        /// <summary>
        /// The virtual ReadState/WriteState pair is what streaming reaches through IComponent, so
        /// subclasses override these to change how the component is loaded or saved.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
           TComponentHelper.ReadState(this, Reader);
        }

        void IComponent.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }


        protected internal void SetAncestor(bool Value)
        {
           TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren carries a metadata default of true; the helper receives it unchanged.
        /// </summary>
        protected internal void SetDesigning(bool Value, [In()][DefaultParameterValue(true)] bool SetChildren)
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

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
           TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponent.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }


        protected internal virtual void Updating()
        {
           TComponentHelper.Updating(this);
        }

        void IComponent.Updating()
        {
            this.Updating();
        }


        protected internal virtual void Updated()
        {
           TComponentHelper.Updated(this);
        }

        void IComponent.Updated()
        {
            this.Updated();
        }


        /// <summary>
        /// The validation hooks forward with this as the container, so the helper checks AComponent
        /// against this component. Overrides also apply to calls made through IComponent.
        /// </summary>
        protected internal virtual void ValidateRename(Component AComponent, [In()] string CurName, [In()] string NewName)
        {
           TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponent.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }


        protected internal virtual void ValidateContainer(Component AComponent)
        {
           TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponent.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }


        protected internal virtual void ValidateInsert(Component AComponent)
        {
           TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponent.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }


        protected internal virtual void WriteState(TWriter Writer)
        {
           TComponentHelper.WriteState(this, Writer);
        }

        void IComponent.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }


        /// <summary>
        /// DestroyComponents, Destroying and Free each forward to their own helper methods; none of
        /// them touches FOptions, which only Dispose frees.
        /// </summary>
        public void DestroyComponents()
        {
           TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
           TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
           return TComponentHelper.ExecuteAction(this, Action);
        }

        /// <summary>
        /// The lookup by name goes to the helper; this class adds no handling of its own for empty
        /// or unknown names.
        /// </summary>
        public Component FindComponent([In()] string AName)
        {
           return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
           TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
           TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
           return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
           return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
           return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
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

        public virtual bool UpdateAction(TBasicAction Action)
        {
           return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In()][IInterface] object I)
        {
           return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In()][IInterface] object I, TOperation Operation)
        {
           return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// These static helpers act on the Instance argument rather than on this, so they can
        /// rename or reparent any Component.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In()] string NewName)
        {
           TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
           TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
           TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }


        /// <summary>
        /// Assign forwards to TPersistentHelper and does not copy the six option settings itself;
        /// UpdateOptions is the path that copies them.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
           TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
           return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
           TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
           return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods are static and take an ai object as Self in place of an instance, so
        /// they can be called without constructing a component.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(ai Self)
        {
           return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(ai Self, [In()] string Name)
        {
           return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4)]
        [return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(ai Self)
        {
           return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(ai Self)
        {
           return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(ai Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
           return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(ai Self, [In()] string AName)
        {
           return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(ai Self, System.Reflection.MemberInfo ACode)
        {
           return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] string AName)
        {
           return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
           TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// The static constructor forces the class constructor of
        /// Units.WordProcessorViewOptionsComponentUnit to run before this type is used, so that
        /// unit's initialization comes first.
        /// </summary>
        static TWordProcessorViewOptionsComponent()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.WordProcessorViewOptionsComponentUnit).TypeHandle);
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ai : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Each ai object records the type handle of TWordProcessorViewOptionsComponent, which
            /// ties it to the type it creates.
            /// </summary>
            public ai()
            {
				FInstanceTypeHandle = typeof(TWordProcessorViewOptionsComponent).TypeHandle;
            }
            /// <summary>
            /// The static constructor assigns dh a new ai and then forces the outer type's class
            /// constructor to run, so the unit initialization chain runs whenever ai is touched
            /// first.
            /// </summary>
            static ai()
            {
				dh = new TWordProcessorViewOptionsComponent.ai();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWordProcessorViewOptionsComponent).TypeHandle);
            }
            /// <summary>
            /// The factory returns the new component as object, built through the public
            /// constructor with the given owner.
            /// </summary>
            public virtual object Create(Component AOwner)
            {
               object Result;
               Result = new TWordProcessorViewOptionsComponent(AOwner);
               return Result;
            }
            /// <summary>
            /// This passes the ai object itself, not a component instance, to the helper together
            /// with the register flag and both identifiers.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In()] string ClassID, [In()] string ProgID)
            {
               TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }

}
