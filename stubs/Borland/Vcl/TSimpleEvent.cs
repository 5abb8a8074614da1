// Stand-in for Borland.Vcl's TSimpleEvent (SyncObjs unit): a manual-reset event, created unsignalled.
using System;
using System.Threading;

namespace Borland.Vcl
{
    public class TSimpleEvent : IDisposable
    {
        readonly ManualResetEvent FEvent = new ManualResetEvent(false);

        /// <summary>
        /// UseCOMWait is ignored here; in the VCL it makes WaitFor wait through COM.
        /// </summary>
        public TSimpleEvent(bool UseCOMWait = false) { }

        public void SetEvent() { FEvent.Set(); }

        public void ResetEvent() { FEvent.Reset(); }

        public TWaitResult WaitFor(int Timeout)
        {
            return FEvent.WaitOne(Timeout) ? TWaitResult.wrSignaled : TWaitResult.wrTimeout;
        }

        public virtual void Dispose() { FEvent.Close(); }

        public void Free() { Dispose(); }
    }
}
