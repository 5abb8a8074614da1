// Stand-in for Borland.Vcl's TComponentHelper and TPersistentHelper: the TComponent behaviour Delphi.NET adds to System.ComponentModel.Component (owner, name, tag, owned components).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Borland.Vcl
{
    [Flags]
    public enum TComponentState { csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32, csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024 }

    public enum TOperation { opInsert, opRemove }

    public delegate void TGetChildProc(Component Child);

    public class TFiler { }
    public class TReader : TFiler { }
    public class TWriter : TFiler { }

    public class TBasicAction : Component
    {
        public virtual bool HandlesTarget(object Target) { return false; }
        public virtual void ExecuteTarget(object Target) { }
        public virtual void UpdateTarget(object Target) { }
    }

    public interface IDesignerNotify { }

    public class TComponentSite : ISite
    {
        readonly Component FComponent;
        public TComponentSite(Component AComponent) { FComponent = AComponent; }
        public IComponent Component { get { return FComponent; } }
        public IContainer Container { get { return null; } }
        public bool DesignMode { get { return false; } }
        public string Name { get; set; }
        public object GetService(Type serviceType) { return null; }
    }

    public class TComponentEnumerator
    {
        readonly List<Component> FList;
        int FIndex = -1;
        internal TComponentEnumerator(List<Component> List) { FList = List; }
        public Component Current { get { return FList[FIndex]; } }
        public bool MoveNext() { return ++FIndex < FList.Count; }
    }

    public interface IStreamPersist
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    public interface IDesignerHook
    {
        void Loaded();
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TComponentNameAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class VariantAttribute : Attribute { }

    public static class TComponentHelper
    {
        class TState
        {
            public Component Owner;
            public string Name = "";
            public object Tag = 0;
            public TComponentState ComponentState;
            public readonly List<Component> Components = new List<Component>();
            public readonly List<Component> FreeNotifies = new List<Component>();
        }

        static readonly ConditionalWeakTable<Component, TState> States = new ConditionalWeakTable<Component, TState>();

        static TState S(Component C) { return States.GetValue(C, K => new TState()); }

        public static void Create(Component Self, Component AOwner)
        {
            if (AOwner != null)
                InsertComponent(AOwner, Self);
        }

        public static TComponentState get_ComponentState(Component Self) { return S(Self).ComponentState; }

        public static void Loaded(Component Self) { S(Self).ComponentState &= ~TComponentState.csLoading; }

        public static string GetName(Component Self) { return S(Self).Name; }

        /// <summary>
        /// This throws a plain Exception for a name already used under the same owner, and it
        /// accepts any string; the VCL raises EComponentError, and does so also for a name that is
        /// not a valid identifier.
        /// </summary>
        public static void SetName(Component Self, string NewName)
        {
            TState St = S(Self);
            if (St.Owner != null && !string.IsNullOrEmpty(NewName))
            {
                Component Other = FindComponent(St.Owner, NewName);
                if (Other != null && Other != Self)
                    throw new Exception("A component named " + NewName + " already exists");
            }
            St.Name = NewName ?? "";
        }

        public static void ChangeName(Component Self, string NewName) { S(Self).Name = NewName ?? ""; }
        public static void ChangeComponentName(Component Instance, string NewName) { ChangeName(Instance, NewName); }
        public static bool stored_Name(Component Self) { return true; }
        public static object GetTag(Component Self) { return S(Self).Tag; }
        public static void SetTag(Component Self, object Value) { S(Self).Tag = Value; }
        public static void DefineProperties(Component Self, TFiler Filer) { }
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
        public static Component GetChildOwner(Component Self) { return null; }
        public static Component GetChildParent(Component Self) { return Self; }
        public static MarshalByRefObject GetOwner(Component Self) { return S(Self).Owner; }
        public static TComponentSite GetSiteObject(Component Self) { return Self.Site as TComponentSite; }
        public static void HandleDisposed(Component Self, object Sender, EventArgs Args) { }

        /// <summary>
        /// This only drops AComponent from the free-notification list; the VCL's Notification also
        /// passes the call on to every owned component.
        /// </summary>
        public static void Notification(Component Self, Component AComponent, TOperation Operation)
        {
            TState St = S(Self);
            if (Operation == TOperation.opRemove && AComponent != null)
                St.FreeNotifies.Remove(AComponent);
        }

        public static void PaletteCreated(Component Self) { }
        public static void ReadState(Component Self, TReader Reader) { }
        public static void SetAncestor(Component Self, bool Value) { Flag(Self, TComponentState.csAncestor, Value); }
        /// <summary>
        /// SetChildren is ignored, and only this component's flag changes; the VCL also sets the
        /// flag on owned components when SetChildren is true.
        /// </summary>
        public static void SetDesigning(Component Self, bool Value, bool SetChildren) { Flag(Self, TComponentState.csDesigning, Value); }
        public static void SetInline(Component Self, bool Value) { Flag(Self, TComponentState.csInline, Value); }
        public static void SetDesignInstance(Component Self, bool Value) { Flag(Self, TComponentState.csDesignInstance, Value); }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }
        public static void Updating(Component Self) { Flag(Self, TComponentState.csUpdating, true); }
        public static void Updated(Component Self) { Flag(Self, TComponentState.csUpdating, false); }
        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName) { }
        public static void ValidateContainer(Component Self, Component AComponent) { }
        public static void ValidateInsert(Component Self, Component AComponent) { }
        public static void WriteState(Component Self, TWriter Writer) { }
        public static void UpdateRegistry(object Meta, bool Register, string ClassID, string ProgID) { }

        static void Flag(Component Self, TComponentState F, bool Value)
        {
            TState St = S(Self);
            St.ComponentState = Value ? St.ComponentState | F : St.ComponentState & ~F;
        }

        public static void DestroyComponents(Component Self)
        {
            List<Component> L = S(Self).Components;
            while (L.Count > 0)
            {
                Component C = L[L.Count - 1];
                RemoveComponent(Self, C);
                Borland.Delphi.TObjectHelper.Free(C);
            }
        }

        /// <summary>
        /// Only this component is flagged; the VCL also calls Destroying on each owned component.
        /// </summary>
        public static void Destroying(Component Self) { Flag(Self, TComponentState.csDestroying, true); }
        public static bool ExecuteAction(Component Self, TBasicAction Action) { return false; }
        public static bool UpdateAction(Component Self, TBasicAction Action) { return false; }

        public static int get_ComponentCount(Component Self) { return S(Self).Components.Count; }

        public static Component get_Components(Component Self, int Index) { return S(Self).Components[Index]; }

        /// <summary>
        /// An empty AName matches the first owned component whose name is empty; the VCL returns
        /// nil for an empty name.
        /// </summary>
        public static Component FindComponent(Component Self, string AName)
        {
            foreach (Component C in S(Self).Components)
                if (string.Equals(GetName(C), AName, StringComparison.OrdinalIgnoreCase))
                    return C;
            return null;
        }

        /// <summary>
        /// AComponent is recorded only in Self's list; the VCL records the link in both components.
        /// </summary>
        public static void FreeNotification(Component Self, Component AComponent)
        {
            if (AComponent != null && !S(Self).FreeNotifies.Contains(AComponent))
                S(Self).FreeNotifies.Add(AComponent);
        }

        public static void RemoveFreeNotification(Component Self, Component AComponent) { S(Self).FreeNotifies.Remove(AComponent); }
        public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(S(Self).Components); }
        public static Component GetParentComponent(Component Self) { return null; }

        public static string GetNamePath(Component Self) { return GetName(Self); }
        public static bool HasParent(Component Self) { return false; }

        /// <summary>
        /// This checks for no clashing name and sends no opInsert notification, both of which the
        /// VCL's InsertComponent does.
        /// </summary>
        public static void InsertComponent(Component Self, Component AComponent)
        {
            TState C = S(AComponent);
            if (C.Owner != null)
                RemoveComponent(C.Owner, AComponent);
            S(Self).Components.Add(AComponent);
            C.Owner = Self;
        }

        /// <summary>
        /// No opRemove notification is sent here, unlike in the VCL.
        /// </summary>
        public static void RemoveComponent(Component Self, Component AComponent)
        {
            S(Self).Components.Remove(AComponent);
            S(AComponent).Owner = null;
        }

        public static void SetParentComponent(Component Self, Component Value) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { }
        public static bool IsImplementorOf(Component Self, object I) { return I == Self; }
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation) { return I != null; }
        public static void SetComponentParent(Component Instance, Component Parent) { }
    }

    public static class TPersistentHelper
    {
        public static void Create(object Self) { }

        public static void DefineProperties(object Self, TFiler Filer) { }

        public static MarshalByRefObject GetOwner(object Self) { return null; }

        public static string GetNamePath(object Self) { return Self.GetType().Name; }

        public static void AssignTo(object Self, MarshalByRefObject Dest)
        {
            throw new Exception("Cannot assign a " + Self.GetType().Name + " to a " + (Dest == null ? "nil" : Dest.GetType().Name));
        }

        /// <summary>
        /// This always throws, even for a non-null Source, and never calls Source.AssignTo; the VCL
        /// first tries Source.AssignTo and raises EConvertError rather than Exception.
        /// </summary>
        public static void Assign(object Self, MarshalByRefObject Source)
        {
            throw new Exception("Cannot assign a " + (Source == null ? "nil" : Source.GetType().Name) + " to a " + Self.GetType().Name);
        }

        public static IDesignerNotify GetRootDesigner(object Self) { return null; }
    }
}
