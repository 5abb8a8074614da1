/*
 * Wraps idle notification in a VCL-style component: the constructor sets the instance up through
 * TComponentHelper and adds it to the FEventObjects list of the TCSharpMultiCaster singleton, and
 * DoOnIdle invokes the one stored OnIdle handler. Nearly every other member is a one-line forward
 * to TComponentHelper, TPersistentHelper or TObjectHelper, passing as first argument this, or for
 * static members the given instance or metaclass. Explicit interface implementations call the
 * matching protected virtual methods, so subclass overrides are also reached through the
 * interfaces. The nested metaclass stands in for a class reference and creates instances for a
 * given owner.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace CSharpApplicationEventsUnit
{
	#region Global Types
	[TUnitNameAttribute("CSharpApplicationEventsUnit")]
	public partial class TCSharpApplicationEvents : Component, __n540d45434920155a96117943, __n55dcf512b8b3d981086a5e3e
	{
		/// <summary>
		/// Done is passed by reference so the handler's answer reaches the caller; with no handler
		/// set, Done keeps the value the caller passed in.
		/// </summary>
		internal void DoOnIdle(ref bool Done)
		{
			if (FOnIdle != null)
				FOnIdle(this,ref Done);
		}

		/// <summary>
		/// Owner handling is done by TComponentHelper.Create before the instance is added to the
		/// multicaster's FEventObjects, so it joins that list already set up as a component.
		/// </summary>
		public TCSharpApplicationEvents(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			TCSharpMultiCaster.GetInstance().FEventObjects.Add(this);
		}

		/// <summary>
		/// Synchronized on an instance method locks on this, so the getter, the setter and both
		/// event accessors serialize against each other on the same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIdleEvent get_OnIdle()
		{
			return FOnIdle;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnIdle(TIdleEvent Value)
		{
			 // Plain assignment: any handler held before is dropped, and assigning null clears it.
			 FOnIdle = Value;
		}
		/// <summary>
		/// Adding a handler replaces the current one instead of combining with it, and removing a
		/// handler detaches it if it is held. The second subscriber therefore silently displaces the first.
		/// </summary>
		[event: Browsable(false)]
		public event TIdleEvent OnIdle { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnIdle(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { set_OnIdle((TIdleEvent)Delegate.Remove(FOnIdle, value)); } }

		/// <summary>
		/// Name reads and writes go through TComponentHelper; the TComponentName attribute marks
		/// the string as a component name.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		/// <summary>
		/// get_Name and set_Name are public entry points; set_Name goes through the virtual
		/// SetName, so an override of SetName also governs this setter.
		/// </summary>
		[SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			return GetName();
		}
		protected internal virtual void SetName([In, TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// Like the other explicit interface members below, this forwards to the protected virtual
		/// method, so a caller holding the interface reaches any override.
		/// </summary>
		void __n540d45434920155a96117943.SetName(string NewName)
		{
			SetName(NewName);
		}
		[SpecialName]
		public void set_Name([In, TComponentName] string NewName)
		{
			SetName(NewName);
		}
		/// <summary>
		/// Whether Name is to be stored is decided entirely by TComponentHelper.
		/// </summary>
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
		/// Tag keeps no value in this class: get and set route through GetTag and SetTag to
		/// TComponentHelper.
		/// </summary>
		[Variant, Browsable(true)]
		public object Tag
		{
			[return: Variant] get {
			return GetTag();
			}
			[param: Variant] set {
			SetTag(value);
		}
		}
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([In, TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		/// <summary>
		/// The streaming hooks DefineProperties, ReadState, WriteState and Loaded only forward to
		/// TComponentHelper; overriding one changes both direct calls and calls through the
		/// interface.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		void __n55dcf512b8b3d981086a5e3e.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void __n540d45434920155a96117943.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Proc,Root);
		}
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		Component __n540d45434920155a96117943.GetChildOwner()
		{
			return GetChildOwner();
		}
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		Component __n540d45434920155a96117943.GetChildParent()
		{
			return GetChildParent();
		}
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		MarshalByRefObject __n55dcf512b8b3d981086a5e3e.GetOwner()
		{
			return GetOwner();
		}
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		/// <summary>
		/// Its (object, EventArgs) shape matches EventHandler, so it can be attached to such an
		/// event; the work is done by TComponentHelper.
		/// </summary>
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		void __n540d45434920155a96117943.Loaded()
		{
			Loaded();
		}
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		void __n540d45434920155a96117943.Notification(Component AComponent, TOperation Operation)
		{
			Notification(AComponent,Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		void __n540d45434920155a96117943.PaletteCreated()
		{
			PaletteCreated();
		}
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		void __n540d45434920155a96117943.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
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
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void __n540d45434920155a96117943.SetChildOrder(Component Child, int Order)
		{
			SetChildOrder(Child,Order);
		}
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		void __n540d45434920155a96117943.Updating()
		{
			Updating();
		}
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		void __n540d45434920155a96117943.Updated()
		{
			Updated();
		}
		/// <summary>
		/// The three Validate methods only forward, so any check they apply comes from
		/// TComponentHelper.
		/// </summary>
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void __n540d45434920155a96117943.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent,CurName,NewName);
		}
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void __n540d45434920155a96117943.ValidateContainer(Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void __n540d45434920155a96117943.ValidateInsert(Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		void __n540d45434920155a96117943.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}
		/// <summary>
		/// The public component operations from here down to ReferenceInterface each call the
		/// TComponentHelper method of the same name with this as first argument.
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
		public Component FindComponent([In] string AName)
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
		public bool IsImplementorOf([In, IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		/// <summary>
		/// Static, so it acts on the Instance argument rather than on this; any Component can be
		/// passed.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Assign and AssignTo go to TPersistentHelper rather than TComponentHelper; Assign is
		/// public and virtual, AssignTo protected and also reachable through the interface.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		void __n55dcf512b8b3d981086a5e3e.AssignTo(MarshalByRefObject Dest)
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
		/// Free and the object-level members below go to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		/// <summary>
		/// Returns the class-reference type named in the TAliasType attribute, unlike ClassInfo
		/// below, which returns a System.Type.
		/// </summary>
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Class-level methods are static and receive the metaclass instance as Self, for example
		/// TCSharpApplicationEventsMeta.ApplicationEventsMeta.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TCSharpApplicationEventsMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TCSharpApplicationEventsMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		[TMethodAttribute(4u)]
		public static __na21253d601aa31a4612b438b ClassParent(TCSharpApplicationEventsMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4u)]
		public static Type ClassInfo(TCSharpApplicationEventsMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TCSharpApplicationEventsMeta Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TCSharpApplicationEventsMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
		public static string MethodName(TCSharpApplicationEventsMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by reference, so any change TObjectHelper.Dispatch makes to it is seen
		/// by the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the unit class's static initialization first, so unit-level setup has run before
		/// this class's statics are used.
		/// </summary>
		static TCSharpApplicationEvents()
		{
			RuntimeHelpers.RunClassConstructor(typeof(CSharpApplicationEventsUnit.Units.CSharpApplicationEventsUnit).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		public partial class TCSharpApplicationEventsMeta : __na21253d601aa31a4612b438b
		{
			/// <summary>
			/// ApplicationEventsMeta is assigned before TCSharpApplicationEvents's static
			/// constructor is forced, which in turn forces the unit's; touching the metaclass
			/// therefore initializes the whole chain.
			/// </summary>
			static TCSharpApplicationEventsMeta() { ApplicationEventsMeta = new TCSharpApplicationEventsMeta();  RuntimeHelpers.RunClassConstructor(typeof(TCSharpApplicationEvents).TypeHandle);}
			/// <summary>
			/// Each metaclass instance records the handle of TCSharpApplicationEvents, linking the
			/// class reference back to the runtime type.
			/// </summary>
			public TCSharpApplicationEventsMeta() { FInstanceTypeHandle = typeof(TCSharpApplicationEvents).TypeHandle; }
			/// <summary>
			/// Returns object, so callers cast; the owner goes straight to the constructor, which
			/// also registers the instance with the multicaster.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				return new TCSharpApplicationEvents(AOwner);
			}
			/// <summary>
			/// Passes the metaclass itself, not a component instance, to TComponentHelper.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		#endregion
	}
}
