using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ProgressDialog
{
    /// <summary>
    /// One process of a progress dialog: Count steps, each run by OnProgress with its index, then OnFinished.
    /// </summary>
    [TUnitName("ProgressDialog")]
    public partial class TProcess
    {
        internal readonly TProcesses FOwner;

        public int Count;
        public string Text = "";
        public TProgressEvent OnProgress;
        public TNotifyEvent OnFinished;

        public TProcess(TProcesses Owner)
        {
            FOwner = Owner;
        }

        /// <summary>Runs the steps in order; false when a step stopped the run.</summary>
        protected internal virtual bool Run()
        {
            bool Continue = true;
            for (int Index = 0; Index < Count && Continue; Index++)
            {
                if (OnProgress != null)
                    OnProgress(this, Index, ref Continue);
            }
            if (Continue && OnFinished != null)
                OnFinished(this);
            return Continue;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TProcess).TypeHandle) { }

            protected MetaClass(RuntimeTypeHandle Handle) : base(Handle) { }

            /// <summary>Makes a process of the class this reference stands for.</summary>
            public virtual TProcess Create(TProcesses Owner)
            {
                return (TProcess)Activator.CreateInstance(InstanceType, new object[] { Owner });
            }
        }
    }
}
