// Stand-in for Borland.Vcl's TCriticalSection (SyncObjs unit): a lock that one thread holds at a time, re-entrant.
using System;
using System.Threading;

namespace Borland.Vcl
{
    public class TCriticalSection : IDisposable
    {
        readonly object FLock = new object();

        public void Acquire() { Monitor.Enter(FLock); }

        public void Release() { Monitor.Exit(FLock); }

        public virtual void Dispose() { }
    }
}
