using System;
using System.Collections.Generic;
using Borland.Vcl;
using DelfInterfaceUnit;
using DelfTypesUnit;

namespace DelfAttributeObserverUnit
{
    /// <summary>
    /// Watches attributes of the form engine: each observer holds the binary path of an attribute
    /// and a reference (the control or object showing it); when the engine tells the host that it
    /// set the value at that path, OnChange is called with the reference.
    /// </summary>
    public partial class TDelfAttributeObserver
    {
        /// <summary>The class reference of TDelfAttributeObserver.</summary>
        public static ce hb;

        readonly List<TObserver> FObservers = new List<TObserver>();
        bool FDisposed;

        /// <summary>Called with an observer's reference when the value at its path was set.</summary>
        public TNotifyEvent OnChange;

        public TDelfAttributeObserver()
        {
            TDelfInterface.GetInstance().AddNotifyApp(this);
        }

        /// <summary>Watches the attribute at aBinPath for aReference; the observer frees the path (and the reference when it owns it) with itself.</summary>
        public void AddObserver(TBinPathObj aBinPath, object aReference, bool aOwnsReference)
        {
            FObservers.Add(new TObserver(aBinPath, aReference, aOwnsReference));
        }

        /// <summary>Stops watching for aReference.</summary>
        public void RemoveObserver(object aReference)
        {
            foreach (TObserver Observer in FObservers.ToArray())
                if (Observer.Reference == aReference)
                {
                    FObservers.Remove(Observer);
                    Observer.Dispose();
                }
        }

        public void NotifyApp(TDelfCommand Command, TBinMsgArgObj BinMsgArgObj)
        {
            if (Command != TDelfCommand.dcSetData || OnChange == null)
                return;
            foreach (TObserver Observer in FObservers.ToArray())
                if (Observer.Watches(BinMsgArgObj.BinPath))
                    OnChange(Observer.Reference);
        }

        public void Dispose()
        {
            if (FDisposed)
                return;
            TDelfInterface.GetInstance().RemoveNotifyApp(this);
            foreach (TObserver Observer in FObservers)
                Observer.Dispose();
            FObservers.Clear();
            FDisposed = true;
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        internal partial class TObserver
        {
            /// <summary>The class reference of TObserver.</summary>
            public static cl hi;

            readonly TBinPathObj FBinPath;
            readonly object FReference;
            readonly bool FOwnsReference;
            readonly bool FFreeBinPath;

            public TObserver(TBinPathObj aBinPath, object aReference, bool aOwnsReference, bool aFreeBinPath = true)
            {
                FBinPath = aBinPath;
                FReference = aReference;
                FOwnsReference = aOwnsReference;
                FFreeBinPath = aFreeBinPath;
            }

            public object Reference
            {
                get { return FReference; }
            }

            /// <summary>Whether the path is the one watched (package, root, form, instance, attribute and row).</summary>
            public bool Watches(TBinPathObj aBinPath)
            {
                return aBinPath != null && aBinPath.Package == FBinPath.Package && aBinPath.Root == FBinPath.Root && aBinPath.Form == FBinPath.Form
                    && aBinPath.Instance == FBinPath.Instance && aBinPath.Attribute == FBinPath.Attribute && aBinPath.Row == FBinPath.Row;
            }

            public void Dispose()
            {
                if (FOwnsReference && FReference is IDisposable)
                    ((IDisposable)FReference).Dispose();
                if (FFreeBinPath)
                    FBinPath.Free();
            }
        }
    }
}
