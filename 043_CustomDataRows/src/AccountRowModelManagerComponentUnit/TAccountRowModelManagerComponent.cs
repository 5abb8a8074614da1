/*
 * Holds five event handlers for a row-model manager on a VCL-style component and hands them to a
 * TAccountRowModelManager when InitModelManager is called. Each handler has an event, a getter and
 * a setter, all synchronized on the instance, and adding a handler overwrites the one slot instead
 * of combining handlers. The rest of the class forwards component, persistence and object
 * behaviour (naming, tagging, ownership, streaming, notification, validation) to TComponentHelper,
 * TPersistentHelper and TObjectHelper, passing this instance. Handlers must be set before
 * InitModelManager runs, because it copies only the delegates stored at that moment. The nested ic
 * class records this type's handle and builds instances with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace AccountRowModelManagerComponentUnit
{
  using AccountRowModelManagerUnit;
  
  [Borland.Delphi.TUnitName("AccountRowModelManagerComponentUnit")]
  public partial class TAccountRowModelManagerComponent : Component, Borland.Vcl.__n540d45434920155a96117943, Borland.Vcl.__n55dcf512b8b3d981086a5e3e
  {
    /// <summary>
    /// Copies the five stored handler delegates into ARMM through its setters. It reads the fields
    /// directly, without the instance lock the accessors take. Reassigning a handler here
    /// afterwards does not by itself change what ARMM already received, so call this again after
    /// any change.
    /// </summary>
    public void InitModelManager(TAccountRowModelManager ARMM)
    {
      // A slot that was never set holds null and is passed on as null.
      ARMM.set_OnGetSummationObj(FOnGetSummationObj);
      ARMM.set_OnRowManagerCreated(FOnRowManagerCreated);
      ARMM.set_OnVisualRowManagerCreated(FOnVisualRowManagerCreated);
      ARMM.set_OnGetTemplatePaths(FOnGetTemplatePaths);
      ARMM.set_OnGetCashFlowAccountList(FOnGetCashFlowAccountList);
    }
    
    /// <summary>
    /// Single-slot event: add stores the given delegate in place of any earlier one. After two adds
    /// of handlers A and then B, only B is held.
    /// </summary>
    public event TOnGetSummationObj OnGetSummationObj
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Goes through the synchronized setter, so the write takes the same instance lock as the
        // getter.
        set_OnGetSummationObj(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Clears the slot only when the delegate removed equals the stored one. Removing A while B
        // is stored leaves B in place.
        if( FOnGetSummationObj == value )
        {
          set_OnGetSummationObj(null);
        }
      }
    }
    
    /// <summary>
    /// Synchronized on the instance, so the read cannot interleave with a concurrent set or event
    /// add/remove on the same object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TOnGetSummationObj get_OnGetSummationObj()
    {
      TOnGetSummationObj __result = null;
      {
        __result = FOnGetSummationObj;
      }
      return __result;
    }
    
    /// <summary>
    /// Replaces the stored handler, null included. This is the single write path the event's add
    /// and remove also use.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetSummationObj(TOnGetSummationObj Value)
    {
      {
        FOnGetSummationObj = Value;
      }
    }
    
    /// <summary>
    /// Same single-slot pattern as OnGetSummationObj: add overwrites, remove clears only on an
    /// equal delegate.
    /// </summary>
    public event TOnRowManagerCreated OnRowManagerCreated
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        set_OnRowManagerCreated(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Removing a delegate other than the stored one has no effect.
        if( FOnRowManagerCreated == value )
        {
          set_OnRowManagerCreated(null);
        }
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TOnRowManagerCreated get_OnRowManagerCreated()
    {
      TOnRowManagerCreated __result = null;
      {
        __result = FOnRowManagerCreated;
      }
      return __result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnRowManagerCreated(TOnRowManagerCreated Value)
    {
      {
        FOnRowManagerCreated = Value;
      }
    }
    
    /// <summary>
    /// Single-slot event; a later add replaces the earlier handler.
    /// </summary>
    public event TOnVisualRowManagerCreated OnVisualRowManagerCreated
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        set_OnVisualRowManagerCreated(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Clears the slot only if the stored delegate equals the one being removed.
        if( FOnVisualRowManagerCreated == value )
        {
          set_OnVisualRowManagerCreated(null);
        }
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TOnVisualRowManagerCreated get_OnVisualRowManagerCreated()
    {
      TOnVisualRowManagerCreated __result = null;
      {
        __result = FOnVisualRowManagerCreated;
      }
      return __result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnVisualRowManagerCreated(TOnVisualRowManagerCreated Value)
    {
      {
        FOnVisualRowManagerCreated = Value;
      }
    }
    
    /// <summary>
    /// Single-slot event for the template-path handler, following the same add/remove rules as the
    /// others.
    /// </summary>
    public event TGetTemplatePathsEvent OnGetTemplatePaths
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        set_OnGetTemplatePaths(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // A non-matching remove leaves the current handler in place.
        if( FOnGetTemplatePaths == value )
        {
          set_OnGetTemplatePaths(null);
        }
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TGetTemplatePathsEvent get_OnGetTemplatePaths()
    {
      TGetTemplatePathsEvent __result = null;
      {
        __result = FOnGetTemplatePaths;
      }
      return __result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetTemplatePaths(TGetTemplatePathsEvent Value)
    {
      {
        FOnGetTemplatePaths = Value;
      }
    }
    
    /// <summary>
    /// Single-slot event; only the most recently added handler is kept.
    /// </summary>
    public event TGetCashFlowAccountListEvent OnGetCashFlowAccountList
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        set_OnGetCashFlowAccountList(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Clears the slot only when the removed delegate equals the stored one.
        if( FOnGetCashFlowAccountList == value )
        {
          set_OnGetCashFlowAccountList(null);
        }
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TGetCashFlowAccountListEvent get_OnGetCashFlowAccountList()
    {
      TGetCashFlowAccountListEvent __result = null;
      {
        __result = FOnGetCashFlowAccountList;
      }
      return __result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetCashFlowAccountList(TGetCashFlowAccountListEvent Value)
    {
      {
        FOnGetCashFlowAccountList = Value;
      }
    }
    
    /// <summary>
    /// The name is not stored in this class; TComponentHelper reads it for this instance.
    /// </summary>
    [return:TComponentName()]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }
    
    /// <summary>
    /// Property-style accessor for Name that goes through GetName, so both return the same value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [return:TComponentName()]
    public string get_Name()
    {
      return GetName();
    }
    
    /// <summary>
    /// Virtual, so a subclass can intercept renames. The interface and set_Name routes below both
    /// end here.
    /// </summary>
    protected internal virtual void SetName([In]  [TComponentName()] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }
    
    /// <summary>
    /// Explicit interface member that forwards to the virtual SetName, so a subclass override is
    /// also reached through the interface.
    /// </summary>
    void Borland.Vcl.__n540d45434920155a96117943.SetName(string NewName)
    {
      SetName(NewName);
    }
    
    /// <summary>
    /// Setter half of Name. It calls the virtual SetName rather than the helper directly, keeping
    /// one rename path.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void set_Name([In]  [TComponentName()] string NewName)
    {
      SetName(NewName);
    }
    
    /// <summary>
    /// Reports whether the Name value is written out when the component is streamed, as decided by
    /// TComponentHelper.
    /// </summary>
    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }
    
    /// <summary>
    /// The tag value is held by TComponentHelper for this instance, not in a field of this class.
    /// </summary>
    [return:Variant()]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }
    
    /// <summary>
    /// Browsable, so the tag shows in a property grid. Get and set go through GetTag and SetTag.
    /// </summary>
    [Variant()]
    [System.ComponentModel.Browsable(true)]
    public Object Tag
    {
      [return:Variant()]
      get
      {
        return GetTag();
      }
      
      [param:Variant()]
      set
      {
        SetTag(value);
      }
    }
    
    /// <summary>
    /// Registers this instance with AOwner through TComponentHelper.Create.
    /// </summary>
    public TAccountRowModelManagerComponent(Component AOwner) : base()
    {
      TComponentHelper.Create(this, AOwner);
    }
    
    /// <summary>
    /// Counterpart of GetTag; any object, null included, is handed to the helper unchanged.
    /// </summary>
    protected internal void SetTag([Variant()] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }
    
    /// <summary>
    /// Routes straight to the helper, unlike SetName, which is virtual and is also reached through
    /// the interface.
    /// </summary>
    protected internal void ChangeName([In]  [TComponentName()] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }
    
    /// <summary>
    /// Virtual hook for extra streamed properties. The interface member below routes to it.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }
    
    void Borland.Vcl.__n55dcf512b8b3d981086a5e3e.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }
    
    /// <summary>
    /// Passes the callback Proc and Root to the helper, which drives the enumeration of child
    /// components.
    /// </summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.GetChildren(TGetChildProc Proc, Component Root)
    {
      GetChildren(Proc, Root);
    }
    
    /// <summary>
    /// Virtual, so a subclass can choose a different owner for children read from a stream.
    /// </summary>
    protected internal virtual Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }
    
    Component Borland.Vcl.__n540d45434920155a96117943.GetChildOwner()
    {
      return GetChildOwner();
    }
    
    protected internal virtual Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }
    
    Component Borland.Vcl.__n540d45434920155a96117943.GetChildParent()
    {
      return GetChildParent();
    }
    
    /// <summary>
    /// Returns the owner as MarshalByRefObject, the type the __n55dcf512b8b3d981086a5e3e interface
    /// member below expects.
    /// </summary>
    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }
    
    MarshalByRefObject Borland.Vcl.__n55dcf512b8b3d981086a5e3e.GetOwner()
    {
      return GetOwner();
    }
    
    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }
    
    /// <summary>
    /// Has the (object, EventArgs) shape, so it can be attached to a standard EventHandler and
    /// forwards the call to the helper.
    /// </summary>
    protected internal void HandleDisposed(Object Sender, EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }
    
    /// <summary>
    /// Virtual hook reached through the interface as well, so an override runs on either path.
    /// </summary>
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.Loaded()
    {
      Loaded();
    }
    
    /// <summary>
    /// Forwards add/remove notifications about AComponent. Overrides must keep the helper call to
    /// keep the base handling.
    /// </summary>
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.Notification(Component AComponent, TOperation Operation)
    {
      Notification(AComponent, Operation);
    }
    
    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.PaletteCreated()
    {
      PaletteCreated();
    }
    
    /// <summary>
    /// Reading counterpart of WriteState; both route through the helper with the given filer
    /// object.
    /// </summary>
    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.ReadState(TReader Reader)
    {
      ReadState(Reader);
    }
    
    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }
    
    /// <summary>
    /// SetChildren carries a recorded default of true for callers that honour
    /// DefaultParameterValue.
    /// </summary>
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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
    
    /// <summary>
    /// Passes the child and its requested position to the helper.
    /// </summary>
    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.SetChildOrder(Component Child, int Order)
    {
      SetChildOrder(Child, Order);
    }
    
    /// <summary>
    /// Paired with Updated; the helper brackets an update between the two calls.
    /// </summary>
    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.Updating()
    {
      Updating();
    }
    
    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.Updated()
    {
      Updated();
    }
    
    /// <summary>
    /// Virtual so a subclass can reject a rename. Both current and new names go to the helper.
    /// </summary>
    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      ValidateRename(AComponent, CurName, NewName);
    }
    
    /// <summary>
    /// Virtual check on AComponent that the helper performs; the interface member below routes to
    /// it.
    /// </summary>
    protected internal virtual void ValidateContainer(Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.ValidateContainer(Component AComponent)
    {
      ValidateContainer(AComponent);
    }
    
    protected internal virtual void ValidateInsert(Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.ValidateInsert(Component AComponent)
    {
      ValidateInsert(AComponent);
    }
    
    /// <summary>
    /// Writes this component's state through the helper with the given writer.
    /// </summary>
    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }
    
    void Borland.Vcl.__n540d45434920155a96117943.WriteState(TWriter Writer)
    {
      WriteState(Writer);
    }
    
    /// <summary>
    /// Asks the helper to destroy the components this instance owns.
    /// </summary>
    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }
    
    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }
    
    /// <summary>
    /// The bool result comes from the helper and says whether the action was handled.
    /// </summary>
    public virtual bool ExecuteAction(TBasicAction Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }
    
    /// <summary>
    /// Looks up an owned component by name through the helper.
    /// </summary>
    public Component FindComponent([In] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }
    
    /// <summary>
    /// Registers AComponent with the helper for free notification. RemoveFreeNotification below
    /// undoes it.
    /// </summary>
    public void FreeNotification(Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }
    
    public void RemoveFreeNotification(Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }
    
    /// <summary>
    /// The enumerator comes from the helper for this instance.
    /// </summary>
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
    
    /// <summary>
    /// Insert and remove of owned components both go through the helper, which keeps the owned
    /// list.
    /// </summary>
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
    
    public bool IsImplementorOf([In] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }
    
    public bool ReferenceInterface([In] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }
    
    /// <summary>
    /// Static: renames any Component passed in, not only this one.
    /// </summary>
    public static void ChangeComponentName(Component Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }
    
    /// <summary>
    /// Static: sets the parent of any Component through the helper.
    /// </summary>
    public static void SetComponentParent(Component Instance, Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }
    
    /// <summary>
    /// Virtual copy-out hook. Assign below is the copy-in side and goes through TPersistentHelper
    /// as well.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    
    void Borland.Vcl.__n55dcf512b8b3d981086a5e3e.AssignTo(MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    
    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }
    
    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    
    /// <summary>
    /// Releases the instance through TObjectHelper rather than any code in this class.
    /// </summary>
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// Returns the class reference typed as __na21253d601aa31a4612b438b, which the class-level
    /// methods below take.
    /// </summary>
    [return:Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// The class-level methods from here on are static and take an ic instance as Self in place of
    /// an object of this class.
    /// </summary>
    [Borland.Delphi.TMethod(4u)]
    public static string ClassName(TAccountRowModelManagerComponent.ic Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }
    
    [Borland.Delphi.TMethod(4u)]
    public static bool ClassNameIs(TAccountRowModelManagerComponent.ic Self, [In] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [Borland.Delphi.TMethod(4u)]
    [return:Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TAccountRowModelManagerComponent.ic Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    [Borland.Delphi.TMethod(4u)]
    public static Type ClassInfo(TAccountRowModelManagerComponent.ic Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    [Borland.Delphi.TMethod(4u)]
    public static bool InheritsFrom(TAccountRowModelManagerComponent.ic Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    /// <summary>
    /// Resolves a method by name and returns it as reflection MemberInfo; MethodName below maps a
    /// MemberInfo back to a name.
    /// </summary>
    [Borland.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TAccountRowModelManagerComponent.ic Self, [In] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    [Borland.Delphi.TMethod(4u)]
    public static string MethodName(TAccountRowModelManagerComponent.ic Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// Name-based field lookup through TObjectHelper, returned as object.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    
    /// <summary>
    /// Message is passed by ref, so the helper's dispatch can replace it and the caller sees the
    /// new value.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Forces the class constructor of the Units.AccountRowModelManagerComponentUnit type to run
    /// before this type is first used; RunClassConstructor does nothing if it has already run.
    /// </summary>
    static TAccountRowModelManagerComponent()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::AccountRowModelManagerComponentUnit.Units.AccountRowModelManagerComponentUnit).TypeHandle);
    }
    
    /// <summary>
    /// Runs only the base Component constructor. The TComponentHelper.Create call made by the owner
    /// constructor is not made here.
    /// </summary>
    public TAccountRowModelManagerComponent()
    {
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ic : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Stores this component's type handle in FInstanceTypeHandle, tying each ic instance to
      /// TAccountRowModelManagerComponent.
      /// </summary>
      public ic() : base()
      {
        FInstanceTypeHandle = typeof(TAccountRowModelManagerComponent).TypeHandle;
      }
      
      /// <summary>
      /// Creates one ic, assigns it to ic.xy and then forces the component's class constructor,
      /// which in turn runs the unit type's class constructor.
      /// </summary>
      static ic()
      {
        ic.xy = new ic();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountRowModelManagerComponent).TypeHandle);
      }
      
      /// <summary>
      /// Registers or unregisters with the given ClassID and ProgID, depending on Register, through
      /// TComponentHelper.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
      
      /// <summary>
      /// Builds a new component with AOwner and returns it as object, so it takes the helper
      /// registration path of the owner constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(Component AOwner)
      {
        object __result = null;
        {
          __result = new TAccountRowModelManagerComponent(AOwner);
        }
        return __result;
      }
      
      /// <summary>
      /// Builds a component through the parameterless constructor, which skips the owner
      /// registration.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307()
      {
        object __result = null;
        {
          __result = new TAccountRowModelManagerComponent();
        }
        return __result;
      }
    }
  }
}
