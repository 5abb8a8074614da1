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
        volatile bool FTerminated;
        protected internal bool Disposed_;

        protected TThread(bool CreateSuspended)
        {
            FThread = new Thread(Run);
            FThread.IsBackground = true;
            FSuspended = true;
            Initialize();
            if (!CreateSuspended)
                Suspended = false;
        }

        /// <summary>Runs once in the constructor, before the thread can start.</summary>
        protected internal virtual void Initialize()
        {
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

        /// <summary>The system thread.</summary>
        public Thread Handle { get { return FThread; } }

        public bool Terminated { get { return FTerminated; } }

        /// <summary>Asks Execute to stop; Execute reads Terminated.</summary>
        public void Terminate()
        {
            FTerminated = true;
        }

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

        /// <summary>Waits at most Timeout ms for Execute to return; Waited gets the ms waited.</summary>
        public bool WaitFor(int Timeout, ref uint Waited)
        {
            DateTime Start = DateTime.UtcNow;
            bool Result = !FStarted || FThread.Join(Timeout);
            Waited = (uint)(DateTime.UtcNow - Start).TotalMilliseconds;
            return Result;
        }

        public virtual void Destroy()
        {
        }

        public virtual void Dispose()
        {
            Destroy();
        }

        public void Free() { Dispose(); }
    }
}
