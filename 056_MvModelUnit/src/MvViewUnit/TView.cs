using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;

namespace MvViewUnit
{
    /// <summary>
    /// The link between a model manager and the controls of a form or frame. Each control holds an
    /// address relative to the view's BaseAddress; the view watches that address in the model
    /// manager and tells the control (IMvControl.ModelChanged) when the model there changes. Setting
    /// ModelManager or BaseAddress binds every control anew and lets it show its model.
    /// </summary>
    [TUnitName("MvViewUnit")]
    public class TView : Component
    {
        /// <summary>Class reference of TView.</summary>
        public class am : TClass
        {
            public static readonly am es = new am();

            public am() { FInstanceTypeHandle = typeof(TView).TypeHandle; }
        }

        /// <summary>Watches one control's address and hands the model's messages to the control.</summary>
        class TControlObserver : IObserver
        {
            internal readonly IMvControl Control;
            internal string RelAddress;
            internal IAddress Address;

            internal TControlObserver(IMvControl Control) { this.Control = Control; }

            public void Changed(IObserverMessage Msg) { Control.ModelChanged(Msg); }

            public string GetObserverName()
            {
                Component C = Control as Component;
                return C != null ? TComponentHelper.GetName(C) : Control.GetType().Name;
            }
        }

        TModelManager FModelManager;
        string FBaseAddress = "";
        readonly List<TControlObserver> FControls = new List<TControlObserver>();
        static readonly List<TView> FViews = new List<TView>();

        public TView(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            lock (FViews)
                FViews.Add(this);
        }

        public TModelManager ModelManager
        {
            get { return FModelManager; }
            set
            {
                if (FModelManager == value)
                    return;
                UnregisterAll();
                FModelManager = value;
                RegisterAll();
            }
        }

        public string BaseAddress
        {
            get { return FBaseAddress; }
            set
            {
                if (FBaseAddress == (value ?? ""))
                    return;
                UnregisterAll();
                FBaseAddress = value ?? "";
                RegisterAll();
            }
        }

        /// <summary>The view's base address followed by Address ("" gives the base address itself).</summary>
        public IAddress ConcatAddress([In] string Address)
        {
            return new TAddress(FBaseAddress, Address, TAddress.TYesNo.No);
        }

        /// <summary>The model at Address in the view's model manager; nil without a manager or model there.</summary>
        public TMd GetModel(IAddress Address)
        {
            return FModelManager != null ? FModelManager.GetModelWithAddress(Address) : null;
        }

        /// <summary>The model at Address relative to the base address.</summary>
        public TMd GetModel([In] string Address)
        {
            return GetModel(ConcatAddress(Address));
        }

        /// <summary>
        /// Binds Control to the address (relative to the base address): it hears the model's changes
        /// there from now on and shows the model's value at once. A control bound before is bound anew.
        /// </summary>
        public void RegisterControl(IMvControl Control, [In] string Address)
        {
            TControlObserver O = Find(Control);
            if (O == null)
            {
                O = new TControlObserver(Control);
                FControls.Add(O);
            }
            else
                Unregister(O);
            O.RelAddress = Address;
            O.Address = ConcatAddress(Address);
            Register(O);
        }

        public void UnregisterControl(IMvControl Control)
        {
            TControlObserver O = Find(Control);
            if (O != null)
            {
                Unregister(O);
                FControls.Remove(O);
            }
        }

        /// <summary>Ends the editing in every control of the view, which writes typed values to the model.</summary>
        public void StopEditing()
        {
            foreach (TControlObserver O in FControls.ToArray())
                O.Control.StopEditing();
        }

        /// <summary>
        /// The view AControl is bound to, or nil when it is bound to none.
        /// </summary>
        [TMethod(4u)]
        public static TView FindView(am Self, TControl AControl)
        {
            IMvControl Control = AControl as IMvControl;
            if (Control == null)
                return null;
            lock (FViews)
                foreach (TView View in FViews)
                    if (View.Find(Control) != null)
                        return View;
            return null;
        }

        /// <summary>The full address Control is bound to in this view; nil when it is not bound here.</summary>
        public IAddress GetControlAddress(IMvControl Control)
        {
            TControlObserver O = Find(Control);
            return O != null ? O.Address : null;
        }

        TControlObserver Find(IMvControl Control)
        {
            foreach (TControlObserver O in FControls)
                if (O.Control == Control)
                    return O;
            return null;
        }

        void Register(TControlObserver O)
        {
            if (FModelManager == null)
                return;
            FModelManager.RegisterObserverToModel(O.Address, O, false);
            O.Control.ModelChanged(new TObserverMessage(TObserverEvent.oeChanged, O.Address, ""));
        }

        void Unregister(TControlObserver O)
        {
            if (FModelManager != null && O.Address != null)
                FModelManager.UnregisterObserverInModel(O.Address, O);
        }

        void UnregisterAll()
        {
            foreach (TControlObserver O in FControls)
                Unregister(O);
        }

        void RegisterAll()
        {
            foreach (TControlObserver O in FControls.ToArray())
            {
                O.Address = ConcatAddress(O.RelAddress);
                Register(O);
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (FViews)
                FViews.Remove(this);
            base.Dispose(disposing);
        }
    }
}
