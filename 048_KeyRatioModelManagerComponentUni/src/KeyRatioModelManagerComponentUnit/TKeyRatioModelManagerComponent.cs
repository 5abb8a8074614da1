/*
 * Holds a default-terms string and six report and print-tree callbacks, and copies them onto a
 * TKeyRatioModelManager when InitModelManager is called. Each callback lives in one delegate field
 * reached through a pair of synchronized get_ and set_ methods, and the matching event writes to
 * that same field. The remaining members pass each component, persistence and object operation to
 * the static TComponentHelper, TPersistentHelper or TObjectHelper, with this instance or the
 * MetaClass as the first argument. The explicit interface members call the protected virtual ones,
 * so a subclass override runs whichever way the call arrives. The nested MetaClass keeps this
 * class's type handle and can build new instances with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace KeyRatioModelManagerComponentUnit
{
	[TUnitNameAttribute("KeyRatioModelManagerComponentUnit")]
	public partial class TKeyRatioModelManagerComponent : Component, __n540d45434920155a96117943, __n55dcf512b8b3d981086a5e3e
	{
		/// <summary>
		/// Copies the current values once, at the time of the call. Later changes to this
		/// component's properties or events do not reach KRMM unless this method runs again. Unset
		/// callbacks are copied as null. A null KRMM throws on the first assignment.
		/// </summary>
		public void InitModelManager(KeyRatioModelManagerClassUnit.TKeyRatioModelManager KRMM)
		{
			KRMM.DefaultTerms = this.DefaultTerms;
			// Each callback is read through its synchronized getter, which locks this instance for
			// that single read. The six reads are separate locks, so another thread could change a
			// later slot while the earlier ones are being copied.
			KRMM.set_OnGetKeyRatioPrintTree(this.get_OnGetKeyRatioPrintTree());
			KRMM.set_OnGetComparativeValuesPrintTree(this.get_OnGetComparativeValuesPrintTree());
			KRMM.set_OnGetComparativeValuesListPrintTree(this.get_OnGetComparativeValuesListPrintTree());
			KRMM.set_OnPrintKeyRatioReport(this.get_OnPrintKeyRatioReport());
			KRMM.set_OnPrintComparativeReport(this.get_OnPrintComparativeReport());
			KRMM.set_OnPrintComparativeListReport(this.get_OnPrintComparativeListReport());
		}
		
		/// <summary>
		/// This is a plain pass-through to FDefaultTerms with no validation, so null or empty
		/// strings are stored as given. The Browsable attribute exposes it in property grids.
		/// </summary>
		[Browsable(true)]
		public string DefaultTerms
		{
			get
			{
				string Result = this.FDefaultTerms;
				return Result;
			}
			set
			{
				this.FDefaultTerms = value;
			}
		}
		
		/// <summary>
		/// Synchronized instance methods lock on this object, so this getter and every other
		/// synchronized accessor here share one lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyRatioModelManagerClassUnit.TGetKeyRatioPrintTree get_OnGetKeyRatioPrintTree()
		{
			KeyRatioModelManagerClassUnit.TGetKeyRatioPrintTree Result = this.FOnGetKeyRatioPrintTree;
			return Result;
		}
		
		/// <summary>
		/// Replaces whatever delegate was stored. Passing null clears the slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetKeyRatioPrintTree(KeyRatioModelManagerClassUnit.TGetKeyRatioPrintTree Value)
		{
			this.FOnGetKeyRatioPrintTree = Value;
		}
		
		/// <summary>
		/// Add replaces the stored delegate instead of combining with it. Adding handler A and then
		/// handler B leaves only B, and a later remove of A does nothing because the stored value
		/// is B.
		/// </summary>
		public event KeyRatioModelManagerClassUnit.TGetKeyRatioPrintTree OnGetKeyRatioPrintTree
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnGetKeyRatioPrintTree(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate equality compares target and method, so a newly created delegate for
				// the same method on the same object still matches and clears the slot. Any other
				// delegate leaves the slot unchanged.
				if (this.get_OnGetKeyRatioPrintTree() == value)
					this.set_OnGetKeyRatioPrintTree(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyRatioModelManagerClassUnit.TGetComparativeValuesPrintTree get_OnGetComparativeValuesPrintTree()
		{
			KeyRatioModelManagerClassUnit.TGetComparativeValuesPrintTree Result = this.FOnGetComparativeValuesPrintTree;
			return Result;
		}
		
		/// <summary>
		/// Same single-slot rule as the key-ratio callback: the new value overwrites the old, and
		/// null clears it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetComparativeValuesPrintTree(KeyRatioModelManagerClassUnit.TGetComparativeValuesPrintTree Value)
		{
			this.FOnGetComparativeValuesPrintTree = Value;
		}
		
		/// <summary>
		/// As with OnGetKeyRatioPrintTree, only one handler is held. Removing a handler clears the
		/// slot only if that handler is the one currently stored.
		/// </summary>
		public event KeyRatioModelManagerClassUnit.TGetComparativeValuesPrintTree OnGetComparativeValuesPrintTree
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnGetComparativeValuesPrintTree(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnGetComparativeValuesPrintTree() == value)
					this.set_OnGetComparativeValuesPrintTree(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyRatioModelManagerClassUnit.TGetComparativeValuesListPrintTree get_OnGetComparativeValuesListPrintTree()
		{
			KeyRatioModelManagerClassUnit.TGetComparativeValuesListPrintTree Result = this.FOnGetComparativeValuesListPrintTree;
			return Result;
		}
		
		/// <summary>
		/// Setting this overwrites the stored list print-tree callback. InitModelManager copies the
		/// value out, so set it before that call.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetComparativeValuesListPrintTree(KeyRatioModelManagerClassUnit.TGetComparativeValuesListPrintTree Value)
		{
			this.FOnGetComparativeValuesListPrintTree = Value;
		}
		
		/// <summary>
		/// Subscribing twice keeps only the second handler. Removing the first one afterwards does
		/// nothing.
		/// </summary>
		public event KeyRatioModelManagerClassUnit.TGetComparativeValuesListPrintTree OnGetComparativeValuesListPrintTree
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnGetComparativeValuesListPrintTree(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnGetComparativeValuesListPrintTree() == value)
					this.set_OnGetComparativeValuesListPrintTree(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyRatioModelManagerClassUnit.TPrintKeyRatioReport get_OnPrintKeyRatioReport()
		{
			KeyRatioModelManagerClassUnit.TPrintKeyRatioReport Result = this.FOnPrintKeyRatioReport;
			return Result;
		}
		
		/// <summary>
		/// A single stored report callback, guarded by the same instance lock as the other
		/// accessors.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPrintKeyRatioReport(KeyRatioModelManagerClassUnit.TPrintKeyRatioReport Value)
		{
			this.FOnPrintKeyRatioReport = Value;
		}
		
		/// <summary>
		/// Add overwrites and remove clears only on a match, the same rule as the other five
		/// callback events.
		/// </summary>
		public event KeyRatioModelManagerClassUnit.TPrintKeyRatioReport OnPrintKeyRatioReport
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnPrintKeyRatioReport(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnPrintKeyRatioReport() == value)
					this.set_OnPrintKeyRatioReport(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyRatioModelManagerClassUnit.TPrintComparativeReport get_OnPrintComparativeReport()
		{
			KeyRatioModelManagerClassUnit.TPrintComparativeReport Result = this.FOnPrintComparativeReport;
			return Result;
		}
		
		/// <summary>
		/// Overwrites the comparative report callback. Null leaves InitModelManager copying null to
		/// the manager.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPrintComparativeReport(KeyRatioModelManagerClassUnit.TPrintComparativeReport Value)
		{
			this.FOnPrintComparativeReport = Value;
		}
		
		/// <summary>
		/// Holds one handler, following the same add and remove rule as the events above.
		/// </summary>
		public event KeyRatioModelManagerClassUnit.TPrintComparativeReport OnPrintComparativeReport
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnPrintComparativeReport(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnPrintComparativeReport() == value)
					this.set_OnPrintComparativeReport(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyRatioModelManagerClassUnit.TPrintComparativeListReport get_OnPrintComparativeListReport()
		{
			KeyRatioModelManagerClassUnit.TPrintComparativeListReport Result = this.FOnPrintComparativeListReport;
			return Result;
		}
		
		/// <summary>
		/// The last of the six callbacks InitModelManager reads, stored in
		/// FOnPrintComparativeListReport.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPrintComparativeListReport(KeyRatioModelManagerClassUnit.TPrintComparativeListReport Value)
		{
			this.FOnPrintComparativeListReport = Value;
		}
		
		/// <summary>
		/// Uses the same replace-on-add and clear-on-matching-remove rule as the other callback
		/// events.
		/// </summary>
		public event KeyRatioModelManagerClassUnit.TPrintComparativeListReport OnPrintComparativeListReport
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnPrintComparativeListReport(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnPrintComparativeListReport() == value)
					this.set_OnPrintComparativeListReport(null);
			}
		}
		
		[return:TComponentNameAttribute()]
		protected internal string GetName()
		{
			// The name is not kept in a field of this class. It is read through
			// TComponentHelper.GetName using this instance.
			string Result = TComponentHelper.GetName(this);
			return Result;
		}
		
		/// <summary>
		/// Forwards to the protected virtual SetName, so a subclass override also runs when the
		/// name is set through the interface.
		/// </summary>
		void __n540d45434920155a96117943.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		[return:TComponentNameAttribute()]
		public string get_Name()
		{
			string Result = this.GetName();
			return Result;
		}
		
		/// <summary>
		/// Virtual, so an override can act before or after the helper stores the new name.
		/// </summary>
		protected internal virtual void SetName([In]
		[TComponentNameAttribute()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		/// <summary>
		/// The public setter also goes through the virtual SetName instead of calling the helper
		/// directly.
		/// </summary>
		public void set_Name([In]
		[TComponentNameAttribute()] string NewName)
		{
			this.SetName(NewName);
		}
		
		/// <summary>
		/// Returns whatever TComponentHelper.stored_Name decides for this instance.
		/// </summary>
		public bool stored_Name()
		{
			bool Result = TComponentHelper.stored_Name(this);
			return Result;
		}
		
		[return:VariantAttribute()]
		protected internal object GetTag()
		{
			object Result = TComponentHelper.GetTag(this);
			return Result;
		}
		
		/// <summary>
		/// Both accessors go through GetTag and SetTag, so the value is held by TComponentHelper
		/// for this instance and not in a field here.
		/// </summary>
		[Browsable(true)]
		[VariantAttribute()]
		public object Tag
		{
			[return:VariantAttribute()]
			get
			{
				object Result = this.GetTag();
				return Result;
			}
			[param:VariantAttribute()]
			set
			{
				this.SetTag(value);
			}
		}
		
		protected internal void SetTag([VariantAttribute()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		/// <summary>
		/// Calls the helper directly and does not pass through SetName, so SetName overrides do not
		/// run for this path.
		/// </summary>
		protected internal void ChangeName([In]
		[TComponentNameAttribute()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		/// <summary>
		/// The second interface routes DefineProperties to the protected virtual version, so
		/// overrides take part in filing.
		/// </summary>
		void __n55dcf512b8b3d981086a5e3e.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		/// <summary>
		/// GetChildren and the GetChild methods below follow the same pattern: a virtual method
		/// calls the helper, and an explicit interface member calls that virtual method.
		/// </summary>
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void __n540d45434920155a96117943.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			System.ComponentModel.Component Result = TComponentHelper.GetChildOwner(this);
			return Result;
		}
		
		System.ComponentModel.Component __n540d45434920155a96117943.GetChildOwner()
		{
			System.ComponentModel.Component Result = this.GetChildOwner();
			return Result;
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			System.ComponentModel.Component Result = TComponentHelper.GetChildParent(this);
			return Result;
		}
		
		System.ComponentModel.Component __n540d45434920155a96117943.GetChildParent()
		{
			System.ComponentModel.Component Result = this.GetChildParent();
			return Result;
		}
		
		/// <summary>
		/// The owner is returned as a MarshalByRefObject from the helper, not from a field of this
		/// class.
		/// </summary>
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject Result = TComponentHelper.GetOwner(this);
			return Result;
		}
		
		System.MarshalByRefObject __n55dcf512b8b3d981086a5e3e.GetOwner()
		{
			System.MarshalByRefObject Result = this.GetOwner();
			return Result;
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite Result = TComponentHelper.GetSiteObject(this);
			return Result;
		}
		
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		/// <summary>
		/// Loaded, Notification, PaletteCreated and ReadState are all virtual hooks whose default
		/// behaviour is the TComponentHelper version.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void __n540d45434920155a96117943.Loaded()
		{
			this.Loaded();
		}
		
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void __n540d45434920155a96117943.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void __n540d45434920155a96117943.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void __n540d45434920155a96117943.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren is optional and defaults to true when a caller omits it.
		/// </summary>
		protected internal void SetDesigning(bool Value, [OptionalAttribute()]
		[DefaultParameterValueAttribute(true)] bool SetChildren)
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
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void __n540d45434920155a96117943.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		/// <summary>
		/// Updating and Updated are separate virtual calls. An override of one does not affect the
		/// other.
		/// </summary>
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void __n540d45434920155a96117943.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void __n540d45434920155a96117943.Updated()
		{
			this.Updated();
		}
		
		/// <summary>
		/// A rename check is passed to the helper with both the current and the proposed name.
		/// </summary>
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void __n540d45434920155a96117943.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void __n540d45434920155a96117943.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void __n540d45434920155a96117943.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		/// <summary>
		/// This is the writing side of ReadState. Both sides can be overridden, and both are
		/// reached through the same interface.
		/// </summary>
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void __n540d45434920155a96117943.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// Initialises the instance through TComponentHelper.Create with the given owner. The
		/// parameterless constructor below makes no such call.
		/// </summary>
		public TKeyRatioModelManagerComponent(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}
		
		/// <summary>
		/// The lifetime and lookup methods from here on are public and only forward to
		/// TComponentHelper, returning its result unchanged.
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
			bool Result = TComponentHelper.ExecuteAction(this, Action);
			return Result;
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			System.ComponentModel.Component Result = TComponentHelper.FindComponent(this, AName);
			return Result;
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			TComponentEnumerator Result = TComponentHelper.GetEnumerator(this);
			return Result;
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			System.ComponentModel.Component Result = TComponentHelper.GetParentComponent(this);
			return Result;
		}
		
		public virtual string GetNamePath()
		{
			string Result = TComponentHelper.GetNamePath(this);
			return Result;
		}
		
		public virtual bool HasParent()
		{
			bool Result = TComponentHelper.HasParent(this);
			return Result;
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			bool Result = TComponentHelper.UpdateAction(this, Action);
			return Result;
		}
		
		public bool IsImplementorOf([In]
		[IInterface] object I)
		{
			bool Result = TComponentHelper.IsImplementorOf(this, I);
			return Result;
		}
		
		public bool ReferenceInterface([In]
		[IInterface] object I, TOperation Operation)
		{
			bool Result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return Result;
		}
		
		/// <summary>
		/// These static forms take the target component as an argument instead of acting on this
		/// instance.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// AssignTo and Assign go to TPersistentHelper, while the component operations above go to
		/// TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void __n55dcf512b8b3d981086a5e3e.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
			return Result;
		}
		
		/// <summary>
		/// Free is passed to TObjectHelper with this instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return:TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		/// <summary>
		/// These class-level methods are static and take the MetaClass as Self, which lets them
		/// answer for the class without an instance.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TKeyRatioModelManagerComponent.MetaClass Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TKeyRatioModelManagerComponent.MetaClass Self, [In] string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		[return:TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(TKeyRatioModelManagerComponent.MetaClass Self)
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Type ClassInfo(TKeyRatioModelManagerComponent.MetaClass Self)
		{
			System.Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TKeyRatioModelManagerComponent.MetaClass Self, __na21253d601aa31a4612b438b AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TKeyRatioModelManagerComponent.MetaClass Self, [In] string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TKeyRatioModelManagerComponent.MetaClass Self, MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		/// <summary>
		/// Looks up a field by name through TObjectHelper and returns it as object.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the static constructor of the KeyRatioModelManagerComponentUnit unit type to run
		/// before this class's static state is used.
		/// </summary>
		static TKeyRatioModelManagerComponent()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(KeyRatioModelManagerComponentUnit.Units.KeyRatioModelManagerComponentUnit).TypeHandle);
		}
		
		/// <summary>
		/// The body is empty and does not call TComponentHelper.Create. The parameterless MetaClass
		/// factory creates instances this way, so they have no owner set up.
		/// </summary>
		public TKeyRatioModelManagerComponent()
		{
		}
		
		/// <summary>
		/// Stands for this class as a value: it holds the type handle and builds instances on
		/// request.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaClass : __na21253d601aa31a4612b438b
		{
			
			public MetaClass()
			{
				// Each MetaClass object points its FInstanceTypeHandle at
				// TKeyRatioModelManagerComponent.
				this.FInstanceTypeHandle = typeof(TKeyRatioModelManagerComponent).TypeHandle;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			
			/// <summary>
			/// Builds an instance through the owner constructor, so TComponentHelper.Create runs
			/// with AOwner.
			/// </summary>
			public virtual System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result = new TKeyRatioModelManagerComponent(AOwner);
				return Result;
			}
			
			/// <summary>
			/// Builds an instance through the empty constructor, which skips the helper Create
			/// call.
			/// </summary>
			public virtual System.Object __n44d8890f883820620ec58307()
			{
				object Result = new TKeyRatioModelManagerComponent();
				return Result;
			}
			
			/// <summary>
			/// Shared MetaClass object, created once by the static constructor below.
			/// </summary>
			public static readonly MetaClass Instance;
			static MetaClass()
			{
				Instance = new MetaClass();
				// Running the component's static constructor right after creating Instance also
				// runs the unit's class constructor. Touching MetaClass therefore brings all three
				// static initialisations in that order.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TKeyRatioModelManagerComponent).TypeHandle);
			}
		}
	}
}
