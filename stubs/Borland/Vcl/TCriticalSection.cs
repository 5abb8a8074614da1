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

        public void Enter() { Acquire(); }

        public void Leave() { Release(); }

        public void Free() { Dispose(); }

        public virtual void Dispose() { }
    }
}
