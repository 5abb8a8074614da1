/*
 * Wraps a single print-header callback in a VCL-style component, so it can be placed and named
 * like other components and then passed to a settings object. The handler lives in
 * FOnPrintFieldNoteHeader and is read and written only through synchronized accessors.
 * UpdateSettings copies its current value into a TFieldNotesModelManagerSettings instance, so it
 * must be called after the handler is set and again after any later change. Most other members
 * forward to TComponentHelper, TPersistentHelper or TObjectHelper with this instance, and the
 * explicit interface members route to the virtual methods so that overrides take effect. The
 * nested class-reference type holds a singleton Instance and factory methods that build the
 * component with or without an owner.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.ComponentModel;

#region Resources
using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Delphi.System;
using Borland.Vcl.Units.Generic;
using VCLX;
using Borland.Vcl;
using Borland.Vcl.Messages;
using Dialogs;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.ExtCtrls;
#endregion

using FieldNotesModelManagerSettingsUnit;
using FieldNotesTypes;


namespace FieldNotesModelManagerSettingsComponentUnit
{
    [TUnitName("FieldNotesModelManagerSettingsComponentUnit")]
    public partial class TFieldNotesModelManagerSettingsComponent : Component, IVclComponent, IVclPersistent
    {
        /// <summary>
        /// Copies the handler as it is at the time of the call; the settings object does not see
        /// later changes to the event until this runs again. A null Settings argument throws a
        /// NullReferenceException on the assignment.
        /// </summary>
        public void UpdateSettings(TFieldNotesModelManagerSettings Settings)
        {
            Settings.OnPrintFieldNoteHeader = get_OnPrintFieldNoteHeader();
        }
        /// <summary>
        /// Synchronized locks this instance for the duration of the call, so reads and writes of
        /// the handler field from different threads cannot overlap.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public FieldNotesTypes.TPrintFieldNoteHeader get_OnPrintFieldNoteHeader()
        {
            return FOnPrintFieldNoteHeader;
        }
        /// <summary>
        /// Replaces the stored handler outright, and passing null clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPrintFieldNoteHeader(FieldNotesTypes.TPrintFieldNoteHeader Value)
        {
            FOnPrintFieldNoteHeader = Value;
        }
        /// <summary>
        /// The event holds at most one handler: subscribing replaces whatever was stored instead of
        /// combining delegates, so a second += discards the first.
        /// </summary>
        public event FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnPrintFieldNoteHeader(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Unsubscribing clears the field only when the given delegate equals the stored
                // one, and removing any other handler leaves the current one in place. Delegate
                // equality compares target and method, so a new delegate for the same method on
                // the same target also matches.
                if (FOnPrintFieldNoteHeader == value)
                {
                    set_OnPrintFieldNoteHeader(null);
                }
            }
        }
        /// <summary>
        /// This class keeps no field for its name or tag. Name and Tag are thin properties over
        /// these helper calls, and the values live wherever TComponentHelper keeps them.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }   
        
        public string Name
        {
            [return: TComponentName]
            get 
            {
                return GetName();
            }
            [param: TComponentName]
            set 
            {
                SetName(value);
            }
        }
        /// <summary>
        /// SetName is virtual so a subclass can intercept renames. The explicit
        /// IVclComponent.SetName below calls it, so such an override also applies to calls made
        /// through the interface.
        /// </summary>
        protected internal virtual void SetName([In, TComponentName]string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        void IVclComponent.SetName(string NewName)
        {
            SetName (NewName);
        }
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }
        /// <summary>
        /// Tag is an untyped object marked Browsable, so it shows in property grids. Any value goes
        /// through SetTag to the helper with no check here.
        /// </summary>
        [Variant()][Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get 
            {
                return GetTag();
            }
            [param: Variant]
            set 
            {
                SetTag(value);
            }
        }
        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        protected internal void ChangeName([In, TComponentName]string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        /// <summary>
        /// Each protected virtual hook below follows one pattern: a virtual method that forwards to
        /// the helper, paired with an explicit interface member that calls it. Code that holds only
        /// an IVclPersistent or IVclComponent reference therefore still reaches a subclass
        /// override.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        void IVclPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties (Filer);
        }
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren (Proc, Root);
        }
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        Component IVclComponent.GetChildOwner()
        {
            return GetChildOwner();
        }
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        Component IVclComponent.GetChildParent()
        {
            return GetChildParent();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        MarshalByRefObject IVclPersistent.GetOwner()
        {
            return GetOwner();
        }
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }  
        protected internal void HandleDisposed(System.Object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        void IVclComponent.Loaded()
        {
            Loaded ();
        }
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        void IVclComponent.Notification(Component AComponent, TOperation Operation)
        {
            Notification (AComponent, Operation);
        }
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        void IVclComponent.PaletteCreated()
        {
            PaletteCreated ();
        }
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        void IVclComponent.ReadState(TReader Reader)
        {
            ReadState (Reader);
        }
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this,Value);
        }
        /// <summary>
        /// SetChildren defaults to true when the caller leaves it out.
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
        protected internal virtual void SetChildOrder(Component Child, Int32 Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void IVclComponent.SetChildOrder(Component Child, Int32 Order)
        {
            SetChildOrder (Child, Order);
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        void IVclComponent.Updating()
        {
            Updating ();
        }
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        void IVclComponent.Updated()
        {
            Updated ();
        }
        protected internal virtual void ValidateRename(Component AComponent, [In]String CurName, [In]String NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        void IVclComponent.ValidateRename(Component AComponent, String CurName, String NewName)
        {
            ValidateRename (AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        void IVclComponent.ValidateContainer(Component AComponent)
        {
            ValidateContainer (AComponent);
        }
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        void IVclComponent.ValidateInsert(Component AComponent)
        {
            ValidateInsert (AComponent);
        }
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        void IVclComponent.WriteState(TWriter Writer)
        {
            WriteState (Writer);
        }
        /// <summary>
        /// Only this overload runs TComponentHelper.Create with AOwner, and a null owner is passed
        /// on unchanged.
        /// </summary>
        public TFieldNotesModelManagerSettingsComponent(Component AOwner) 
        {
            TComponentHelper.Create(this,AOwner);
        }
        /// <summary>
        /// The parameterless constructor makes no TComponentHelper.Create call, so whatever setup
        /// that helper does is skipped here. This includes instances built by the class-reference
        /// Create().
        /// </summary>
        public TFieldNotesModelManagerSettingsComponent()
        {
        }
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
            return TComponentHelper.ExecuteAction(this,Action);
        }
        public Component FindComponent([In]String AName)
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
        public bool IsImplementorOf([In, IInterface]object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        public bool ReferenceInterface([In, IInterface]object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        /// <summary>
        /// These static members take the target instance as an argument, so they work on any
        /// Component, not only on this type.
        /// </summary>
        public  static void ChangeComponentName(Component Instance, [In]String NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public  static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void IVclPersistent.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo (Dest);
        }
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
        [return: TAliasType(typeof(TClass))] 
        public TClass ClassType() 
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// The class methods receive the class-reference object as Self and pass it to
        /// TObjectHelper as a TClass, so the answer depends on the Self given and not on any
        /// instance.
        /// </summary>
        [TMethod(4u)] 
        public static string ClassName(TFieldNotesModelManagerSettingsComponentClass Self) 
        {
            return TObjectHelper.ClassName((TClass)(object)Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(TFieldNotesModelManagerSettingsComponentClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs((TClass)(object)Self, Name);
        }
        [TMethod(4u)] [return: TAliasType(typeof(TClass))] 
        public static TClass ClassParent(TFieldNotesModelManagerSettingsComponentClass Self) 
        {
            return TObjectHelper.ClassParent((TClass)(object)Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(TFieldNotesModelManagerSettingsComponentClass Self) 
        {
            return TObjectHelper.ClassInfo((TClass)(object)Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(TFieldNotesModelManagerSettingsComponentClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom((TClass)(object)Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TFieldNotesModelManagerSettingsComponentClass Self, [In]string AName) 
        {
            return TObjectHelper.MethodAddress((TClass)(object)Self, AName);
        }
        [TMethod(4u)] 
        public static string MethodName(TFieldNotesModelManagerSettingsComponentClass Self, MemberInfo ACode) 
        {
            return (System.String)TObjectHelper.MethodName((TClass)(object)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch([In, Out]ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        [CLSCompliant(false),ComVisible(false)]
        public partial class TFieldNotesModelManagerSettingsComponentClass: TClass
        {
            /// <summary>
            /// Stores the component's type handle in FInstanceTypeHandle so that this class
            /// reference identifies which type it describes.
            /// </summary>
            public  TFieldNotesModelManagerSettingsComponentClass()
            {
                FInstanceTypeHandle = typeof(TFieldNotesModelManagerSettingsComponent).TypeHandle;
            }
            /// <summary>
            /// The static constructor builds the one shared Instance on first use of this class. It
            /// then makes the runtime run the component type's static constructor if it has not run
            /// yet, so both types are initialized before Instance is read.
            /// </summary>
            static TFieldNotesModelManagerSettingsComponentClass()
            {
                Instance = new TFieldNotesModelManagerSettingsComponentClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFieldNotesModelManagerSettingsComponent).TypeHandle);
            }
            protected internal virtual void UpdateRegistry(Boolean Register, [In]String ClassID, [In]String ProgID)
            {
                Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
            /// <summary>
            /// Both factories return object, so callers must cast the result. Create(AOwner) goes
            /// through the owner constructor, and Create() goes through the one that skips helper
            /// setup.
            /// </summary>
            public virtual object Create (Component AOwner) { return new TFieldNotesModelManagerSettingsComponent(AOwner); }
            public virtual object Create () { return new TFieldNotesModelManagerSettingsComponent(); }
        }
    }
}
