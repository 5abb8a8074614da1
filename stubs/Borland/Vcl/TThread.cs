// Stand-in for Borland.Vcl's TThread (Classes unit): a worker thread that runs Execute; created suspended, it starts when Suspended is cleared.
using System;
using System.Threading;
using Borland.Delphi;

namespace Borland.Vcl
{
    public abstract class TThread : IDisposable
    {
        /// <summary>Class reference of TThread.</summary>
        [CLSCompliant(false)]
        public class __n91075248e8f09c5a3bfe1d5a : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __n91075248e8f09c5a3bfe1d5a __nb235c1e93c71e7796b98d39c = new __n91075248e8f09c5a3bfe1d5a();

            public __n91075248e8f09c5a3bfe1d5a() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
        }

        readonly Thread FThread;
        bool FStarted;
        bool FSuspended;

        protected TThread(bool CreateSuspended)
        {
            FThread = new Thread(Run);
            FThread.IsBackground = true;
            FSuspended = true;
            if (!CreateSuspended)
                Suspended = false;
        }

        void Run()
        {
            try
            {
                Execute();
            }
            catch
            {
                // The VCL keeps an exception of Execute in FatalException; nothing here reads it.
            }
        }

        protected internal abstract void Execute();

        /// <summary>Clearing it starts the thread the first time; a running thread is not suspended again.</summary>
        public bool Suspended
        {
            get { return FSuspended; }
            set
            {
                FSuspended = value;
                if (!value && !FStarted)
                {
                    FStarted = true;
                    FThread.Start();
                }
            }
        }

        /// <summary>Waits until Execute has returned.</summary>
        public void WaitFor()
        {
            if (FStarted)
                FThread.Join();
        }

        public virtual void Dispose() { }

        public void Free() { Dispose(); }
    }
}
